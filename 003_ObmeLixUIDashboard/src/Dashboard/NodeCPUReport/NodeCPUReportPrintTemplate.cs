/*
 * Renders a CPU report for nodes as one self-contained HTML page for printing. The report settings
 * are held in dependency properties that also raise PropertyChanged, so WPF bindings and plain
 * listeners both see changes. ToString reads all of them in one pass and writes a header (title,
 * render time, description, branch, optional chart type, node filter). It then adds an optional
 * chart image and, when a DataTable is set, a bordered table whose columns follow ColumnOrder.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows;
    using ObmeLix.UI.Dashboard.Dashboard;
    using System.Data;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.Util;

    public class NodeCPUReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Each property pairs a registered dependency property with a CLR wrapper. No metadata is
        /// given at registration, so the strings, the table, the filter and the column list start
        /// as null, and IsChartVisible starts as false.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(NodeCPUReportPrintTemplate));
        public virtual string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
                // The event is raised on every call to the setter, even when the value is
                // unchanged. A value written straight through SetValue, such as by a binding,
                // skips this wrapper and raises nothing.
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(NodeCPUReportPrintTemplate));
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

        /// <summary>
        /// This flag changes two places in the page: the chart type text in the header paragraph
        /// and the image that follows it.
        /// </summary>
        public static readonly DependencyProperty IsChartVisibleProperty = DependencyProperty.Register("IsChartVisible", typeof(bool), typeof(NodeCPUReportPrintTemplate));
        public virtual bool IsChartVisible
        {
            get
            {
                return (bool)GetValue(IsChartVisibleProperty);
            }
            set
            {
                SetValue(IsChartVisibleProperty, value);
                OnPropertyChanged("IsChartVisible");
            }
        }

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register("ChartType", typeof(string), typeof(NodeCPUReportPrintTemplate));
        public virtual string ChartType
        {
            get
            {
                return (string)GetValue(ChartTypeProperty);
            }
            set
            {
                SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        /// <summary>
        /// This holds the report rows, not a WPF data context. When it is null, ToString leaves out
        /// the drill-in title and the whole table.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(DataTable), typeof(NodeCPUReportPrintTemplate));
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

        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(NodeCPUReportPrintTemplate));
        public virtual string ImageUrl
        {
            get
            {
                return (string)GetValue(ImageUrlProperty);
            }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }

        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(NodeCPUReportPrintTemplate));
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

        /// <summary>
        /// This sets which columns are printed and in what order. It is only read when DataContext
        /// is set, and then it must be non-null or the foreach throws.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(NodeCPUReportPrintTemplate));
        public virtual IList<string> ColumnOrder
        {
            get
            {
                return (IList<String>)GetValue(ColumnOrderProperty);
            }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
            }
        }

        /// <summary>
        /// This is printed on its own line above the table, and only when it is non-empty and
        /// DataContext is set.
        /// </summary>
        public static readonly DependencyProperty DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(NodeCPUReportPrintTemplate));
        public virtual string DrillinTitle
        {
            get
            {
                return (string)GetValue(DrillinTitleProperty);
            }
            set
            {
                SetValue(DrillinTitleProperty, value);
                OnPropertyChanged("DrillinTitle");
            }
        }

        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(NodeCPUReportPrintTemplate));
        public virtual string BranchName
        {
            get
            {
                return (string)GetValue(BranchNameProperty);
            }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is null until someone subscribes, so raising the event is skipped when
            // no one is listening.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Builds the page by appending fixed markup fragments between property values in document
        /// order. Each call reads the current property values and the clock afresh, so two calls
        /// can give different timestamps.
        /// </summary>
        public override String ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(@"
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
            ");
            stringBuilder.Append(@"	
			.data_table {
				border-width: 1px;
				border-style: solid;
				border-color: #000000;
				border-collapse: collapse;
			}
		</style>
	</head>
	
	<body>");
            // The right-aligned line is the time of rendering, formatted with the current culture,
            // not a time taken from the data.
            stringBuilder.Append(@"
		<h1 align=""center"">").Append(this.Title).Append(@"</h1>	
	    <p align=""right"">").Append(DateTime.Now.ToString()).Append(@"</p>	
	    <p>").Append(this.Description).Append(@"</p>	
	    <p>");
            // The branch label comes from the resources, followed by a non-breaking space and the
            // branch name. The chart type and filter are then added to the same paragraph.
            stringBuilder.Append(Resource.WPFDashboard.Branch).Append("&nbsp;").Append(this.BranchName);
            stringBuilder.Append(@"
	        ");
            // The chart type is added only when the chart is shown. It is set off by four
            // non-breaking spaces and printed with its own resource label.
            if (IsChartVisible)
            {
                stringBuilder.Append(@"
				");
                stringBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                stringBuilder.Append(@"
	            ");
                stringBuilder.Append(Resource.WPFDashboard.NodeCPU_Type).Append(":&nbsp;").Append(this.ChartType);
                stringBuilder.Append(@"
	        ");
            }
            stringBuilder.Append(@"
	        ");
            stringBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            stringBuilder.Append(@"
	        ");
            // The node filter text always closes the header paragraph, whether or not the chart is
            // visible.
            stringBuilder.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            stringBuilder.Append(@"
		</p>
            ");
            // ImageUrl goes into src unchanged. If it is null while the chart is visible, the tag
            // gets an empty src.
            if (IsChartVisible)
            {
                stringBuilder.Append(@"            
				<br/>
				<img src=""").Append(this.ImageUrl).Append(@""" alt=""""/>
            ");
            }
            stringBuilder.Append(@"           
       
            ");
            if (DataContext != null)
            {
                //Title                
                stringBuilder.Append(@"                
                <br/>
                ");
                if (!String.IsNullOrEmpty(this.DrillinTitle))
                {
                    stringBuilder.Append(@" 
                    ").Append(this.DrillinTitle);
                    stringBuilder.Append(@"<br/>
                ");
                }


                //Table
                stringBuilder.Append(@"
                
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                <tr>
					");
                // Columns[name] returns null for a name the table lacks, so such an entry throws a
                // NullReferenceException here. The header prints the column's own ColumnName, and
                // lookup falls back to a case-insensitive match. For example, the entry "cpu"
                // against a column "CPU" gives the header CPU.
                foreach (string columnName in ColumnOrder)
                {
                    stringBuilder.Append(@"
						<th>").Append(DataContext.Columns[columnName].ColumnName).Append(@"</th>
					");
                }
                stringBuilder.Append(@"
				</tr>
                
                ");
                // Rows come out in the table's current order, with cells in ColumnOrder order so
                // they line up with the headers. Each cell is written through Append(object), so a
                // DBNull value gives an empty cell.
                foreach (DataRow row in DataContext.Rows)
                {
                    stringBuilder.Append(@"
                    <tr>
                    ");
                    foreach (string columnName in ColumnOrder)
                    {
                        stringBuilder.Append(@"
                        <td>").Append(row[columnName]).Append(@"</td>
                    ");
                    }
                    stringBuilder.Append(@"
                    </tr>
                ");
                }

                stringBuilder.Append(@"
                </table>
            ");
            }
            stringBuilder.Append(@"
    </body>
</html>");
            // The result is the full document text. Nothing is cached, and no property is changed.
            return stringBuilder.ToString();
        }


    }
}
