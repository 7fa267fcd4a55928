/*
 * Renders a report page as one HTML 4.0 document from values set on a WPF DependencyObject. Each
 * public property stores its value through SetValue and then raises PropertyChanged. ToString
 * reads all of them at call time to build the page: a heading, a timestamp, a parameter line, a
 * linked chart image, an optional two-column statistics table and an optional drill-in table.
 * Nothing is cached, so the properties must be set before ToString is called, and each call
 * rebuilds the page from the current values.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Data;
using System.Net;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.BranchNavigation;

namespace ObmeLix.UI.Dashboard.Dashboard.RTORPO
{
    /// <summary>
    /// Deriving from DependencyObject keeps every value in the WPF property system, which ties an
    /// instance to the thread that created it. GetValue checks this, so ToString must run on that
    /// thread too.
    /// </summary>
    public class RTORPOReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Registered without metadata, so an unset property reads as its type default: null for
        /// the strings, tables and array, 0 for DateRange and false for IsPrint.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RTORPOReportPrintTemplate));
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set 
            { 
                // The value is stored before the event is raised, so a handler that reads Title
                // sees the new value. A binding or a direct SetValue call bypasses this setter and
                // raises no PropertyChanged.
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(RTORPOReportPrintTemplate));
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
        /// A whole number of days that is only printed in the parameter line; nothing here
        /// calculates with it.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(RTORPOReportPrintTemplate));
        public virtual int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        public static readonly DependencyProperty BackupServerProperty = DependencyProperty.Register("BackupServer", typeof(string), typeof(RTORPOReportPrintTemplate));
        public virtual string BackupServer
        {
            get { return (string)GetValue(BackupServerProperty); }
            set
            {
                SetValue(BackupServerProperty, value);
                OnPropertyChanged("BackupServer");
            }
        }

        public static readonly DependencyProperty BackupMethodProperty = DependencyProperty.Register("BackupMethod", typeof(string), typeof(RTORPOReportPrintTemplate));
        public virtual string BackupMethod
        {
            get { return (string)GetValue(BackupMethodProperty); }
            set
            {
                SetValue(BackupMethodProperty, value);
                OnPropertyChanged("BackupMethod");
            }
        }

        /// <summary>
        /// Read only by ToString, which hands it to PrintTemplateUtil.GetNodeFilter and appends
        /// whatever text comes back.
        /// </summary>
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(RTORPOReportPrintTemplate));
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
        /// Not shown on the page; it is passed with the chart path to PrintUtil.ResolveUrl, so it
        /// only affects the image source that ToString writes.
        /// </summary>
        public static readonly DependencyProperty IsPrintProperty = DependencyProperty.Register("IsPrint", typeof(bool), typeof(RTORPOReportPrintTemplate));
        public virtual bool IsPrint
        {
            get { return (bool)GetValue(IsPrintProperty); }
            set
            {
                SetValue(IsPrintProperty, value);
                OnPropertyChanged("IsPrint");
            }
        }

        /// <summary>
        /// Feeds the statistics table. ToString reads only the first two columns of each row by
        /// position, so column names and any further columns are ignored.
        /// </summary>
        public static readonly DependencyProperty RTORPOStatProperty = DependencyProperty.Register("RTORPOStat", typeof(DataTable), typeof(RTORPOReportPrintTemplate));
        public virtual DataTable RTORPOStat
        {
            get { return (DataTable)GetValue(RTORPOStatProperty); }
            set
            {
                SetValue(RTORPOStatProperty, value);
                OnPropertyChanged("RTORPOStat");
            }
        }

        public static readonly DependencyProperty DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(RTORPOReportPrintTemplate));
        public virtual string DrillinTitle
        {
            get { return (string)GetValue(DrillinTitleProperty); }
            set
            {
                SetValue(DrillinTitleProperty, value);
                OnPropertyChanged("DrillinTitle");
            }
        }

        public static readonly DependencyProperty DrillinDataSrcProperty = DependencyProperty.Register("DrillinDataSrc", typeof(DataTable), typeof(RTORPOReportPrintTemplate));
        public virtual DataTable DrillinDataSrc
        {
            get { return (DataTable)GetValue(DrillinDataSrcProperty); }
            set
            {
                SetValue(DrillinDataSrcProperty, value);
                OnPropertyChanged("DrillinDataSrc");
            }
        }

        /// <summary>
        /// Lists the drill-in columns in display order. Each name is both the header text and the
        /// key used to read that column from each DrillinDataSrc row.
        /// </summary>
        public static readonly DependencyProperty DrillinColumnSeqProperty = DependencyProperty.Register("DrillinColumnSeq", typeof(string[]), typeof(RTORPOReportPrintTemplate));
        public virtual string[] DrillinColumnSeq
        {
            get { return (string[])GetValue(DrillinColumnSeqProperty); }
            set
            {
                SetValue(DrillinColumnSeqProperty, value);
                OnPropertyChanged("DrillinColumnSeq");
            }
        }

        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(RTORPOReportPrintTemplate));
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
        /// Handlers run synchronously on the calling thread before the property setter returns;
        /// with no subscribers, nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the whole page in one StringBuilder pass, appending fixed markup and current
        /// property values in document order. The RTORPOStat and drill-in sections appear only when
        /// their sources are set, but body and html are always closed, so the result is a complete
        /// page either way.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The blank lines at the start of this literal are kept in the output ahead of the
            // DOCTYPE.
            sb.Append(@"


















<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
    <p align=""right""> ");

            // The timestamp is the local time at the moment ToString runs, formatted with the
            // current culture, not the time the properties were set.
            sb.Append(DateTime.Now.ToString());

            sb.Append(@"</p>
    <p>");

            sb.Append(Description);

            sb.Append(@"</p>
    <p>
        ");
            // Each parameter is written as a resource label, one &nbsp;, then its value. Four
            // &nbsp; separate one parameter from the next.
            sb.Append(Resource.WPFDashboard.Branch);
            sb.Append("&nbsp;");
            // Free-text values are HTML-encoded. A null value encodes to null and appends nothing,
            // which leaves the label on its own.
            sb.Append(WebUtility.HtmlEncode(BranchName));
            sb.Append(@"");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
        ");
            sb.Append(Resource.WPFDashboard.Last);
            sb.Append("&nbsp;");
            // The day count sits between the Last and days labels; with 30 the text reads Last
            // label, &nbsp;30&nbsp;, days label.
            sb.Append(DateRange);
            sb.Append("&nbsp;");
            sb.Append(Resource.WPFDashboard.days);
            sb.Append(@"");
            sb.Append(@"&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
        ");
            sb.Append(Resource.WPFDashboard.BackupMethod);
            sb.Append("&nbsp;");
            sb.Append(WebUtility.HtmlEncode(BackupMethod));
            sb.Append(@"");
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
            // The node filter text is appended exactly as returned, with no encoding here.
            sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));

            sb.Append(@"
    </p>
    <img src=""");
            // The chart is linked rather than embedded. The src is whatever PrintUtil.ResolveUrl
            // makes of the temp path joined by a backslash to the image file name, with IsPrint
            // passed along.
            sb.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\RTORPOColumnChartReport.gif", IsPrint));
            sb.Append(@""" alt="""" />
    <br />
    
    ");

            // The statistics table is skipped when RTORPOStat is null. A table with no rows still
            // prints its header row.
            if (RTORPOStat != null)
            {
                sb.Append(@"
        <br />
        <br />
        <table border=""1"" class=""data_table"" cellspacing=""1"" width=""100%""> 
            <tr>
                <th>
                    ");
                sb.Append(Resource.WPFDashboard.RTORPO_BackupDataLocation);
                sb.Append(@"
                </th>
                <th>
                    ");
                sb.Append(Resource.WPFDashboard.RTORPO_NodeCount);
                sb.Append(@"
                </th>
            </tr>
            ");
                // Cells are read by position 0 and 1. Convert.ToString turns DBNull into an empty
                // string, and a table with fewer than two columns throws here.
                foreach (DataRow d in RTORPOStat.Rows)
                {
                    sb.Append(@"
            <tr>
                <td align=""left"">
                    ");
                    sb.Append(WebUtility.HtmlEncode(Convert.ToString(d[0])));
                    sb.Append(@"
                </td>
                <td align=""center"">
                    ");
                    sb.Append(WebUtility.HtmlEncode(Convert.ToString(d[1])));
                    sb.Append(@"
                </td>
            </tr>
            ");
                }
                sb.Append(@"
        </table>
      ");
            }

            sb.Append(@"
    
     ");

            // Both the data and the column list are required. If either is null, the drill-in
            // title and table are left out entirely.
            if (DrillinDataSrc != null && DrillinColumnSeq != null)
            {
                sb.Append(@"
       <br/><br/>          
	      ");
                sb.Append(WebUtility.HtmlEncode(DrillinTitle));
                sb.Append(@"
	   <br/><br/>
	   <table border=""1"" class=""data_table"" cellspacing=""1"" width=""100%""> 
        <tr>
            ");
                // Header cells come from DrillinColumnSeq in its order, so an empty array gives a
                // header row with no cells.
                foreach (string column in DrillinColumnSeq)
                {
                    sb.Append(@"
            <th>
                ");
                    sb.Append(WebUtility.HtmlEncode(column));
                    sb.Append(@"
            </th>
            ");
                }
                sb.Append(@"
        </tr>
        
        ");

                // Rows keep the DataTable's own order. For each row, one cell is written per
                // listed name, so output columns follow DrillinColumnSeq: with {"A","B"}, every
                // row gives the A cell then the B cell, and table columns not listed are not
                // printed.
                foreach (DataRow dr in DrillinDataSrc.Rows)
                {
                    sb.Append(@"
        <tr>
            ");
                    foreach (string column in DrillinColumnSeq)
                    {
                        sb.Append(@"
            <td>
                ");
                        // Every listed column must exist in the table and hold a string. DBNull or
                        // another type throws on the cast, and an empty string becomes &nbsp; so
                        // the cell keeps its border.
                        sb.Append((string)dr[column]==string.Empty?"&nbsp;":WebUtility.HtmlEncode((string)dr[column]));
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
</body>
</html>
");
            // The returned string is the full page, built anew on every call.
            return sb.ToString();
        }
    }
}
