/*
 * Holds the settings and result rows of a report on nodes with the largest unchanged files, and
 * renders them as a standalone HTML page through ToString. Each property is stored as a WPF
 * dependency property, and its setter also raises PropertyChanged, so both WPF bindings and plain
 * listeners can follow changes. ToString reads the current property values in one pass. It writes
 * the header text, node filter and duration first, then an optional table of exclude patterns,
 * then an optional table of result rows ordered by ColumnOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Text;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.TopNodesWithLargestUnchangedFileReport
{
    /// <summary>
    /// The properties are registered without metadata, so until they are set they read as null, or
    /// as 0 for TopCount.
    /// </summary>
    public class TopNodesWithLargestUnchangedFileReportTemplate : DependencyObject, INotifyPropertyChanged
    {
        #region Properties.

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(@"Title", typeof(string), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(@"Description", typeof(string), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty ExcludePatternsProperty =
            DependencyProperty.Register(@"ExcludePatterns", typeof(DataTable), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        /// <summary>
        /// This property is registered on this class itself, so it is separate from
        /// FrameworkElement.DataContext and is not inherited through an element tree.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register(@"DataContext", typeof(DataTable), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty TopCountProperty =
            DependencyProperty.Register(@"TopCount", typeof(int), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty TopFilterProperty =
            DependencyProperty.Register(@"TopFilter", typeof(string), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty NodeFilterProperty =
            DependencyProperty.Register(@"NodeFilter", typeof(NodeFilter), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        public static readonly DependencyProperty UnchangedFileDurationProperty =
            DependencyProperty.Register(@"UnchangedFileDuration", typeof(string), typeof(TopNodesWithLargestUnchangedFileReportTemplate));
        /// <summary>
        /// Names the DataContext columns to print and sets their order; any DataContext column that
        /// is not listed here is left out of the page.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty =
            DependencyProperty.Register(@"ColumnOrder", typeof(IList<string>), typeof(TopNodesWithLargestUnchangedFileReportTemplate));

        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // Only writes through this setter raise PropertyChanged. A value applied straight
                // through SetValue, as a WPF binding does, updates the dependency property without
                // raising the event.
                SetValue(TitleProperty, value);
                OnPropertyChanged(@"Title");
            }
        }

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged(@"Description");
            }
        }

        public virtual DataTable ExcludePatterns
        {
            get { return (DataTable)GetValue(ExcludePatternsProperty); }
            set
            {
                SetValue(ExcludePatternsProperty, value);
                OnPropertyChanged(@"ExcludePatterns");
            }
        }

        public virtual DataTable DataContext
        {
            get { return (DataTable)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged(@"DataContext");
            }
        }

        public virtual int TopCount
        {
            get { return (int)GetValue(TopCountProperty); }
            set
            {
                SetValue(TopCountProperty, value);
                OnPropertyChanged(@"TopCount");
            }
        }

        public virtual string TopFilter
        {
            get { return (string)GetValue(TopFilterProperty); }
            set
            {
                SetValue(TopFilterProperty, value);
                OnPropertyChanged(@"TopFilter");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged(@"NodeFilter");
            }
        }

        public virtual string UnchangedFileDuration
        {
            get { return (string)GetValue(UnchangedFileDurationProperty); }
            set
            {
                SetValue(UnchangedFileDurationProperty, value);
                OnPropertyChanged(@"UnchangedFileDuration");
            }
        }

        public virtual IList<string> ColumnOrder
        {
            get { return (IList<string>)GetValue(ColumnOrderProperty); }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged(@"ColumnOrder");
            }
        }

        #endregion

        #region Event handlers.

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Each setter passes its own property name, so
        /// listeners can tell which value changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Overrided methods.

        /// <summary>
        /// Builds the page from top to bottom in one StringBuilder and changes no property, so it
        /// can be called repeatedly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buffer = new StringBuilder();

            buffer.Append(
#region Html string.

@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
	<body>" // Html head section.
);

#region Title and description.
buffer.Append(
@"
<h1 align=""center"">");
// Title, Description, TopFilter and the duration go into the markup unescaped, so any markup they
// hold is rendered as HTML.
buffer.Append(Title);
buffer.Append(@"</h1>	
    <p align=""right"">");
// Uses local time in the current culture's default format, taken at the moment of rendering, so
// each call stamps a new time.
buffer.Append(DateTime.Now.ToString());
buffer.Append(@"</p>	
    <p>");
buffer.Append(Description);
buffer.Append(@"</p>	
    <p>
        ");
// Joins the resource strings and values with non-breaking spaces so the phrase does not wrap; with
// TopCount 10 it reads the Top text, 10, the By text, then TopFilter.
buffer.Append(WPFDashboard.Top);
buffer.Append(@"&nbsp;");
buffer.Append(TopCount);
buffer.Append(@"&nbsp;");
buffer.Append(WPFDashboard.String_By);
buffer.Append(@"&nbsp;");
buffer.Append(TopFilter);
buffer.Append(@"
        ");
// Four non-breaking spaces set the node filter text apart from the top phrase on the same line.
buffer.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"
        ");
// PrintTemplateUtil turns the NodeFilter into text, and that text is appended here without
// encoding.
buffer.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
buffer.Append(@"
	</p>
	<p>
		");
buffer.Append(WPFDashboard.Label_UnchangedDuration);
buffer.Append(@"&nbsp;");
buffer.Append(UnchangedFileDuration);
buffer.Append(@"
	</p>
	<p>
		");
buffer.Append(WPFDashboard.Label_ExcludePattern);
buffer.Append(@"
		");
// When there is no exclude pattern table, only the label is printed in this paragraph.
if (ExcludePatterns != null)
{
buffer.Append(@"
			<BR>
			<table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
				<tr>
					");
foreach (DataColumn col in ExcludePatterns.Columns)
{
buffer.Append(@"
						<th>");
buffer.Append(col.ColumnName);
buffer.Append(@"</th>
					");
}
buffer.Append(@"
				</tr>

			");
// Rows are read by position from 0 to colNums - 1, so each cell lines up with the header written
// from the same Columns collection; three columns give three th cells and three td cells per row.
int colNums = ExcludePatterns.Columns.Count;
buffer.Append(@"
			");
foreach (DataRow row in ExcludePatterns.Rows)
{
buffer.Append(@"
				<tr>
					");
for (int colIndex = 0; colIndex < colNums; colIndex++)
{
buffer.Append(@"
						<td>");
// Convert.ToString turns a DBNull cell into an empty string, so a missing value gives an empty
// cell rather than an error.
buffer.Append(WebUtility.HtmlEncode(Convert.ToString(row[colIndex])));
buffer.Append(@"</td>
					");
}
buffer.Append(@"
				</tr>
			");
}
buffer.Append(@"
			</table>
		");
}
buffer.Append(@"
    </p>
	");
#endregion

#region Datatable.

// When DataContext is set, ColumnOrder must be set too, and every name in it must be a column of
// DataContext. A null ColumnOrder makes the foreach throw, and an unknown name makes Columns[col]
// return null, so the next line throws.
if (DataContext != null)
{
    buffer.Append(@"
        <BR>
        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
			<tr>
				");
    foreach (string col in ColumnOrder)
    {
        buffer.Append(@"
					<th>");
        buffer.Append(WebUtility.HtmlEncode(DataContext.Columns[col].ColumnName));
        buffer.Append(@"</th>
				");
    }
    buffer.Append(@"
			</tr>

        ");
    // Each row's cells are looked up by name in the same ColumnOrder sequence used for the header
    // row, so values stay under their headers.
    foreach (DataRow row in DataContext.Rows)
    {
        buffer.Append(@"
            <tr>
            ");
        foreach (string col in ColumnOrder)
        {
            buffer.Append(@"
                <td>");
            // The cell text is HTML-encoded, and a DBNull value becomes an empty cell.
            buffer.Append(WebUtility.HtmlEncode(Convert.ToString(row[col])));
            buffer.Append(@"</td>
            ");
        }
        buffer.Append(@"
            </tr>
        ");
    }
    buffer.Append(@"
        </table>
    ");
}

#endregion

// Closes body and html whether or not either table was written, so the page ends properly even
// with no data.
buffer.Append(
@"
	</body>
</html>
");

#endregion

            return buffer.ToString();
        }

        #endregion
    }
}
