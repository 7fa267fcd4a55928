/*
 * Renders the top-N fastest or slowest nodes report as a printable HTML page. One
 * NodePerformanceReportData object supplies the date range, the fastest or slowest choice, the
 * count, the node filter and the table. Each setter stores its value with SetValue and then raises
 * PropertyChanged. ToString dereferences DataContext for the filter line, so DataContext must be
 * set first. The table is drawn only when both the data and its column order are present.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.TopFastestSlowestNodesReport
{
    public class NodesPerformanceReport : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(NodesPerformanceReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(NodesPerformanceReport));
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(NodePerformanceReportData), typeof(NodesPerformanceReport));


        #region Public Properties

        public virtual string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get
            {
                return (string)GetValue(DescriptionProperty);
            }
            set
            {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }

        public virtual NodePerformanceReportData DataContext
        {
            get
            {
                return (NodePerformanceReportData)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Unlike the pie report, this page has no chart image; the filter line is followed
        /// directly by the optional table.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(@"










<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
	<head>
		<title></title>
		<style>
		
			body, p, th, td, h1 {
				font-family: Verdana, Arial;
				font-size: 8.5pt;
				line-height: 140%;
			}
			
			h1 {
				font-size: 14pt;
			}
		
			.data_table {
				border-width: 1px;
				border-style: solid;
				border-color: #000000;
				border-collapse: collapse;
			}

		</style>
	</head>
    <body>
    
            <h1 align=""center"">");
            sb.Append(this.Title);
            sb.Append(@"</h1>

            <p align=""right"">");
            // The timestamp is the local time of rendering, formatted with the current culture.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"</p>
            
            <p>");
            sb.Append(this.Description);
            sb.Append(@"</p>
            
            <p>
            ");
            sb.Append(this.DataContext.DataRange);
            sb.Append(@"
            ");
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
            ");
            // The filter line reads as the range, then a spacer, then the Fastest or Slowest text,
            // the Top text and the value of Top. For example, IsFastest true with Top 10 shows the
            // Fastest label, the Top label and 10, separated by whitespace.
            sb.Append(this.DataContext.IsFastest ? WPFDashboard.Fastest : WPFDashboard.Slowest);
            sb.Append(@"
            ");
            sb.Append(WPFDashboard.Top);
            sb.Append(@"
            ");
            sb.Append(this.DataContext.Top);
            sb.Append(@"           
            ");
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.DataContext.NodeFilter));
            sb.Append(@"
            </p>
            
            ");

            // If either Data or DataOrder is null, the page ends after the filter paragraph with
            // no table.
            if (this.DataContext.Data != null && this.DataContext.DataOrder != null)
            {

                sb.Append(@"
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                <tr>
                ");
                // Header cells show the DataOrder strings as given. The same list picks each row's
                // cells below, and any name missing from Data makes the row indexer throw.
                foreach (string columnName in this.DataContext.DataOrder)
                {
                    sb.Append(@"
                    <th>");
                    sb.Append(columnName);
                    sb.Append(@"</th>
                ");
                }
                sb.Append(@"
                </tr>

                ");
                foreach (DataRow dataRow in this.DataContext.Data.Rows)
                {
                    sb.Append(@"
                    <tr>
                    ");
                    foreach (string columnName in this.DataContext.DataOrder)
                    {
                        sb.Append(@"
                        <td>");
                        // A DBNull cell is appended as an empty string.
                        sb.Append(dataRow[columnName]);
                        sb.Append(@"</td>
                    ");
                    }
                    sb.Append(@"
                    </tr>
                ");
                }
                sb.Append(@"
                </table>
            ");

            }

            sb.Append(@"

            </body>
            </html>");
            
            return sb.ToString();

        }
    }
}
