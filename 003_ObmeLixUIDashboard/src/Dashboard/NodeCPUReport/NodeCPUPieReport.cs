/*
 * Holds the settings of a node CPU pie chart report as dependency properties and renders them as
 * an HTML page through ToString. Each property setter stores its value with SetValue and then
 * raises PropertyChanged with a property name string, so both bindings and change listeners see
 * updates. ToString reads the property values at call time. It writes a header with the title,
 * current time and description, then optionally the chart type and image, then the node filter
 * text. Last comes a drill-in table built from DataContext's DrillInNodeList, with its columns in
 * ColumnOrder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport
{
    class NodeCPUPieReport : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// This is a plain field rather than a dependency property, so changing it raises no
        /// notification. When it is false, ToString leaves out the chart type label and the chart
        /// image but still writes the node filter and the drill-in table.
        /// </summary>
        public bool IsChartVisible = true;
        /// <summary>
        /// Each registered property backs the CLR wrapper of the same name below. Because none is
        /// registered with metadata, these reference-typed properties default to null.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register("ChartType", typeof(string), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(NodeCPUPieReportData), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(NodeCPUPieReport));
        /// <summary>
        /// Holds the names of DrillInNodeList columns in display order. ToString uses the same list
        /// for the header and the cells, so each name must exist in the table or the lookup fails.
        /// A null list combined with a non-null table throws when it is iterated.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register("ColumnOrder", typeof(IList<string>), typeof(NodeCPUPieReport));
        public static readonly DependencyProperty DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string),
                                                                                                    typeof(NodeCPUReport));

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

        public virtual string ImageUrl
        {
            get
            {
                return (string)GetValue(ImageUrlProperty);
            }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageURL");
            }
        }

        public virtual string ChartType
        {
            get
            {
                return (string)GetValue(ChartTypeProperty);
            }
            set
            {
                SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        public virtual NodeCPUPieReportData DataContext
        {
            get
            {
                return (NodeCPUPieReportData)GetValue(DataContextProperty);
            }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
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

        public virtual IList<string> ColumnOrder
        {
            get
            {
                return (IList<string>)GetValue(ColumnOrderProperty);
            }
            set
            {
                SetValue(ColumnOrderProperty, value);
                OnPropertyChanged("ColumnOrder");
            }
        }

        public virtual string DrillinTitle
        {
            get
            {
                return (string)GetValue(DrillinTitleProperty);
            }
            set
            {
                SetValue(DrillinTitleProperty, value);
                OnPropertyChanged("DrillinTitle");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged; //Properties change notification

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached, because invoking a
        /// null delegate would throw.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the report as one HTML string in document order: a fixed head with inline CSS,
        /// then the title, timestamp and description. The text properties are appended verbatim, so
        /// any markup they hold becomes part of the page.
        /// </summary>
        public override string ToString()
        {
            StringBuilder reportContent = new StringBuilder();

            reportContent.Append("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
               "<html>\r\n" + "\t<head>\r\n" + "\t\t<title></title>\r\n" +
               "\t\t<style type=\"text/css\">\t\t\r\n" + "\t\t\tbody, p, th, td, h1 {\r\n" +
               "\t\t\t\tfont-family: Verdana, Arial;\r\n" + "\t\t\t\tfont-size: 8.5pt;\r\n" +
               "\t\t\t\tline-height: 140%;\r\n" + "\t\t\t}\r\n" + "\t\t\t\r\n" +
               "\t\t\th1 {\r\n" + "\t\t\t\tfont-size: 14pt;\r\n" + "\t\t\t}\r\n" +
               "\t\t\r\n" +"\t\t\t.data_table {\r\n" + "\t\t\t\tborder-width: 1px;\r\n" +
               "\t\t\t\tborder-style: solid;\r\n" + "\t\t\t\tborder-color: #000000;\r\n" + "\t\t\t\tborder-collapse: collapse;\r\n" +
               "\t\t\t}\r\n" + "\t\t</style>\r\n" + "\t</head>\r\n" +
               "\t<body>\r\n" + "\t\t<h1 align=\"center\">");
            reportContent.Append(Title);
            reportContent.Append("</h1>\t\r\n" +
                    "\t    <p align=\"right\">");
            // The timestamp is the moment of rendering in the current culture's default format,
            // not a value stored on the report.
            reportContent.Append(System.DateTime.Now.ToString());
            reportContent.Append("</p>\t\r\n" +
                    "\t    <p>");
            reportContent.Append(Description);
            reportContent.Append("</p>\t\r\n" +
                    "\t    <p>\r\n" +
                    "\t        ");
            // The chart type line is written only when the chart is visible. Four non-breaking
            // spaces separate it from the node filter text that follows.
            if (IsChartVisible)
            {
                reportContent.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeCPU_Type);
                reportContent.Append(": ");
                reportContent.Append(ChartType);
                reportContent.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            }
            // The node filter text is written whether or not the chart is shown, and a null
            // NodeFilter is handed to PrintTemplateUtil as it is.
            reportContent.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
        if(IsChartVisible)
        {
        // ImageUrl goes straight into the src attribute, so it must already be a path or URL that
        // the HTML viewer can load.
        reportContent.Append("<BR><img src=\"");
        reportContent.Append(ImageUrl);
        reportContent.Append("\" />" +

                "\r\n\r\n            ");
        }
            // The drill-in section appears only when both DataContext and its node list are set.
            // Otherwise the output ends after the chart part.
            if (DataContext != null && DataContext.DrillInNodeList != null)
            {
        reportContent.Append("<BR><B>");
        reportContent.Append(DrillinTitle);
        reportContent.Append("</B><BR>");

                reportContent.Append("<BR>" + "<table border=\"1\" class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">" + "<tr>");

                foreach (string col in ColumnOrder)
                {
                    reportContent.Append("<th>");
                    // The header text is the table's own ColumnName, found by the name in
                    // ColumnOrder, so it carries the table's spelling. A name missing from the
                    // table gives a null column and throws here.
                    reportContent.Append(DataContext.DrillInNodeList.Columns[col].ColumnName);
                    reportContent.Append("</th>");
                }
                reportContent.Append("</tr>");

                foreach (DataRow dr in DataContext.DrillInNodeList.Rows)
                {
                    reportContent.Append("<tr>");

                    foreach (string col in ColumnOrder)
                    {
                        reportContent.Append("<td>");
                        // The cell value is appended through its ToString, so DBNull shows as an
                        // empty cell and numbers follow the current culture's format.
                        reportContent.Append(dr[col]);
                        reportContent.Append("</td>");

                    }
                    reportContent.Append("</tr>");
                }

                reportContent.Append("</table>");
            }


            return reportContent.ToString();
        }

    }
}
