/*
 * Collects the inputs of a node tier report and renders them in ToString as a standalone HTML 4.0
 * page. Each input is a dependency property whose CLR setter also raises PropertyChanged; values
 * written through SetValue or by bindings skip that setter, so no event follows them. The page
 * always has the title, the render time, the description, a branch and node filter line, and the
 * chart image. The drill-in table is added only when both DrillinDataSrc and DrillinColSeq are
 * set. Unset string properties append nothing.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Data;
using System.ComponentModel;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeTierReport
{
    public class NodeTierReportHtmlTemplate : DependencyObject, INotifyPropertyChanged
    {
        public NodeTierReportHtmlTemplate()
        {
        }
        /// <summary>
        /// Registered without metadata, so it defaults to false. ToString passes it to
        /// PrintUtil.ResolveUrl, so the chart image URL depends on it.
        /// </summary>
        public static readonly DependencyProperty IsPrintProperty =
            DependencyProperty.Register("IsPrint", typeof(bool), typeof(NodeTierReportHtmlTemplate));
        public virtual bool IsPrint
        {
            get
            {
                return (bool)GetValue(NodeTierReportHtmlTemplate.IsPrintProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.IsPrintProperty, value);
                OnPropertyChanged("IsPrint");
            }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(NodeTierReportHtmlTemplate));
        public virtual string Title
        {
            get
            {
                return (string)GetValue(NodeTierReportHtmlTemplate.TitleProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescProperty =
            DependencyProperty.Register("Desc", typeof(string), typeof(NodeTierReportHtmlTemplate));
        public virtual string Desc
        {
            get
            {
                return (string)GetValue(NodeTierReportHtmlTemplate.DescProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.DescProperty, value);
                OnPropertyChanged("Desc");
            }
        }

        /// <summary>
        /// Label printed before NodeCount above the drill-in table, followed by a colon, a
        /// non-breaking space and the count.
        /// </summary>
        public static readonly DependencyProperty TierLevelProperty =
            DependencyProperty.Register("TierLevel", typeof(string), typeof(NodeTierReportHtmlTemplate));
        public virtual string TierLevel
        {
            get
            {
                return (string)GetValue(NodeTierReportHtmlTemplate.TierLevelProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.TierLevelProperty, value);
                OnPropertyChanged("TierLevel");
            }
        }

        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(NodeTierReportHtmlTemplate));
        public virtual NodeFilter NodeFilter
        {
            get
            {
                return (NodeFilter)GetValue(NodeTierReportHtmlTemplate.NodeFilterProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }
        public static readonly DependencyProperty NodeCountProperty =
            DependencyProperty.Register("NodeCount", typeof(int), typeof(NodeTierReportHtmlTemplate));
        /// <summary>
        /// Printed exactly as given. ToString doesn't count DrillinDataSrc rows, so the caller must
        /// keep this value in step with the table.
        /// </summary>
        public virtual int NodeCount
        {
            get
            {
                return (int)GetValue(NodeTierReportHtmlTemplate.NodeCountProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.NodeCountProperty, value);
                OnPropertyChanged("NodeCount");
            }
        }

        public static readonly DependencyProperty DrillinDataSrcProperty =
            DependencyProperty.Register("DrillinDataSrc", typeof(DataTable), typeof(NodeTierReportHtmlTemplate));
        /// <summary>
        /// Supplies the drill-in rows, one tr per DataRow in Rows order.
        /// </summary>
        public virtual DataTable DrillinDataSrc
        {
            get
            {
                return (DataTable)GetValue(NodeTierReportHtmlTemplate.DrillinDataSrcProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.DrillinDataSrcProperty, value);
                OnPropertyChanged("DrillinDataSrc");
            }
        }

        /// <summary>
        /// Names the DataTable columns to show and their order. Each name is both the header text
        /// and the key used to read every row.
        /// </summary>
        public static readonly DependencyProperty DrillinColSeqProperty =
            DependencyProperty.Register("DrillinColSeq", typeof(string[]), typeof(NodeTierReportHtmlTemplate));
        public virtual string[] DrillinColSeq
        {
            get
            {
                return (string[])GetValue(NodeTierReportHtmlTemplate.DrillinColSeqProperty);
            }
            set
            {
                SetValue(NodeTierReportHtmlTemplate.DrillinColSeqProperty, value);
                OnPropertyChanged("DrillinColSeq");
            }
        }

        public static readonly DependencyProperty BranchNameProperty =
            DependencyProperty.Register("BranchName", typeof(string), typeof(NodeTierReportHtmlTemplate));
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

        /// <summary>
        /// Raised from each CLR setter right after SetValue, with the property's name. There is no
        /// equality check, so assigning the same value raises it again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // The markup is assembled by plain concatenation. Title, Desc, TierLevel and column
            // names are inserted without HTML encoding, so any markup characters they contain reach
            // the page as markup. BranchName comes escaped from CentralModeUtil.GetBranchName; cell
            // values are HTML encoded here.
            builder.Append(@"















<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
<head>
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
    <title></title>
</head>
<body>
    <h1 align=""center"">");
            // Title appears only as the page heading; the title element in the head stays empty.
            builder.Append(this.Title);
            builder.Append(@"</h1>
	    <p align=""right"">");
            // Time of rendering, not of the data, formatted with the current culture.
            builder.Append(DateTime.Now.ToString());
            builder.Append(@"</p>
	    <p>");
            builder.Append(this.Desc);
            builder.Append(@"</p>
	    <p>
			");
            // The branch line is the localized Branch label, a non-breaking space and BranchName,
            // then four non-breaking spaces before the node filter text, all in one paragraph.
            builder.Append(WPFDashboard.Branch);
            builder.Append("&nbsp;");
            builder.Append(this.BranchName);
            builder.Append(@"
			");
            builder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            builder.Append(@"
	        ");
            builder.Append(NodeTierUtil.GetPrintTemplate(this.NodeFilter));
            builder.Append(@"
	    </p>
	 	    
	    <img src=""");
            // The chart is expected as NodeTierReport.gif under the relative temp path. ResolveUrl
            // turns that path, with IsPrint, into the src value.
            builder.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\NodeTierReport.gif", this.IsPrint));
            builder.Append(@""" alt="""" />
	    
	     ");
            // Both are needed: DrillinColSeq drives the loops and DrillinDataSrc supplies the
            // rows. If either is null, the page ends right after the chart.
            if (this.DrillinDataSrc != null && this.DrillinColSeq != null)
            {
                builder.Append(@"
              <p/>
	          <p/>
	          	          
	          ");
                builder.Append(this.TierLevel);
                builder.Append(@": 
	                &nbsp;");
                builder.Append(NodeCount);
                builder.Append(@"
	          <br/>
	          <br/>
	          <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	            <tr align=""center"">
	                ");
                // Headers follow DrillinColSeq order, not the DataTable's column order, and
                // columns absent from the sequence are left out.
                foreach (string col in this.DrillinColSeq)
                {
                    builder.Append(@" 
                        <th>");
                    builder.Append(col);
                    builder.Append(@"</th>
                    ");
                }
                builder.Append(@"               
	            </tr>
	
	            ");
                foreach (DataRow row in this.DrillinDataSrc.Rows)
                {
                    builder.Append(@" 
	                <tr>
	                    ");
                    // row[col] throws ArgumentException when the DataTable has no column of that
                    // name, so every name in DrillinColSeq must exist in DrillinDataSrc.
                    foreach (string col in this.DrillinColSeq)
                    {
                        builder.Append(@"
	                        <td valign=""top"">
	                            ");
                        // Null or DBNull values print a non-breaking space, so the cell is never
                        // empty.
                        if (row[col] == null || row[col] is DBNull)
                        {
                            builder.Append(@"
	                                &nbsp;
	                            ");
                        }
                        else
                        {
                            builder.Append(@"
	                                ");
                            // Encoding runs before the newline swap so the inserted br tags stay
                            // markup; for example "a<b" + NewLine + "c" becomes "a&lt;b<br>c".
                            // Only Environment.NewLine is replaced, so a lone line feed on Windows
                            // stays plain whitespace.
                            String replaceString = System.Net.WebUtility.HtmlEncode(row[col].ToString()).Replace(System.Environment.NewLine, "<br>");
                            builder.Append(@"
	                                ");
                            builder.Append(replaceString);
                            builder.Append(@"
	                             ");
                        }
                        builder.Append(@"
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
</html>
");
            return builder.ToString();
        }
    }
}
