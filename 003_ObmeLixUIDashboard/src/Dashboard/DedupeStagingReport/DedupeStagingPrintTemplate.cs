/*
 * Holds the values for a printable dedupe staging report and renders them as one HTML page. Each
 * value is stored as a WPF dependency property behind a CLR wrapper that also raises
 * PropertyChanged, so the object can serve as a binding source. ToString reads those properties in
 * a fixed order, wrapping them in fixed markup and WPFDashboard label text. It delegates table,
 * branch and node-filter fragments to PrintTemplateUtil. Optional sections are emitted only when
 * their property holds a value.
 */
using System;
using System.Text;
using System.Windows;
using System.Data;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStagingReport
{
    public class DedupeStagingPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region "Declaration"
        /// <summary>
        /// Registered without metadata, so the defaults are null for string, DataTable and
        /// object-typed values and 0 for DateRange. The rendered page therefore shows 0 days until
        /// DateRange is set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty SummaryImageUrlProperty = DependencyProperty.Register("SummaryImageUrl", typeof(string), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty DeviceTypeProperty = DependencyProperty.Register("DeviceType", typeof(string), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty ServersProperty = DependencyProperty.Register("Servers", typeof(DataTable), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(DedupeStatusNode), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty DeviceDetailsProperty = DependencyProperty.Register("DeviceDetails", typeof(DataTable), typeof(DedupeStagingPrintTemplate));
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(DedupeStagingPrintTemplate));

        #endregion

        #region "Properties"
        /// <summary>
        /// Each wrapper calls SetValue and then raises PropertyChanged by name. A value written
        /// through SetValue directly or by a binding skips the wrapper and raises no
        /// PropertyChanged.
        /// </summary>
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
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

        public virtual int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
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

        public virtual string SummaryImageUrl
        {
            get { return (string)GetValue(SummaryImageUrlProperty); }
            set
            {
                SetValue(SummaryImageUrlProperty, value);
                OnPropertyChanged("SummaryImageUrl");
            }
        }

        public virtual string DeviceType
        {
            get { return (string)GetValue(DeviceTypeProperty); }
            set
            {
                SetValue(DeviceTypeProperty, value);
                OnPropertyChanged("DeviceType");
            }
        }

        public virtual DataTable Servers
        {
            get { return (DataTable)GetValue(ServersProperty); }
            set
            {
                SetValue(ServersProperty, value);
                OnPropertyChanged("Servers");
            }
        }

        public virtual DedupeStatusNode SelectedItem
        {
            get { return (DedupeStatusNode)GetValue(SelectedItemProperty); }
            set
            {
                SetValue(SelectedItemProperty, value);
                OnPropertyChanged("SelectedItem");
            }
        }

        public virtual DataTable DeviceDetails
        {
            get { return (DataTable)GetValue(DeviceDetailsProperty); }
            set
            {
                SetValue(DeviceDetailsProperty, value);
                OnPropertyChanged("DeviceDetails");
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

        #endregion

        #region "INotifyPropertyChanged Implementation"

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when no handler is attached, avoiding a null event invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if ( PropertyChanged != null )
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Builds the whole HTML document in one StringBuilder. Because it reads dependency
        /// properties, it must run on the thread that owns this DependencyObject.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Prepends a run of blank lines ahead of the DOCTYPE.
            sb.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
			
            sb.Append(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
	<head>
		<title></title>
		<style type=""text/css"">
        body, p, th, td, h1
        {
            font-family: Verdana, Arial;
            font-size: 8.5pt;
            line-height: 140%;
        }
        h1
        {
            font-size: 14pt;
        }
        .data_table
        {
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
	        // The printed timestamp is the local time at the moment ToString runs, not a stored
	        // property.
	        sb.Append(DateTime.Now.ToString());
	        sb.Append(@"</p>
	    <p>");
	        sb.Append(Description);
	        sb.Append(@"</p>
	    <p>
	        ");
	        // Appending a null string to a StringBuilder adds nothing, so an unset BranchName
	        // leaves just the label and the space.
	        sb.Append(WPFDashboard.Branch);
	        sb.Append("&nbsp;");
	        sb.Append(BranchName);
            sb.Append("\r\n\t        ");
	        sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("\r\n            ");
	        sb.Append(WPFDashboard.Last);
	        sb.Append("&nbsp;");
	        // The int is appended as its decimal text. With DateRange 7 this yields the Last
	        // label, "&nbsp;7&nbsp;", then the days label.
	        sb.Append(DateRange);
	        sb.Append("&nbsp;");
	        sb.Append(WPFDashboard.days);
            sb.Append("\r\n            ");
	        sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append("\r\n\t\t\t");
	        // The filter text comes from PrintTemplateUtil.GetNodeFilter, passed whatever
	        // NodeFilter holds, including null when unset.
	        sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
	        sb.Append(@"
        </p>
        <img src=""");
	        // The value is placed into the src attribute as given, so it must already be a path or
	        // URL the HTML viewer can load.
	        sb.Append(SummaryImageUrl);
	        sb.Append("\" alt=\"\" />\r\n        <br />\r\n        \r\n        ");

	        // Both null and "" skip the device-type paragraph entirely.
	        if ( !string.IsNullOrEmpty(DeviceType) )
	        {
	            sb.Append(@"
            <p>
                ");
				sb.Append(DeviceType);
	            sb.Append(@"
            </p>
        ");
	        }
	        sb.Append("\r\n        \r\n        ");

	        // The server section, its label and the table markup from
	        // PrintTemplateUtil.GetDataTable appear only when Servers has been assigned. An empty
	        // table still produces the section.
	        if ( Servers != null )
	        {
		        sb.Append(@"
            ");
				sb.Append(WPFDashboard.CSV_ServerNameList);
				sb.Append(@"
            ");
	            sb.Append(PrintTemplateUtil.GetDataTable(Servers));
	            sb.Append(@"
        ");

            }
	        sb.Append("\r\n        \r\n        ");

	        // Shows the selected node's branch and server name. Both members are read only inside
	        // this check, so a null SelectedItem never dereferences them.
	        if ( SelectedItem != null )
	        {
		        sb.Append(@"
            <p>
                ");
	            sb.Append(PrintTemplateUtil.GetBranch(SelectedItem.BranchName));
	            sb.Append(@"
	            <br />
                ");
				// Joins the server-name label and NodeName with a single space.
				sb.Append(string.Format("{0} {1}", WPFDashboard.Label_ServerName, SelectedItem.NodeName));
	            sb.Append(@"
            </p>
        ");

            }
	        sb.Append("\r\n        \r\n        ");

	        // The device details table follows the same rule as Servers: it is rendered whenever
	        // assigned, even with no rows.
	        if ( DeviceDetails != null )
	        {
		        sb.Append(@"
			");
	            sb.Append(PrintTemplateUtil.GetDataTable(DeviceDetails));
	            sb.Append(@"
        ");

            }
	        // Closes body and html.
	        sb.Append(@"
	</body>
</html>");

            return sb.ToString();
        }
    }
}
