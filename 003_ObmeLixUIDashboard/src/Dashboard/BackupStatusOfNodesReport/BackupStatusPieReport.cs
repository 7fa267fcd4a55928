/*
 * Builds a printable HTML page for the backup status pie chart from four WPF dependency
 * properties. The page holds the title, the render time, the description, a filter line and the
 * chart image. When the drill-in fields of DataContext are filled, it also lists the selected
 * server nodes and a data table. Each CLR setter stores its value with SetValue and then raises
 * PropertyChanged. ToString reads DataContext unconditionally, so DataContext must be set before
 * the page is built.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Windows;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport
{
    public class BackupStatusPieReport : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered without metadata, so the defaults are null for the strings and DataContext
        /// and false for the filter flag.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BackupStatusPieReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(BackupStatusPieReport));
        public static readonly DependencyProperty IsBackupTypeFilterVisibleProperty = DependencyProperty.Register("IsBackupTypeFilterVisible", typeof(bool), typeof(BackupStatusPieReport));
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(BackupStatusPieReportData), typeof(BackupStatusPieReport));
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
                // The event is raised after SetValue, so a listener that reads Title sees the new
                // value. Changes made through SetValue directly, as WPF bindings do, skip this
                // event.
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

        public virtual bool IsBackupTypeFilterVisible
        {
            get
            {
                return (bool)GetValue(IsBackupTypeFilterVisibleProperty);
            }
            set
            {
                SetValue(IsBackupTypeFilterVisibleProperty, value);
                OnPropertyChanged("IsBackupTypeFilterVisible");
            }
        }

        public virtual BackupStatusPieReportData DataContext
        {
            get
            {
                return (BackupStatusPieReportData)GetValue(DataContextProperty);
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
        /// Raises the event only when at least one handler is attached; with none it does nothing.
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
        /// The page is produced fresh on each call, so the timestamp and all property values
        /// reflect the moment of the call.
        /// </summary>
        public override string ToString()  
        {
            StringBuilder sb = new StringBuilder();

            // The blank lines before the DOCTYPE are emitted as part of the returned text.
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
            
            <p align=""right"">
            ");
            // The timestamp is the local time of rendering, formatted with the current culture,
            // not a time taken from the report data.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"
            </p>
            
            <p>
            ");
            sb.Append(this.Description);
            sb.Append(@"
            </p>
            
            <p>
            ");
            sb.Append(this.DataContext.DataRange);
            sb.Append(@"
            ");
            // Four non-breaking spaces separate the filter items, which share one paragraph line.
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
            ");
            // Only when the flag is set are the backup type filter and its trailing spacer added.
            // Otherwise DataRange is followed, after one spacer, directly by the node filter.
            if (this.IsBackupTypeFilterVisible)
            {
                sb.Append(@"
	            ");
                sb.Append(PrintTemplateUtil.GetBackupTypeFilter(this.DataContext.BackupType));
                sb.Append(@"
                ");
                sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                sb.Append(@"
            ");
            }
            sb.Append(@"
	        ");
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.DataContext.NodeFilter));
            sb.Append(@"
            </p>
            
            <img src=""");
            // The page refers to the chart by the fixed name BackupStatusPieReport.gif under
            // RelativeTempPath, so the picture shows only if an image exists there under that
            // name.
            sb.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\BackupStatusPieReport.gif", true));
            sb.Append(@"""/>

            ");

            // DrillInNodeNames is not among these three checks, yet the loop below reads it, so it
            // must be non-null whenever they are.
            if (this.DataContext.DrillInData != null && this.DataContext.DrillInTitle != null && this.DataContext.DrillInDataOrder != null)
            {

                sb.Append(@"
                <BR>

                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                <tr>
                <th>");
                sb.Append(WPFDashboard.ServerNodes);
                sb.Append(@"</th>
                </tr>
                <tr>
                <td>

                ");
                // Commas go after every name but the last. For example, ["A", "B", "C"] yields "A,
                // B, C" with line breaks between the names, and an empty array leaves the cell
                // blank.
                for (int i = 0; i < this.DataContext.DrillInNodeNames.Length; i++)
                {
                    if (i != this.DataContext.DrillInNodeNames.Length - 1)
                    {
                        sb.Append(@"
                        ");
                        sb.Append(this.DataContext.DrillInNodeNames[i]);
                        sb.Append(@", 
                    ");
                    }
                    else
                    {
                        sb.Append(@"
                        ");
                        sb.Append(this.DataContext.DrillInNodeNames[i]);
                        sb.Append(@"
                    ");
                    }

                }

                sb.Append(@"

                </td></tr></table><BR><BR><BR>

                <b>
                ");

                sb.Append(this.DataContext.DrillInTitle);

                sb.Append(@"
                </b><BR>");
                sb.Append(this.DataContext.Severity);
                sb.Append(@"<BR>
                ");
                sb.Append(this.DataContext.PageDescription);
                sb.Append(@"<BR>

                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                <tr>
                ");
                // The same DrillInDataOrder list chooses both the header texts and, below, the
                // cell order of each row, so headers and cells stay aligned. A name that is not a
                // column of DrillInData makes the row indexer throw.
                foreach (string columnName in this.DataContext.DrillInDataOrder)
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


                foreach (DataRow dataRow in this.DataContext.DrillInData.Rows)
                {
                    sb.Append(@"
                    <tr>
                    ");
                    foreach (string columnName in this.DataContext.DrillInDataOrder)
                    {
                        sb.Append(@"
                        <td>");
                        // Values are appended as objects, so a DBNull cell becomes an empty
                        // string.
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
