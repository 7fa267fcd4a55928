/*
 * Builds a printable HTML page for a tapes encryption status report from values held in WPF
 * dependency properties. Each property setter stores the value with SetValue and then raises
 * PropertyChanged by name, so both WPF and plain INotifyPropertyChanged listeners can observe
 * updates. ToString reads the properties once, at call time, and joins them with fixed markup in
 * this order: header, timestamp, description, branch and day-range line, chart image, and an
 * optional drill-in table. The table's columns come from DrillInColumnList, and its cells are read
 * by reflection from each element of DrillInItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;
using System.ComponentModel;

namespace ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport
{
    public class TapesEncryptionStatusPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty =
           DependencyProperty.Register("Title", typeof(string), typeof(TapesEncryptionStatusPrintTemplate));

        /// <summary>
        /// PropertyChanged is raised only when a value passes through this setter, so a direct
        /// SetValue call on TitleProperty updates the value silently. It is also raised when the
        /// new value equals the old one.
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

        public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register("Description", typeof(string), typeof(TapesEncryptionStatusPrintTemplate));

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);

                OnPropertyChanged("Description");
            }
        }

        public static readonly DependencyProperty DateRangeProperty =
        DependencyProperty.Register("DateRange", typeof(int), typeof(TapesEncryptionStatusPrintTemplate));

        public virtual int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);

                OnPropertyChanged("DateRange");
            }
        }

        public static readonly DependencyProperty ImageUrlProperty =
        DependencyProperty.Register("ImageUrl", typeof(string), typeof(TapesEncryptionStatusPrintTemplate));

        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set
            {
                SetValue(ImageUrlProperty, value);

                OnPropertyChanged("ImageUrl");
            }
        }

        public static readonly DependencyProperty DrillInTitleProperty =
        DependencyProperty.Register("DrillInTitle", typeof(string), typeof(TapesEncryptionStatusPrintTemplate));

        public virtual string DrillInTitle
        {
            get { return (string)GetValue(DrillInTitleProperty); }
            set
            {
                SetValue(DrillInTitleProperty, value);

                OnPropertyChanged("DrillInTitle");
            }
        }

        public static readonly DependencyProperty DrillInColumnListProperty =
        DependencyProperty.Register("DrillInColumnList", typeof(List<string[]>), typeof(TapesEncryptionStatusPrintTemplate));

        /// <summary>
        /// Each entry is a pair: index 0 is the column header text, and index 1 is the name of a
        /// property read from every drill-in item. An entry with fewer than two elements throws
        /// IndexOutOfRangeException once a row is written.
        /// </summary>
        public virtual List<string[]> DrillInColumnList
        {
            get { return (List<string[]>)GetValue(DrillInColumnListProperty); }
            set
            {
                SetValue(DrillInColumnListProperty, value);

                OnPropertyChanged("DrillInColumnList");
            }
        }

        public static readonly DependencyProperty DrillInItemsProperty =
        DependencyProperty.Register("DrillInItems", typeof(object[]), typeof(TapesEncryptionStatusPrintTemplate));

        /// <summary>
        /// When this is null the whole drill-in section, including DrillInTitle and the table, is
        /// left out of the page. An empty array still produces the title and a table with only a
        /// header row.
        /// </summary>
        public virtual object[] DrillInItems
        {
            get { return (object[])GetValue(DrillInItemsProperty); }
            set
            {
                SetValue(DrillInItemsProperty, value);

                OnPropertyChanged("DrillInItems");
            }
        }

        public static readonly DependencyProperty BranchNameProperty =
        DependencyProperty.Register("BranchName", typeof(string), typeof(TapesEncryptionStatusPrintTemplate));

        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);

                OnPropertyChanged("BranchName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot lead to invoking null.
            PropertyChangedEventHandler pph = PropertyChanged;
            if (pph != null)
                pph(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"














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
            sb.Append(Title);
            sb.Append(@"</h1>	
	    <p align=""right"">");
            // The timestamp is the moment ToString runs, formatted with the current culture, not
            // the time the properties were set.
            sb.Append(DateTime.Now.ToString());
            sb.Append(@"</p>	
	    <p>");
            sb.Append(Description);
            sb.Append(@"</p>	
	    <p>
	        ");
            // Branch, Last and days are localized labels from the resource class. With BranchName
            // "Main" and DateRange 7, this line gives the Branch label, Main, two non-breaking
            // spaces, the Last label, 7, and the days label.
            sb.Append(WPFDashboard.Branch);
            sb.Append("&nbsp;");
            sb.Append(BranchName);
            sb.Append(@"&nbsp;&nbsp;
			");
            sb.Append(WPFDashboard.Last);
            sb.Append("&nbsp;");
            sb.Append(DateRange);
            sb.Append("&nbsp;");
            sb.Append(WPFDashboard.days);
            sb.Append(@"
	    </p>
	    <img src=""");
            sb.Append(ImageUrl);
            sb.Append(@""" alt=""""/>
	    <br/>
	    <br/>
	    ");

            if (DrillInItems != null)
            {
                sb.Append(@"
	        <p>");
                sb.Append(DrillInTitle);
                sb.Append(@"</p>
	        			   
	        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
	            <tr>
	            ");

                // DrillInColumnList must be set whenever DrillInItems is, because this loop and
                // the row loop iterate it without a null check. The cell loop repeats this same
                // list order, so cells line up under their headers.
                foreach (string[] strings in DrillInColumnList)
                {
                    sb.Append(@"
				    <th>");
                    sb.Append(strings[0]);
                    sb.Append(@"</th>
	            ");
                }

                sb.Append(@"
	            </tr>
	            ");

                foreach (var item in DrillInItems)
                {
                    sb.Append(@"
				    <tr>
				    ");

                    foreach (string[] strings in DrillInColumnList)
                    {
                        sb.Append(@"
					    <td align=""center"">");
                        // The property named by the column's second element is looked up on each
                        // item's runtime type, so items of different types work as long as each
                        // exposes that public property. A missing name makes GetProperty return
                        // null and the call then throws. A null property value appends nothing and
                        // leaves the cell empty.
                        sb.Append(item.GetType().GetProperty(strings[1]).GetValue(item, null));
                        sb.Append(@"</td>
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
</html>");
            return sb.ToString();
        }
    }
}
