/*
 * Holds a report's inputs as dependency properties and renders them into an HTML page through
 * ToString. Each CLR wrapper sets the dependency property and then raises PropertyChanged, so only
 * changes made through the wrappers reach INotifyPropertyChanged listeners. ToString reads Title,
 * Description, NodeFilter and IsPrint, plus several fields of the RTORPOColumnData in DataContext.
 * It writes a header block, a chart image, an optional statistics table and an optional detail
 * table whose columns follow DataOrder.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.ComponentModel;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;
using Res = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.RTORPO
{
    public class RTORPOColumnReport : DependencyObject, INotifyPropertyChanged
    {
        #region Dependency Properties
        /// <summary>
        /// None of these registrations supplies metadata, so the defaults are null for the
        /// reference types and false for IsPrint, and no change callbacks run.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(RTORPOColumnReport)
           );

        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description",
            typeof(string),
            typeof(RTORPOColumnReport)
           );

        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register(
            "NodeFilter",
            typeof(NodeFilter),
            typeof(RTORPOColumnReport)
           );

        /// <summary>
        /// The name DataContext doesn't clash here, because DependencyObject itself has no
        /// DataContext property.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register(
            "DataContext",
            typeof(RTORPOColumnData),
            typeof(RTORPOColumnReport)
           );

        public static readonly DependencyProperty IsPrintProperty = DependencyProperty.Register(
            "IsPrint",
            typeof(bool),
            typeof(RTORPOColumnReport)
           );
        #endregion

        #region Dependency Properties Wrapper

        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                // SetValue runs first, so handlers that read the property see the new value; the
                // event fires even when the value did not change.
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                this.OnPropertyChanged("NodeFilter");
            }
        }

        public virtual RTORPOColumnData DataContext
        {
            get { return (RTORPOColumnData)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                this.OnPropertyChanged("DataContext");
            }
        }

        public virtual bool IsPrint
        {
            get { return (bool)GetValue(IsPrintProperty); }
            set
            {
                SetValue(IsPrintProperty, value);
                this.OnPropertyChanged("IsPrint");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Backing delegate for PropertyChanged; the Synchronized accessors lock on the instance
        /// while a handler subscribes or unsubscribes.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged = null;
        public event PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.propertyChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.propertyChanged -= value; }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Print Override
        /// <summary>
        /// Converts any value to text, where null and DBNull become an empty string, then
        /// HTML-encodes it so characters such as &lt; and &amp; show literally.
        /// </summary>
        private static string HtmlText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The leading blank lines are part of the emitted text. The style block sets the
            // shared fonts and the one-pixel collapsed borders that both tables use.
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
    <h1 align=""center"">
        ");

            // Title and Description are appended as given, without HtmlText, so markup in them is
            // rendered as HTML.
            sb.Append(this.Title);

            sb.Append(@"</h1>
    <p align=""right"">
        ");

            // Stamps the report with the local time at rendering, formatted by the current
            // culture.
            sb.Append(DateTime.Now.ToString());

            sb.Append(@"</p>
    <p>
        ");

            sb.Append(this.Description);

            sb.Append(@"</p>
    <p>
        ");

            // DataContext must be set before ToString runs, because each of these reads
            // dereferences it.
            sb.Append(HtmlText(this.DataContext.DateRange));
            sb.Append(@"
        ");
            // Non-breaking spaces keep the date range, method, server and node filter apart on one
            // line.
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
        ");
            sb.Append(Res.BackupMethod);
            sb.Append(" ");
            sb.Append(HtmlText(this.DataContext.MethodName));
            sb.Append(@"
        ");
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
        ");
            sb.Append(Res.ServerName);
            sb.Append(" ");
            sb.Append(HtmlText(this.DataContext.BackupServer));
            sb.Append(@"
        ");
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(@"
        ");
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            sb.Append(@"
    </p>
    <img src=""");
            // The chart path is PrintUtil.RelativeTempPath plus the GIF file name; ResolveUrl
            // receives it together with IsPrint and supplies the img source.
            sb.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\RTORPOColumnChartReport.gif", this.IsPrint));
            sb.Append(@"""
        alt="""" />
    <br />
    ");
            DataTable dt = this.DataContext.RTORPOStat;
            // Without statistics the whole two-column table is left out; with an empty table, only
            // the header row is written.
            if (dt != null)
            {
                sb.Append(@"
    <br />
    <br />
    <table class=""data_table"" cellspacing=""1"" width=""100%"" border=""1"">
        <tr>
            <th>
                ");
                sb.Append(Res.RTORPO_BackupDataLocation);
                sb.Append(@"
            </th>
            <th>
                ");
                sb.Append(Res.RTORPO_NodeCount);
                sb.Append(@"
            </th>
        </tr>
        ");
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        sb.Append(@"
        <tr>
            <td align=""left"">
                ");
                        // Only the first two columns of each row are used: the location text and
                        // the node count.
                        sb.Append(HtmlText(row[0]));
                        sb.Append(@"
            </td>
            <td align=""center"">
                ");
                        // An empty second cell becomes &nbsp; so that the bordered cell still
                        // renders; DBNull's ToString is empty, so it takes this branch too.
                        string cellStr = row[1].ToString();
                        sb.Append("" == cellStr ? "&nbsp;" : HtmlText(cellStr));
                        sb.Append(@"
            </td>
        </tr>
        ");
                    }
                }
                sb.Append(@"
    </table>
    ");
            }

            DataTable DetailData = this.DataContext.RTORPODetail;
            string[] keys = this.DataContext.DataOrder;
            // The detail table needs both the data and DataOrder. DataOrder gives the column names
            // and their order, and each name serves as header text and as the row lookup key.
            if (DetailData != null && keys != null)
            {
                sb.Append(@"
    <br />
    <br />
    
    <table class=""data_table"" cellspacing=""1"" width=""100%"" border=""1"">
        
        <h3> ");
                // The detail title is written as an h3 inside the table markup.
                sb.Append(HtmlText(this.DataContext.DetailTitle));
                sb.Append(@"</h3>
        <br />
        
        <tr>
            ");
                foreach (string colName in keys)
                {
                    sb.Append(@"
            <th>
                ");
                    sb.Append(HtmlText(colName));
                    sb.Append(@"
            </th>
            ");
                }
                sb.Append(@"
        </tr>
        
        ");

                foreach (DataRow row in DetailData.Rows)
                {
                    sb.Append(@"
        <tr>
            ");
                    foreach (string col in keys)
                    {
                        sb.Append(@"
            <td>
                ");
                        // The cast needs every named column to hold strings: a DBNull or another
                        // type throws, and a name missing from the table throws from the indexer.
                        // Empty strings become &nbsp;.
                        string cellValue = (string)row[col];
                        sb.Append(cellValue == string.Empty ? "&nbsp;" : HtmlText(cellValue));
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
            return sb.ToString();
        }

        #endregion
    }
}
