/*
 * Holds the values for a work load report printout as dependency properties whose CLR setters also
 * raise PropertyChanged. ToString renders them into a standalone HTML page. The page has a title
 * heading, the render time and the description, then one line with branch, day range and backup
 * method. Below that come a legend table built from LegendDT and the chart image at imgURL.
 * IsForPrint chooses the layout: legend and image side by side in an outer table, or legend
 * entries as list squares with the image below them after a line break.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows;

using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.WorkLoadReport
{
    public class WorkLoadReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// All properties are registered without metadata, so unset strings and LegendDT read as
        /// null, DateRange as 0, and the two flags as false.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register("Title", typeof(string), typeof(WorkLoadReportPrintTemplate));

        public static readonly DependencyProperty DescriptionProperty =
         DependencyProperty.Register("Description", typeof(string), typeof(WorkLoadReportPrintTemplate));

         public static readonly DependencyProperty DateRangeProperty =
         DependencyProperty.Register("DateRange", typeof(int), typeof(WorkLoadReportPrintTemplate));

         public static readonly DependencyProperty BackupMethodProperty =
         DependencyProperty.Register("BackupMethod", typeof(string), typeof(WorkLoadReportPrintTemplate));

         /// <summary>
         /// Used verbatim as the src of the chart image in both layouts.
         /// </summary>
         public static readonly DependencyProperty imgURLProperty =
         DependencyProperty.Register("imgURL", typeof(string), typeof(WorkLoadReportPrintTemplate));

         public static readonly DependencyProperty BranchNameProperty =
         DependencyProperty.Register("BranchName", typeof(string), typeof(WorkLoadReportPrintTemplate));

         /// <summary>
         /// When non-empty, each row must have Fill and Label columns, and a Value column when
         /// LegendHasValue is true; the DataRow indexer throws for a missing column.
         /// </summary>
         public static readonly DependencyProperty LegendDTProperty =
        DependencyProperty.Register("LegendDT", typeof(DataTable), typeof(WorkLoadReportPrintTemplate));

         /// <summary>
         /// When true, ToString adds a third cell per legend row with the row's Value.
         /// </summary>
         public static readonly DependencyProperty LegendHasValueProperty =
       DependencyProperty.Register("LegendHasValue", typeof(bool), typeof(WorkLoadReportPrintTemplate));

         /// <summary>
         /// Switches ToString between the side-by-side table layout (false) and the stacked list
         /// layout (true).
         /// </summary>
         public static readonly DependencyProperty IsForPrintProperty =
       DependencyProperty.Register("IsForPrint", typeof(bool), typeof(WorkLoadReportPrintTemplate));

        /// <summary>
        /// PropertyChanged is raised only when the value is assigned through this setter; a binding
        /// or direct SetValue call updates the value without raising it.
        /// </summary>
        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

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
        /// Rendered as the number after the Last label and before the days label, for example "Last
        /// 7 days".
        /// </summary>
        public virtual int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        public virtual string BackupMethod
        {
            get { return (string)GetValue(BackupMethodProperty); }
            set
            {
                SetValue(BackupMethodProperty, value);
                OnPropertyChanged("BackupMethod");
            }
        }

        public virtual string imgURL
        {
            get { return (string)GetValue(imgURLProperty); }
            set
            {
                SetValue(imgURLProperty, value);
                OnPropertyChanged("imgURL");
            }
        }

       public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

       public virtual DataTable LegendDT
       {
           get { return (DataTable)GetValue(LegendDTProperty); }
           set
           {
               SetValue(LegendDTProperty, value);
               OnPropertyChanged("LegendDT");
           }
       }

       public virtual bool LegendHasValue
       {
           get { return (bool)GetValue(LegendHasValueProperty); }
           set
           {
               SetValue(LegendHasValueProperty, value);
               OnPropertyChanged("LegendHasValue");
           }
       }

       public virtual bool IsForPrint
       {
           get { return (bool)GetValue(IsForPrintProperty); }
           set
           {
               SetValue(IsForPrintProperty, value);
               OnPropertyChanged("IsForPrint");
           }
       }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised on every assignment, even when the new value equals the old one.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The head's CSS defines data_table for the bordered legend table, legendicon for the
        /// colored swatch cells, and ul.square for the print-layout list markers.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n<html>\r\n<head>\r\n    <title></title>\r\n    <style type=\"text/css\">\r\n        body, p, th, td, h1\r\n        {\r\n            font-family: Verdana, Arial;\r\n            font-size: 8.5pt;\r\n            line-height: 140%;\r\n        }\r\n        h1\r\n        {\r\n            font-size: 14pt;\r\n        }\r\n        .data_table\r\n        {\r\n            border-width: 1px;\r\n            border-style: solid;\r\n            border-color: #000000;\r\n            border-collapse: collapse;\r\n        }\r\n        \r\n         .legendicon {\r\n                width: 10px;               \r\n                border-width: 1px;\r\n                border-style: solid;\r\n                border-color: gray;\r\n                padding: 0px;\r\n                margin: 2px;                \r\n                font-size:7px;\r\n                text-align:center;\r\n                line-height: 90%;              \r\n            }\r\n            \r\n            ul.square {list-style-type: square;margin:10;border:0;padding:10;} \r\n    </style>\r\n </head>\r\n <body>\r\n    <h1 align=\"center\">");
            sb.Append(this.Title);
            sb.Append("</h1>\r\n    <p align=\"right\">");
            // The timestamp is taken at render time and formatted with the current culture, not
            // when the properties were set.
            sb.Append(DateTime.Now.ToString());  
            sb.Append("</p>\r\n    <p>");
            sb.Append(this.Description);
            sb.Append("</p>\r\n        \r\n    <p> \r\n           ");
            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch);
            sb.Append(" ");
            sb.Append(this.BranchName);
            sb.Append("&nbsp;&nbsp;\r\n           ");
            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last);
            sb.Append("&nbsp;");
            sb.Append(this.DateRange);
            sb.Append(" &nbsp;");
            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.days);
            sb.Append("&nbsp;&nbsp;       \r\n           ");
            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod);
            sb.Append("&nbsp;");
            sb.Append(this.BackupMethod);
            sb.Append("&nbsp;&nbsp;        \r\n   </p>\r\n   \r\n   ");

            // Outside print mode this opens an outer one-row table whose first cell holds the
            // legend; the matching close, plus a second cell with the image, is appended below.
            if (!this.IsForPrint)
            {
                sb.Append("\r\n     <table cellspacing=\"0\" cellpadding=\"4\" border=\"0\" width=\"100%\">\r\n        <tr>\r\n        <td>\r\n       ");
            }
            else
            {
                sb.Append("                                                  \r\n        ");
            }
            sb.Append("\r\n     \r\n    ");

            // With a null or empty LegendDT no legend table is emitted, leaving the first cell, or
            // the space before the image, empty.
            if (this.LegendDT != null && this.LegendDT.Rows.Count > 0)
            {
                sb.Append("\r\n     <table class=\"data_table\" cellspacing=\"0\" cellpadding=\"4\">\r\n        ");
                foreach (DataRow dr in this.LegendDT.Rows)
                {
                    // Fill is used for both background and text color, so the placeholder text
                    // inside the swatch matches its fill; a Fill of red yields
                    // "background-color:red;color:red;".
                    string IconStyle = "background-color:" + dr["Fill"] + ";color:" + dr["Fill"] + ";";
                    string UlIconStyle = "background-color:" + dr["Fill"] + ";color:" + dr["Fill"] + ";list-style-type:square;";

                    sb.Append("\r\n        <tr>          \r\n           ");
                    if (!this.IsForPrint)
                    {
                        sb.Append("\r\n               <td><p class=\"legendicon\" style=\"");
                        sb.Append(IconStyle);
                        sb.Append("\">aa</p></td>   \r\n           ");
                    }
                    else
                    {
                        // The print layout draws each swatch as a square list marker instead of a
                        // bordered paragraph.
                        sb.Append("                                \r\n               <td> <ul><li class=\"square\" style=\"");
                        sb.Append(UlIconStyle);                     
                        sb.Append("\">&nbsp;</li></ul></td>                     \r\n            ");
                    }
                  
                    sb.Append("\r\n            <td>");
                    sb.Append(dr["Label"]);
                    sb.Append("</td>\r\n             ");
                    if (this.LegendHasValue)
                    {
                        sb.Append("\r\n                <td>");
                        sb.Append(dr["Value"]);
                        sb.Append("</td>\r\n            ");
                    }
                    sb.Append("\r\n        </tr>\r\n        ");
                }
                sb.Append("\r\n    </table>\r\n    ");
            }
             sb.Append("  \r\n    ");

             // Closes the outer table opened earlier, putting the image in its second cell; the
             // print branch instead places the image on a new line after the legend.
             if (!this.IsForPrint)
             {
                sb.Append("\r\n         </td>\r\n        <td>\r\n           <img src=\"");
                sb.Append(this.imgURL);
                sb.Append("\" alt=\"\"/>  \r\n        </td>  \r\n        </tr>                \r\n        </table>\r\n       ");
            }
            else
             {
                 sb.Append("\r\n            <br><img src=\"");
                 sb.Append(this.imgURL);
                 sb.Append("\" alt=\"\"/>                                               \r\n        ");
             }

            sb.Append("  \r\n </body>\r\n</html>");

            return sb.ToString();
        }

    }
 }
