/*
 * Renders a snapshot DataTable as a printable HTML page with a heading, the render time, a
 * description, the node filter and an optional table. NodeFilter and ColumnOrder are separate
 * properties rather than parts of one data object. Each setter stores its value with SetValue and
 * then raises PropertyChanged. The table appears only when DataContext is set, and ColumnOrder
 * must then also be set. Without DataContext, the page still renders with its heading, description
 * and filter.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Collections.Generic;
using System.Net;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.SnapshotReport
{
    public class SnapshotReportTemplateX : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SnapshotReportTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(SnapshotReportTemplate));
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(DataTable), typeof(SnapshotReportTemplate));
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(SnapshotReportTemplate));
        /// <summary>
        /// ColumnOrder selects which columns appear and in what order. Columns of the table that it
        /// does not name are left out of the page.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(SnapshotReportTemplate));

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

        public virtual DataTable DataContext
        {
            get
            {
                return (DataTable)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get
            {
                return (NodeFilter)GetValue(NodeFilterProperty);
            }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }

        public virtual IList<string> ColumnOrder
        {
            get
            {
                return (IList<string>)GetValue(ColumnOrderProperty);
            }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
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

        public override string ToString()
        {
            // Title, Description and the cell values are HTML-encoded. The filter text is appended
            // as it stands, with no HTML encoding. Any markup in it becomes part of the page.
            StringBuilder sb = new StringBuilder();

            sb.Append(@"












<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
	<head>
		<title></title>
		<style type=""text/css"">		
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
            sb.Append(WebUtility.HtmlEncode(this.Title));
            sb.Append(@"</h1>	
	    <p align=""right"">");
            // Appending the DateTime formats it with the current culture, the same as calling
            // ToString.
            sb.Append(DateTime.Now);
            sb.Append(@"</p>	
	    <p>");
            sb.Append(WebUtility.HtmlEncode(this.Description));
            sb.Append(@"</p>	
	    <p>
	        ");
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            sb.Append(@"
		</p>
	    	   	    
	    ");

            // With no table, the page ends after the filter paragraph.
            if (this.DataContext != null)
            {
                sb.Append(@"
                <BR>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");
                // A null ColumnOrder makes this loop throw. A name missing from the table makes
                // Columns[name] return null, so reading ColumnName throws. The header shows the
                // table's own spelling of the name; for example, "node" finds a column called
                // "Node" and prints "Node".
                foreach (var columnName in this.ColumnOrder)
                {
                    sb.Append(@"
							<th>");
                    sb.Append(this.DataContext.Columns[columnName].ColumnName);
                    sb.Append(@"</th>
						");
                }
                sb.Append(@"
					</tr>

                ");

                foreach (DataRow dataRow in this.DataContext.Rows)
                {
                    sb.Append(@"
                    <tr>
                    ");
                    foreach (var columnName in this.ColumnOrder)
                    {
                        sb.Append(@"
                        <td>");
                        // Convert.ToString turns DBNull into an empty string before encoding. For
                        // example, "a<b" becomes "a&lt;b".
                        sb.Append(WebUtility.HtmlEncode(Convert.ToString(dataRow[columnName])));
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
