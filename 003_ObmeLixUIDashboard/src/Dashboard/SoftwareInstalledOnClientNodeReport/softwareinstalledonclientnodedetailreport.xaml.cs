/*
 * Shows, for one software category and statistic, the client nodes of a branch and the software or
 * virtual machines found on the selected node. On load the filter combo boxes are preset from
 * AppType and StatisticType, then UpdateNodeList queries the node list on a BackgroundWorker.
 * Selecting a node starts UpdateApplicationList, which queries either virtual machine status or
 * the node's applications, again in the background. Application results are kept unfiltered in
 * nodeApplications, and ShowFilteredApps rebuilds the visible list from them through FilterApps
 * and GroupByApplication whenever a filter control changes. Both queries raise the host Portlet's
 * busy flag while running, and isRefreshing and queryVersion keep overlapping queries apart.
 * Public properties turn the current lists into DataTables for callers.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;

    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.UIControl;
    using ObmeLix.UI.Dashboard.Converter;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UI.Dashboard.Common;
    using ObmeLix.UI.Dashboard.Common.Controls;
    using ObmeLix.UI.Dashboard.Resource;
    using global::Common.Utilities;
    #endregion

    /// <summary>
    /// Software Installed On Client Node Report
    /// </summary>
    public partial class SoftwareInstalledOnClientNodeDetailReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Host portlet whose IsLongWorkInProgressing flag is raised while a query runs; it stays
        /// null with the parameterless constructor, so every use is guarded.
        /// </summary>
        public Portlet Portlet { get; private set; }

        /// <summary>
        /// Unfiltered applications of the selected node, replaced each time that node's query
        /// finishes; ShowFilteredApps only reads it, so filter changes need no new query. Null or
        /// empty leaves the application list empty.
        /// </summary>
        private IList<NodeAppInfo> nodeApplications;
        /// <summary>
        /// True while a node list query runs; UpdateNodeList then returns at once, so a refresh
        /// requested meanwhile is dropped, not queued.
        /// </summary>
        private bool isRefreshing;
        /// <summary>
        /// Raised each time an application query starts; a finished query whose captured number no
        /// longer matches is ignored.
        /// </summary>
        private int queryVersion;
        /// <summary>
        /// Filled on first read of SoftReportDetailDTColumnMap; maps NodeAppInfo column names to
        /// header text.
        /// </summary>
        private Dictionary<string, string> softReportDetailDTColumnMap = new Dictionary<string, string>();
        
        /// <summary>
        /// Initializes a new instance of the SoftwareInstalledOnClientNodeDetailReport class.
        /// </summary>
        public SoftwareInstalledOnClientNodeDetailReport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the SoftwareInstalledOnClientNodeDetailReport class.
        /// </summary>
        /// <param name="parent">The instance of Portlet</param>
        public SoftwareInstalledOnClientNodeDetailReport(ObmeLix.UIControl.Portlet parent)
        {
            this.Portlet = parent;
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the value for Software Application Type
        /// </summary>
        public SoftwareCategory AppType { get; set; }

        /// <summary>
        /// Gets or sets the value for Software Application Statistic Type
        /// </summary>
        public SoftwareStatisticType StatisticType { get; set; }

        /// <summary>
        /// Gets or sets branch database information
        /// </summary>
        public BranchParameter BranchParam { get; set; }

        /// <summary>
        /// Gets or sets the value for Not Backup Days
        /// </summary>
        public int NotBackupDays { get; set; }

        /// <summary>
        /// Gets or sets the value for Node Filter
        /// </summary>
        public NodeFilter NodeFilter { get; set; }

        /// <summary>
        /// Gets or sets the value for Node Name Table
        /// </summary>
        public DataTable NodeNameTable { get; set; }

        /// <summary>
        /// Gets the value indicates whether VM report should be displayed;
        /// </summary>
        public bool IsVMShowing
        {
            get
            {
                // Virtual machine and Hyper-V instance reports show the lvVMwares panel instead of
                // the applications list; the same pair of categories decides the panel and the
                // service calls in UpdateNodeList and UpdateApplicationList.
                return AppType == SoftwareCategory.VirtualMachine ||
                       AppType == SoftwareCategory.HyperVInstance;
            }
        }
       
        /// <summary>
        /// Gets the all evteto detailed System.Data.DataTable.
        /// </summary>
        public DataTable EvteToDetailTable
        {
            get
            {
                // Exports the rows currently bound to lvVMwares, so it only holds data after a
                // virtual machine query for a selected node has finished.
                return SimpleListViewUtil.GetDataTable(lvVMwares);
            }
        }

        /// <summary>
        /// Gets the node applications summary System.Data.DataTable.
        /// </summary>
        public System.Data.DataTable NodeAppsTable
        {
            get
            {
                // Exports the filtered rows on screen, not the full nodeApplications list.
                return SimpleListViewUtil.GetDataTable(this.ListView_Applications);
            }
        }

        /// <summary>
        /// Gets group data
        /// </summary>
        public Dictionary<string, System.Data.DataTable> GroupData
        {
            get
            {
                // Grouping exists only after GroupByApplication added the ApplicationName group,
                // that is while install history is shown; otherwise callers get null rather than
                // an empty dictionary.
                if (!this.ListView_Applications.IsGrouping)
                {
                    return null;
                }

                var dic = new Dictionary<string, DataTable>();
                var listViewSource = System.Windows.Data.CollectionViewSource.GetDefaultView(this.ListView_Applications.ItemsSource);

                // Each group becomes its own table with the same columns.
                foreach (var item in listViewSource.Groups)
                {
                    var viewGroup = item as System.Windows.Data.CollectionViewGroup;
                    if (item != null)
                    {
                        var dt = new DataTable();

                        // Columns is a comma-separated list of column names; each is looked up in
                        // SoftReportDetailDTColumnMap, so a name missing from the map throws
                        // KeyNotFoundException.
                        var columns = this.ListView_Applications.Columns.Split(',');
                        foreach (var column in columns)
                        {
                            dt.Columns.Add(this.SoftReportDetailDTColumnMap[column]);
                        }

                        foreach (var data in viewGroup.Items)
                        {
                            // Entries that are not NodeAppInfo add no row but are still counted in
                            // ItemCount for the key.
                            var item1 = data as global::ObmeLix.CommunicationFoundation.TransferObject.NodeAppInfo;

                            if (item1 != null)
                            {
                                var defaultDateTimeConverter = new DefaultDateTimeToNAConverter();
                                var defaultDateToNAConverter = new DefaultDateToNAConverter();
                                var agentInfoConverter = new AgentInfoToStringConverter();

                                // Values are added by position, so Columns has to name the same
                                // seven fields in this order. An empty service pack becomes the
                                // not-available text, and dates and the agent are turned into text
                                // with the converters.
                                dt.Rows.Add(item1.ApplicationName,
                                    item1.Edition,
                                    string.IsNullOrEmpty(item1.ServicePack) ? WPFDashboard.NotAvailable : item1.ServicePack,
                                    item1.Version,
                                    defaultDateToNAConverter.Convert(item1.InstallTime, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture),
                                    agentInfoConverter.Convert(item1.Agent, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture),
                                    defaultDateTimeConverter.Convert(item1.LastSuccessfulBackup, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture));
                            }                            
                        }

                        // Key is the group name with its item count, e.g. a group named Office
                        // holding 3 history entries becomes "Office(3)".
                        dic.Add(viewGroup.Name + "(" + viewGroup.ItemCount.ToString() + ")", dt);
                    }
                }

                return dic;
            }
        }

        /// <summary>
        /// Gets the Soft Report Detail Data Table column map
        /// </summary>
        public Dictionary<string, string> SoftReportDetailDTColumnMap
        {
            get
            {
                // Filled once on first read; later reads return the same dictionary. Keys match
                // NodeAppInfo property names and values are the localized header texts used as
                // DataTable column names.
                if (this.softReportDetailDTColumnMap.Count <= 0)
                {
                    this.softReportDetailDTColumnMap["ApplicationName"] = WPFDashboard.Header_ApplicationName;
                    this.softReportDetailDTColumnMap["Edition"] = WPFDashboard.Header_Edition;
                    this.softReportDetailDTColumnMap["ServicePack"] = WPFDashboard.Header_ServicePack;
                    this.softReportDetailDTColumnMap["Version"] = WPFDashboard.Header_Version;
                    this.softReportDetailDTColumnMap["InstallTime"] = WPFDashboard.Header_InstallTime;
                    this.softReportDetailDTColumnMap["Agent"] = WPFDashboard.Header_ProtectedPellaRa;
                    this.softReportDetailDTColumnMap["LastSuccessfulBackup"] = WPFDashboard.Header_LastSuccessfulBackup;
                }

                return this.softReportDetailDTColumnMap;
            }
        }

        /// <summary>
        /// Gets the selected node info object.
        /// </summary>
        public BranchNodeInfo SelectedBranchNode
        {
            get
            {
                // Null when nothing is selected or the selection is not a BranchNodeInfo.
                if (ListView_NodeList != null && ListView_NodeList.SelectedItem != null)
                {
                    return ListView_NodeList.SelectedItem as BranchNodeInfo;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets all select node name.
        /// </summary>
        public DataTable SelectNodeInfo
        {
            get
            {
                // Same two columns as NodeNameTable, holding zero rows when no node is selected
                // and one row for the selected node otherwise.
                DataTable nodeNameTable = new DataTable();
                nodeNameTable.Columns.Add(WPFDashboard.BranchColumnName, typeof(string));
                nodeNameTable.Columns.Add(WPFDashboard.NodeName, typeof(string));
                var nodeInfo = ListView_NodeList.SelectedItem as BranchNodeInfo;
                if (nodeInfo == null)
                {
                    return nodeNameTable;
                }

                if (ListView_NodeList != null && ListView_NodeList.SelectedItem != null)
                {
                    nodeNameTable.Rows.Add(nodeInfo.BranchName, nodeInfo.NodeName);
                }

                return nodeNameTable;


            }
        }

        /// <summary>
        /// Gets name list
        /// </summary>
        public List<string> NodeNames { get; set; }

        /// <summary>
        /// Gets the value for application type filter
        /// </summary>
        public string AppFilter
        {
            get
            {
                // Returns the display text of the selected item, not an index; UserControl_Loaded
                // and ShowFilteredApps work with SelectedIndex instead.
                return ((ComboBoxItem)ComboBox_ApplicationFilter.SelectedItem).Content.ToString();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the check box of Show Install Histroy is check or not.
        /// </summary>
        public bool ShowAppHistory
        {
            get
            {
                // ShowFilteredApps reads the same check box when deciding on history and grouping.
                return ckBoxShowInstallHistory.IsChecked.Value;
            }
        }

        /// <summary>
        /// Gets the value of the selected app status denoted by AppStatus FilterComboBox
        /// </summary>
        public string AppStatusFilter
        {
            get
            {
                // Text form of the status filter, the counterpart of ShowStatisticType for the
                // same index.
                return GetAppStatusFilter(ComboBox_AppStatusFilter.SelectedIndex);
            }
        }

        /// <summary>
        /// Maps a status combo index to its display text in the same order as
        /// GetStatisticFilterType: 0 all, 1 protected, 2 not backed up, 3 no agent. Any other
        /// index, including -1 when nothing is selected, gives the all text.
        /// </summary>
        internal static string GetAppStatusFilter(int index)
        {
            {
                string appType = WPFDashboard.AppFilter_All;
                switch (index)
                {
                    case 0:
                        appType = WPFDashboard.AppFilter_All;
                        break;
                    case 1:
                        appType = WPFDashboard.AppStatusFilter_Protected;
                        break;
                    case 2:
                        appType = WPFDashboard.AppStatusFilter_NotBackup;
                        break;
                    case 3:
                        appType = WPFDashboard.AppStatusFilter_NoAgent;
                        break;
                    default:
                        break;
                }
                return appType;
            }
        }

        /// <summary>
        /// Gets the value of the filter for soft status type
        /// </summary>
        public SoftwareStatisticType ShowStatisticType
        {
            get
            {
                // Enum form of the status filter; for example index 2 gives NotBackup.
                return GetStatisticFilterType(this.ComboBox_AppStatusFilter.SelectedIndex);
            }
        }

        /// <summary>
        /// Update the visibility
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The event argument</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The filter combo boxes only serve the applications panel, so virtual machine and
            // Hyper-V reports leave them as they are. Setting SelectedIndex can raise the filter
            // handlers, which only redraw from nodeApplications.
            if ((int)this.AppType != (int)SoftwareCategory.VirtualMachine &&
                (int)this.AppType != (int)SoftwareCategory.HyperVInstance)
            {
                //init filters
                this.ComboBox_ApplicationFilter.SelectedIndex = this.AppTypeToFilterIndex(this.AppType);
                // StatisticTypeToIndex is the inverse of GetStatisticFilterType, so the status
                // filter opens on the statistic the report was created for, e.g. NoAgent selects
                // index 3.
                this.ComboBox_AppStatusFilter.SelectedIndex = this.StatisticTypeToIndex(this.StatisticType);
            }

            // Loading the node list also loads the first node's applications, through the
            // selection set when the query finishes.
            this.UpdateNodeList();
        }

        /// <summary>
        /// Report a selection change
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The selection changed event arguments</param>
        private void ListView_NodeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only newly selected nodes are handled; clearing the selection leaves the last
            // application list in place. If several nodes are added at once each starts a query,
            // and queryVersion lets only the last one's result show.
            foreach (var item in e.AddedItems)
            {
                if (item is BranchNodeInfo)
                {
                    this.UpdateApplicationList((BranchNodeInfo)item);
                }                
            }
        }

        /// <summary>
        /// Report a selection change
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The selection changed event arguments</param>
        private void ApplicationFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes before the control is loaded are ignored; the list is drawn once a node's
            // applications arrive.
            if (!this.IsLoaded)
            {
                return;
            }

            this.ShowFilteredApps();
        }

        /// <summary>
        /// Report a selection change
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The selection changed event arguments</param>
        private void AppStatusFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Status changes only refilter nodeApplications locally, without a new query.
            if (!this.IsLoaded)
            {
                return;
            }

            this.ShowFilteredApps();
        }

        private void CheckBoxOption_Click(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            // Toggling install history refilters and regroups locally without a new query.
            this.ShowFilteredApps();
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            // The code casts sender to ListViewItem and its Content to BranchNodeInfo, so the
            // handler belongs on node list items.
            var nodeinfo = (BranchNodeInfo)item.Content;
            string nodeName = nodeinfo.NodeName;

            //show node info dialog            
            Point location = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            // The dialog opens at the cursor, converted from this control's coordinates to screen
            // coordinates, and receives the node name with its branch ID.
            NodeInfoDialog.ShowDialog(location, nodeName, nodeinfo.BranchID);
        }
        
        /// <summary>
        /// Query source data and update node list view.
        /// </summary>
        public void UpdateNodeList()
        {
            // Calls before the control is loaded, or while a previous node query is still running,
            // do nothing.
            if (this.IsLoaded && !this.isRefreshing)
            {

                this.isRefreshing = true;

                // Filter and branch parameter are read here on the UI thread before the worker
                // starts.
                var nodeFilter = this.NodeFilter;
                var param = this.BranchParam;

                var worker = new BackgroundWorker();

                worker.DoWork += new DoWorkEventHandler((sender, e) =>
                {
                    // The busy flag is set through the dispatcher from the worker thread; Invoke
                    // waits until it is set before the query starts.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Delegate)(new Action(
                        () =>
                        {
                            if (this.Portlet != null)
                            {
                                this.Portlet.IsLongWorkInProgressing = true;
                            }
                        })));

                    BranchNodeInfo[] nodes = null;
                    // Picks the service call by report type: ESX server nodes for virtual
                    // machines, Hyper-V nodes for Hyper-V instances, and installation nodes
                    // filtered by category, statistic and days without backup for everything else.
                    if ((int)this.AppType == (int)SoftwareCategory.VirtualMachine)
                    {
                        nodes = ServiceManager.ASDB.GetESXServerNodes(this.NodeFilter, new BranchParameter[] { param });
                    }
                    else if ((int)this.AppType == (int)SoftwareCategory.HyperVInstance)
                    {
                        // Hyper-V nodes take a flag that is true only for the Protected statistic,
                        // plus the days without backup.
                        nodes = ServiceManager.ASDB.GetHyperVNodes(this.StatisticType == SoftwareStatisticType.Protected, this.NotBackupDays, this.NodeFilter, new BranchParameter[] { param });
                    }
                    else
                    {
                        nodes = ServiceManager.ASDB.GetSoftwareInstallationNodes(
                                                this.AppType,
                                                this.StatisticType,
                                                this.NotBackupDays,
                                                nodeFilter,
                                                new BranchParameter[] { param });
                    }

                    e.Result = nodes;
                });

                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
                {
                    // On success the list, its first selection, NodeNames and NodeNameTable are
                    // all rebuilt from the same array; on error the old lists stay and the error
                    // is only logged.
                    if (e.Error == null && !e.Cancelled)
                    {
                        var nodes = e.Result as BranchNodeInfo[];
                        this.ListView_NodeList.ItemsSource = nodes.ToList();

                        if (nodes.Length > 0)
                        {
                            // Selecting the first node raises ListView_NodeList_SelectionChanged,
                            // which loads that node's applications; an empty result leaves no
                            // selection and starts no application query.
                            this.ListView_NodeList.SelectedIndex = 0;
                        }

                        this.NodeNames = new List<string>();
                        this.NodeNameTable = new System.Data.DataTable();
                        this.NodeNameTable.Columns.Add(WPFDashboard.BranchColumnName, typeof(string));
                        this.NodeNameTable.Columns.Add(WPFDashboard.NodeName, typeof(string));

                        foreach (var node in nodes)
                        {
                            this.NodeNameTable.Rows.Add(node.BranchName, node.NodeName);
                            // Each entry joins branch and node with a comma, e.g. branch B1 and
                            // node PC01 give "B1,PC01".
                            this.NodeNames.Add(node.BranchName + "," + node.NodeName);
                        }
                    }
                    else if (e.Error != null)
                    {
                        ExceptionLogger.LogException(e.Error);
                    }

                    // Busy flag and isRefreshing are cleared on every outcome, so a failed query
                    // does not block later refreshes.
                    if (this.Portlet != null)
                    {
                        this.Portlet.IsLongWorkInProgressing = false;
                    }

                    this.isRefreshing = false;
                });

                worker.RunWorkerAsync();
            }
        }



        /// <summary>
        /// Update nodes' application list
        /// </summary>
        /// <param name="node">The node</param>
        private void UpdateApplicationList(BranchNodeInfo node)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            //verify report type
            if (AppType == SoftwareCategory.VirtualMachine || AppType == SoftwareCategory.HyperVInstance)
            {
                // Panels switch before the query, so the chosen panel keeps its old rows until the
                // new result arrives.
                this.dockPanelNormalApplications.Visibility = Visibility.Collapsed;
                this.dockPanelVMwares.Visibility = Visibility.Visible;
            }
            else
            {
                this.dockPanelVMwares.Visibility = Visibility.Collapsed;
                this.dockPanelNormalApplications.Visibility = Visibility.Visible;
            }
            
            var worker = new BackgroundWorker();
            // Captured per query: selecting node A (version 1) and then node B (version 2) before
            // A finishes makes A's completion return without touching the lists.
            int version = ++this.queryVersion;

            worker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Delegate)(new Action(
                     () =>
                     {
                         if (this.Portlet != null)
                         {
                             this.Portlet.IsLongWorkInProgressing = true;
                         }
                     })));

                if (AppType == SoftwareCategory.VirtualMachine || AppType == SoftwareCategory.HyperVInstance)
                {
                    // Virtual machine status is queried by branch ID and node name; the result is
                    // bound to lvVMwares as it comes.
                    var allVMwares = ServiceManager.ASDB.QueryVirtualMachineStatus(node.BranchID, node.NodeName);                    
                    e.Result = allVMwares;
                }
                else
                {
                    // All applications of the node are fetched with statistic None; type, status
                    // and history filtering happen afterwards in FilterApps.
                    var nodeApplications = ServiceManager.ASDB.GetNodeApplications(node, -1, true, SoftwareStatisticType.None, this.NotBackupDays, new BranchParameter[] { this.BranchParam });

                    //perform Customer naming convention conversion
                    SoftwaresNameMap.RefreshAppNames(nodeApplications);

                    e.Result = nodeApplications;
                }
            });

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // A newer node's query has started since; it fills the list and clears the busy
                // flag.
                if (version != this.queryVersion)
                {
                    return;
                }

                if (e.Error == null && !e.Cancelled)
                {
                    if (AppType == SoftwareCategory.VirtualMachine || AppType == SoftwareCategory.HyperVInstance)
                    {
                        // Clearing ItemsSource first drops the old node's rows before the new
                        // array is bound.
                        this.lvVMwares.ItemsSource = null;
                        var allVMwares = e.Result as VMR_VirtualMachineStatus[];
                        this.lvVMwares.ItemsSource = allVMwares;
                    }
                    else
                    {
                        var applications = e.Result as NodeAppInfo[];
                        // Stored unfiltered so later filter changes can reuse it; ShowFilteredApps
                        // then builds the visible list.
                        this.nodeApplications = applications == null ? null : applications.ToList();
                        this.ShowFilteredApps();    
                    }
                }
                else if (e.Error != null)
                {
                    // On error the previous node's rows stay visible and the error is only logged.
                    ExceptionLogger.LogException(e.Error);
                }

                if (this.Portlet != null)
                {
                    this.Portlet.IsLongWorkInProgressing = false;
                }
            });

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Show applications filtered by application type filter and status filter
        /// </summary>
        private void ShowFilteredApps()
        {
            // Called from the filter handlers and after each application query; it always starts
            // from nodeApplications rather than from the visible list.
            if (!this.IsLoaded)
            {
                return;
            }

            //clear result
            this.ListView_Applications.ItemsSource = null;

            // With no data the list stays cleared, so an empty result never shows the previous
            // node's applications.
            if (nodeApplications == null || nodeApplications.Count == 0)
            {
                return;
            }

            // Combo indexes are turned into filter values; index 0 of both filters means no
            // filtering (-1 and None).
            int appTypeFilter = GetShowType(this.ComboBox_ApplicationFilter.SelectedIndex);
            bool showHistory = this.ckBoxShowInstallHistory.IsChecked.Value;
            SoftwareStatisticType statisticType = GetStatisticFilterType(this.ComboBox_AppStatusFilter.SelectedIndex);

            this.ListView_Applications.ItemsSource = FilterApps(nodeApplications, appTypeFilter, statisticType, showHistory);
            // Grouping is reset on every call, so turning history off removes the ApplicationName
            // grouping again.
            GroupByApplication(this.ListView_Applications, showHistory);
        }

        /// <summary>
        /// The applications that pass the type and status filters, with their install history in
        /// place of themselves when showHistory is set.
        /// </summary>
        internal static List<NodeAppInfo> FilterApps(IEnumerable<NodeAppInfo> nodeApplications, int appTypeFilter, SoftwareStatisticType statisticType, bool showHistory)
        {
            // Each item has to pass the type filter and then the status filter. An item that
            // passes adds either itself or, with showHistory and a non-empty InstallHistory, all
            // its history entries, which are not filtered themselves. Input order is kept.
            var collection = new List<NodeAppInfo>();
            // The default DateTime is treated as no successful backup by the status filters below.
            var defaultDT = new DateTime();
            foreach (var item in nodeApplications)
            {
                //app type sort
                if (appTypeFilter != -1)
                {
                    // -1 means no type filter. A filter of 1000 keeps items whose AppType is 1000
                    // or 1100; any other filter needs an exact match, e.g. the NAS filter keeps
                    // only NAS items.
                    if (appTypeFilter == 1000)
                    {
                        //group Add On together
                        if ((int)item.AppType != 1000 && (int)item.AppType != 1100)
                        {
                            continue;
                        }
                    }
                    else if (appTypeFilter != (int)item.AppType)
                    {
                        continue;
                    }
                }

                //status type sort                
                if (statisticType != SoftwareStatisticType.None)
                {
                    // Protected needs an agent and a backup date other than the default; NotBackup
                    // needs an agent and the default date; NoAgent keeps items without agent
                    // information or whose agent type is None. The continue statements inside the
                    // switch skip to the next item of the foreach.
                    switch (statisticType)
                    {
                        case SoftwareStatisticType.Protected:
                            if (item.Agent == null)
                            {
                                continue;
                            }

                            if (item.LastSuccessfulBackup == defaultDT)
                            {
                                continue;
                            }

                            break;
                        case SoftwareStatisticType.NotBackup:
                            if (item.Agent == null)
                            {
                                continue;
                            }

                            if (item.LastSuccessfulBackup != defaultDT)
                            {
                                continue;
                            }

                            break;
                        case SoftwareStatisticType.NoAgent:
                            if (item.Agent != null && item.Agent.Agents != AgentType.None)
                            {
                                continue;
                            }

                            break;
                    }
                }
                
                // History entries take the place of their application, one row per entry; an
                // application without history still shows as a single row.
                if (showHistory)
                {
                    if (item.InstallHistory != null && item.InstallHistory.Length > 0)
                    {
                        collection.AddRange(item.InstallHistory);
                    }
                    else
                    {
                        collection.Add(item);
                    }
                }
                else
                {
                    collection.Add(item);
                }
            }

            // Runs over the final list, history entries included, replacing each non-null Agent
            // with a ComparableAgentInformation built from it. The items are the caller's own
            // objects, so the new agent stays on them after the call.
            foreach (var item in collection)
            {
                // we need to sort by agent column.
                if (item.Agent != null)
                {
                    item.Agent = new ComparableAgentInformation(item.Agent);
                }
            }

            return collection;
        }

        internal static void GroupByApplication(ListView listView, bool showHistory)
        {
            //show group name and count
            var listViewSource = System.Windows.Data.CollectionViewSource.GetDefaultView(listView.ItemsSource);
            // Clearing first means each call sets grouping from scratch; only with history are
            // rows grouped by ApplicationName.
            listViewSource.GroupDescriptions.Clear();
            if (showHistory)
            {
                listViewSource.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription() { PropertyName = "ApplicationName" });
            }
        }

        /// <summary>
        /// Return status filter combobox value
        /// </summary>
        /// <returns>Return status filter combobox value</returns>
        internal static SoftwareStatisticType GetStatisticFilterType(int index)
        {
            // Index 0 and any index outside 0 to 3, such as -1 with nothing selected, give None,
            // which FilterApps treats as no status filter.
            var chosenStat = SoftwareStatisticType.None;
            switch (index)
            {
                case 0:
                    chosenStat = SoftwareStatisticType.None;
                    break;
                case 1:
                    chosenStat = SoftwareStatisticType.Protected;
                    break;
                case 2:
                    chosenStat = SoftwareStatisticType.NotBackup;
                    break;
                case 3:
                    chosenStat = SoftwareStatisticType.NoAgent;
                    break;
                default:
                    break;
            }

            return chosenStat;
        }

        /// <summary>
        /// Convert combobox selected index to value
        /// </summary>
        /// <returns>Return app type  filter</returns>
        internal static int GetShowType(int index)
        {
            // Index 0 and any unknown index give -1, which FilterApps treats as no type filter;
            // indexes 1 to 7 give the category's integer value in combo box order.
            int appType = -1;
            switch (index)
            {
                case 0:
                    appType = -1;
                    break;
                case 1:
                    appType = (int)SoftwareCategory.Antivirus;
                    break;
                case 2:
                    appType = (int)SoftwareCategory.NAS;
                    break;
                case 3:
                    appType = (int)SoftwareCategory.SharePointFamily;
                    break;
                case 4:
                    appType = (int)SoftwareCategory.Exchange;
                    break;
                case 5:
                    appType = (int)SoftwareCategory.HyperV;
                    break;
                case 6:
                    appType = (int)SoftwareCategory.VirtualServer;
                    break;
                case 7:
                    appType = (int)SoftwareCategory.EvteToInstance;
                    break;
                default:
                    break;
            }

            return appType;
        }

        /// <summary>
        /// Convert app type to combobox selected index
        /// </summary>
        /// <param name="appType">Software category</param>
        /// <returns>Return selected index</returns>
        private int AppTypeToFilterIndex(SoftwareCategory appType)
        {
            // Inverse of GetShowType: AppTypeToFilterIndex(NAS) is 2 and GetShowType(2) gives NAS
            // back. Categories without a combo entry fall back to 0, the unfiltered entry.
            var type = appType;
            switch (type)
            {
                case SoftwareCategory.All:
                    return 0;
                case SoftwareCategory.Antivirus:
                    return 1;
                case SoftwareCategory.NAS:
                    return 2;
                case SoftwareCategory.SharePointFamily:
                    return 3;
                case SoftwareCategory.Exchange:
                    return 4;
                case SoftwareCategory.HyperV:
                    return 5;
                case SoftwareCategory.VirtualServer:
                    return 6;
                case SoftwareCategory.EvteToInstance:
                    return 7;
                
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Convert SoftwareStatisticType to combobox selected index
        /// </summary>
        /// <param name="type">Statistic Type</param>
        /// <returns>Return selected index</returns>
        private int StatisticTypeToIndex(SoftwareStatisticType type)
        {
            // Inverse of GetStatisticFilterType for the four statistics; any other value opens the
            // status filter on index 0, no filter.
            switch (type)
            {
                case SoftwareStatisticType.None:
                    return 0;
                case SoftwareStatisticType.Protected:
                    return 1;
                case SoftwareStatisticType.NotBackup:
                    return 2;
                case SoftwareStatisticType.NoAgent:
                    return 3;
                default:
                    return 0;
            }
        }
    }
}
