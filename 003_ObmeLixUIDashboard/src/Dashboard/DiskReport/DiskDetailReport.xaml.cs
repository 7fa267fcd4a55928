/*
 * Shows one row per disk in a list view, with the rows chosen by a used-space band or by a zero
 * disk size, and lets the same rows be exported as a table. UpdateNodeList filters the incoming
 * disk records, builds a DataTable with fixed column names, binds the list to its default view and
 * keeps a separate copy in allDataTable. GetDataTable later reads that copy in the list's current
 * sort order, turns disk sizes into display text through DiskSizeConverter and renames columns to
 * localized headers. GetColumnOrder supplies the header order to go with that table.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.TransferObject;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using System.Data;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.DiskReport
{
    /// <summary>
    /// Per-disk values copied from a transfer record, with the used space worked out from size and
    /// unused space.
    /// </summary>
    internal class DiskR_DiskReportData_UI
    {
        public string BranchName { get; set; }
        public string NodeName { get; set; }
        public string OSName { get; set; }
        public string ServicePack { get; set; }
        public string DiskName { get; set; }
        public string Manufacturer { get; set; }
        public string MediaType { get; set; }
        public int DiskType { get; set; }
        public int DiskSize { get; set; }
        public int DiskUsedSpace { get; set; }
        public int DiskUnusedSpace { get; set; }
        public int Volumes { get; set; }
        public string VolumeNames { get; set; }
        public string Model { get; set; }
        public long BranchID { get; set; }
    }
    public partial class DiskDetailReport : UserControl
    {
        /// <summary>
        /// Built by UpdateNodeList from every incoming record, not only the ones that pass the
        /// filter.
        /// </summary>
        private DiskR_DiskReportData_UI[] filteredUIData;

        /// <summary>
        /// Copy of the last table bound to the list; it stays null until UpdateNodeList gets a
        /// non-null array, so GetDataTable returns null before then.
        /// </summary>
        private DataTable allDataTable;

        public DiskDetailReport()
        {
            InitializeComponent();
            // With a null array UpdateNodeList does nothing, so the list starts empty.
            UpdateNodeList(0, null);
        }

        public DiskDetailReport(int index, DiskR_DiskReportData[] allNodes)
        {
            InitializeComponent();
            UpdateNodeList(index, allNodes);
        }

        public DataTable GetDataTable()
        {
            DataTable clonedTable = null;

            if (this.allDataTable != null)
            {
                // Clone copies only the schema, so the DiskSize column can still change type here
                // because the table has no rows yet.
                clonedTable = allDataTable.Clone();
                
                clonedTable.Columns["DiskSize"].DataType = typeof(string);

                // Rows are read in the order given by the list view's sort string, so the export
                // follows what the user sees.
                DataRow[] sortedRows = this.allDataTable.Select(null, this.lv.SortString);
                foreach (DataRow dr in sortedRows)
                {
                    DataRow dr2 = clonedTable.NewRow();
                    foreach (DataColumn dc in clonedTable.Columns)
                    {
                        if (dc == clonedTable.Columns["DiskSize"])
                        {
                            DiskSizeConverter converter = new DiskSizeConverter();
                            // A size of 0 becomes the "not available" text, and any other value
                            // becomes its decimal string.
                            dr2[dc] = converter.Convert(dr[dc.ColumnName], typeof(string), null, null);
                        }
                        else
                        {
                            // The source row is read by the clone's column name, which still
                            // matches because the renaming below only happens after every row is
                            // copied.
                            dr2[dc] = dr[dc.ColumnName];
                        }
                    }

                    clonedTable.Rows.Add(dr2);
                }

                // The columns are renamed to localized headers last; renaming them earlier would
                // break the name lookups into the source rows. BranchID keeps its name.
                clonedTable.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                clonedTable.Columns["NodeName"].ColumnName = WPFDashboard.TableColumn_NodeName;
                clonedTable.Columns["DiskName"].ColumnName = WPFDashboard.TableColumn_DiskName;
                clonedTable.Columns["DiskSize"].ColumnName = WPFDashboard.TableColumn_DiskSize;
                clonedTable.Columns["DiskUsedSpace"].ColumnName = WPFDashboard.TableColumn_UsedSpace;
                clonedTable.Columns["DiskUnusedSpace"].ColumnName = WPFDashboard.TableColumn_UnusedSpace;
                clonedTable.Columns["Volumes"].ColumnName = WPFDashboard.TableColumn_NumberOfVolumes;
                clonedTable.Columns["VolumeNames"].ColumnName = WPFDashboard.TableColumn_VolumeNames;
                clonedTable.Columns["OSName"].ColumnName = WPFDashboard.TableColumn_OS;

            }

            return clonedTable;
        }

        public System.Collections.Generic.IList<string> GetColumnOrder()
        {
            System.Collections.Generic.IList<string> columns =
                new System.Collections.Generic.List<string>();

            // Assumes the list view uses a GridView; the headers are returned in their current
            // display order.
            GridView gv = this.lv.View as GridView;

            foreach (GridViewColumn gvc in gv.Columns)
            {
                columns.Add(gvc.Header.ToString());
            }

            return columns;
        }

        public void UpdateNodeList(int index, DiskR_DiskReportData[] allNodes)
        {
            if (allNodes != null)
            {
                // calculate min/max
                int min = 0;
                // With this default range and an index outside 1–7, every disk with a non-zero
                // size passes the percentage filter.
                int max = 0x7fff;

                // Each index from 1 to 6 selects a band of used space as a percentage of disk
                // size, with min inclusive and max exclusive. For example, 450 used of 500 is 90%,
                // which falls in index 2 (90 to under 95).
                switch (index)
                {
                    case 1:
                        {
                            min = 95;
                            max = 0x7fff;
                            break;
                        }
                    case 2:
                        {
                            min = 90;
                            max = 95;
                            break;
                        }
                    case 3:
                        {
                            min = 80;
                            max = 90;
                            break;
                        }
                    case 4:
                        {
                            min = 60;
                            max = 80;
                            break;
                        }

                    case 5:
                        {
                            min = 30;
                            max = 60;
                            break;
                        }
                    case 6:
                        {
                            min = 0;
                            max = 30;
                            break;
                        }
                }

                filteredUIData = new DiskR_DiskReportData_UI[allNodes.Length];

                int i = 0;
                foreach (DiskR_DiskReportData node in allNodes)
                {
                    DiskR_DiskReportData_UI nodeUI = new DiskR_DiskReportData_UI();
                    nodeUI.BranchName = node.BranchName;
                    nodeUI.NodeName = node.NodeName;
                    nodeUI.OSName = node.OSName;
                    nodeUI.DiskName = node.DiskName;
                    nodeUI.Manufacturer = node.Manufacturer;
                    nodeUI.MediaType = node.MediaType;
                    nodeUI.DiskSize = node.DiskSize;
                    // For example, a size of 500 with 50 unused gives 450 used.
                    nodeUI.DiskUsedSpace = (node.DiskSize - node.DiskUnusedSpace);
                    nodeUI.DiskUnusedSpace = node.DiskUnusedSpace;
                    nodeUI.Volumes = node.Volumes;
                    nodeUI.VolumeNames = node.VolumeNames;
                    nodeUI.BranchID = node.BranchID;
                    filteredUIData[i] = nodeUI;
                    i++;
                }

                DiskR_DiskReportData[] filteredNodes;

                // no filter
                if (index == 0)
                {
                    // Index 0 keeps every record, including disks whose size is 0.
                    filteredNodes = allNodes;
                }
                else if (index == 7)
                {
                    // Index 7 keeps only disks whose size is 0, which the percentage bands cannot
                    // match.
                    filteredNodes = Array.FindAll(allNodes, delegate(DiskR_DiskReportData o)
                    {
                        return o.DiskSize == 0;
                    });
                }
                else
                {
                    filteredNodes = Array.FindAll(allNodes, delegate(DiskR_DiskReportData o)
                    {
                        // When DiskSize is 0 the double division gives NaN or infinity; NaN fails
                        // both comparisons, and infinity fails the upper bound, so zero-size disks
                        // never fall into a band.
                        return ((double)(o.DiskSize - o.DiskUnusedSpace) / (double)o.DiskSize) * 100 >= min && ((double)(o.DiskSize - o.DiskUnusedSpace) / (double)o.DiskSize) * 100 < max;
                    });
                }

                // The columns are added in a fixed order because the rows below are filled by
                // index, and the context menu reads the node name from column 0.
                DataTable dataTable = new DataTable();
                DataColumn col;

                col = dataTable.Columns.Add();
                col.ColumnName = "NodeName";
                col.DataType = typeof(string);

                col = dataTable.Columns.Add();
                col.ColumnName = "DiskName";
                col.DataType = typeof(string);

                col = dataTable.Columns.Add();
                col.ColumnName = "DiskSize";
                col.DataType = typeof(int);

                col = dataTable.Columns.Add();
                col.ColumnName = "DiskUsedSpace";
                col.DataType = typeof(int);

                col = dataTable.Columns.Add();
                col.ColumnName = "DiskUnusedSpace";
                col.DataType = typeof(int);

                col = dataTable.Columns.Add();
                col.ColumnName = "Volumes";
                col.DataType = typeof(int);

                col = dataTable.Columns.Add();
                col.ColumnName = "VolumeNames";
                col.DataType = typeof(string);


                col = dataTable.Columns.Add();
                col.ColumnName = "OSName";
                col.DataType = typeof(string);

                col = dataTable.Columns.Add();
                col.ColumnName = "BranchName";
                col.DataType = typeof(string);

                col = dataTable.Columns.Add();
                col.ColumnName = "BranchID";
                col.DataType = typeof(long);

                foreach (DiskR_DiskReportData node in filteredNodes)
                {
                    DataRow dr = dataTable.NewRow();
                    dr[0] = node.NodeName;
                    dr[1] = node.DiskName;
                    dr[2] = node.DiskSize;
                    dr[3] = node.DiskSize - node.DiskUnusedSpace;
                    dr[4] = node.DiskUnusedSpace;
                    dr[5] = node.Volumes;
                    // An empty or null volume list is shown as the "not available" text.
                    dr[6] = string.IsNullOrEmpty(node.VolumeNames) ? WPFDashboard.NotAvailable : node.VolumeNames;
                    dr[7] = node.OSName;
                    dr[8] = node.BranchName;
                    dr[9] = node.BranchID;
                    dataTable.Rows.Add(dr);
                }

                // The list binds to this table's default view, while allDataTable holds an
                // independent copy of the same rows.
                this.lv.ItemsSource = dataTable.DefaultView;

                this.allDataTable = dataTable.Copy();
            }
        }

        public void Filter(string regEx)
        {
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem lbi = sender as ListBoxItem;
            // Each list item's content is a DataRowView of the bound table, so column 0 is the
            // node name.
            DataRowView data = lbi.Content as DataRowView;
            DataRow dr = data.Row;
            string nodeName = (string)dr[0];
            var point = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            long branchid = long.Parse(dr["BranchID"].ToString());
            // The cursor position is converted to screen coordinates so the dialog opens where the
            // user clicked.
            NodeInfoDialog.ShowDialog(point, nodeName, branchid);
        }
    }// End of DiskDetailReport

    /// <summary>
    /// This class allows convert 0 to NA in xaml
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class DiskSizeConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Expects a boxed int; 0 maps to the localized "not available" text and any other value to
        /// its string form.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int diskSize = (int)value;

            return (diskSize == 0) ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable : diskSize.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // not needed by this converter
            return 0;
        }
    }
}
