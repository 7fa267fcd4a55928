/*
 * Renders a report page as one HTML 4.0 document from values held as WPF dependency properties.
 * Each property setter stores its value with SetValue and then raises PropertyChanged. ToString
 * reads every value at call time and writes a heading, a timestamp, a parameter line, a linked
 * chart image and up to two drill-in tables, the L table followed by the R table. Each table
 * appears only when both its DataTable and its column list are set, and every cell is read from
 * the row by column name. Values must therefore be set before ToString runs, and each call
 * rebuilds the whole page.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Data;
using System.Net;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport
{
    /// <summary>
    /// Deriving from DependencyObject ties each instance to the thread that created it. GetValue
    /// checks this, so ToString must run on that thread too.
    /// </summary>
    public class RecoveryPointObjectiveReportTemplate : DependencyObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Registered with no metadata, so every unset property reads as its type default: null for
        /// strings, tables and arrays, and false for IsPrint.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // The value is stored before the event fires, so handlers read the new value. A
                // binding or a direct SetValue call bypasses this setter and raises no
                // PropertyChanged.
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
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
        /// Unlike the other parameters, DataRange is a string printed with no label in front and no
        /// encoding, so the caller passes the complete text to show.
        /// </summary>
        public static readonly DependencyProperty DataRangeProperty = DependencyProperty.Register("DataRange", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string DataRange
        {
            get { return (string)GetValue(DataRangeProperty); }
            set
            {
                SetValue(DataRangeProperty, value);
                OnPropertyChanged("DataRange");
            }
        }

        public static readonly DependencyProperty BackupServerProperty = DependencyProperty.Register("BackupServer", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string BackupServer
        {
            get { return (string)GetValue(BackupServerProperty); }
            set
            {
                SetValue(BackupServerProperty, value);
                OnPropertyChanged("BackupServer");
            }
        }

        /// <summary>
        /// Used only in ToString, where it is passed to PrintTemplateUtil.GetNodeFilter; the
        /// returned text is appended unencoded.
        /// </summary>
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(RecoveryPointObjectiveReportTemplate));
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
        /// This title heads the L table; the R table uses its own RDrillinTitle.
        /// </summary>
        public static readonly DependencyProperty DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string DrillinTitle
        {
            get { return (string)GetValue(DrillinTitleProperty); }
            set
            {
                SetValue(DrillinTitleProperty, value);
                OnPropertyChanged("DrillinTitle");
            }
        }

        /// <summary>
        /// Rows of the L table. Each cell is looked up by a name from LDrillinColumnSeq, so every
        /// listed name must be a column of this table.
        /// </summary>
        public static readonly DependencyProperty LDrillinDataSrcProperty = DependencyProperty.Register("LDrillinDataSrc", typeof(DataTable), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual DataTable LDrillinDataSrc
        {
            get { return (DataTable)GetValue(LDrillinDataSrcProperty); }
            set
            {
                SetValue(LDrillinDataSrcProperty, value);
                OnPropertyChanged("LDrillinDataSrc");
            }
        }

        /// <summary>
        /// Sets the L table's column order and header text. Columns of LDrillinDataSrc not named
        /// here are not printed.
        /// </summary>
        public static readonly DependencyProperty LDrillinColumnSeqProperty = DependencyProperty.Register("LDrillinColumnSeq", typeof(string[]), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string[] LDrillinColumnSeq
        {
            get { return (string[])GetValue(LDrillinColumnSeqProperty); }
            set
            {
                SetValue(LDrillinColumnSeqProperty, value);
                OnPropertyChanged("LDrillinColumnSeq");
            }
        }

        /// <summary>
        /// Heads the R table and is shown only when that table is.
        /// </summary>
        public static readonly DependencyProperty RDrillinTitleProperty = DependencyProperty.Register("RDrillinTitle", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string RDrillinTitle
        {
            get { return (string)GetValue(RDrillinTitleProperty); }
            set
            {
                SetValue(RDrillinTitleProperty, value);
                OnPropertyChanged("RDrillinTitle");
            }
        }

        /// <summary>
        /// Rows of the R table, read the same way as the L table but with names from
        /// RDrillinColumnSeq.
        /// </summary>
        public static readonly DependencyProperty RDrillinDataSrcProperty = DependencyProperty.Register("RDrillinDataSrc", typeof(DataTable), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual DataTable RDrillinDataSrc
        {
            get { return (DataTable)GetValue(RDrillinDataSrcProperty); }
            set
            {
                SetValue(RDrillinDataSrcProperty, value);
                OnPropertyChanged("RDrillinDataSrc");
            }
        }

        public static readonly DependencyProperty RDrillinColumnSeqProperty = DependencyProperty.Register("RDrillinColumnSeq", typeof(string[]), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string[] RDrillinColumnSeq
        {
            get { return (string[])GetValue(RDrillinColumnSeqProperty); }
            set
            {
                SetValue(RDrillinColumnSeqProperty, value);
                OnPropertyChanged("RDrillinColumnSeq");
            }
        }

        /// <summary>
        /// Not printed; it goes with the chart path to PrintUtil.ResolveUrl and so only affects the
        /// image source.
        /// </summary>
        public static readonly DependencyProperty IsPrintProperty = DependencyProperty.Register("IsPrint", typeof(bool), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual bool IsPrint
        {
            get { return (bool)GetValue(IsPrintProperty); }
            set
            {
                SetValue(IsPrintProperty, value);
                OnPropertyChanged("IsPrint");
            }
        }

        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(RecoveryPointObjectiveReportTemplate));
        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

        /// <summary>
        /// Invokes handlers synchronously before the setter returns; with no subscribers, it does
        /// nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the page in one pass over a StringBuilder, writing fixed markup and current
        /// values in document order. Body and html are closed in every case, so the output is a
        /// whole page even when neither table is written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The blank lines at the start of this literal stay in the output ahead of the
            // DOCTYPE.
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
            sb.Append(Title);
            sb.Append(@"</h1>
	    <p align=""right"">");
            // Local time at the moment ToString runs, formatted by the current culture.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"</p>
	    <p>");
            sb.Append(Description);
            sb.Append(@"</p>
	    <p>
	        ");
            // Each labelled parameter is written as its label, one &nbsp;, then its value, with
            // four &nbsp; between parameters. BranchName and BackupServer are encoded, and a null
            // value writes nothing after its label.
            sb.Append(Resource.WPFDashboard.Branch);
            sb.Append("&nbsp;");
            sb.Append(WebUtility.HtmlEncode(BranchName));
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            sb.Append(DataRange);
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            sb.Append(Resource.WPFDashboard.ServerName);
            sb.Append("&nbsp;");
            sb.Append(WebUtility.HtmlEncode(BackupServer));
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
            sb.Append(@"
	    </p>
	    <img src=""");
            // The chart is linked by src rather than embedded. The path is the temp folder joined
            // by a backslash to the image name, passed through PrintUtil.ResolveUrl together with
            // IsPrint.
            sb.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\RPOColumnReport.gif", IsPrint));
            sb.Append(@""" alt="""" />
        <br />	  
	
	    ");
            // LDrillinDataSrc and LDrillinColumnSeq must both be non-null. If either is null, this
            // section's title, spacing and table are all left out, while the R section is still
            // checked.
            if (LDrillinDataSrc != null && LDrillinColumnSeq != null)
            {
                sb.Append(@"
	          <p/><p/>");
                // The L section takes its title from DrillinTitle, encoded. A null title writes
                // nothing, and the table follows directly.
                sb.Append(WebUtility.HtmlEncode(DrillinTitle));
                sb.Append(@"<br/><br/>
	          <table border=""1"" class=""data_table"" cellspacing=""1"" width=""100%"">
	            <tr align=""center"">
	                ");
                // One header cell is written per listed name, in list order. An empty list gives
                // an empty header row and rows with no cells.
                foreach (string f in LDrillinColumnSeq)
                {
                    sb.Append(@" 
                        <th>");
                    sb.Append(WebUtility.HtmlEncode(f));
                    sb.Append(@"</th>
                    ");
                }
                sb.Append(@"               
	            </tr>
	
	            ");

                // Rows keep the DataTable's own order. For each row, the inner loop writes one
                // cell per listed name, so with names {"A","B"} each row is the A cell followed by
                // the B cell.
                foreach (DataRow dr in LDrillinDataSrc.Rows)
                {
                    sb.Append(@" 
	                <tr>
	                    ");
                    foreach (string f in LDrillinColumnSeq)
                    {
                        sb.Append(@"
	                        <td>");
                        // Null and DBNull cells are written as &nbsp; so empty cells still draw
                        // their borders. Other values of any type are converted to text and
                        // encoded. A column name missing from the table throws.
                        if (dr[f] == null || dr[f] is System.DBNull)
                        {
                            sb.Append(@"
	                                &nbsp;
	                            ");
                        }
                        else
                        {
                            sb.Append(@"
	                                ");
                            sb.Append(WebUtility.HtmlEncode(Convert.ToString(dr[f])));
                            sb.Append(@"
	                             ");
                        }
                        sb.Append(@"
	                        </td> 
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
	    
	    ");
            // The R section is checked on its own, so the page can show both tables, one or none.
            // When both are shown, the L table always comes first.
            if (RDrillinDataSrc != null && RDrillinColumnSeq != null)
            {
                sb.Append(@"
	           <p/><p/>");
                sb.Append(WebUtility.HtmlEncode(RDrillinTitle));
                sb.Append(@"<br/><br/>
	          <table border=""1"" class=""data_table"" cellspacing=""1"" width=""100%"">
	            <tr align=""center"">
	                ");
                // Same header layout as the L table, built from RDrillinColumnSeq.
                foreach (string f in RDrillinColumnSeq)
                {
                    sb.Append(@" 
                        <th>");
                    sb.Append(WebUtility.HtmlEncode(f));
                    sb.Append(@"</th>
                    ");
                }
                sb.Append(@"               
	            </tr>
	
	            ");

                // Cells are filled by name from RDrillinColumnSeq, exactly as in the L table.
                foreach (DataRow dr in RDrillinDataSrc.Rows)
                {
                    sb.Append(@" 
	                <tr>
	                    ");
                    foreach (string f in RDrillinColumnSeq)
                    {
                        sb.Append(@"
	                        <td>");
                        // Empty cells get &nbsp; here as well, so the two tables look the same.
                        if (dr[f] == null || dr[f] is System.DBNull)
                        {
                            sb.Append(@"
	                                &nbsp;
	                            ");
                        }
                        else
                        {
                            sb.Append(@"
	                                ");
                            sb.Append(WebUtility.HtmlEncode(Convert.ToString(dr[f])));
                            sb.Append(@"
	                             ");
                        }
                        sb.Append(@"
	                        </td> 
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
            // Closes the document; this is reached whether or not any table was written.
            sb.Append(@"
    </body>
</html>");
            return sb.ToString();

        }
    }
}
