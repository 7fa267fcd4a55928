/*
 * Holds the values of a memory report as dependency properties and renders them as one HTML page
 * through ToString. Each property setter stores its value with SetValue and then raises
 * PropertyChanged under the property's own name. ToString reads the properties at call time and
 * writes a styled header, the title, the current time, the description, a branch line and the node
 * filter text. It then adds an image when IsChartVisible is true and a table when DataContext is
 * set. Nothing is cached, so the properties only need to be set before ToString is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.MemoryReport
{
    /// <summary>
    /// Implements INotifyPropertyChanged next to the dependency properties, so each setter raises
    /// both the WPF change notice and PropertyChanged.
    /// </summary>
    public class MemoryReportTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered without metadata, so an unset string property reads as null and ToString
        /// appends nothing for it.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(String), typeof(MemoryReportTemplate));

        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            // PropertyChanged is raised on every set, even when the value is unchanged. A binding
            // or a direct SetValue call skips this CLR setter, so no PropertyChanged is raised for
            // that change.
            set { SetValue(TitleProperty, value); OnPropertyChanged("Title"); }
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(String), typeof(MemoryReportTemplate));

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); OnPropertyChanged("Description"); }
        }

        public static readonly DependencyProperty NodeNameProperty =
            DependencyProperty.Register("NodeName", typeof(String), typeof(MemoryReportTemplate));

        public virtual string NodeName
        {
            get { return (string)GetValue(NodeNameProperty); }
            set { SetValue(NodeNameProperty, value); OnPropertyChanged("NodeName"); }
        }

        public static readonly DependencyProperty MemorySizeStringProperty =
            DependencyProperty.Register("MemorySizeString", typeof(String), typeof(MemoryReportTemplate));

        public virtual string MemorySizeString
        {
            get { return (string)GetValue(MemorySizeStringProperty); }
            set { SetValue(MemorySizeStringProperty, value); OnPropertyChanged("MemorySizeString"); }
        }

        /// <summary>
        /// When null, ToString leaves out both the table and its MemorySizeString caption.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(DataTable), typeof(MemoryReportTemplate));

        public virtual DataTable DataContext
        {
            get { return (DataTable)GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); OnPropertyChanged("DataContext"); }
        }

        /// <summary>
        /// With no metadata the default is false, so the chart image is left out until this is set.
        /// </summary>
        public static readonly DependencyProperty IsChartVisibleProperty =
            DependencyProperty.Register("IsChartVisible", typeof(bool), typeof(MemoryReportTemplate));

        public virtual bool IsChartVisible
        {
            get { return (bool)GetValue(IsChartVisibleProperty); }
            set { SetValue(IsChartVisibleProperty, value); OnPropertyChanged("IsChartVisible"); }
        }

        public static readonly DependencyProperty ImageUrlProperty =
            DependencyProperty.Register("ImageUrl", typeof(String), typeof(MemoryReportTemplate));

        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set { SetValue(ImageUrlProperty, value); OnPropertyChanged("ImageUrl"); }
        }

        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(MemoryReportTemplate));

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set { SetValue(NodeFilterProperty, value); OnPropertyChanged("NodeFilter"); }
        }

        /// <summary>
        /// Decides which DataContext columns are printed and in what left-to-right order; columns
        /// missing from the list are not printed.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty =
            DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(MemoryReportTemplate));

        public virtual IList<string> ColumnOrder
        {
            get { return (IList<string>)GetValue(ColumnOrderProperty); }
            set { SetValue(ColumnOrderProperty, value); OnPropertyChanged("ColumnOrder"); }
        }

        public static readonly DependencyProperty BranchNameProperty =
            DependencyProperty.Register("BranchName", typeof(string), typeof(MemoryReportTemplate));

        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set { SetValue(BranchNameProperty, value); OnPropertyChanged("BranchName"); }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // A null delegate means nobody has subscribed, so the event is skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds the whole document again on every call, so the timestamp in it changes from one
        /// call to the next.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tempText = new StringBuilder();

            // The leading blank lines come before the DOCTYPE in the returned text.
            tempText.Append(
            @"



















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

tempText.Append(Title);
tempText.Append(@"</h1>	
	    <p align=""right"">");
            // Local time, formatted with the current culture's default format.
            tempText.Append(DateTime.Now.ToString());
            tempText.Append(@"</p>	
	    <p>");
            tempText.Append(Description);
            tempText.Append(@"</p>	
	    <p>
	        ");
	        // The branch label from the resources comes first, then a non-breaking space and the
	        // branch name. Four spaces then separate that from the node filter text.
	        tempText.Append(WPFDashboard.Branch);
	        tempText.Append(@"&nbsp;");
	        tempText.Append(this.BranchName);
	        tempText.Append(@"
	        ");
	        tempText.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
	        tempText.Append(@"
	        ");
	        tempText.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
	        tempText.Append(@"        
	    </p>
	    
	    
            ");

            // The ImageUrl text goes into the src attribute exactly as it is stored.
            if (this.IsChartVisible)
            {
                //Use ImageUrl as image file url
                tempText.Append(
                    "            " +
                    @"
            </p><BR><img src=""");
                tempText.Append(this.ImageUrl);
                tempText.Append(@""" />
            ");
            }

            tempText.Append(
                @"
            
            ");

            // The MemorySizeString caption appears only together with the table.
            if (this.DataContext != null)
            {
                tempText.Append(
                    @"
                </p><B>");
                tempText.Append(this.MemorySizeString);
                tempText.Append(
                    @"</B>
                <BR>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");
						// ColumnOrder must be set whenever DataContext is, and each entry must
						// name a column of DataContext.
						foreach (var columnName in this.ColumnOrder)
						{
							tempText.Append(
							@"
							<th>");
							// The header shows the column's own ColumnName, as returned by the
							// lookup, rather than the ColumnOrder entry itself. When the case of
							// the entry differs from the column's name, the table's spelling is
							// printed.
							tempText.Append(this.DataContext.Columns[columnName].ColumnName);
							tempText.Append(
							@"</th>
						");
						}
						tempText.Append(
						@"
					</tr>

					");
					// Rows come out in the table's stored order; no sorting takes place here.
					foreach(DataRow row in this.DataContext.Rows)
					{
						tempText.Append(
						@"
						<tr>
							");
							foreach (var columnName in this.ColumnOrder)
							{
								tempText.Append(
								@"
								<td>");
								// The cell value is appended as an object through its ToString, so
								// a DBNull cell renders as empty text.
								tempText.Append(row[columnName]);
								tempText.Append(
								@"</td>
							");
							}
							tempText.Append(
							@"
						</tr>
					");
					}
					tempText.Append(
					@"
                </table>
            ");
	        }
	        // The closing tags are written in every case, whether or not the chart and table were
	        // added.
	        tempText.Append(
	        @"

            </body>
            </html>");

            return tempText.ToString();
        }
    }
}
