/*
 * Drill-in report that lists recovery-point details per node for one backup server, media type and
 * day. On the first Loaded with IsRefresh set, a worker queries QueryRPONodesDetail. The
 * completion handler then builds a full detail table, stored as DataContext, and a table of
 * distinct node/branch pairs bound to the upper list. It also selects the first node and sets the
 * title of a parent DrillInControl. Each selection change runs UpdateRPODetailView, which filters
 * the DataContext table on a worker thread down to the selected node and branch and binds the
 * result to the lower list. The portlet given to the constructor is used without a null check.
 */
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport
{
    /// <summary>
    /// Interaction logic for RPODetailReport.xaml
    /// </summary>
    public partial class RPODetailReport : UserControl
    {
        #region Variable

        /// <summary>
        /// Its busy flag is set and cleared in every worker path, so it must not be null.
        /// </summary>
        private Portlet portlet = null;

        #endregion

        #region Property
        public MediaType MediaType { get; set; }
        public int Days { get; set; }
        public string BkpServerName { get; set; }
        public NodeFilter NodeFilter { get; set; }
        public int DayIndex { get; set; }
        /// <summary>
        /// Set to true in the constructor and cleared after the first query starts. Loaded fires
        /// each time the control is added to the visual tree, but the data is fetched only once.
        /// </summary>
        public bool IsRefresh { get; set; }

        public DataTable RpoNodeNameDT { get; set; }
        public DataTable RpoDetailDT { get; set; }

        public BranchParameter SelectBranchParameter { get; set; }

        private Dictionary<string, string> rpoDetailDTColumnMap = new Dictionary<string, string>();
        /// <summary>
        /// Filled on the first get. Its keys are the detail-table column names, and its values are
        /// the localized header texts for those columns.
        /// </summary>
        public Dictionary<string, string> RpoDetailDTColumnMap
        {
            get
            {
                if (rpoDetailDTColumnMap.Count <= 0)
                {
                    rpoDetailDTColumnMap["BkpDate"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RecoveryPoint;  
                    rpoDetailDTColumnMap["FullOrPartial"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RPO_FullorPartialServerProtected;
                    rpoDetailDTColumnMap["BkpMethod"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RPO_BackupMethod;
                    rpoDetailDTColumnMap["DRAvailable"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_DRAvailable;
                    rpoDetailDTColumnMap["RecoveryEntityName"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RPO_RecoverableEntityName;
                }

                return rpoDetailDTColumnMap;
            }
        }

        private Dictionary<string, string> rpoNodeNameDT = new Dictionary<string, string>();
        /// <summary>
        /// Filled on the first get. Maps the node-table columns NodeName and BranchName to their
        /// header texts.
        /// </summary>
        public Dictionary<string, string> RpoNodeNameDTColumnMap
        {
            get
            {
                if (rpoNodeNameDT.Count <= 0)
                {
                    rpoNodeNameDT["NodeName"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName;
                    rpoNodeNameDT["BranchName"] = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
                }

                return rpoNodeNameDT;
            }
        }

        /// <summary>
        /// Its ExtraParameters is cast to DateTime when the parent drill-in title is built. It must
        /// be set before the query completes if the parent is a DrillInControl.
        /// </summary>
        public Infragistics.Windows.Chart.DataPoint SelectDataPoint { get; set; }
        /// <summary>
        /// Set to the number of distinct node-plus-branch keys in the last query result.
        /// </summary>
        public int NodeCount { get; set; }
        #endregion
        
        public RPODetailReport(Portlet portlet)
        {
            InitializeComponent();
            
            this.portlet = portlet;
            this.Loaded += new RoutedEventHandler(RPODetailReport_Loaded);            
			this.alterNativeRowColoredListView_RPONodeName.SelectionChanged += alterNativeRowColoredListView_RPONodeName_SelectionChanged;

            this.IsRefresh = true;
            this.alterNativeRowColoredListView_RPONodeName.RightButtonDownSelection = false;
        }

        #region private void method..
		void alterNativeRowColoredListView_RPONodeName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateRPODetailView();
        }

        private void RPODetailReport_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded && this.IsRefresh)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                // The query always asks for all backup methods. The other arguments come from the
                // properties set on the control.
                worker.RunWorkerAsync(new EArgument(BkpServerName, Days, this.MediaType, BackupMethod.BackupMethodAll, DayIndex, NodeFilter, SelectBranchParameter));
                this.IsRefresh = false;
            }
        }


        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // On an error or a cancel the tables are not rebuilt, and only the finally block
                // runs.
                if (e.Error == null && !e.Cancelled)
                {
                    RPONodeDetail[] rpoNodeDetails = e.Result as RPONodeDetail[];
					DataTable rpoNodeDetailDt = new DataTable();
					rpoNodeDetailDt.Columns.Add("NodeName", typeof(string));
					rpoNodeDetailDt.Columns.Add("BkpDate", typeof(DateTime));
					rpoNodeDetailDt.Columns.Add("RecoveryPointNum", typeof(int));
					rpoNodeDetailDt.Columns.Add("FullOrPartial", typeof(string));
					rpoNodeDetailDt.Columns.Add("BkpMethod", typeof(string));
					rpoNodeDetailDt.Columns.Add("DRAvailable", typeof(string));
					rpoNodeDetailDt.Columns.Add("RecoveryEntityName", typeof(string));
					rpoNodeDetailDt.Columns.Add("BranchName", typeof(string));

                    DataTable nodeNameDt = new DataTable();
                    nodeNameDt.Columns.Add("NodeName", typeof(string));
                    nodeNameDt.Columns.Add("BranchName", typeof(string));
                    nodeNameDt.Columns.Add("BranchID", typeof(long));

                    Dictionary<string, DataRow> map = new Dictionary<string, DataRow>();

                    foreach (RPONodeDetail rpo in rpoNodeDetails)
                    {
                        DataRow row = rpoNodeDetailDt.NewRow();
                        // A leading double backslash is stripped, so @"\\SRV01" becomes "SRV01",
                        // both in the detail rows and in the node list.
                        string nodeName = rpo.NodeName.StartsWith(@"\\") ? rpo.NodeName.Substring(2) : rpo.NodeName;
                        row[0] = nodeName;
						row[1] = rpo.BkpDate;
						row[2] = rpo.RecoveryPointNum;
						// Anything other than FullRecoveryPt is shown as partial.
						row[3] = (rpo.RecoveryPointIntegrality == RecoveryPointIntegrality.FullRecoveryPt) ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Full : ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Partial;
						row[4] = GetBackupMethodName(rpo.BkpMethod);
						row[5] = rpo.DRAvailable ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_Yes : ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_No;
                        row[6] = rpo.RecoveryEntityName;
						row[7] = rpo.BranchName;
						rpoNodeDetailDt.Rows.Add(row);

                        // Only the first row for each node-name-plus-branch string adds an entry
                        // to the node list. For example, node "SRV01" in branch "B1" uses the key
                        // "SRV01B1", and later rows with that key are skipped.
                        if (!map.ContainsKey(nodeName + rpo.BranchName))
                        {
                            map[nodeName + rpo.BranchName] = row;
                            nodeNameDt.Rows.Add(new Object[] { nodeName, rpo.BranchName, rpo.BranchID});
                        }
                    }

                    // UpdateRPODetailView filters this full table by the selected node and branch.
                    this.DataContext = rpoNodeDetailDt;

                    this.NodeCount = map.Keys.Count;

                    alterNativeRowColoredListView_RPONodeName.ItemsSource = nodeNameDt.DefaultView;
                    RpoNodeNameDT = nodeNameDt;
                    
                    // Selecting the first node raises SelectionChanged, which starts
                    // UpdateRPODetailView so the lower list fills without user action.
                    if (alterNativeRowColoredListView_RPONodeName.HasItems)
                    {
                        alterNativeRowColoredListView_RPONodeName.SelectedItem = alterNativeRowColoredListView_RPONodeName.Items[0];
                    }

                    DrillInControl ctrl = this.Parent as DrillInControl;
                    if (ctrl != null)
                    {                    
                        // The title combines the selected data point's date, the media location
                        // text and the distinct node count.
                        ctrl.CloseButtonText = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RPO_Detail_CloseButtion_Title, DateTimeUtil.ToToolTipString((DateTime)this.SelectDataPoint.ExtraParameters), GetMediaLocation(MediaType), NodeCount);
                        ctrl.TitleToolTip = ctrl.CloseButtonText;
                    }                                     
                }
            }
            finally
            {
                // Runs on every outcome, including an error or a cancel, so the busy flag is
                // always cleared. Both status texts are then set to the no-data text.
                this.portlet.IsLongWorkInProgressing = false;
                this.textBlock_NodeNameTableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData; 
            }
        }


        private void UpdateRPODetailView()
        {
            if (!this.IsLoaded) 
            {
				return;
			}

			// Items are rows of nodeNameDt.DefaultView, so the selected value is a DataRowView.
			DataRowView dataRowView = (DataRowView)this.alterNativeRowColoredListView_RPONodeName.SelectedValue;
			if (dataRowView == null)
            {
                textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                return;
            }

			var nodeName = dataRowView["NodeName"] as string;
            string branchName = dataRowView["BranchName"] as string;
			// The table is read on the UI thread before the worker starts, and the worker uses
			// this captured reference.
			DataTable dt = this.DataContext as DataTable;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
                {
                    // BeginInvoke queues the update without waiting, so the filtering below may
                    // start before the status text changes.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
                            this.portlet.IsLongWorkInProgressing = true;
                        }));

                    DataTable detailDT = new DataTable();
                    detailDT.Columns.Add("BkpDate", typeof(DateTime));
                    detailDT.Columns.Add("FullOrPartial", typeof(string));
                    detailDT.Columns.Add("BkpMethod", typeof(string));
                    detailDT.Columns.Add("DRAvailable", typeof(string));
                    detailDT.Columns.Add("RecoveryEntityName", typeof(string));
					// A null branch needs "IS NULL" because an '=' comparison never matches a null
					// value. Values have their quotes escaped, so a node named srv'1 becomes
					// NodeName='srv''1'.
					var rows = dt.Select("NodeName='" + EscapeFilterValue(nodeName) + "' AND " + (branchName == null ? "BranchName IS NULL" : "BranchName='" + EscapeFilterValue(branchName) + "'"));
                    foreach (var row in rows)
                    {
                        // The values are copied in the same order as the five detailDT columns.
                        detailDT.Rows.Add(row["BkpDate"], row["FullOrPartial"], row["BkpMethod"], row["DRAvailable"], row["RecoveryEntityName"]);
                    }
                    e.Result = detailDT;
                };

            worker.RunWorkerCompleted += (sender, e) =>
                {
                    if (e.Error == null && !e.Cancelled)
                    {
                        DataTable rpoDT = e.Result as DataTable;

						if (rpoDT != null)
						{
							RpoDetailDT = rpoDT;
							this.alterNativeRowColoredListView_RPODetail.ItemsSource = rpoDT.DefaultView;

							// When rows exist, the status text is not changed here.
							if (rpoDT.Rows.Count == 0)
							{
								this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
							}
						}
					}
					else
					{
						this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
					}

                    // Cleared after both success and failure.
                    this.portlet.IsLongWorkInProgressing = false;
                };
            worker.RunWorkerAsync();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke blocks the worker until the busy flag and both "retrieving" texts are set on
            // the UI thread.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                this.portlet.IsLongWorkInProgressing = true;
                this.textBlock_NodeNameTableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
                this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
            }));
            EArgument arg = (EArgument)e.Argument;

            // The single branch parameter is wrapped in an array for the service call.
            e.Result = ServiceManager.ASDB.QueryRPONodesDetail(arg.bkpServerName, arg.days, arg.mtype, arg.bkpMethod, arg.dayIndex, arg.filter, new BranchParameter[] { arg.branchParam });
        }
        #endregion protected void method..

        #region private struct EArgument

        /// <summary>
        /// Carries the query arguments to the worker through e.Argument. As a struct it is boxed
        /// there and unboxed in worker_DoWork.
        /// </summary>
        private struct EArgument
		{
            public string bkpServerName;
			public int days;
			public MediaType mtype;
			public BackupMethod bkpMethod;
			public int dayIndex;
            public NodeFilter filter;
            public BranchParameter branchParam;

            public EArgument(string bkpServerName, 
                            int days, 
                            MediaType mtype, 
                            BackupMethod bkpMethod, 
                            int dayIndex,
                            NodeFilter filter,
                            BranchParameter param
                            )
            {
                this.bkpServerName = bkpServerName;
                this.days = days;
                this.mtype = mtype;
                this.bkpMethod = bkpMethod;
                this.dayIndex = dayIndex;
                this.filter = filter;
                this.branchParam = param;
            }
        }

        #endregion private struct EArgument

        private static string EscapeFilterValue(string value)
        {
            // Doubling a single quote is the escape used in DataTable filter expressions, so "a'b"
            // becomes "a''b". Null stays null, and string concatenation then turns it into an
            // empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Any value not listed falls back to the "all" text.
        /// </summary>
        private string GetBackupMethodName(BackupMethod backupMethod)
        {
            switch (backupMethod)
            {
                case BackupMethod.BackupMethodAll:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_ALL;
                case BackupMethod.BackupMethodDiffer:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_DIFF;
                case BackupMethod.BackupMethodFull:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_FULL;
                case BackupMethod.BackupMethodIncremental:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_INCR;
                default:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupMethod_ALL;
            }
        }

        /// <summary>
        /// Any media type not listed falls back to the disk text.
        /// </summary>
        private string GetMediaLocation(MediaType mediaType)
        {
            switch (mediaType)
            {
                case MediaType.Disk:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupLocation_Disk;
                case MediaType.Cloud:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupLocation_Cloud;
                case MediaType.Replication:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RTORPO_Replication;
                case MediaType.Onsite:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupLocation_Onsite;
                case MediaType.Offsite:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupLocation_Offsite;
                default:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.BackupLocation_Disk;
            }
        }
        #region UI eventHandler
        void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            // The sender's content is a DataRowView from the node table, so its Row holds NodeName
            // and BranchID.
            DataRow row = ((DataRowView)item.Content).Row;
            string nodeName = (string)row["NodeName"];

            Point p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));

            // BranchID is parsed from its string form, which works for the long values that the
            // node table stores in that column.
            long branchId = long.Parse(row["BranchID"].ToString());

            NodeInfoDialog.ShowDialog(p, nodeName, branchId);
        }
        #endregion
    }
}
