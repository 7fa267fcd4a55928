/*
 * Holds the fields of an agent distribution report as dependency properties and turns them into
 * one HTML 4.0 page through ToString. Each setter stores its value with SetValue and then raises
 * PropertyChanged, so listeners of either kind are told; a value set straight through SetValue or
 * by a binding raises no event. ToString reads every property at call time and writes the title,
 * the current time, the description, a branch, agent and node-filter line, an image, an optional
 * version paragraph and, when AgentDetails is set, a table of all its columns and rows. Because
 * the class derives from DependencyObject, its properties and ToString must be used on the thread
 * that created it.
 */
using System;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Text;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport
{
    public class AgentDistributionReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region Properties
        #region Title
        /// <summary>
        /// Registered without metadata, so the default is null, and nothing reacts to a change
        /// except the event raised by the setter.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AgentDistributionReportPrintTemplate));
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
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(AgentDistributionReportPrintTemplate));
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

        #region AgentName
        public static readonly DependencyProperty AgentNameProperty = DependencyProperty.Register(
            "AgentName",
            typeof(string),
            typeof(AgentDistributionReportPrintTemplate));
        public virtual string AgentName
        {
            get { return (string)GetValue(AgentNameProperty); }
            set
            {
                SetValue(AgentNameProperty, value);
                OnPropertyChanged("AgentName");
            }
        }
        #endregion

        #region NodeFilter
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register(
            "NodeFilter",
            typeof(NodeFilter),
            typeof(AgentDistributionReportPrintTemplate));
        /// <summary>
        /// Passed to PrintTemplateUtil.GetNodeFilter during rendering, and the returned text fills
        /// the last slot of the filter line.
        /// </summary>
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
        #region ImageUrl
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register(
            "ImageUrl", typeof(string),
            typeof(AgentDistributionReportPrintTemplate));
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

        #region VersionDescription
        public static readonly DependencyProperty VersionDescriptionProperty = DependencyProperty.Register(
            "VersionDescription",
            typeof(string),
            typeof(AgentDistributionReportPrintTemplate));
        public virtual string VersionDescription
        {
            get { return (string)GetValue(VersionDescriptionProperty); }
            set
            {
                SetValue(VersionDescriptionProperty, value);
                OnPropertyChanged("VersionDescription");
            }
        }
        #endregion

        #region AgentDetails
        public static readonly DependencyProperty AgentDetailsProperty = DependencyProperty.Register(
            "AgentDetails",
            typeof(DataTable),
            typeof(AgentDistributionReportPrintTemplate));
        /// <summary>
        /// The table's own column order and row order decide the layout of the printed table; a
        /// null table leaves the table out entirely.
        /// </summary>
        public virtual DataTable AgentDetails
        {
            get { return (DataTable)GetValue(AgentDetailsProperty); }
            set
            {
                SetValue(AgentDetailsProperty, value);
                OnPropertyChanged("AgentDetails");
            }
        }
        #endregion

        #region BranchName
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register(
            "BranchName",
            typeof(string),
            typeof(AgentDistributionReportPrintTemplate));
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
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised after SetValue, so handlers that read the property already see the new value.
        /// </summary>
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
        /// Builds the page in one pass with a StringBuilder, inserting property values as they are.
        /// A null string appends nothing, so an unset Title gives an empty heading and an unset
        /// ImageUrl gives an empty src.
        /// </summary>
        public override string ToString()
        {
            

            StringBuilder sb = new StringBuilder();

            sb.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
            sb.Append(this.Title);
            sb.Append(@"</h1>	
	    <p align=""right"">");
            // The print time comes from the local clock in the current culture's default format,
            // so two calls give different timestamps.
            sb.Append(System.DateTime.Now.ToString());
            sb.Append(@"</p>	
	    <p>");
            sb.Append(this.Description);
            sb.Append(@"</p>	
	    <p>
	        ");
            // Writes the branch label, a non-breaking space and the branch name, then four
            // non-breaking spaces as a gap before the agent-name label and its value.
            sb.Append(WPFDashboard.Branch);
            sb.Append(@"&nbsp;");
            sb.Append(this.BranchName);
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            sb.Append(WPFDashboard.AgentDistribution_AgentNameFilterLabel);
            sb.Append(@"&nbsp;");
            sb.Append(this.AgentName);
            sb.Append(@"
	        ");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
	        ");
            // The node filter text is written without a label of its own here; whatever
            // GetNodeFilter returns is inserted as is.
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            sb.Append(@"
	    </p>
	    <img src=""");
            sb.Append(this.ImageUrl);
            sb.Append(@""" alt=""""/>
	    <br/>
	    ");
            // Null and empty are treated alike: neither writes the version paragraph.
            if (string.IsNullOrEmpty(this.VersionDescription) == false)
            {
                sb.Append(@"
	        <p>
	            ");
                sb.Append(this.VersionDescription);
                sb.Append(@"
	        </p>
	    ");

            }
            sb.Append(@"
	    ");
            // A table with columns but no rows still prints its header row.
            if (this.AgentDetails != null)
            {
                sb.Append(@"
	    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	        <tr>
	            ");
                // Each column object goes in through its string form as one header cell, in the
                // table's column order.
                foreach (object col in this.AgentDetails.Columns)
                {
                    sb.Append(@"
	                <th>");
                    sb.Append(col);
                    sb.Append(@"</th>
	            ");
                }
                sb.Append(@"
	        </tr>	
	        ");
                foreach (DataRow rows in this.AgentDetails.Rows)
                {
                    sb.Append(@"
	        <tr>
	            ");
                    // ItemArray gives the row's values in column order, so they line up with the
                    // headers; a DBNull value becomes an empty centered cell.
                    foreach (object item in rows.ItemArray)
                    {
                        sb.Append(@"
	                <td align=""center"">");
                        sb.Append(item);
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
            // The closing tags are written whether or not the table was present.
            sb.Append(@"
	</body>
</html>");

            return sb.ToString();
        }
        #endregion
    }
} // End of namespace ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport
