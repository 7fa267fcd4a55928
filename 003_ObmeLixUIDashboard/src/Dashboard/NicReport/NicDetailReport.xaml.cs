/*
 * Shows network adapter records in a list and builds the printable form of what the list shows.
 * allData keeps the full record array, while currentData holds the subset on screen.
 * UpdateNodeList filters by speed and Filter filters by node name. Both pass the subset through
 * GetInternalDataTable and bind the result's DefaultView to lv. Two value converters shape each
 * record: one joins address and mask pairs into text, the other divides the speed by 1,000,000.
 * GetDataTable rebuilds currentData in the list's current sort order with resource column names,
 * and GetColumnOrder lists the header texts, for a print template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data;
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Collections.Generic;
using System.Text;
using ObmeLix.UI.Dashboard.Common.Controls;
using System.Text.RegularExpressions;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.NicReport
{
    /// <summary>
    /// Interaction logic for NicDetailReport.xaml
    /// </summary>
    public partial class NicDetailReport : UserControl
    {
        public DataTable detailData;

        public string SelectedItem { get; set; }
        /// <summary>
        /// allData is the unfiltered source for every Filter call. currentData is what GetDataTable
        /// prints, so each binding of lv also updates it.
        /// </summary>
        private NicR_NicReportData[] allData = null;
        public NicR_NicReportData[] currentData = null;

        /// <summary>
        /// UpdateNodeList ignores null data, so this constructor leaves the list unbound until data
        /// is passed in later.
        /// </summary>
        public NicDetailReport()
        {
            InitializeComponent();
            UpdateNodeList(-1, null);
        }

        /// <summary>
        /// selectedItem -1 shows every record. Any other value is a speed to match, as described in
        /// UpdateNodeList.
        /// </summary>
        public NicDetailReport(int selectedItem, NicR_NicReportData[] data)
        {
            InitializeComponent();
            allData = data;
            currentData = data;
            UpdateNodeList(selectedItem, data);
        }

        /// <summary>
        /// Filters allData by node name, not the current subset, so each call starts again from the
        /// full data. When allData is null, nothing happens.
        /// </summary>
        public void Filter(string regEx)
        {
            if (allData != null)
            {
                // The star test runs on the untrimmed input, while the pattern and the exact match
                // use the trimmed text.
                if (regEx.IndexOf('*') != -1)
                {
                    // Only '*' is rewritten; other regex characters keep their meaning. For
                    // example, "web*" becomes "^web.*$" and matches every name starting with
                    // "web".
                    string tempRegEx = "^" + regEx.Trim().Replace("*", ".*") + "$";
                    try
                    {
                        // A bad pattern throws here, before any assignment, so currentData and the
                        // list keep their previous state after the message box.
                        Regex regex = new Regex(tempRegEx);
                        this.currentData = Array.FindAll(this.allData, o => regex.IsMatch(o.NodeName));
                        // Like UpdateNodeList, this binds a DataTable view, so the context-menu
                        // handler's DataRowView cast holds for these rows as well.
                        this.lv.ItemsSource = GetInternalDataTable(this.currentData).DefaultView;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    // Without a star, a name must equal the trimmed input exactly, including case.
                    this.currentData = Array.FindAll(this.allData, o => o.NodeName == regEx.Trim());
                    this.lv.ItemsSource = GetInternalDataTable(this.currentData).DefaultView;
                }
            }
        }

        /// <summary>
        /// Replaces allData with data even when a speed is selected, so later Filter calls search
        /// all records, not just the speed subset.
        /// </summary>
        public void UpdateNodeList(int selectedItem, NicR_NicReportData[] data)
        {
            if (data != null)
            {
                allData = data;
                if (selectedItem == -1)
                {
                    currentData = data;
                    lv.ItemsSource = GetInternalDataTable(data).DefaultView;
                }
                else
                {
                    // The long literal keeps the multiplication from overflowing int. For example,
                    // 100 becomes 100,000,000, which is the raw Speed unit that NicR_SpeedToMbps
                    // divides by 1,000,000.
                    long selectedItemMb = selectedItem * 1000000L;
                    NicR_NicReportData[] filteredData = null;
                    // Selecting 0 matches records whose raw speed is -1 or 0, both of which the
                    // converter also shows as 0.
                    if (selectedItemMb == 0)
                    {
                        filteredData = Array.FindAll(data, o => ((o.Speed == -1) || (o.Speed == 0)));
                    }
                    else
                    {
                        filteredData = Array.FindAll(data, o => o.Speed == selectedItemMb);
                    }

                    if (filteredData != null)
                    {
                        currentData = filteredData;
                        lv.ItemsSource = GetInternalDataTable(filteredData).DefaultView;
                    }
                }
            }
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            // The cast holds because lv is only ever bound to a DataView built by
            // GetInternalDataTable.
            DataRow dr = ((DataRowView)item.Content).Row;
            string nodeName = (string)dr["NodeName"];

            // The cursor offsets from the event are mapped to screen coordinates through this
            // control.
            Point position = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // BranchID is an untyped, and therefore string, column, so its value is parsed back to
            // a long.
            long branchID = Int64.Parse(dr["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(position, nodeName, branchID);
        }

        private DataTable GetInternalDataTable(NicR_NicReportData[] nicArray)
        {
            DataTable tempTable = new DataTable();
            tempTable.Columns.Add("NodeName");
            tempTable.Columns.Add("OSName");
            tempTable.Columns.Add("Manufacturer");
            // Only Speed is typed as Int64, so it sorts numerically; every other column holds
            // strings.
            tempTable.Columns.Add("Speed", typeof(Int64));
            tempTable.Columns.Add("MACAddress");
            tempTable.Columns.Add("IpInformations");
            tempTable.Columns.Add("BranchName");
            tempTable.Columns.Add("BranchID");

            if (nicArray != null)
            {
                var speedConverter = new NicR_SpeedToMbps();

                foreach (var nic in nicArray)
                {
                    var ipConverter = new NicR_IpInfoArrayToString();
                    string strIp = (string)ipConverter.Convert(nic.IpInformations, typeof(string), null, null);

                    // For example, a raw speed of 1,500,000,000 is stored as 1500, and -1 is
                    // stored as 0.
                    long speed = (long)speedConverter.Convert(nic.Speed, typeof(Int64), null, null);

                    // The values must follow the order in which the columns were added above.
                    tempTable.Rows.Add(new object[] {
                            nic.NodeName,
                            nic.OSName,
                            nic.Manufacturer,
                            speed,
                            nic.MACAddress,
                            strIp,
                            nic.BranchName,
							nic.BranchID
                    });
                }
            }

            return tempTable;
        }

        #region update for printing

        /// <summary>
        /// Gets the data table.
        /// </summary>
        public DataTable GetDataTable()
        {
            // Builds from currentData again instead of reading lv's rows, so it prints the same
            // subset that is on screen.
            DataTable originalData = GetInternalDataTable(currentData);
            DataTable dataTable = null;
            dataTable = originalData.Clone();

            // A null filter keeps every row; lv.SortString acts as the sort expression, so the
            // copy follows the list's current sort.
            DataRow[] rows = originalData.Select(null, this.lv.SortString);
            foreach (var row in rows)
            {
                DataRow newRow = dataTable.NewRow();
                foreach (DataColumn col in dataTable.Columns)
                {
                    newRow[col] = row[col.ColumnName];
                }
                dataTable.Rows.Add(newRow);
            }

            // The renaming comes after the copy loop, which looks columns up by their original
            // names. BranchID keeps its original name.
            dataTable.Columns["BranchName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
            dataTable.Columns["NodeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NodeName;
            dataTable.Columns["OSName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_OS;
            dataTable.Columns["Manufacturer"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeCPU_Manufacturer;
            dataTable.Columns["Speed"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NICSpeed;
            dataTable.Columns["MACAddress"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_MACAddress;
            dataTable.Columns["IpInformations"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NICR_IPAddressSubnetMask;

            return dataTable;
        }

        /// <summary>
        /// Returns the header texts of lv's GridView columns, in their current display order.
        /// </summary>
        public IList<string> GetColumnOrder()
        {
            IList<string> temp = new List<string>();
            GridView view = (GridView)this.lv.View;
            foreach (GridViewColumn column in view.Columns)
            {
                // Every header must be non-null, because ToString is called on it.
                temp.Add(column.Header.ToString());
            }

            return temp;
        }

        #endregion
    }

    [ValueConversion(typeof(NicR_IpInfo), typeof(String))]
    public class NicR_IpInfoArrayToString : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value, such as a record without addresses, yields empty text.
            NicR_IpInfo[] tempList = (NicR_IpInfo[])value;
            if (tempList == null)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            int counter = 0;
            foreach (var list in tempList)
            {
                // Puts a line break before every entry after the first. For example, entries A/M
                // and B/N give "A (M)", a line break, then "B (N)".
                if (counter > 0)
                {
                    builder.Append("\n");
                }
                builder.Append(list.IpAddress);
                builder.Append(" (");
                builder.Append(list.SubNetMask);
                builder.Append(")");
                counter++;
            }

            return builder.ToString();
        }

        /// <summary>
        /// The conversion is one-way, so it only suits one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(NicR_IpInfo), typeof(String))]
    public class NicR_SpeedToMbps : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed long, or the unboxing cast throws.
            long tempSpeed = (long)value;
            if(tempSpeed > 0)
            {
                // Integer division truncates, so 999,999 gives 0 and 100,000,000 gives 100; any
                // value of 0 or less also returns 0.
                tempSpeed = tempSpeed / 1000000;
                return tempSpeed;
            }
            return 0L;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
