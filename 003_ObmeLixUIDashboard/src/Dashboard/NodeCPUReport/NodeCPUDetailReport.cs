/*
 * Lists per-node CPU details, fetched on a background thread. UpdateNodeList defines a DataTable
 * schema and passes a NodeCPUParams to a BackgroundWorker. Its DoWork marks the owning portlet
 * busy through the dispatcher and chooses a service query by chart type. The completion handler
 * copies the results into allNodes, nodeFilterData and the DataTable, binds the list view, and
 * clears the busy flag. Filter narrows the bound list from allNodes by exact name or * wildcard.
 * The export methods read the list view back.
 */
#region Using Directives

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Common.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using resx = ObmeLix.UI.Dashboard.Resource.WPFDashboard;

using ObmeLix.UI.Dashboard.Resource;

#endregion

namespace ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport
{
    public partial class NodeCPUDetailReport : UserControl
    {
        #region Local Structure

        /// <summary>
        /// Carries the query inputs from the UI thread into DoWork. Only the field that matches
        /// ChartType is filled; the others keep their defaults.
        /// </summary>
        private struct NodeCPUParams
        {
            public NodeFilter NodeFilter;
            public int ChartType;
            public int NumCPUs;
            public int Architecture;
            public string Manufacturer;
            public ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] BranchParameters;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the full, unfiltered result of the latest completed fetch, which Filter searches.
        /// </summary>
        private CPUReport_Details_UI[] allNodes;
        /// <summary>
        /// Holds node names in the same order as allNodes, one entry per fetched node.
        /// </summary>
        public string[] nodeFilterData;
        /// <summary>
        /// Filled with the raw rows of the latest fetch and assigned only after all rows are added.
        /// </summary>
        public DataTable detailData;

        #endregion

        #region Properties

        public string SelectedItem { get; set; }

        private Portlet PortletAncestor { get; set; }
        #endregion

        #region Construction Methods
        /// <summary>
        /// Chart type -1 reaches the switch's default case, which fetches all nodes using a manual
        /// branch parameter of -1. PortletAncestor stays null, so no busy flag is set.
        /// </summary>
        public NodeCPUDetailReport()
        {
            InitializeComponent();
            BranchParameter param = new BranchParameter
            {
                ParameterType = BranchParameterType.Manual,
                Parameter = -1L
            };
            // Exceptions thrown while starting the fetch are caught and ignored, so the control is
            // still created.
            try
            {
                UpdateNodeList(-1, null, NodeFilter.DefaultValue, param);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The type of o must match chartType: an int for 0 and 2, a string for 1. A mismatched
        /// cast in UpdateNodeList throws and is caught below.
        /// </summary>
        public NodeCPUDetailReport(Portlet ancestor, int chartType, object o, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter filter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter parameter)
        {
            InitializeComponent();
            PortletAncestor = ancestor;
            try
            {
                UpdateNodeList(chartType, o, filter, parameter);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        
        #region Public methods
        /// <summary>
        /// Wildcard input becomes an anchored regex; input without * is compared exactly after
        /// trimming.
        /// </summary>
        public void Filter(string regEx)
        {
            if (regEx.IndexOf("*") != -1)
            {
                // For example, "web*" becomes "^web.*$", which matches "web01" but not "myweb".
                // Other regex characters in the input keep their regex meaning.
                string pattern = "^" + regEx.Trim().Replace("*", ".*") + "$";
                try
                {
                    Regex r = new Regex(pattern);
                    // Filtering reads allNodes, which stays null until the first fetch completes;
                    // until then the list is left as it is.
                    if (allNodes != null)
                        lv.ItemsSource = Array.FindAll(allNodes, o => r.IsMatch(o.NodeName));
                }
                catch (Exception ex)
                {
                    // An invalid pattern such as "a(*" makes the Regex constructor throw, and its
                    // message is shown to the user.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // The comparison is ordinal and case-sensitive against the trimmed input.
                if (allNodes != null)
                    lv.ItemsSource = Array.FindAll(allNodes, o => o.NodeName == regEx.Trim());
            }
        }
        #endregion

        #region Private methods
        public void UpdateNodeList(int chartType, object o, ObmeLix.CommunicationFoundation.TransferObject.NodeFilter filter, ObmeLix.CommunicationFoundation.TransferObject.BranchParameter parameter)
        {
            // Columns are added in the order that the positional Rows.Add in the completion
            // handler relies on. Reordering them here means reordering the values there as well.
            DataTable dt = new DataTable();
            DataColumn dc;
            dc = dt.Columns.Add();
            dc.ColumnName = "BranchName";
            dc.DataType = typeof(string);

            dc = dt.Columns.Add();
            dc.ColumnName = "BranchID";
            dc.DataType = typeof(long);

            dc = dt.Columns.Add();
            dc.ColumnName = "NodeName";
            dc.DataType = typeof(string);

            dc = dt.Columns.Add();
            dc.ColumnName = "TotalCPUs";
            dc.DataType = typeof(int);

            dc = dt.Columns.Add();
            dc.ColumnName = "Manufacture";
            dc.DataType = typeof(string);

            dc = dt.Columns.Add();
            dc.ColumnName = "Architecture";
            dc.DataType = typeof(int);

            dc = dt.Columns.Add();
            dc.ColumnName = "CPUSpeed";
            dc.DataType = typeof(int);

            dc = dt.Columns.Add();
            dc.ColumnName = "L2Cache";
            dc.DataType = typeof(int);
            
            dc = dt.Columns.Add();
            dc.ColumnName = "OSName";
            dc.DataType = typeof(string);

            // Each call creates its own worker. Overlapping calls each overwrite allNodes and the
            // list source, so whichever finishes last wins.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e)
            {
                // DoWork runs off the UI thread, so the portlet property is set through
                // Dispatcher.Invoke. The call blocks until the UI thread has applied it.
                this.Dispatcher.Invoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new Action(
                        delegate()
                        {
                            if (PortletAncestor != null)
                                PortletAncestor.IsLongWorkInProgressing = true;
                        }
                    )
                );
                // The argument is the NodeCPUParams passed to RunWorkerAsync at the end of
                // UpdateNodeList.
                NodeCPUParams data = (NodeCPUParams)e.Argument;
                switch (data.ChartType)
                {
                    case 0:
                        //fetch data
                        e.Result = ServiceManager.ASDB.CPUReport_GetDetailsByNumOfCPUs(data.NumCPUs, data.NodeFilter, data.BranchParameters);
                        break;
                    case 1:
                        //specified manufacturer
                        e.Result = ServiceManager.ASDB.CPUReport_GetDetailsByManufacturer(data.Manufacturer, data.NodeFilter, data.BranchParameters);
                        break;

                    case 2:
                        e.Result = ServiceManager.ASDB.CPUReport_GetDetailsByArchitecture(data.Architecture, data.NodeFilter, data.BranchParameters);
                        break;

                    // Any chart type other than 0, 1 or 2, including -1, fetches details for all
                    // nodes.
                    default:
                        //fetch default all nodes
                        e.Result = ServiceManager.ASDB.CPUReport_GetDetails(data.NodeFilter, data.BranchParameters);
                        break;
                }
            });

            // Runs on the thread that started the worker, so lv and the text block can be touched
            // directly. On an error or cancellation, the previously bound list stays.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error == null && !e.Cancelled)
                {
                    // A null result or one of another type also leaves the previous list
                    // untouched.
                    CPUReport_Details[] temp = e.Result as CPUReport_Details[];
                    if (temp != null)
                    {
                        int i = 0;
                        // All three outputs are sized to the result count, and i keeps them
                        // aligned index by index.
                        nodeFilterData=new string[temp.Length];
                        //formate data
                        allNodes = new CPUReport_Details_UI[temp.Length];
                        foreach (CPUReport_Details detail in temp)
                        {
                            CPUReport_Details_UI allNodeData = new CPUReport_Details_UI();
                            allNodeData.BranchName = detail.BranchName;
                            allNodeData.BranchID = detail.BranchID;
                            allNodeData.NodeName = detail.NodeName;
                            allNodeData.OSName = detail.OSName;
                            allNodeData.NumberOfCPUs = detail.NumberOfCPUs;
                            allNodeData.Manufacture = detail.Manufacture;
                            allNodeData.Architecture = detail.Architecture;
                            allNodeData.CPUSpeed = detail.CPUSpeed;
                            // The display copy formats L2Cache as text, while the DataTable row
                            // below keeps the raw value in its int column.
                            allNodeData.L2Cache = global::Common.Utilities.NodeCPUUtil.L2CacheToString(detail.L2Cache);
                            allNodeData.NumberOfCores = detail.NumberOfCores;

                            // The values are positional and must follow the column order defined
                            // above.
                            dt.Rows.Add(allNodeData.BranchName, allNodeData.BranchID, allNodeData.NodeName, 
                                        allNodeData.NumberOfCores, allNodeData.Manufacture, allNodeData.Architecture,
                                        allNodeData.CPUSpeed, detail.L2Cache, allNodeData.OSName                                       
                                        );

                            allNodes[i] = allNodeData;
                            nodeFilterData[i] = detail.NodeName;
                            i++;
                        }
                        // Rebinding to the full array drops any filter applied earlier.
                        lv.ItemsSource = allNodes;
                        this.detailData = dt;
                    }
                }
                // The busy flag is cleared whether or not the fetch succeeded.
                if (PortletAncestor != null)
                    PortletAncestor.IsLongWorkInProgressing = false;

                textBlock_TableStatus.Text = resx.TableStatus_NoData;
            });
            NodeCPUParams data;
            data = new NodeCPUParams();
            data.NodeFilter = filter;
            data.ChartType = chartType;
            // The single branch parameter is wrapped into the array shape that the service calls
            // take.
            data.BranchParameters = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { parameter };

            if (chartType == 0)
            {
                // A direct unboxing cast, which throws if o is null or not an int.
                data.NumCPUs = (int)o;
            }
            else if (chartType == 1)
            {
                data.Manufacturer = (string)o;
            }
            else if (chartType == 2)
            {
                data.Architecture = (int)o;
            }

            // The retrieving status is shown before the worker starts and replaced when it
            // completes.
            textBlock_TableStatus.Text = resx.TableStatus_RetrievingData;
            worker.RunWorkerAsync(data);
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The handler is attached to list items. Items whose Content is not a
            // CPUReport_Details_UI are ignored.
            ListBoxItem item = sender as ListBoxItem;

            CPUReport_Details_UI data = item.Content as CPUReport_Details_UI;
            if (data == null)
            {
                return;
            }

            // The cursor position is converted to screen coordinates relative to this control, so
            // the dialog opens at the click.
            var screen_point = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            NodeInfoDialog.ShowDialog(screen_point, data.NodeName, data.BranchID);
        }
        #region Export Data

        /// <summary>
        /// The table is built from the list view through ListViewLinqUtil rather than from
        /// detailData.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            ListViewLinqUtil.GetDataTable(lv, ref dt);
            return dt;
        }

        /// <summary>
        /// Headers are returned in the GridView's current column order, using each header's
        /// ToString text. The cast throws if lv.View is not a GridView.
        /// </summary>
        public IList<string> GetColumnOrder()
        {
            IList<string> columnList = new List<string>();

            GridView grid = (GridView)lv.View;
            foreach (GridViewColumn column in grid.Columns)
            {
                columnList.Add(column.Header.ToString());
            }

            return columnList;
        }
        #endregion

        #endregion
    }
    #region Local Structure
    /// <summary>
    /// The display row bound to the list view. It mirrors CPUReport_Details except that L2Cache is
    /// held as formatted text.
    /// </summary>
    class CPUReport_Details_UI
    {
        public string BranchName { get; set; }
        public long BranchID { get; set; }
        public string NodeName { get; set; }
        public string OSName { get; set; }
        public string ServicePack { get; set; }
        public Int32 NumberOfCPUs { get; set; }
        public Int32 NumberOfCores { get; set; }
        public string Manufacture { get; set; }
        public Int32 Architecture { get; set; }
        public Int32 CPUSpeed { get; set; }
        public string L2Cache { get; set; }
    }
    #endregion

}
