/*
 * Holds the settings of a virtual machine backup status report as dependency properties and
 * renders them as an HTML print page through ToString. Each CLR setter stores the value with
 * SetValue and then raises PropertyChanged, so only changes made through those setters notify
 * listeners, and they notify even when the value is unchanged. ToString writes the title, the
 * current time, the description, a line with branch, day count, VM type and node filter, an
 * optional chart image, optional drill-in text and, when DataContext is set, a table whose columns
 * follow ColumnOrder. BranchName, VMType, column names and cell text are HTML-encoded, while
 * Title, Description, ImageUrl and DrillinDescription are inserted as given, so callers supply
 * them as HTML-ready text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.ComponentModel;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.VirtualizationBackupStatusReport
{
    public class VMBackupStatusTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Registers each property once for the type; registering a name twice for the same owner
        /// throws, which is why this sits in the static constructor. With no metadata, defaults are
        /// null for strings, lists and tables, false for IsChartVisible and 0 for Days.
        /// </summary>
        static VMBackupStatusTemplate()
        {

            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(VMBackupStatusTemplate));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(VMBackupStatusTemplate));
            DataContextProperty = DependencyProperty.Register("DataContext", typeof(DataTable), typeof(VMBackupStatusTemplate));
            IsChartVisibleProperty = DependencyProperty.Register("IsChartVisible", typeof(bool), typeof(VMBackupStatusTemplate));
            ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(VMBackupStatusTemplate));
            NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(VMBackupStatusTemplate));
            ColumnOrderProperty = DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(VMBackupStatusTemplate));
            DaysProperty = DependencyProperty.Register("Days", typeof(int), typeof(VMBackupStatusTemplate));
            VMTypeProperty = DependencyProperty.Register("VMType", typeof(string), typeof(VMBackupStatusTemplate));
            BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(VMBackupStatusTemplate));
            DrillinDescriptionProperty = DependencyProperty.Register("DrillinDescription", typeof(string), typeof(VMBackupStatusTemplate));
        }

        public static readonly DependencyProperty TitleProperty;
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescriptionProperty;
        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Holds the report table; it is separate from any element data context since this type
        /// derives only from DependencyObject.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty;
        public virtual DataTable DataContext
        {
            get { return (DataTable)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }

        public static readonly DependencyProperty IsChartVisibleProperty;
        public virtual bool IsChartVisible
        {
            get { return (bool)GetValue(IsChartVisibleProperty); }
            set
            {
                SetValue(IsChartVisibleProperty, value);
                OnPropertyChanged("IsChartVisible");
            }
        }

        public static readonly DependencyProperty ImageUrlProperty;
        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }

        public static readonly DependencyProperty NodeFilterProperty;
        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }

        /// <summary>
        /// Names of DataContext columns in display order; ToString needs it non-null whenever
        /// DataContext is set.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty;
        public virtual IList<string> ColumnOrder
        {
            get { return (IList<string>)GetValue(ColumnOrderProperty); }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
            }
        }

        /// <summary>
        /// Day count printed after the Last label, for example 7 renders as Last 7 days with the
        /// localized words.
        /// </summary>
        public static readonly DependencyProperty DaysProperty;
        public virtual int Days
        {
            get { return (int)GetValue(DaysProperty); }
            set
            {
                SetValue(DaysProperty, value);
                OnPropertyChanged("Days");
            }
        }

        public static readonly DependencyProperty VMTypeProperty;
        public virtual string VMType
        {
            get { return (string)GetValue(VMTypeProperty); }
            set
            {
                SetValue(VMTypeProperty, value);
                OnPropertyChanged("VMType");
            }
        }

        public static readonly DependencyProperty BranchNameProperty;
        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

        public static readonly DependencyProperty DrillinDescriptionProperty;
        public virtual string DrillinDescription
        {
            get { return (string)GetValue(DrillinDescriptionProperty); }
            set
            {
                SetValue(DrillinDescriptionProperty, value);
                OnPropertyChanged("DrillinDescription");
            }
        }
        #region INotifyPropertyChanged Implement

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check covers the case of no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(@"
<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">


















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
            builder.Append(Title);
            builder.Append(@"</h1>	
	    <p align=""right"">");
            // Formatted with the current culture, so the print time follows the user's regional
            // settings.
            builder.Append(DateTime.Now.ToString());
            builder.Append(@"</p>	
	    <p>");
            builder.Append(Description);
            builder.Append(@"</p>	
	    <p>
	        ");builder.Append(WPFDashboard.Branch);builder.Append(@"&nbsp;");builder.Append(WebUtility.HtmlEncode(BranchName));
                builder.Append(@"
	        ");builder.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
                builder.Append(@"
	    	");builder.Append(WPFDashboard.Last);builder.Append(@"&nbsp;");builder.Append(Days);builder.Append(@" &nbsp;");builder.Append(WPFDashboard.days);
                builder.Append(@"
	        ");builder.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
                builder.Append(@"
	        ");builder.Append(WPFDashboard.VMR_VMType);builder.Append(@"&nbsp;");builder.Append(WebUtility.HtmlEncode(VMType));
                builder.Append(@"
            ");builder.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
                builder.Append(@"
			");builder.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
                builder.Append(@"
	    </p>        
            
            ");
            // ImageUrl is placed inside the src attribute as given and is used only when
            // IsChartVisible is true.
            if (IsChartVisible) //chart part
            {
                builder.Append(@"            
            <BR>
            <img src=""");builder.Append(ImageUrl);builder.Append(@""" />
            ");
            }

            builder.Append(@"
            ");
            // Both null and empty text skip the drill-in paragraph.
            if (!string.IsNullOrEmpty(DrillinDescription)) //Drill in description. 
            {
                builder.Append(@" 
                <p>");builder.Append(DrillinDescription);builder.Append(@"            
             ");
            }
            builder.Append(@"
             
            ");

            // An empty table prints only the header row; each ColumnOrder entry must name a column
            // of DataContext, since a missing name makes the column lookup return null and the
            // header step throw.
            if (DataContext != null) //(data content part
            {
                builder.Append(@"
                <BR>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");
                foreach (string columnName in ColumnOrder)
                {
                    // The header shows the table's own column name, which can differ in case from
                    // the ColumnOrder entry because DataTable column lookup falls back to a
                    // case-insensitive match.
                    builder.Append(@"
							<th>");builder.Append(WebUtility.HtmlEncode(DataContext.Columns[columnName].ColumnName));builder.Append(@"</th>
						");
                }
                builder.Append(@"
					</tr>
                
                ");

                // Rows are written in the table's current row order.
                foreach (DataRow row in DataContext.Rows)
                {
                    builder.Append(@"
                    <tr>
                    ");
                    // Uses the same ColumnOrder as the header so each cell sits under its heading;
                    // a name the row lacks throws ArgumentException.
                    foreach (string columnName in ColumnOrder)
                    {
                        builder.Append(@"
                        <td valign=""top"">
                            ");
                        // Encoding runs before the replace, so only line breaks become real br
                        // tags; for example "a<b" followed by a newline and "c" becomes
                        // "a&lt;b<br>c". Only Environment.NewLine sequences are matched, so a lone
                        // "\n" stays as it is. DBNull prints as an empty cell.
                        string cellText = WebUtility.HtmlEncode(row[columnName].ToString()).Replace(Environment.NewLine, "<br>");
                        builder.Append(@"
                            ");builder.Append(cellText);builder.Append(@"
                        </td>
                    ");
                    }
                    builder.Append(@"
                    </tr>
                ");
                }
                builder.Append(@"
                </table>
            ");
            }

            builder.Append(@"

  </body>
</html>");

            // Returns a complete HTML document as a string; nothing is written to disk here.
            return builder.ToString();
        }
    }
}
