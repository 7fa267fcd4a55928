/*
 * Holds a snapshot report's title, description, node name, data table and column list as
 * dependency properties and renders them as an HTML page through ToString. Each setter stores its
 * value with SetValue and raises PropertyChanged under the property's name. ToString writes a
 * header with the title, current time, description and node name. When both DataSrc and ColumnSeq
 * are set, it then writes a table whose header and cells follow ColumnSeq in order, and finally it
 * closes the page.
 */
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows;

namespace ObmeLix.UI.Dashboard.Dashboard.SnapshotReport
{
    public class SnapshotReportTemplate : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty
            = DependencyProperty.Register("Title", typeof(string), typeof(SnapshotReportTemplate));
        public static readonly DependencyProperty DescriptionProperty
            = DependencyProperty.Register("Description", typeof(string), typeof(SnapshotReportTemplate));
        public static readonly DependencyProperty NodeNameProperty
            = DependencyProperty.Register("NodeName", typeof(string), typeof(SnapshotReportTemplate));
        /// <summary>
        /// Holds the source rows for the table. Only the columns named in ColumnSeq are shown, in
        /// that order, and any other columns are ignored.
        /// </summary>
        public static readonly DependencyProperty DataSrcProperty
            = DependencyProperty.Register("DataSrc", typeof(DataTable), typeof(SnapshotReportTemplate));
        /// <summary>
        /// These column names serve both as the header text, unchanged, and as the keys into each
        /// DataRow. Every entry must therefore name a column of DataSrc.
        /// </summary>
        public static readonly DependencyProperty ColumnSeqProperty
            = DependencyProperty.Register("ColumnSeq", typeof(string[]), typeof(SnapshotReportTemplate));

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
        public virtual string NodeName
        {
            get
            {
                return (string)GetValue(NodeNameProperty);
            }
            set
            {
                SetValue(NodeNameProperty, value);
                OnPropertyChanged("NodeName");
            }
        }
        public virtual DataTable DataSrc
        {
            get
            {
                return (DataTable)GetValue(DataSrcProperty);
            }
            set
            {
                SetValue(DataSrcProperty, value);
                OnPropertyChanged("DataSrc");
            }
        }
        public virtual string[] ColumnSeq
        {
            get
            {
                return (string[])GetValue(ColumnSeqProperty);
            }
            set
            {
                SetValue(ColumnSeqProperty, value);
                OnPropertyChanged("ColumnSeq");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged; //Properties change notification

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, passing the name given by the
        /// setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the page top to bottom in one StringBuilder, with the blank lines placed before
        /// the doctype. Title, Description and NodeName are appended without encoding.
        /// </summary>
        public override string ToString()
        {
            StringBuilder reportContent = new StringBuilder();

            reportContent.Append("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
            reportContent.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
                                 "<html>\r\n" +
                                 "\t<head>\r\n" +
                                 "\t\t<title></title>\r\n" +
                                 "\t</head>\r\n" +
                                 "\t<body>\r\n ");

            reportContent.Append("<h1 align=\"center\">" +
                                    "<b><font size=\"5\">");
            reportContent.Append(Title);
            reportContent.Append("</font></b></h1>\r\n" +
                    "\t    <p align=\"right\">");
            // The timestamp is taken at render time, in the current culture's default format.
            reportContent.Append(System.DateTime.Now.ToString());
            reportContent.Append("</p>\r\n" +
                    "\t    <p>");
            reportContent.Append(Description);
            reportContent.Append("</p>\t\r\n" +
                    "\t    ");
            // Writes the localized node name label from the dashboard resources, followed on the
            // next line by the node name itself.
            reportContent.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName);
            reportContent.Append("\r\n" +
                    "\t    ");
            reportContent.Append(this.NodeName);
            reportContent.Append("\r\n" +
                    "\t    </p>\r\n" +
                    "\t    ");
            // The table is skipped when either DataSrc or ColumnSeq is null, leaving only the
            // header paragraphs. An empty ColumnSeq still writes a header row, just with no cells
            // in it.
            if (DataSrc != null && ColumnSeq != null)
            {
                reportContent.Append("\r\n" +
                    "\t          <table border=\"1\" cellspacing=\"1\" width=\"600px\" style=\"POSITION:relative; TOP:5px\">\r\n" +
                    "\t            <tr align=\"center\" style=\"background-color:#f1e1c1;\">\r\n" +
                    "\t                ");
                foreach (string col in ColumnSeq)
                {
                    reportContent.Append(" \r\n" +
                    "                        <th>");
                    // The header shows the column name exactly as listed in ColumnSeq, without
                    // HTML encoding, unlike the cell values.
                    reportContent.Append(col);
                    reportContent.Append("</th>\r\n" +
                    "                    ");
                }
                reportContent.Append("               \r\n" +
                    "\t            </tr>\r\n" +
                    "\t\r\n" +
                    "\t            ");
                // Writes one table row per DataRow, with its cells in the same order as the header
                // so the columns line up.
                foreach (DataRow dr in DataSrc.Rows)
                {
                    reportContent.Append(" \r\n" +
                    "\t                <tr>\r\n" +
                    "\t                    ");
                    foreach (string col in ColumnSeq)
                    {
                        reportContent.Append("\r\n" +
                        "\t                        <td>");
                        // Null and DBNull values become a non-breaking space, so the cell still
                        // has content. A name missing from the table throws here from the DataRow
                        // indexer.
                        if (dr[col] == null || dr[col] is System.DBNull)
                        {
                            reportContent.Append("\r\n" +
                                "\t                                &nbsp;\r\n" +
                                "\t                            ");

                        }
                        else
                        {
                            reportContent.Append("\r\n" +
                                "\t                                ");
                            // Non-null values are written through their ToString form, HTML
                            // encoded.
                            reportContent.Append(System.Net.WebUtility.HtmlEncode(dr[col].ToString()));
                            reportContent.Append("\r\n" +
                                "\t                             ");
                        }
                        reportContent.Append("\r\n" +
                        "\t                        </td> \r\n" +
                        "\t                    ");
                    }
                    reportContent.Append("\r\n" +
                        "\t                </tr>\r\n" +
                        "                ");
                }
                reportContent.Append("  \r\n"
                    + "            </table>     \r\n" +
                    "\t    ");
            }
            // Body and html are closed whether or not the table was written.
            reportContent.Append("\r\n" +
                    "\t</body>\r\n" +
                    "</html>");

            return reportContent.ToString();
        }

    }
}
