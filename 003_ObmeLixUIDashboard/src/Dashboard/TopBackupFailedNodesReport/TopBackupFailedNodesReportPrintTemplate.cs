/*
 * Holds the settings and data of a top-failed-backup-nodes report as WPF dependency properties,
 * and renders them as a printable HTML page through ToString. Each CLR property setter stores its
 * value with SetValue and then raises PropertyChanged with the property's name, so both
 * dependency-property listeners and INotifyPropertyChanged subscribers see the change. ToString
 * reads whatever values are current when it runs and writes a heading, a print timestamp, a filter
 * line, a summary table and an optional drill-in table. The tables appear only if the DataTables
 * and their column-name arrays have been set before ToString is called.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Text;
using System.Windows;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport
{
    /// <summary>
    /// Derives from DependencyObject rather than a framework element, so the DataContext registered
    /// below is this class's own property and does not inherit through any visual tree.
    /// </summary>
    public class TopBackupFailedNodesReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region DependencyProperties
        /// <summary>
        /// Each field is assigned once in the static constructor. They are registered without
        /// metadata, so an unset property reads as the default of its type: null for strings,
        /// tables and arrays, and 0 for DateRange and TopNum.
        /// </summary>
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty DescriptionProperty;
        public static readonly DependencyProperty DateRangeProperty;
        public static readonly DependencyProperty TopNumProperty;
        public static readonly DependencyProperty NodeFilterProperty;
        public static readonly DependencyProperty SummaryTableProperty;
        public static readonly DependencyProperty SummaryColumnSeqProperty;
        public static readonly DependencyProperty DrillinTitleProperty;
        public static readonly DependencyProperty SeverityProperty;

        //alert page details 
        public static readonly DependencyProperty PageDescriptionProperty;
        public static readonly DependencyProperty DrillinDataSrcProperty;
        public static readonly DependencyProperty DrillinColumnSeqProperty;
        public static readonly DependencyProperty DataContextProperty;

        //new added,for branch view
        public static readonly DependencyProperty BranchNameProperty;

        #endregion

        /// <summary>
        /// Runs once per AppDomain, before first use of the type. Registering the same name twice
        /// for this owner would throw, which is why the registrations live only here.
        /// </summary>
        static TopBackupFailedNodesReportPrintTemplate()
        {
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));
            // DateRange and TopNum are plain ints with no validation, so negative values are
            // accepted and printed as they are.
            DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(TopBackupFailedNodesReportPrintTemplate));
            TopNumProperty = DependencyProperty.Register("TopNum", typeof(int), typeof(TopBackupFailedNodesReportPrintTemplate));
            // NodeFilter is passed unchanged to PrintTemplateUtil.GetNodeFilter when the page is
            // rendered.
            NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(TopBackupFailedNodesReportPrintTemplate));
            SummaryTableProperty = DependencyProperty.Register("SummaryTable", typeof(DataTable), typeof(TopBackupFailedNodesReportPrintTemplate));
            // The array gives both the order of the summary columns and which columns print. Every
            // entry must be a column name in SummaryTable.
            SummaryColumnSeqProperty = DependencyProperty.Register("SummaryColumnSeq", typeof(string[]), typeof(TopBackupFailedNodesReportPrintTemplate));
            DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));
            SeverityProperty = DependencyProperty.Register("Severity", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));

            //alert page details 
            PageDescriptionProperty = DependencyProperty.Register("PageDescription", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));
            DrillinDataSrcProperty = DependencyProperty.Register("DrillinDataSrc", typeof(DataTable), typeof(TopBackupFailedNodesReportPrintTemplate));
            DrillinColumnSeqProperty = DependencyProperty.Register("DrillinColumnSeq", typeof(string[]), typeof(TopBackupFailedNodesReportPrintTemplate));
            // Typed to TopBackupFaildStatusReportData. ToString never reads it.
            DataContextProperty = DependencyProperty.Register("DataContext", typeof(TopBackupFaildStatusReportData), typeof(TopBackupFailedNodesReportPrintTemplate));

            // Printed after the branch label in the filter line.
            BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(TopBackupFailedNodesReportPrintTemplate));
        }

        public virtual string Title
        {
            // The cast reads the stored dependency value. Values written with SetValue directly,
            // bypassing this setter, change what the getter returns but raise no PropertyChanged
            // event.
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // SetValue comes before the event, so handlers that read the property back get the
                // new value.
                this.SetValue(TitleProperty, value);
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                this.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// An unset DateRange prints as 0 in the filter line.
        /// </summary>
        public virtual int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                this.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }

        public virtual int TopNum
        {
            get { return (int)GetValue(TopNumProperty); }
            set
            {
                this.SetValue(TopNumProperty, value);
                this.OnPropertyChanged("TopNum");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                this.SetValue(NodeFilterProperty, value);
                this.OnPropertyChanged("NodeFilter");
            }
        }

        /// <summary>
        /// ToString needs both this table and SummaryColumnSeq to be non-null before it writes the
        /// summary table or the drill-in section.
        /// </summary>
        public virtual DataTable SummaryTable
        {
            get { return (DataTable)GetValue(SummaryTableProperty); }
            set
            {
                this.SetValue(SummaryTableProperty, value);
                this.OnPropertyChanged("SummaryTable");
            }
        }

        public virtual string[] SummaryColumnSeq
        {
            get { return (string[])GetValue(SummaryColumnSeqProperty); }
            set
            {
                this.SetValue(SummaryColumnSeqProperty, value);
                this.OnPropertyChanged("SummaryColumnSeq");
            }
        }

        /// <summary>
        /// Written HTML-encoded above the drill-in table.
        /// </summary>
        public virtual string DrillinTitle
        {
            get { return (string)GetValue(DrillinTitleProperty); }
            set
            {
                this.SetValue(DrillinTitleProperty, value);
                this.OnPropertyChanged("DrillinTitle");
            }
        }

        /// <summary>
        /// Printed HTML-encoded after the severity-filter label. It is display text only and does
        /// not filter the drill-in rows.
        /// </summary>
        public virtual string Severity
        {
            get { return (string)GetValue(SeverityProperty); }
            set
            {
                this.SetValue(SeverityProperty, value);
                this.OnPropertyChanged("Severity");
            }
        }

        // new added properties

        public virtual string PageDescription
        {
            // Printed HTML-encoded after the page label in the drill-in header.
            get { return (string)GetValue(PageDescriptionProperty); }
            set
            {
                this.SetValue(PageDescriptionProperty, value);
                this.OnPropertyChanged("PageDescription");
            }
        }

        /// <summary>
        /// Printed only when DrillinColumnSeq is also set and the summary table is being printed,
        /// because the drill-in block sits inside the summary block.
        /// </summary>
        public virtual DataTable DrillinDataSrc
        {
            get { return (DataTable)GetValue(DrillinDataSrcProperty); }
            set
            {
                this.SetValue(DrillinDataSrcProperty, value);
                this.OnPropertyChanged("DrillinDataSrc");
            }
        }

        public virtual string[] DrillinColumnSeq
        {
            get { return (string[])GetValue(DrillinColumnSeqProperty); }
            set
            {
                this.SetValue(DrillinColumnSeqProperty, value);
                this.OnPropertyChanged("DrillinColumnSeq");
            }
        }

        public virtual TopBackupFaildStatusReportData DataContext
        {
            get { return (TopBackupFaildStatusReportData)GetValue(DataContextProperty); }
            set
            {
                this.SetValue(DataContextProperty, value);
                this.OnPropertyChanged("DataContext");
            }
        }

        // for branch view
        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                this.SetValue(BranchNameProperty, value);
                this.OnPropertyChanged("BranchName");
            }
        }

        #region INotifyPropertyChanged Members [ added ]

        /// <summary>
        /// Raised by every setter in this class, with the property's name as the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes this object as the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region To HTML

        /// <summary>
        /// Builds the whole HTML document in one StringBuilder from the current property values and
        /// returns it as a string. Calling it again yields a new timestamp.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            
            // A run of blank lines is written ahead of the doctype, so the returned string does
            // not begin with "<!DOCTYPE".
            sb.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
            // The fixed head sets the fonts and defines the data_table class that both tables use
            // for their solid black collapsed borders.
            sb.Append(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
    <body>");


            sb.Append(@"
        <h1 align=""center"">");
            // Title, Description and BranchName are appended without encoding, so they are emitted
            // as HTML as they stand. A null string appends nothing.
            sb.Append(Title);
            sb.Append(@"</h1>        
        <p align=""right"">");
            // The timestamp is the local time of rendering, formatted by the current culture, not
            // a time taken from the report data.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"</p>        
        <p>");
            sb.Append(Description);
            sb.Append(@"</p>        
        <p>
            ");
            // The labels come from WPFDashboard strings and are inserted without encoding. Runs of
            // &nbsp; separate the branch, day-range, top-count and node-filter groups.
            sb.Append(WPFDashboard.Branch);
            sb.Append(@"&nbsp;");
            sb.Append(BranchName);
            sb.Append("\r\n            ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("\r\n            ");
            sb.Append(WPFDashboard.Last);
            sb.Append(@"&nbsp;");
            // Append(int) writes decimal digits. With DateRange 7 this group becomes
            // WPFDashboard.Last, a non-breaking space, "7", another non-breaking space, then
            // WPFDashboard.days.
            sb.Append(DateRange);
            sb.Append(@"&nbsp;");
            sb.Append(WPFDashboard.days);

            sb.Append("\r\n            ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("\r\n            ");
            sb.Append(WPFDashboard.Top);
            sb.Append(@"&nbsp;");
            sb.Append(TopNum);
            sb.Append("\r\n            ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("\r\n\t        ");
            // The node-filter text is whatever PrintTemplateUtil.GetNodeFilter returns for the
            // current NodeFilter, inserted as it is.
            sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            sb.Append("\r\n        </p>\r\n        \r\n            ");
            // When either value is null, the page ends after the filter paragraph with no tables.
            // An empty table with a column list still prints a header row.
            if (this.SummaryTable != null && this.SummaryColumnSeq != null)
            {
                sb.Append(@"
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                    <tr>
                        ");
                // Header cells follow the array order, so a column that is in the table but not in
                // the array never prints.
                foreach (string s in this.SummaryColumnSeq)
                {
                    sb.Append(@"
                            <th>");
                    // Header and cell values are HTML-encoded, so a '<' or '&' in a column name or
                    // value prints as text.
                    sb.Append(WebUtility.HtmlEncode(s));
                    sb.Append(@"</th>
                        ");
                }
                sb.Append("\r\n                    </tr>\r\n                    \r\n                    ");
                // Rows print in the DataTable's current Rows order.
                foreach (DataRow row in this.SummaryTable.Rows)
                {
                    sb.Append(@"
                        <tr>
                        ");
                    foreach (string s in this.SummaryColumnSeq)
                    {
                        sb.Append(@"
                            <td>");
                        // row[s] throws ArgumentException when s names no column of the table.
                        // DBNull converts to an empty string, and numbers and dates take the
                        // current culture's formatting through Convert.ToString. For example, a
                        // cell value "A&B" prints as "A&amp;B".
                        sb.Append(WebUtility.HtmlEncode(Convert.ToString(row[s])));
                        sb.Append(@"</td>
                        ");
                    }
                    sb.Append(@"
                        </tr>
                    ");
                }
                sb.Append("\r\n                  </table>\r\n                  \r\n                ");

                //drill in panel layout

                if (this.DrillinDataSrc != null && this.DrillinColumnSeq != null)
                {
                    // This is reached only inside the summary branch, so drill-in data set without
                    // a summary never prints.
                    sb.Append(@"
                    <br/><br/>");
                    // HtmlEncode returns null for a null title, so Append adds nothing in that
                    // case.
                    sb.Append(WebUtility.HtmlEncode(this.DrillinTitle));
                    sb.Append(@"<br/><br/>
                    ");
                    // The WPFDashboard labels here are not encoded, while Severity and
                    // PageDescription are.
                    sb.Append(WPFDashboard.Severity_Filter);
                    sb.Append(@"&nbsp;");
                    sb.Append(WebUtility.HtmlEncode(this.Severity));
                    sb.Append(@"&nbsp;&nbsp;
                    ");
                    sb.Append(WPFDashboard.Page);
                    sb.Append(@"&nbsp;");
                    sb.Append(WebUtility.HtmlEncode(this.PageDescription));
                    // The drill-in table uses the same attributes as the summary table.
                    sb.Append("<br/>                  \r\n                    <table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\r\n                        <tr>\r\n                        ");
                    
                    // DrillinColumnSeq plays the same role for DrillinDataSrc as SummaryColumnSeq
                    // does for the summary: it sets the column order and limits which columns
                    // print.
                    foreach (string s in this.DrillinColumnSeq)
                    {
                        sb.Append(@"
                            <th>");
                        sb.Append(WebUtility.HtmlEncode(s));
                        sb.Append(@"</th>
                        ");
                    }
                    sb.Append("\r\n                        </tr>\r\n\r\n                        ");
                    foreach (System.Data.DataRow row in this.DrillinDataSrc.Rows)
                    {
                        sb.Append(@"
                            <tr>
                            ");
                        foreach (string s in this.DrillinColumnSeq)
                        {
                            sb.Append(@"
                                <td>");
                            // The same rules apply as for summary cells: a missing column name
                            // throws, and DBNull prints as empty.
                            sb.Append(WebUtility.HtmlEncode(Convert.ToString(row[s])));
                            sb.Append(@"</td>
                            ");
                        }
                        sb.Append(@"
                            </tr>
                        ");
                    }
                    sb.Append("\r\n                    </table>                    \r\n                ");
                }

                // end

                sb.Append("\r\n            ");
            }
            // The closing tags are written on every path, whether or not any table was printed.
            sb.Append("   \r\n   </body>\r\n</html>");

            return sb.ToString();
        }



        #endregion
    }
}
