/*
 * Renders a printable HTML 4.0 report page: a heading, a timestamp, a description, a line with the
 * branch, day range and node filter, a chart image, and up to two data tables. Callers fill the
 * dependency properties and then call ToString. The first table is drawn from NodeListDT under
 * DrillinTitle. The second is drawn from JobsForNodeDT under a branch line and
 * DrillinTitleForJobsOfSelectedNode. Either table is left out when its DataTable is null. Each
 * table's headers come from its columns and its cells come from each row's values in column order.
 * EncodeText escapes the table text and the branch names.
 */
using System;
using System.Windows;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.ComponentModel;
using System.Data;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStatusReport
{
    /// <summary>
    /// Holds the inputs for one print page; each setter stores a dependency property value and then
    /// raises PropertyChanged.
    /// </summary>
    public class DedupeStatusReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region DependencyProperties

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        /// <summary>
        /// Registered without metadata, so DateRange defaults to 0 and the reference-typed
        /// properties default to null.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(DedupeStatusReportPrintTemplate));
        /// <summary>
        /// Rendered only through PrintTemplateUtil.GetNodeFilter.
        /// </summary>
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty DrillinTitleForJobsOfSelectedNodeProperty = DependencyProperty.Register("DrillinTitleForJobsOfSelectedNode", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        /// <summary>
        /// A null table removes the whole first table section, including its title; an empty but
        /// non-null table still renders its header row.
        /// </summary>
        public static readonly DependencyProperty NodeListDTProperty = DependencyProperty.Register("NodeListDT", typeof(DataTable), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty JobsForNodeDTProperty = DependencyProperty.Register("JobsForNodeDT", typeof(DataTable), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(DedupeStatusReportPrintTemplate));
        public static readonly DependencyProperty DrillinBranchNameProperty = DependencyProperty.Register("DrillinBranchName", typeof(string), typeof(DedupeStatusReportPrintTemplate));

        #endregion
        
        #region Properties

        public virtual string Title 
        {
            get { return (string)this.GetValue(TitleProperty); }
            set
            {
                this.SetValue(TitleProperty, value);
                // Notifies unconditionally, so assigning the same value again still raises
                // PropertyChanged.
                this.OnPropertyChanged("Title");
            }
        }
        public virtual string Description 
        {
            get { return (string)this.GetValue(DescriptionProperty); }
            set
            {
                this.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }
        public virtual int DateRange 
        {
            get { return (int)this.GetValue(DateRangeProperty); }
            set
            {
                this.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }
        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)this.GetValue(NodeFilterProperty); }
            set
            {
                this.SetValue(NodeFilterProperty, value);
                this.OnPropertyChanged("NodeFilter");
            }
        }
        public virtual string ImageUrl
        {
            get { return (string)this.GetValue(ImageUrlProperty); }
            set
            {
                this.SetValue(ImageUrlProperty, value);
                this.OnPropertyChanged("ImageUrl");
            }
        }
        public virtual string DrillinTitle
        {
            get { return (string)this.GetValue(DrillinTitleProperty); }
            set
            {
                this.SetValue(DrillinTitleProperty, value);
                this.OnPropertyChanged("DrillinTitle");
            }
        }
        public virtual string DrillinTitleForJobsOfSelectedNode
        {
            get { return (string)this.GetValue(DrillinTitleForJobsOfSelectedNodeProperty); }
            set
            {
                this.SetValue(DrillinTitleForJobsOfSelectedNodeProperty, value);
                this.OnPropertyChanged("DrillinTitleForJobsOfSelectedNode");
            }
        }
        public virtual DataTable NodeListDT
        {
            // Returns the stored DataTable itself, so rows added to it later show up in the next
            // ToString call without any notification.
            get { return (DataTable)this.GetValue(NodeListDTProperty); }
            set
            {
                this.SetValue(NodeListDTProperty, value);
                this.OnPropertyChanged("NodeListDT");
            }
        }
        public virtual DataTable JobsForNodeDT
        {
            get { return (DataTable)this.GetValue(JobsForNodeDTProperty); }
            set
            {
                this.SetValue(JobsForNodeDTProperty, value);
                this.OnPropertyChanged("JobsForNodeDT");
            }
        }
        public virtual string BranchName
        {
            get { return (string)this.GetValue(BranchNameProperty); }
            set
            {
                this.SetValue(BranchNameProperty, value);
                this.OnPropertyChanged("BranchName");
            }
        }
        public virtual string DrillinBranchName
        {
            get { return (string)this.GetValue(DrillinBranchNameProperty); }
            set
            {
                this.SetValue(DrillinBranchNameProperty, value);
                this.OnPropertyChanged("DrillinBranchName");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only raises the event when at least one handler is attached, passing this instance as
        /// the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Builds the whole document on each call from the current property values; the sections
        /// appear in a fixed order, with the node table before the jobs table.
        /// </summary>
        public override string ToString()
        {
            StringBuilder html = new StringBuilder();

            html.Append(@"


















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
            html.Append(this.Title);
            html.Append(@"</h1>	
	    <p align=""right"">");
            // Uses the current culture's default date format and records when the markup was
            // generated, not when the data was fetched.
            html.Append(DateTime.Now);
            html.Append(@"</p>	
	    <p>");
            html.Append(this.Description);
            html.Append(@"</p>	
	    <p>
	        ");
            // Writes the resource text for the branch label, a non-breaking space and the escaped
            // branch name.
            html.Append(WPFDashboard.Branch);
            html.Append("&nbsp;");
            html.Append(EncodeText(this.BranchName));
            html.Append(@"
	        ");
            // Four non-breaking spaces separate the branch, day range and node filter groups on
            // one line, since ordinary spaces would collapse in HTML.
            html.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Append(@"
	        ");
            html.Append(WPFDashboard.Last);
            html.Append("&nbsp;");
            // With DateRange 7 this line reads as the Last resource text, a non-breaking space, 7,
            // a non-breaking space, then the days resource text.
            html.Append(this.DateRange);
            html.Append("&nbsp;");
            html.Append(WPFDashboard.days);
            html.Append(@"
	        ");
            html.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            html.Append(@"
			");
            // Inserts the text that PrintTemplateUtil.GetNodeFilter returns for the current
            // filter, without further escaping here.
            html.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            html.Append(@"
	    </p>
	    <img src=""");
            // ImageUrl is written into the src attribute exactly as given; a null value produces
            // an empty src.
            html.Append(this.ImageUrl);
            html.Append(@""" alt=""""/>
	    <br/>
	    <br/>
	    ");
            // The first table and its title are emitted only when NodeListDT has been set.
            if (this.NodeListDT != null)
            {
                html.Append(@"
	      <p/>
	      <p/>	      
	           ");
                html.Append(EncodeText(this.DrillinTitle));
                html.Append(@"
	      <br/>
	      <br/>  
	 
	    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	        <tr>
	            ");
                // Each header cell shows the column object's ToString text, which for a plain
                // DataColumn is its column name, so the header order matches the column order.
                foreach (object o in this.NodeListDT.Columns)
                {
                    html.Append(@"
	                <th>");
                    html.Append(EncodeText(o));
                    html.Append(@"</th>
	            ");
                }
                        
                html.Append(@"
	        </tr>
	        ");
                // Writes one table row per DataRow, in the table's row order.
                foreach (DataRow dr in this.NodeListDT.Rows)
                {
                    html.Append(@"
	        <tr>
	            ");
                    // ItemArray lists values in column order, so each cell lines up under the
                    // header written above.
                    foreach (object o in dr.ItemArray)
                    {
                        html.Append(@"
	                <td align=""center"">");
                        // A DBNull value has empty ToString text, so a missing value renders as an
                        // empty centered cell.
                        html.Append(EncodeText(o));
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
            // The jobs section is independent of the node section: it renders whenever
            // JobsForNodeDT is set, even if NodeListDT is null.
            if (this.JobsForNodeDT != null)
            {
                html.Append(@"
	    <p/>
	        ");
                html.Append(WPFDashboard.Branch);
                html.Append(@"&nbsp;
	        ");
                // Uses DrillinBranchName, not BranchName, so the jobs table can name a different
                // branch from the top summary line.
                html.Append(EncodeText(this.DrillinBranchName));
                html.Append(@"
	    <p/>
	    ");
                html.Append(EncodeText(this.DrillinTitleForJobsOfSelectedNode));
                html.Append(@"
	    <br />
	    <br />
	    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	        <tr>
	            ");
                foreach (object o in this.JobsForNodeDT.Columns)
                {
                    html.Append(@"
	                <th>");
                    html.Append(EncodeText(o));
                    html.Append(@"</th>
	            ");
                }

                html.Append(@"
	        </tr>
	        ");
                foreach (DataRow dr in this.JobsForNodeDT.Rows)
                {
                    html.Append(@"
	        <tr>
	            ");
                    foreach (object o in dr.ItemArray)
                    {
                        html.Append(@"
	                <td align=""center"">");
                        html.Append(EncodeText(o));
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
	</body>
</html>");

            return html.ToString();
        }

        /// <summary>
        /// Converts any value to escaped HTML text; null, or a value whose ToString is null or
        /// empty, yields an empty string.
        /// </summary>
        private static string EncodeText(object value)
        {
            string text = value == null ? null : value.ToString();
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // Ampersands are replaced first so the entities produced by the later replacements
            // stay intact; for example, 5 < 10 & "x" becomes 5 &lt; 10 &amp; &quot;x&quot;.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        #endregion
    }
}
