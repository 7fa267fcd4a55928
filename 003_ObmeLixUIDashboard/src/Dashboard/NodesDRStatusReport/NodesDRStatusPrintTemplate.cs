/*
 * Holds the data for one printed Nodes DR status report and renders it as an HTML page. Callers
 * set the dependency-backed properties and then call ToString, which reads them into a single HTML
 * document. Those properties cover the title, description, branch, date range, node filter, chart
 * image and an optional drill-in table. Each property setter stores its value through SetValue and
 * raises PropertyChanged, so both WPF bindings and plain change listeners see updates. The
 * drill-in table is built by reflection: column descriptors give the header text and name the
 * property to read from each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Reflection;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport
{
    /// <summary>
    /// Because the class derives from DependencyObject, each instance is bound to the thread that
    /// created it. GetValue and SetValue, and therefore ToString, must run on that thread or WPF
    /// throws InvalidOperationException.
    /// </summary>
    public class NodesDRStatusPrintTemplate : DependencyObject, INotifyPropertyChanged
    {        
        /// <summary>
        /// All these properties are registered without metadata, so reference-typed ones default to
        /// null and DateRange defaults to 0 until set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
            typeof(NodesDRStatusPrintTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(NodesDRStatusPrintTemplate));
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register(
            "DateRange", typeof(Int32), typeof(NodesDRStatusPrintTemplate));
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register(
            "NodeFilter", typeof(NodeFilter), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register(
            "ImageUrl", typeof(string), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty DrillInTitleProperty = DependencyProperty.Register(
            "DrillInTitle", typeof(string), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty DrillInColumnListProperty = DependencyProperty.Register(
            "DrillInColumnList", typeof(List<string[]>), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty DrillInItemsProperty = DependencyProperty.Register(
            "DrillInItems", typeof(object[]), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register(
            "BranchName", typeof(string), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty DRNodesProperty = DependencyProperty.Register(
              "DRNodes", typeof(DR_NodesWithDRStatus[]), typeof(NodesDRStatusPrintTemplate));

        public static readonly DependencyProperty NonDRNodesProperty = DependencyProperty.Register( 
              "NonDRNodes", typeof(DR_NodesWithoutDRStatus[]), typeof(NodesDRStatusPrintTemplate));

        /// <summary>
        /// The setters raise PropertyChanged only when assignment goes through these CLR wrappers.
        /// A direct SetValue call, or a binding that writes the dependency property, changes the
        /// value without raising this event.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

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
        /// The value is not validated: any int, including 0 or a negative number, is printed as is
        /// in the filter line.
        /// </summary>
        public virtual int DateRange
        {
            get
            {
                return (int)GetValue(DateRangeProperty);
            }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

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

        public virtual string DrillInTitle
        {
            get
            {
                return (string)GetValue(DrillInTitleProperty);
            }
            set
            {
                SetValue(DrillInTitleProperty, value);
                OnPropertyChanged("DrillInTitle");
            }
        }

        /// <summary>
        /// Each element is a pair. Index 0 is the header text, and index 1 is the name of a public
        /// property read from every drill-in item. Both indexes must exist.
        /// </summary>
        public virtual List<string[]> DrillInColumnList
        {
            get
            {
                return (List<string[]>)GetValue(DrillInColumnListProperty);
            }
            set
            {
                SetValue(DrillInColumnListProperty, value);
                OnPropertyChanged("DrillInColumnList");
            }
        }

        /// <summary>
        /// When this is null, ToString leaves out the drill-in section. When it is set,
        /// DrillInColumnList must be set too, because the columns are enumerated without a null
        /// check.
        /// </summary>
        public virtual object[] DrillInItems
        {
            get
            {
                return (object[])GetValue(DrillInItemsProperty);
            }
            set
            {
                SetValue(DrillInItemsProperty, value);
                OnPropertyChanged("DrillInItems");
            }
        }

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

        // The DP to hold array of nodes with DR status
        public virtual DR_NodesWithDRStatus[] DRNodes
        {
            get
            {
                return (DR_NodesWithDRStatus[])GetValue(DRNodesProperty);
            }
            set
            {
                SetValue(DRNodesProperty, value);
                OnPropertyChanged("DRNodes");
            }
        }
      
        // The DP to hold the array of nodes without DR status
        public virtual DR_NodesWithoutDRStatus[] NonDRNodes
        {
            get
            {
                return (DR_NodesWithoutDRStatus[])GetValue(NonDRNodesProperty);
            }
            set
            {
                SetValue(NonDRNodesProperty, value);
                OnPropertyChanged("NonDRNodes");
            }
        }

         public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached. The argument carries the
        /// CLR property name, which matches the registered dependency property name.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // Customize the appearnce of the printed report here
        public override string ToString()
        {
            // Builds the page by appending fixed HTML fragments and property values in document
            // order: heading, timestamp, description, filter line, chart image, and then the
            // optional table.
            StringBuilder result = new StringBuilder();
            result.Append(@"


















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
            result.Append(this.Title);
            result.Append(@"</h1>	
	    <p align=""right"">");
            // The timestamp is the local time at the moment of rendering, formatted by the current
            // culture, so each call to ToString stamps a new time.
            result.Append(DateTime.Now.ToString());
            result.Append(@"</p>	
	    <p>");
            result.Append(this.Description);
            result.Append(@"</p>	
	    <p>
			");
            // Filter line shows branch, date range and node filter, separated by non-breaking
            // spaces, for example "Branch&nbsp;Main ... Last&nbsp;7&nbsp;days".
            result.Append(WPFDashboard.Branch);
            result.Append(@"&nbsp;");
            result.Append(BranchName);
            result.Append(@"
			");
            result.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            result.Append(@"
			");
            result.Append(WPFDashboard.Last);
            result.Append(@"&nbsp;");
            result.Append(DateRange);
            result.Append(@"&nbsp;");
            result.Append(WPFDashboard.days);
            result.Append(@"
			");
            result.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            result.Append(@"
			");
            // The node filter text comes from PrintTemplateUtil, and an unset NodeFilter is passed
            // to it as null.
            result.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            result.Append(@"
	    </p>
	    <img src=""");
            // ImageUrl becomes the img src attribute. When it is unset, appending null adds
            // nothing, and the tag gets an empty src.
            result.Append(ImageUrl);
            result.Append(@""" alt=""""/>
	    <br/>
	    <br/>
	    ");

            // For example, columns [["Node","Name"],["Status","State"]] with three items give one
            // header row of two th cells and three body rows of two td cells each.
            if (this.DrillInItems != null)
            {
                result.Append(@"
	    <p>");
                result.Append(this.DrillInTitle);
                result.Append(@"</p>
			");
                List<string[]> columnList = this.DrillInColumnList;
                result.Append(@"
			");
                object[] items = this.DrillInItems;
                result.Append(@"
	    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	        <tr>
	        ");
                // Header cells come first and in column order, and every body row below uses the
                // same order, so each cell lines up under its heading.
                foreach (string[] column in columnList)
                {
                    result.Append(@"
				<th>");
                    result.Append(column[0]);
                    result.Append(@"</th>
	        ");
                }
                result.Append(@"
	        </tr>
	        ");
                foreach (object item in items)
                {
                    result.Append(@"
				<tr>
				");
                    foreach (string[] column in columnList)
                    {
                        result.Append(@"
					<td align=""center"" valign=""top"">
					    ");
                        // Looks up column[1] on each item's runtime type, so items of different
                        // classes can share a table as long as each has that public property. If
                        // the property is missing, GetProperty returns null and the following
                        // GetValue call throws.
                        Object value = item.GetType().GetProperty(column[1]).GetValue(item, null);
                        result.Append(@"
					    ");
                        // A null property value leaves the cell empty instead of printing any
                        // text.
                        if (value != null)
                        {
                            // Multi-line values keep their breaks because each Environment.NewLine
                            // becomes <br>. On Windows, "A\r\nB" prints as A and B on two lines,
                            // but a bare "\n" is left unchanged.
                            result.Append(value.ToString().Replace(Environment.NewLine, "<br>"));
                        }
                        result.Append(@"
					</td>
				");
                    }
                    result.Append(@"
				</tr>
			");
                }
                result.Append(@"
	    </table>
	    ");
            }

            result.Append(@"
	</body>
</html>");

            // Returns the whole document and changes no properties, so ToString can be called
            // again to reprint the same report.
            return result.ToString();
        }
    }
}
