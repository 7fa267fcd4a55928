/*
 * Holds a workload pie chart report's settings as dependency properties and renders them as an
 * HTML page through ToString. Each setter stores its value with SetValue and raises
 * PropertyChanged under the property's name. ToString writes a styled head, then the title,
 * current time and description, then the data range and backup method read from DataContext. It
 * ends with an image tag for a fixed pie chart file name under PrintUtil's temporary path,
 * resolved together with IsPrint.
 */
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.WorkLoadReport
{
    public class WorkLoadPieReport : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
                                                                                                     typeof(WorkLoadPieReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string),
                                                                                                     typeof(WorkLoadPieReport));
        /// <summary>
        /// Provides DataRange and MethodName for ToString, which does not check it for null, so it
        /// has to be set before the page is rendered.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(WorkLoadPieData),
                                                                                                     typeof(WorkLoadPieReport));
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string),
                                                                                                     typeof(WorkLoadPieReport));
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(string),
                                                                                                     typeof(WorkLoadPieReport));
        /// <summary>
        /// Defaults to false because no metadata is registered. Its only use in ToString is as the
        /// second argument to PrintUtil.ResolveUrl.
        /// </summary>
        public static readonly DependencyProperty IsPrintProperty = DependencyProperty.Register("IsPrint", typeof(bool),
                                                                                                      typeof(WorkLoadPieReport));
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
        public virtual WorkLoadPieData DataContext
        {
            get
            {
                return (WorkLoadPieData)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }
        public virtual string NodeNamePattern
        {
            get
            {
                return (string)GetValue(NodeNamePatternProperty);
            }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        public virtual string NodeTier
        {
            get
            {
                return (string)GetValue(NodeTierProperty);
            }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        public virtual bool IsPrint
        {
            get
            {
                return (bool)GetValue(IsPrintProperty);
            }
            set
            {
                SetValue(IsPrintProperty, value);
                OnPropertyChanged("IsPrint");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged; //Properties change notification

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached, because invoking a null delegate
        /// would throw.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the whole page in one StringBuilder. Here the doctype comes first and the run of
        /// blank lines follows it, before the html tag. The text properties are inserted without
        /// encoding.
        /// </summary>
        public override string ToString()
        {
            StringBuilder reportContent = new StringBuilder();

            reportContent.Append("\r\n" +
                "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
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
                "\r\n" +
                "<html>\r\n" +
                "<head>\r\n" +
                "    <title></title>\r\n" +
                "    <style type=\"text/css\">\r\n" +
                "        body, p, th, td, h1\r\n" +
                "        {\r\n" +
                "            font-family: Verdana, Arial;\r\n" +
                "            font-size: 8.5pt;\r\n" +
                "            line-height: 140%;\r\n" +
                "        }\r\n" +
                "        h1\r\n" +
                "        {\r\n" +
                "            font-size: 14pt;\r\n" +
                "        }\r\n" +
                "        .data_table\r\n" +
                "        {\r\n" +
                "            border-width: 1px;\r\n" +
                "            border-style: solid;\r\n" +
                "            border-color: #000000;\r\n" +
                "            border-collapse: collapse;\r\n" +
                "        }\r\n" +
                "    </style>\r\n" +
                " </head>\r\n" +
                " <body>\r\n" +
                "    <h1 align=\"center\">");
            reportContent.Append(Title);
            reportContent.Append("</h1>\r\n" +
                    "    <p align=\"right\">");
            // The timestamp is taken when ToString runs, in the current culture's default format.
            reportContent.Append(System.DateTime.Now.ToString());
            reportContent.Append("</p>\r\n" +
                    "    <p>");
            reportContent.Append(Description);
            reportContent.Append("</p>\r\n" +
                    "        \r\n" +
                    "    <p> \r\n" +
                    "            ");
            // A null DataContext throws NullReferenceException here, since it is read without a
            // check.
            reportContent.Append(DataContext.DataRange);
            reportContent.Append("&nbsp;&nbsp;" +
                        "            \r\n            ");
            // Writes the localized backup method label, then the method name, with non-breaking
            // spaces between the items.
            reportContent.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod);
            reportContent.Append("          \r\n" +
                    "            ");
            reportContent.Append(DataContext.MethodName);
            reportContent.Append("&nbsp;&nbsp;" +
                    "           \r\n   </p>" +
                    "\r\n" +
                    "  <img src=\"");
            // Points at a fixed pie chart file name under the temporary path. The picture shows
            // only if that file exists when the page is viewed, and the tag carries an empty alt
            // attribute.
            reportContent.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\WorkLoadPieReport.gif", IsPrint));
            reportContent.Append("\"  alt=\"\"/>" +
                    "\r\n" +
                    " </body>\r\n" +
                    "</html>");
            return reportContent.ToString();
        }
    }
}
