/*
 * Holds the content of one report as bindable properties and renders it as a printable HTML page.
 * Each property is backed by a dependency property, and its CLR setter also raises
 * PropertyChanged, so listeners of either kind see changes made through the setters. ToString
 * writes the title, the current time, the description, a branch and node-filter line, an optional
 * chart image and drill-in paragraph, and a table. The table takes its rows from DataContext,
 * while ColumnOrder picks its columns and their order. User-supplied text is passed through
 * SecurityElement.Escape before it enters the markup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ObmeLix.UI.Dashboard.Util;
using System.Windows;
using System.Data;
using System.Security;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.NicReport
{
    public class NicReportTemplate:DependencyObject,System.ComponentModel.INotifyPropertyChanged
    {
        #region Members

        public static readonly DependencyProperty TitleProperty=
            DependencyProperty.Register("Title",typeof(string),typeof(NicReportTemplate));

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(NicReportTemplate));

        public static readonly DependencyProperty NodeNameProperty =
            DependencyProperty.Register("NodeName", typeof(string), typeof(NicReportTemplate));

        /// <summary>
        /// A property of this class holding the DataTable that ToString renders as the HTML table.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(DataTable), typeof(NicReportTemplate));

        /// <summary>
        /// Registered without metadata, so it defaults to false and the chart image is left out
        /// until it is set.
        /// </summary>
        public static readonly DependencyProperty IsChartVisibleProperty =
            DependencyProperty.Register("IsChartVisible", typeof(bool), typeof(NicReportTemplate));

        public static readonly DependencyProperty ImageUrlProperty=
            DependencyProperty.Register("ImageUrl",typeof(string),typeof(NicReportTemplate));

        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(NicReportTemplate));
        /// <summary>
        /// Column names that select and order the table columns. They are read only when
        /// DataContext is set, and each name is then looked up in DataContext.Columns.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty =
            DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(NicReportTemplate));
        public static readonly DependencyProperty BranchNameProperty =
            DependencyProperty.Register("BranchName", typeof(string), typeof(NicReportTemplate));

        public static readonly DependencyProperty DrillinDescriptionProperty =
            DependencyProperty.Register("DrillinDescription", typeof(string), typeof(NicReportTemplate));

        #endregion

        #region Properties

        /// <summary>
        /// Every property follows this pattern: SetValue first, then PropertyChanged. A change made
        /// with SetValue directly, or by a binding, raises only the dependency-property
        /// notification and not this event.
        /// </summary>
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set 
            { 
                SetValue(TitleProperty,value);
                OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }

        public virtual string NodeName
        {
            get { return (string)GetValue(NodeNameProperty); }
            set
            {
                SetValue(NodeNameProperty, value);
                OnPropertyChanged("NodeName");
            }
        }

        public virtual DataTable DataContext
        {
            get { return (DataTable)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }

        public virtual bool IsChartVisible
        {
            get { return (bool)GetValue(IsChartVisibleProperty); }
            set
            {
                SetValue(IsChartVisibleProperty, value);
                OnPropertyChanged("IsChartVisible");
            }
        }

        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }

        public virtual IList<string> ColumnOrder
        {
            get { return (IList<string>)GetValue(ColumnOrderProperty); }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
            }
        }

        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

        public virtual string DrillinDescription
        {
            get { return (string)GetValue(DrillinDescriptionProperty); }
            set
            {
                SetValue(DrillinDescriptionProperty, value);
                OnPropertyChanged("DrillinDescription");
            }
        }
        #endregion

        #region Event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when a handler is attached; the name passed in is the one listeners receive.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ToString
        /// <summary>
        /// Builds the whole document when called, so the timestamp is the time of the call, not of
        /// the data.
        /// </summary>
        public override string ToString()
        {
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
            // SecurityElement.Escape turns <, >, &, " and ' into entities. It returns null for
            // null input, and appending a null string adds nothing, so an unset Title gives an
            // empty heading.
            sb.Append(SecurityElement.Escape(Title));
            sb.Append(@"</h1>	
	    <p align=""right"">");
            // Local time in the current culture's default date and time format.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"</p>	
	    <p>");
            sb.Append(SecurityElement.Escape(Description));
            sb.Append(@"</p>	
	    <p>
	        ");
            // The resource label and the non-breaking spaces are written as markup without
            // escaping.
            sb.Append(Resource.WPFDashboard.Branch);
            sb.Append("&nbsp;");
            sb.Append(SecurityElement.Escape(BranchName));
            sb.Append(@"
	        ");
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            // The node-filter text is inserted as GetNodeFilter returns it, without escaping.
            sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            sb.Append(@"     
		</p>
            
            ");

            // The image is written only when the chart is visible. ImageUrl is escaped, so a quote
            // in the path cannot end the src attribute early.
            if (this.IsChartVisible)
            {
                sb.Append(@"            
				<br/>
				<img src=""");
                sb.Append(SecurityElement.Escape(ImageUrl));
                sb.Append(@""" alt=""""/>
            ");
            }
            sb.Append(@"
            
            ");
            // A null or empty drill-in description writes no paragraph, whereas Description always
            // gets one.
            if (!string.IsNullOrEmpty(this.DrillinDescription))
            {
                sb.Append(@" 
                    <p>");
                sb.Append(SecurityElement.Escape(this.DrillinDescription));
                sb.Append(@"</p>
             ");
            }

            sb.Append(@"
            
            ");

            // With no DataContext the whole table is left out and ColumnOrder is never read.
            if (null != DataContext)
            {
                sb.Append(@"                
                <br/>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                <tr>
						");
                // Headers follow ColumnOrder, not the column order of the table. The
                // DataColumnCollection name lookup falls back to a case-insensitive match, so
                // "node" in ColumnOrder can print a header that reads "Node".
                foreach (string columnName in ColumnOrder)
                {
                    sb.Append(@"
							<th>");
                    sb.Append(SecurityElement.Escape(DataContext.Columns[columnName].ColumnName));
                    sb.Append(@"</th>
						");
                }
                sb.Append(@"
					</tr>
                
                ");

                foreach (DataRow dr in DataContext.Rows)
                {
                    sb.Append(@"
                    <tr>
                    ");
                    foreach (string columnName in ColumnOrder)
                    {
                        sb.Append(@"
                        <td>");
                        // Convert.ToString turns DBNull into an empty string, so empty database
                        // values give empty cells. Numbers and dates are formatted in the current
                        // culture.
                        sb.Append(SecurityElement.Escape(Convert.ToString(dr[columnName])));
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
            // The body and html elements are closed whether or not the optional sections were
            // written.
            sb.Append(@"

            </body>
            </html>");
            return sb.ToString();
        }
        #endregion
    }
}
