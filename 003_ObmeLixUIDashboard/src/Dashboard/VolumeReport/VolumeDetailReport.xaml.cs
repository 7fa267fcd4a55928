/*
 * Loads and shows a table of storage volumes, limited to a used-space band, a node filter and one
 * branch parameter. UpdateData turns a band index into free-space percent bounds and runs the
 * service query on a BackgroundWorker. When the query completes, it builds a DataTable that
 * becomes both the control's DataContext and the list view's source. GetDataTable later reads that
 * DataContext to make an export copy in the list's current sort order, with percent columns as
 * text and localized headers. Right-clicking a row opens a node info dialog for that row's node
 * and branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows;
using System.Windows.Controls.Primitives;
using ObmeLix.UIControl;
namespace ObmeLix.UI.Dashboard.Dashboard.VolumeReport
{
    /// <summary>
    /// VolumeDetailReport.xaml 的互動邏輯
    /// </summary>
    public partial class VolumeDetailReport : UserControl
    {
        /// <summary>
        /// Starts a load with no used-space band, the default node filter and branch parameter -1
        /// of type AM; any exception thrown while starting the load is swallowed so the control
        /// still constructs.
        /// </summary>
        public VolumeDetailReport()
        {
            InitializeComponent();

            try
            {
                this.UpdateData(-1, NodeFilter.DefaultValue, new BranchParameter() { Parameter = -1, ParameterType = BranchParameterType.AM });
            }
            catch(Exception)
            {
            }            
        }

        /// <summary>
        /// Same as the default constructor, but with caller-chosen band, filter and branch; errors
        /// that occur later inside the background query reach RunWorkerCompleted, not this catch.
        /// </summary>
        public VolumeDetailReport(int index, NodeFilter filter, BranchParameter param)
        {
            InitializeComponent();

            try
            {
                this.UpdateData(index, filter, param);
            }
            catch (Exception)
            {
            }
        }

        public void UpdateData(int index, NodeFilter filter, BranchParameter param)
        {
            // These defaults stay only when index is not 1 to 6; for example, index 7 gives
            // free-space bounds 100 - 32767 = -32667 to 100.
            int lowLevel = 0;
            int highLevel = 32767;

            switch (index)
            {                
                // Bands are in percent of space used, so band 1 (95 to 100 used) later becomes 0
                // to 5 percent free.
                case 1:
                    lowLevel = 95;
                    highLevel = 100;
                    break;
                case 2:
                    lowLevel = 90;
                    highLevel = 94;
                    break;
                case 3:
                    lowLevel = 80;
                    highLevel = 89;
                    break;
                case 4:
                    lowLevel = 60;
                    highLevel = 79;
                    break;
                case 5:
                    lowLevel = 30;
                    highLevel = 59;
                    break;
                case 6:
                    lowLevel = 0;
                    highLevel = 29;
                    break;              
            }

            // Set on the calling thread before the query starts, so the user sees progress until
            // the completion handler runs.
            this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;

            BackgroundWorker bgWorker = new BackgroundWorker();
            // Runs on a worker thread and touches only the WorkerParam and the service, never UI
            // controls.
            bgWorker.DoWork += (sender, e) =>
            {
                WorkerParam workerParam = (WorkerParam)e.Argument;
                // The single branch parameter is wrapped in a one-element array for the query.
                e.Result = ServiceManager.ASDB.VolumeR_QueryVolumes(
                    workerParam.freeSpacePercentFrom,
                    workerParam.freeSpacePercentTo,
                    workerParam.filter,
                    new BranchParameter[] { workerParam.branchParam }
                    );
            };
            // With a WPF dispatcher on the starting thread, BackgroundWorker raises this back on
            // that thread, so it may update controls directly.
            bgWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error == null && e.Cancelled == false)
                {                    
                    VolumeR_VolumeReportData[] details = e.Result as VolumeR_VolumeReportData[]; 

                    // An empty result still goes on to build and bind an empty table, which clears
                    // any rows from an earlier load.
                    if (details.Length == 0)
                    {
                        this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                    }

                    // Create a new data table
                    DataTable dtPie = new DataTable();
                    // GetDataTable and the context menu look columns up by these names, so a
                    // renamed column must be changed there too.
                    DataColumn dc = dtPie.Columns.Add();
                    dc.ColumnName = "NodeName";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "OSName";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "MountPoint";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "ClusterSize";
                    dc.DataType = typeof(Int32);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "VolumeSize";
                    dc.DataType = typeof(Int64);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "VolumeUsedSpace";
                    dc.DataType = typeof(Int64);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "VolumeUnusedSpace";
                    dc.DataType = typeof(Int64);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "VolumeUsedSpacePercent";
                    dc.DataType = typeof(Int32);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "VolumeType";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "DiskName";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "Compressed";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "FileSystemType";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "TotalFragmentation";
                    dc.DataType = typeof(int);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "BranchName";
                    dc.DataType = typeof(string);
                    dc = dtPie.Columns.Add();
                    dc.ColumnName = "BranchID";
                    dc.DataType = typeof(long);

                    VolumeTypeToStringConverter volTypeConverter = new VolumeTypeToStringConverter();
                    foreach (VolumeR_VolumeReportData detail in details)
                    {
                        // Values must follow the column order above; used space is size minus
                        // unused, for example 500 - 200 = 300, and used percent is 100 minus
                        // unused percent, so 40 percent unused shows as 60.
                        dtPie.Rows.Add(new object[] { 
                            detail.NodeName, 
                            detail.OSName, 
                            detail.MountPoint,
                            detail.ClusterSize,
                            detail.VolumeSize,
                            detail.VolumeSize - detail.VolumeUnusedSpace,
                            detail.VolumeUnusedSpace,
                            100 - detail.VolumeUnusedSpacePercent,
                            volTypeConverter.Convert(detail.VolumeType, typeof(string), null, null),
                            string.Format("{0}{1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Disk, detail.DiskName).Replace(",", string.Format(",{0}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Disk)),
                            detail.Compressed ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.Yes : ObmeLix.UI.Dashboard.Resource.WPFDashboard.No,
                            detail.FileSystemType,
                            detail.TotalPercentFragmentation,
                            detail.BranchName,
                            detail.BranchID
                        });
                    }

                    // The DataContext keeps the raw table so GetDataTable can rebuild an export
                    // copy; the list binds to its default view.
                    this.DataContext = dtPie;
                    this.lv.ItemsSource = dtPie.DefaultView;
                }
                else
                {
                    // On error or cancel the previously bound table, if any, stays in place and
                    // only the status text changes.
                    this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                }
            };

            WorkerParam wp = new WorkerParam();
            // Index -1 means no band: any free-space percent from 0 upward matches.
            if (index == -1)
            {
                wp.freeSpacePercentFrom = 0;
                wp.freeSpacePercentTo = int.MaxValue; // not limit our upper aspect
            }
            else
            {
                // Used bounds flip into free bounds, for example used 90 to 94 becomes free 100 -
                // 94 = 6 to 100 - 90 = 10.
                wp.freeSpacePercentFrom = 100 - highLevel;
                wp.freeSpacePercentTo = 100 - lowLevel;
            }
            wp.filter = filter;
            wp.branchParam = param;
            // Returns at once; the table fills later in the completion handler.
            bgWorker.RunWorkerAsync(wp);
        }

        /// <summary>
        /// Returns null until a load has set the DataContext to a DataTable.
        /// </summary>
        public DataTable GetDataTable()
        {
            PercentageConverter pc = new PercentageConverter();
            DataTable dtNew = null;
            DataTable originalDataTable = this.DataContext as DataTable;
            if (originalDataTable != null)
            {
                // Clone copies only the schema, so the two percent columns can still change type
                // while the copy has no rows.
                dtNew = originalDataTable.Clone();

                dtNew.Columns["VolumeUsedSpacePercent"].DataType = typeof(string);
                dtNew.Columns["TotalFragmentation"].DataType = typeof(string);

                // A null filter selects every row, ordered by the list's current sort string so
                // the export matches the screen.
                DataRow[] aSelectedRows = originalDataTable.Select(null, this.lv.SortString);

                foreach (DataRow dr in aSelectedRows)
                {
                    DataRow newRow = dtNew.NewRow();

                    foreach (DataColumn dc in dtNew.Columns)
                    {
                        if (dc.ColumnName == "VolumeUsedSpacePercent" || dc.ColumnName == "TotalFragmentation")
                        {
                            // The percentage converter's output is stored in the column that is
                            // now string-typed.
                            newRow[dc] = pc.Convert(dr[dc.ColumnName], typeof(int), null, null);
                        }
                        else
                        {
                            // Other columns are copied by name, which works because both tables
                            // still share the original column names here.
                            newRow[dc] = dr[dc.ColumnName];
                        }
                    }

                    dtNew.Rows.Add(newRow);
                }

                // Renaming waits until after the copy because the copy loop reads source rows by
                // the original names; BranchID keeps its internal name.
                dtNew.Columns["BranchName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
                dtNew.Columns["NodeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_NodeName;
                dtNew.Columns["OSName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_OS;
                dtNew.Columns["MountPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_MountPoint;
                dtNew.Columns["ClusterSize"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_ClusterSize;
                dtNew.Columns["VolumeSize"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_VolumeSize;
                dtNew.Columns["VolumeUsedSpace"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_VolumeUsedSpace;
                dtNew.Columns["VolumeUnusedSpace"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_VolumeUnusedSpace;
                dtNew.Columns["VolumeUsedSpacePercent"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_VolumeUsedSpacePercent;
                dtNew.Columns["VolumeType"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_VolumeType;
                dtNew.Columns["DiskName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_DiskName;
                dtNew.Columns["Compressed"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_Compressed;
                dtNew.Columns["FileSystemType"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_FileSystem;
                dtNew.Columns["TotalFragmentation"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.VR_TotalFragmentation;
            }
            return dtNew;
        }

        /// <summary>
        /// Returns the grid column headers in their displayed order, as text.
        /// </summary>
        public IList<string> GetColumnOrder()
        {
            IList<string> result = new List<string>();
            // The cast assumes the list view uses a GridView.
            GridView gv = this.lv.View as GridView;
            foreach (GridViewColumn column in gv.Columns)
            {
                result.Add(column.Header.ToString());
            }
            return result;
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            System.Windows.Controls.ListBoxItem item = sender as System.Windows.Controls.ListBoxItem;
            // The row behind the clicked item supplies both values for the dialog.
            DataRow nodeRow = (item.Content as DataRowView).Row;
            // Column 0 is NodeName, and that value is passed to the dialog as the node id.
            string nodeUuid = nodeRow[0] as string;
            System.Windows.Point p = this.PointToScreen(new System.Windows.Point(e.CursorLeft, e.CursorTop));
            // BranchID is read back through its text form and parsed as a long.
            long branchID = long.Parse(nodeRow["BranchID"].ToString());
            NodeInfoDialog.ShowDialog(p, nodeUuid, branchID);
        }
    }

    /// <summary>
    /// Carries the query inputs into DoWork through RunWorkerAsync's argument; UpdateData sets
    /// freeSpacePercentTo in both branches, so the default of 100 is overwritten there.
    /// </summary>
    internal class WorkerParam
    {
        public NodeFilter filter;
        public int freeSpacePercentFrom;
        public int freeSpacePercentTo = 100;
        public BranchParameter branchParam;
    }
}
