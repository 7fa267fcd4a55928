/*
 * Collects the values of a media assurance report page as WPF dependency properties and renders
 * them into one HTML document through ToString. Each wrapper setter stores its value through
 * SetValue and then raises PropertyChanged with its own name. ToString reads the properties in
 * page order: title, print time, description, branch, day range and node filter. It then adds
 * either a chart image or a session table, chosen by ReportType, and finally the drill-in tables
 * when HasDrillInView is true. Properties must be assigned before ToString runs, because it reads
 * them only at that moment.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Threading;

using Infragistics.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Util;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.MediaAssuranceReport
{
    /// <summary>
    /// DependencyObject supplies the GetValue and SetValue storage, and INotifyPropertyChanged
    /// supplies the event that every wrapper setter raises.
    /// </summary>
    public class MediaAssuranceReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
	    /// <summary>
	    /// Each identifier is assigned in the static constructor and is used by the matching
	    /// wrapper's GetValue and SetValue calls.
	    /// </summary>
	    public static readonly DependencyProperty TitleProperty;

	    public static readonly DependencyProperty DescriptionProperty;

        public static readonly DependencyProperty ReportTypeProperty;

        public static readonly DependencyProperty DateRangeProperty;

        public static readonly DependencyProperty NodeFilterProperty;

        public static readonly DependencyProperty ChartImagePathProperty;

        public static readonly DependencyProperty SessionListProperty;

        public static readonly DependencyProperty HasDrillInViewProperty;

        public static readonly DependencyProperty DrillInStatusTypeProperty;

        public static readonly DependencyProperty DrillInNodeListProperty;

        public static readonly DependencyProperty DrillInSessionListTitleProperty;

        public static readonly DependencyProperty DrillInSessionListProperty;


        public static readonly DependencyProperty BranchNameProperty;

        public static readonly DependencyProperty PageDescProperty;

        public static readonly DependencyProperty PageCountDescProperty;


        /// <summary>
        /// Properties are registered without metadata, so each holds its type's default until set:
        /// null for the strings and tables, 0 for DateRange, false for HasDrillInView and the zero
        /// value for ReportType. No change callbacks are attached.
        /// </summary>
        static MediaAssuranceReportPrintTemplate()
        {
            // Each registered name matches its wrapper property and the string that wrapper passes
            // to OnPropertyChanged.
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(MediaAssuranceReportPrintTemplate));

            ReportTypeProperty = DependencyProperty.Register("ReportType", typeof(TReportType), typeof(MediaAssuranceReportPrintTemplate));
            DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(MediaAssuranceReportPrintTemplate));
            NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(MediaAssuranceReportPrintTemplate));
            ChartImagePathProperty = DependencyProperty.Register("ChartImagePath", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            // SessionList, DrillInNodeList and DrillInSessionList are DataTables. In ToString
            // their columns become header cells and their rows become table rows.
            SessionListProperty = DependencyProperty.Register("SessionList", typeof(DataTable), typeof(MediaAssuranceReportPrintTemplate));

            HasDrillInViewProperty = DependencyProperty.Register("HasDrillInView", typeof(bool), typeof(MediaAssuranceReportPrintTemplate));
            DrillInStatusTypeProperty = DependencyProperty.Register("DrillInStatusType", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            DrillInNodeListProperty = DependencyProperty.Register("DrillInNodeList", typeof(DataTable), typeof(MediaAssuranceReportPrintTemplate));
            DrillInSessionListTitleProperty = DependencyProperty.Register("DrillInSessionListTitle", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            DrillInSessionListProperty = DependencyProperty.Register("DrillInSessionList", typeof(DataTable), typeof(MediaAssuranceReportPrintTemplate));
            
            BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            PageDescProperty = DependencyProperty.Register("PageDesc", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
            PageCountDescProperty = DependencyProperty.Register("PageCountDesc", typeof(string), typeof(MediaAssuranceReportPrintTemplate));
        }

        /// <summary>
        /// The value is stored before the event is raised, so PropertyChanged handlers read the new
        /// value through the getter. A value set directly through SetValue, or by a binding on the
        /// dependency property, skips the wrapper and raises no PropertyChanged; this holds for
        /// every property here.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return (string)base.GetValue(TitleProperty);
            }
            set
            {
                base.SetValue(TitleProperty, value);
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get
            {
                return (string)base.GetValue(DescriptionProperty);
            }
            set
            {
                base.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// ReportType picks the page body. PieChart renders ChartImagePath as an image, Table
        /// renders SessionList, and any other value renders neither.
        /// </summary>
        public virtual TReportType ReportType
        {
            get
            {
                return (TReportType)base.GetValue(ReportTypeProperty);
            }
            set
            {
                base.SetValue(ReportTypeProperty, value);
                this.OnPropertyChanged("ReportType");
            }
        }

        public virtual int DateRange
        {
            get
            {
                return (int)base.GetValue(DateRangeProperty);
            }
            set
            {
                base.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get
            {
                return (NodeFilter)base.GetValue(NodeFilterProperty);
            }
            set
            {
                base.SetValue(NodeFilterProperty, value);
                this.OnPropertyChanged("NodeFilter");
            }
        }

        /// <summary>
        /// The path is written verbatim into an img src attribute, so the HTML viewer loads the
        /// chart from whatever location is stored.
        /// </summary>
        public virtual string ChartImagePath
        {
            get
            {
                return (string)base.GetValue(ChartImagePathProperty);
            }
            set
            {
                base.SetValue(ChartImagePathProperty, value);
                this.OnPropertyChanged("ChartImagePath");
            }
        }

        public virtual DataTable SessionList
        {
            get
            {
                return (DataTable)base.GetValue(SessionListProperty);
            }
            set
            {
                base.SetValue(SessionListProperty, value);
                this.OnPropertyChanged("SessionList");
            }
        }

        /// <summary>
        /// When true, ToString also walks DrillInNodeList and DrillInSessionList without a null
        /// check, so both must be set first.
        /// </summary>
        public virtual bool HasDrillInView
        {
            get
            {
                return (bool)base.GetValue(HasDrillInViewProperty);
            }
            set
            {
                base.SetValue(HasDrillInViewProperty, value);
                this.OnPropertyChanged("HasDrillInView");
            }
        }

        public virtual string DrillInStatusType
        {
            get
            {
                return (string)base.GetValue(DrillInStatusTypeProperty);
            }
            set
            {
                base.SetValue(DrillInStatusTypeProperty, value);
                this.OnPropertyChanged("DrillInStatusType");
            }
        }


        public virtual DataTable DrillInNodeList
        {
            get
            {
                return (DataTable)base.GetValue(DrillInNodeListProperty);
            }
            set
            {
                base.SetValue(DrillInNodeListProperty, value);
                this.OnPropertyChanged("DrillInNodeList");
            }
        }


        public virtual string DrillInSessionListTitle
        {
            get
            {
                return (string)base.GetValue(DrillInSessionListTitleProperty);
            }
            set
            {
                base.SetValue(DrillInSessionListTitleProperty, value);
                this.OnPropertyChanged("DrillInSessionListTitle");
            }
        }

        public virtual DataTable DrillInSessionList
        {
            get
            {
                return (DataTable)base.GetValue(DrillInSessionListProperty);
            }
            set
            {
                base.SetValue(DrillInSessionListProperty, value);
                this.OnPropertyChanged("DrillInSessionList");
            }
        }

        public virtual string BranchName
        {
            get
            {
                return (string)base.GetValue(BranchNameProperty);
            }
            set
            {
                base.SetValue(BranchNameProperty, value);
                this.OnPropertyChanged("BranchName");
            }
        }


        /// <summary>
        /// PageDesc and PageCountDesc print side by side, separated by a space, above the session
        /// table, and only for the Table report type.
        /// </summary>
        public virtual string PageDesc
        {
            get
            {
                return (string)base.GetValue(PageDescProperty);
            }
            set
            {
                base.SetValue(PageDescProperty, value);
                this.OnPropertyChanged("PageDesc");
            }
        }

        public virtual string PageCountDesc
        {
            get
            {
                return (string)base.GetValue(PageCountDescProperty);
            }
            set
            {
                base.SetValue(PageCountDescProperty, value);
                this.OnPropertyChanged("PageCountDesc");
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising the event when no handler is attached. Handlers run
        /// synchronously on the calling thread.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns html string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The page is built by appending fixed fragments and property values in document
            // order. A null string appends nothing, and other objects append their ToString text.
            StringBuilder html = new StringBuilder();
            // The opening fragment holds the doctype and the style block shared by every table
            // through the data_table class. It ends inside the centered heading that the title
            // fills.
            html.Append(@"
























<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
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

            html.Append(this.Title);

            html.Append(@"</h1>
    	
	    <p align=""right"">");
            // The print time comes from DateTime.Now, formatted with the current culture each time
            // ToString runs, not from a stored property.
            html.Append(DateTime.Now.ToString());
            html.Append(@"</p>
    	
	    <p>");
            html.Append(this.Description);
            html.Append(@"</p>
    	
	    <p>
	     ");

            // Prints the localized branch label and BranchName, then four non-breaking spaces as a
            // gap before the date range text.
            html.Append(WPFDashboard.Branch);
            html.Append(" ");
            html.Append(this.BranchName);
            html.Append(@"");
            html.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Append(@"
	    ");

            html.Append(WPFDashboard.MediaAssuranceReport_bkpInLast);
            html.Append(" ");
            // A DateRange of 7 prints the lead-in label, 7 and the days label; an unset range
            // prints 0.
            html.Append(this.DateRange);
            html.Append(" ");
            html.Append(WPFDashboard.days);
            html.Append(@"
	    ");
            html.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Append(@"
		");
            // The node filter text is built by PrintTemplateUtil from the stored NodeFilter and
            // appended as returned.
            html.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            html.Append(@"

	    </p>
    	
    	");
            // Because of the else-if, a Table report shows no image even when ChartImagePath is
            // set.
            if (this.ReportType == TReportType.PieChart)
            {
                html.Append(@"
    	
	        <img src=""");
                html.Append(this.ChartImagePath);
                html.Append(@""" alt="""" />
	        
	    ");
            }
            else if (this.ReportType == TReportType.Table)
            {
                // SessionList must be set for a Table report, since its Columns and Rows are read
                // without a null check.
                html.Append(@"
	    
	        ");
                html.Append(this.PageDesc);
                html.Append(@" ");
                html.Append(this.PageCountDesc);
                html.Append(@"
	        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	            <tr>
	                ");

                // Each header cell uses DataColumn.ToString, which is the column name for a column
                // without an expression, so headers follow the table's column order.
                foreach (DataColumn column in this.SessionList.Columns)
                {
                    html.Append(@"
	                    <th>");
                    html.Append(column);
                    html.Append(@"</th>
	                ");
                }

                html.Append(@"
	            </tr>	
	            ");
                // Each DataRow becomes one table row with one centered cell per ItemArray value,
                // in column order. A DBNull value prints as an empty cell.
                foreach (DataRow row in this.SessionList.Rows)
                {
                    html.Append(@"
	            <tr>
	                ");

                    foreach (object item in row.ItemArray)
                    {
                        html.Append(@"
	                    <td align=""center"">");
                        html.Append(item);
                        html.Append(@"</td>
                    ");
                    }
                    html.Append(@"
	            </tr>
	            ");
                }
                html.Append(@"
	        </table>

	    ");
            }


            html.Append(@"
	    
	    ");
            // The drill-in section adds, in order, a bold status heading, the node table, a bold
            // session-list title and the session table. Both tables use the same layout as the
            // session table above.
            if (this.HasDrillInView)
            {
                html.Append(@"
	    
	        <p><b>");
                html.Append(this.DrillInStatusType);
                html.Append(@"</b></p>
	        
	        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	            <tr>
	                ");

                // Headers come from DrillInNodeList in column order, as with the session table.
                foreach (DataColumn column in this.DrillInNodeList.Columns)
                {
                    html.Append(@"
	                    <th>");
                    html.Append(column);
                    html.Append(@"</th>
	                ");
                }

                html.Append(@"
	            </tr>	
	            ");
                foreach (DataRow row in this.DrillInNodeList.Rows)
                {
                    html.Append(@"
	            <tr>
	                ");

                    foreach (object item in row.ItemArray)
                    {
                        html.Append(@"
	                    <td align=""center"">");
                        html.Append(item);
                        html.Append(@"</td>
                    ");
                    }
                    html.Append(@"
	            </tr>
	            ");
                }
                html.Append(@"
	        </table>

	        <p><b>");
                // The session-list title sits between the two drill-in tables.
                html.Append(this.DrillInSessionListTitle);
                html.Append(@"</b></p>
	        
	        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	            <tr>
	                ");

                foreach (DataColumn column in this.DrillInSessionList.Columns)
                {
                    html.Append(@"
	                    <th>");
                    html.Append(column);
                    html.Append(@"</th>
	                ");
                }

                html.Append(@"
	            </tr>	
	            ");
                foreach (DataRow row in this.DrillInSessionList.Rows)
                {
                    html.Append(@"
	            <tr>
	                ");

                    foreach (object item in row.ItemArray)
                    {
                        html.Append(@"
	                    <td align=""center"">");
                        html.Append(item);
                        html.Append(@"</td>
                    ");
                    }
                    html.Append(@"
	            </tr>
	            ");
                }
                html.Append(@"
	        </table>
	        
	    ");
            }

            // The closing tags are appended after every branch, so the document is closed
            // whichever body was rendered.
            html.Append(@"
	
	</body>
</html>");


            // Nothing is cached, so each call rebuilds the whole page with a new timestamp.
            return html.ToString();
        }

    }




}
