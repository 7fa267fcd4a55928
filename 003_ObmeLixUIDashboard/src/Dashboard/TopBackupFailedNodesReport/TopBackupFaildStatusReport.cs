/*
 * Builds a printable HTML page for a report of nodes with failed backups, from a bindable report
 * object that holds Title, Description and a TopBackupFaildStatusReportData context as WPF
 * dependency properties. Each setter stores the value and then raises PropertyChanged. ToString
 * reads the context at call time and writes a header with the date range, top count and node
 * filter. When data and a column order exist, it then writes a node table followed by an optional
 * log section for a single node. Cell values and the node name are HTML-encoded through
 * EncodeText.
 */
using System;
using ObmeLix.UI.Dashboard.Util;
using System.Windows;
using System.ComponentModel;
using System.Text;
using ObmeLix.UI.Dashboard.Resource;
using System.Data;
using System.Net;

namespace ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport
{
    /// <summary>
    /// As a DependencyObject, the instance can only be read or written from the thread that created
    /// it.
    /// </summary>
    public class TopBackupFaildStatusReport : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(TopBackupFaildStatusReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(TopBackupFaildStatusReport));
        /// <summary>
        /// Default is null; ToString reads DataContext members without a null check, so it must be
        /// set before rendering.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(TopBackupFaildStatusReportData), typeof(TopBackupFaildStatusReport));

        #region Properties

        public virtual string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
                // Fires after every set, with no equality check, so assigning the same title again
                // still notifies listeners.
                this.OnPropertyChanged("Title");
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
                this.OnPropertyChanged("Description");
            }
        }

        public virtual TopBackupFaildStatusReportData DataContext
        {
            get
            {
                return (TopBackupFaildStatusReportData)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                this.OnPropertyChanged("DataContext");
            }
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously on the caller's thread; with none attached nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Null and DBNull become an empty string before encoding, so empty cells render as empty
        /// td elements.
        /// </summary>
        private static string EncodeText(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// The timestamp comes from DateTime.Now at call time in the current culture's default
        /// format.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The WPFDashboard.Top label is followed directly by the DataContext.Top value with
            // nothing between them, and the node filter text comes from
            // PrintTemplateUtil.GetNodeFilter.
            sb.Append(
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "\r\n" +
            "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
            "<html>\r\n" +
            "\t<head>\r\n" +
            "\t\t<title></title>\r\n" +
            "\t\t<style>\r\n" +
            "\t\t\r\n" +
            "\t\t\tbody, p, th, td, h1 {\r\n" +
            "\t\t\t\tfont-family: Verdana, Arial;\r\n" +
            "\t\t\t\tfont-size: 8.5pt;\r\n" +
            "\t\t\t\tline-height: 140%;\r\n" +
            "\t\t\t}\r\n" +
            "\t\t\t\r\n" +
            "\t\t\th1 {\r\n" +
            "\t\t\t\tfont-size: 14pt;\r\n" +
            "\t\t\t}\r\n" +
            "\t\t\r\n" +
            "\t\t\t.data_table {\r\n" +
            "\t\t\t\tborder-width: 1px;\r\n" +
            "\t\t\t\tborder-style: solid;\r\n" +
            "\t\t\t\tborder-color: #000000;\r\n" +
            "\t\t\t\tborder-collapse: collapse;\r\n" +
            "\t\t\t}\r\n" +
            "\r\n" +
            "\t\t</style>\r\n" +
            "\t</head>\r\n" +
            "    <body>\r\n" +
            "            <h1 align=\"center\">" + this.Title + "</h1>\r\n" +
            "            \r\n" +
            "            <p align=\"right\">" + DateTime.Now.ToString() + "</p>\r\n" +
            "            \r\n" +
            "            <p>" + this.Description + "</p>\r\n" +
            "            \r\n" +
            "            <p>\r\n" +
            "            " + this.DataContext.DataRange + "\r\n" +
            "            " + "&nbsp;&nbsp;&nbsp;&nbsp;" + "\r\n" +
            "            " + WPFDashboard.Top + "" + this.DataContext.Top + "\r\n" +
            "            " + "&nbsp;&nbsp;&nbsp;&nbsp;" + "\r\n" +
            "\t        " + PrintTemplateUtil.GetNodeFilter(this.DataContext.NodeFilter) + "\r\n" +
            "            </p>\r\n" +
            "\r\n" +
            "            ");

            // The node table and the log section are written only when both Data and DataOrder are
            // non-null; otherwise the page ends after the filter paragraph.
            if (this.DataContext.Data != null && this.DataContext.DataOrder != null)
            {
                sb.Append(
                "\r\n" +
                "\r\n" +
                "                <table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\r\n" +
                "                <tr>\r\n" +
                "\r\n" +
                "                ");

                //一覧の列名作成
                foreach (string key in this.DataContext.DataOrder)
                {
                    // Header cells follow the DataOrder sequence, which also decides the order of
                    // the cells in each data row below.
                    sb.Append(
                    "\r\n" +
                    "                    <th>" + key + "</th>\r\n" +
                    "                ");
                }

                sb.Append(
                "\r\n" +
                "                </tr>\r\n" +
                "                \r\n" +
                "                ");

                //一覧のデータ
                if (this.DataContext.Data != null)
                {
                    sb.Append(
                    "\r\n" +
                    "                    ");
                    // Each row emits one td per DataOrder entry, read by column name; a name that
                    // is not a column of Data makes the DataRow indexer throw ArgumentException.
                    foreach (DataRow data in this.DataContext.Data.Rows)
                    {
                        sb.Append(
                        "\r\n" +
                        "                        <tr>\r\n" +
                        "                        ");
                        foreach (string key in this.DataContext.DataOrder)
                        {
                            sb.Append(
                            "\r\n" +
                            "                            <td>" + EncodeText(data[key]) + "</td>\r\n" +
                            "                        ");
                        }
                        sb.Append(
                        "\r\n" +
                        "                        </tr>\r\n" +
                        "                    ");
                    }

                    // The node table is closed here, after all rows, before any log section
                    // begins.
                    sb.Append(
                    "\r\n" +
                    "\r\n" +
                    "                    </table>\r\n" +
                    "                ");
                }

                //ログ
                if (this.DataContext.Node != null && this.DataContext.LogOrder != null)
                {
                    // The log section needs both Node and LogOrder; the encoded node name is shown
                    // in bold, followed by the Severity and PageDescription lines.
                    sb.Append(
                    "\r\n" +
                    "                    <BR><BR><b>" + EncodeText(this.DataContext.Node) + "</b><BR>" + this.DataContext.Severity + "<BR>" + this.DataContext.PageDescription + "<BR>\r\n" +
                    "\r\n" +
                    "                    ");

                    // If Logs is null, only the heading lines appear; a non-null but empty Logs
                    // still gives a table with just its header row.
                    if (this.DataContext.Logs != null)
                    {
                        sb.Append(
                        "\r\n" +
                        "                        <table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">\r\n" +
                        "                        <tr>\r\n" +
                        "                        ");
                        //一覧の列名作成
                        foreach (string key in this.DataContext.LogOrder)
                        {
                            sb.Append(
                            "\r\n" +
                            "                            <th>" + key + "</th>\r\n" +
                            "                        ");
                        }
                        sb.Append(
                        "\r\n" +
                        "                        </tr>\r\n" +
                        "\r\n" +
                        "                        ");

                        //一覧のデータ
                        foreach (DataRow data in this.DataContext.Logs.Rows)
                        {
                            sb.Append(
                            "\r\n" +
                            "                            <tr>\r\n" +
                            "                            ");
                            // Cells follow the LogOrder sequence, and each name must be a column
                            // of Logs.
                            foreach (string key in this.DataContext.LogOrder)
                            {
                                sb.Append(
                                "\r\n" +
                                "                                <td>" + EncodeText(data[key]) + "</td>\r\n" +
                                "                            ");
                            }
                            sb.Append(
                            "\r\n" +
                            "                            </tr>\r\n" +
                            "                        ");
                        }

                        sb.Append(
                        "\r\n" +
                        "\r\n" +
                        "                        </table>\r\n" +
                        "                    ");
                    }


                    sb.Append(
                    "\r\n" +
                    "                ");
                }

                sb.Append(
                "\r\n" +
                "            ");
            }

            // The body and html closing tags are appended whether or not any table was written.
            sb.Append(
            "      \r\n" +
            "\r\n" +
            "            </body>\r\n" +
            "            </html>");
            return sb.ToString();
        }
    }
}
