/*
 * Turns a disk report into one HTML 4.0 page. A caller fills in the dependency properties first,
 * and ToString reads them all when it is called. Each setter stores its value through SetValue and
 * then raises PropertyChanged; values set through SetValue directly or by a binding raise no
 * event. The page holds the title, the time, the description, a branch and node-filter line, an
 * image only when IsChartVisible is true, optional drill-in text and, when DataContext is set, a
 * table whose columns and their order come from ColumnOrder rather than from the table. As a
 * DependencyObject, the class must be used on the thread that created it.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using ObmeLix.UI.Dashboard.Resource;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
{
    public class DiskReportTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region Properties
         #region Title
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DiskReportTemplate));
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }
        #endregion
         #region Description
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DiskReportTemplate));
        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }
        #endregion
         #region DataContext
        /// <summary>
        /// Used only as the source of the printed table: null leaves the table out, and once it is
        /// set, ColumnOrder must be set too and may name only its columns.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof( DataTable), typeof(DiskReportTemplate));
        public virtual DataTable DataContext
        {
            get { return (DataTable)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }
        #endregion

         #region IsChartVisible
        /// <summary>
        /// Registered without metadata, so it starts false and the image stays out until a caller
        /// sets it.
        /// </summary>
        public static readonly DependencyProperty IsChartVisibleProperty = DependencyProperty.Register("IsChartVisible", typeof(bool), typeof(DiskReportTemplate));
        public virtual bool IsChartVisible
        {
            get { return (bool)GetValue(IsChartVisibleProperty); }
            set
            {
                SetValue(IsChartVisibleProperty, value);
                OnPropertyChanged("IsChartVisible");
            }
        }

        #endregion
        #region ImageUrl
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(DiskReportTemplate));
        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }
        #endregion

        #region NodeFilter
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(DiskReportTemplate));
        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }
        #endregion

         #region ColumnOrder
        /// <summary>
        /// Each entry is a column name looked up in DataContext, both for the header and for every
        /// cell, so the list picks which columns print and in what order; a table column missing
        /// from the list is not printed. A name the table lacks makes the lookup fail during
        /// rendering, and a null list fails once DataContext is set.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(DiskReportTemplate));
        public virtual IList<string> ColumnOrder
        {
            get { return (IList<string>)GetValue(ColumnOrderProperty); }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
            }
        }
        #endregion

        #region BranchName
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register(
            "BranchName",
            typeof(string),
            typeof(DiskReportTemplate));
        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }
        #endregion

        #region DrillinDescription
        /// <summary>
        /// Printed after the chart and before the table, and only when it is neither null nor
        /// empty.
        /// </summary>
        public static readonly DependencyProperty DrillinDescriptionProperty = DependencyProperty.Register("DrillinDescription", typeof(string), typeof(DiskReportTemplate));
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
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the whole page in one StringBuilder pass; null strings append nothing, so unset
        /// text properties leave empty elements instead of failing.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
            sb.Append(Title);
            sb.Append(@"</h1>	
	    <p align=""right"">");
            // The time of the call itself, from the local clock in the current culture's default
            // format.
            sb.Append(System.DateTime.Now.ToString());
            sb.Append(@"</p>	
	    <p>");
            sb.Append(Description);
            sb.Append(@"</p>	
	    <p>
	        ");
            sb.Append(WPFDashboard.Branch);
            sb.Append(@"&nbsp;");
            sb.Append(this.BranchName);
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            // Its text is whatever PrintTemplateUtil.GetNodeFilter returns for the current
            // NodeFilter.
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            sb.Append(@"
	    </p>
                        
            ");

            // This is the only place the image tag is written; when the flag is false, ImageUrl is
            // ignored even if it is set.
            if (this.IsChartVisible)
            {
                sb.Append(@"            
            </p><BR><img src=""");
                sb.Append(this.ImageUrl);
                sb.Append(@""" />
            ");
            }

            sb.Append(@"
            
            ");
            if (string.IsNullOrEmpty(this.DrillinDescription) == false)
            {
                sb.Append(@"    
                <p>  ");
                sb.Append(this.DrillinDescription);
                sb.Append(@"  
            ");
            }
            sb.Append(@"  
                           
            ");
            if (this.DataContext != null)
            {
                sb.Append(@"                
                <BR>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");
                foreach (string column in this.ColumnOrder)
                {
                    sb.Append(@"
							<th>");
                    // The header shows the ColumnName of the column found by the lookup. DataTable
                    // name lookup falls back to a case-insensitive match, so a ColumnOrder entry
                    // of "size" against a column named "Size" prints "Size".
                    sb.Append(this.DataContext.Columns[column].ColumnName);
                    sb.Append(@"</th>
						");
                }
                sb.Append(@"
					</tr>
                
                ");

                // Rows print in the table's row order, and each cell is taken by column name in
                // ColumnOrder so it lines up with its header. For example, ColumnOrder {"Drive",
                // "Free"} gives two cells per row in that order, whatever the table's own column
                // positions.
                foreach (DataRow rows in this.DataContext.Rows)
                {
                    sb.Append(@"
                    <tr>
                    ");
                    foreach (string column in this.ColumnOrder)
                    {
                        sb.Append(@"
                        <td>");
                        // Indexing a row by an unknown name throws, and a DBNull value appends as
                        // empty text.
                        sb.Append(rows[column]);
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

            // The closing tags follow whether or not the chart, the drill-in text or the table
            // were written.
            sb.Append(@"

	</body>
</html>");

            return sb.ToString();
        }

        #endregion
    }
} // End of namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
