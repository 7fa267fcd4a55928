/*
 * Holds the inputs of the nodes encryption status printout as dependency properties whose CLR
 * setters also raise PropertyChanged, and renders the printable page as HTML 4.0 in ToString. The
 * page carries the title, the render time and the description. Next comes one line with branch,
 * day range and node filter, then the chart image, whose URL the caller must already have
 * resolved. When DrillInItems is set, a table follows whose columns come from DrillInColumnList.
 * Its cells are read from each item by reflection, so items of any type can be shown as long as
 * they expose the named properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport
{
    public class NodesEncryptionStatusPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual string Title
        {
            get
            {
                return (string)GetValue(NodesEncryptionStatusPrintTemplate.TitleProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual string Description
        {
            get
            {
                return (string)GetValue(NodesEncryptionStatusPrintTemplate.DescriptionProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }

        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(NodesEncryptionStatusPrintTemplate));
        /// <summary>
        /// Number of days shown in the header line. For example, 7 prints the Last text, 7 and the
        /// days text joined by non-breaking spaces.
        /// </summary>
        public virtual int DateRange
        {
            get
            {
                return (int)GetValue(NodesEncryptionStatusPrintTemplate.DateRangeProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual NodeFilter NodeFilter
        {
            get
            {
                return (NodeFilter)GetValue(NodesEncryptionStatusPrintTemplate.NodeFilterProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }

        public static readonly DependencyProperty ImageUrlProperty =
            DependencyProperty.Register("ImageUrl", typeof(string), typeof(NodesEncryptionStatusPrintTemplate));
        /// <summary>
        /// Written into the img src attribute as given, with no path resolution or encoding, so it
        /// must already be a URL the viewer can load.
        /// </summary>
        public virtual string ImageUrl
        {
            get
            {
                return (string)GetValue(NodesEncryptionStatusPrintTemplate.ImageUrlProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }

        public static readonly DependencyProperty EncryptedNodesColumnListProperty =
            DependencyProperty.Register("EncryptedNodesColumnList", typeof(List<string[]>), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual List<string[]> EncryptedNodesColumnList
        {
            get
            {
                return (List<string[]>)GetValue(NodesEncryptionStatusPrintTemplate.EncryptedNodesColumnListProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.EncryptedNodesColumnListProperty, value);
                OnPropertyChanged("EncryptedNodesColumnList");
            }
        }

        public static readonly DependencyProperty EncryptedNodesProperty =
            DependencyProperty.Register("EncryptedNodes", typeof(object[]), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual object[] EncryptedNodes
        {
            get
            {
                return (object[])GetValue(NodesEncryptionStatusPrintTemplate.EncryptedNodesProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.EncryptedNodesProperty, value);
                OnPropertyChanged("EncryptedNodes");
            }
        }

        public static readonly DependencyProperty DrillInTitleProperty =
            DependencyProperty.Register("DrillInTitle", typeof(string), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual string DrillInTitle
        {
            get
            {
                return (string)GetValue(NodesEncryptionStatusPrintTemplate.DrillInTitleProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.DrillInTitleProperty, value);
                OnPropertyChanged("DrillInTitle");
            }
        }

        public static readonly DependencyProperty DrillInColumnListProperty =
            DependencyProperty.Register("DrillInColumnList", typeof(List<string[]>), typeof(NodesEncryptionStatusPrintTemplate));
        /// <summary>
        /// Each entry is a pair: index 0 is the header text and index 1 is the name of the public
        /// property read from every item. Both elements must be present.
        /// </summary>
        public virtual List<string[]> DrillInColumnList
        {
            get
            {
                return (List<string[]>)GetValue(NodesEncryptionStatusPrintTemplate.DrillInColumnListProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.DrillInColumnListProperty, value);
                OnPropertyChanged("DrillInColumnList");
            }
        }

        public static readonly DependencyProperty DrillInItemsProperty =
            DependencyProperty.Register("DrillInItems", typeof(object[]), typeof(NodesEncryptionStatusPrintTemplate));
        /// <summary>
        /// Rows of the drill-in table, in array order. Setting it turns the table on in ToString,
        /// and DrillInColumnList must then be set too.
        /// </summary>
        public virtual object[] DrillInItems
        {
            get
            {
                return (object[])GetValue(NodesEncryptionStatusPrintTemplate.DrillInItemsProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.DrillInItemsProperty, value);
                OnPropertyChanged("DrillInItems");
            }
        }

        public static readonly DependencyProperty BranchNameProperty =
           DependencyProperty.Register("BranchName", typeof(string), typeof(NodesEncryptionStatusPrintTemplate));
        public virtual string BranchName
        {
            get
            {
                return (string)GetValue(NodesEncryptionStatusPrintTemplate.BranchNameProperty);
            }
            set
            {
                SetValue(NodesEncryptionStatusPrintTemplate.BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fired on every assignment through a CLR setter, even when the value is unchanged.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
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
            // Title, Description and BranchName are inserted as they are. The title element in the
            // head stays empty, so the heading is the only place the title appears.
            stringBuilder.Append(Title);
            stringBuilder.Append(@"</h1>	
	    <p align=""right"">");
            stringBuilder.Append(DateTime.Now.ToString());
            stringBuilder.Append(@"</p>	
	    <p>");
            stringBuilder.Append(Description);
            stringBuilder.Append(@"</p>	
	    <p>
	        ");
            // Header line order: the Branch label and BranchName, four non-breaking spaces, the
            // day range, four more, then the node filter text.
            stringBuilder.Append(WPFDashboard.Branch);
            stringBuilder.Append("&nbsp;");
            stringBuilder.Append(BranchName);
            stringBuilder.Append("");
            stringBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            stringBuilder.Append(@"
			");
            stringBuilder.Append(WPFDashboard.Last);
            stringBuilder.Append("&nbsp;");
            stringBuilder.Append(DateRange);
            stringBuilder.Append("&nbsp;");
            stringBuilder.Append(WPFDashboard.days);
            stringBuilder.Append(@"
			");
            stringBuilder.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            stringBuilder.Append(@"
			");
            // PrintTemplateUtil.GetNodeFilter turns the NodeFilter into the text appended at the
            // end of the header line.
            stringBuilder.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            stringBuilder.Append(@"
	    </p>
	    <img src=""");
            stringBuilder.Append(ImageUrl);
            stringBuilder.Append(@""" alt=""""/>
	    <br/>
	    <br/>
	    ");
            // Only DrillInItems gates the table. The column list is iterated without its own
            // check, so it must be non-null whenever items are given.
            if (this.DrillInItems != null)
            {
                stringBuilder.Append(@"
	    <p>");
                // DrillInTitle goes in its own paragraph directly above the table; if unset, the
                // paragraph is empty.
                stringBuilder.Append(this.DrillInTitle);
                stringBuilder.Append(@"</p>
			");
                List<string[]> columns = DrillInColumnList;
                stringBuilder.Append(@"
			");
                object[] items = DrillInItems;
                stringBuilder.Append(@"
	    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	        <tr>
	        ");
                // Headers and cells walk the same list in the same order, so cell i of every row
                // lines up with header i. For example, two entries and three items give one row of
                // two headers and three rows of two cells.
                foreach (string[] header in columns)
                {
                    stringBuilder.Append(@"
				<th>");
                    stringBuilder.Append(header[0]);
                    stringBuilder.Append(@"</th>
	        ");
                }
                stringBuilder.Append(@"
	        </tr>
	        ");
                // Each item becomes one tr; an empty array yields a table with only the header
                // row.
                foreach (object item in items)
                {
                    stringBuilder.Append(@"
				<tr>
				");
                    foreach (string[] header in columns)
                    {
                        stringBuilder.Append(@"
					<td align=""center"">");
                        // Looks up a public instance property by its exact, case-sensitive name on
                        // the item's runtime type, so one array can mix types that each have the
                        // property. For a missing name GetProperty returns null and the GetValue
                        // call throws NullReferenceException. Append(object) calls ToString on the
                        // value, a null value leaves the cell empty, and the text goes in without
                        // HTML encoding.
                        stringBuilder.Append(item.GetType().GetProperty(header[1]).GetValue(item, null));
                        stringBuilder.Append(@"</td>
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
            return stringBuilder.ToString();
        }
    }
}
