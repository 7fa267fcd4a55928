/*
 * Shows a dashboard panel with a list of report groups, a filterable list of single reports, and a
 * right-hand area where the chosen group or report is drawn as portlets inside a Portal. Built-in
 * groups come from a static list. Custom and edited groups are kept as an XML string in the
 * AllGroups preference, merged over the built-ins when the control is initialized, and written
 * back when the preference manager raises Save or a group is added, modified or deleted. The
 * default group is stored by name in DefaultGroup and marked with each group's IsDefault flag.
 * While reports are shown, a map of each portlet's work status decides whether ParentPage's global
 * filter is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using ObmeLix.UIControl;
using System.Reflection;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Util;
using System.Collections.ObjectModel;
using System.Xml;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    /// <summary>
    /// Interaction logic for MainReportsControl.xaml
    /// </summary>
    public partial class MainReportsControl : UserControl, IPortlet, INotifyPropertyChanged
    {
        /// <summary>
        /// Working list bound to groupsListBox. It starts as a copy of DefaultGroups plus the saved
        /// groups, and is the only list the add, modify, delete and save methods change.
        /// </summary>
        private ObservableCollection<ReportGroup> groups;

        /// <summary>
        /// Created once in UserControl_Initialized. It stays null until then, which is why the
        /// Loaded and Unloaded handlers check it before touching the Save event.
        /// </summary>
        private EventHandler preferenceSaveHandler;

        /// <summary>
        /// Element and attribute names shared by SaveReportGroupsToPreference and LoadGroupContent.
        /// Changing one breaks reading groups saved under the old name.
        /// </summary>
        const string Xml_Groups_Root_Node = "Groups";
        const string Xml_Group_Node = "Group";
        const string Xml_GroupName_Node = "GroupName";
        const string Xml_GroupTooltip = "GroupTooltip";
        const string Xml_Report_Node = "Report";

        const string Xml_Type_Attribute = "Type";

        /// <summary>
        /// Backing store for the serialized group XML. It starts empty, so LoadXml throws on first
        /// use and only the built-in groups are shown.
        /// </summary>
        public static readonly DependencyProperty AllGroupsProperty = DependencyProperty.Register(
              "AllGroups",
              typeof(string),
              typeof(MainReportsControl),
              new PropertyMetadata(string.Empty));

        /// <summary>
        /// Built-in groups, built once per process and shared by every instance. LoadGroupContent
        /// copies their references into groups, so IsDefault set on a built-in group is seen
        /// through this list too.
        /// </summary>
        public static List<ReportGroup> DefaultGroups { get; private set; }
        
        /// <summary>
        /// Each block builds one built-in group from report types looked up in ReportListFactory.
        /// The order of the blocks is the order in the list, and the first entry becomes the
        /// fallback default group.
        /// </summary>
        static MainReportsControl()
        {
            DefaultGroups = new List<ReportGroup>();

            {
                // Backup status
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(BackupStatusOfNodesReport.BackupStatusOfNodesReport)));
                group.Add(ReportListFactory.FindReport(typeof(BackupJobStatus.BackupJobStatus)));
                group.Add(ReportListFactory.FindReport(typeof(TopBackupFailedNodesReport.TopBackupFailedNodesReport)));
                group.Add(ReportListFactory.FindReport(typeof(NodesWhoseLastBackupFailedReport.NodesWhoesLastBackupFailedReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_DefaultGroupName, group, WPFDashboard.Grouping_Tooltip_BackupStatus));
            }

            {
                // Encryption
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(NodesEncryptionStatusReport.NodesEncryptionStatusReport)));
                group.Add(ReportListFactory.FindReport(typeof(TapesEncryptionStatusReport.TapesEncryptionStatusReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Encryption, group, WPFDashboard.Grouping_Tooltip_Encryption));
            }

            {
                // Recovery Point 
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(RecoveryPointReport.RecoveryPointControl)));
                group.Add(ReportListFactory.FindReport(typeof(VitrualizationRecoveryPointReport.VMRecoveryPointReport)));
                group.Add(ReportListFactory.FindReport(typeof(RecoveryPointObjectiveReport.RPOControl)));
                group.Add(ReportListFactory.FindReport(typeof(MediaAssuranceReport.MediaAssuranceReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Recoverypoint, group, WPFDashboard.Grouping_Tooltip_RecoveryPoint));
            }
            
            {
                // Virtualization  
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                // The same VM recovery point report type also appears in the Recovery Point group,
                // so one report can belong to more than one group.
                group.Add(ReportListFactory.FindReport(typeof(VitrualizationRecoveryPointReport.VMRecoveryPointReport)));
                group.Add(ReportListFactory.FindReport(typeof(VirtualizationBackupStatusReport.VirtualizationBackupStatusReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Virtualization, group, WPFDashboard.Grouping_Tooltip_Virtualization));
            }
            
            {
                // Deduplication    
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(DedupeStatusReport.DedupeStatusReport)));
                group.Add(ReportListFactory.FindReport(typeof(DedupeStagingReport.DedupeStagingReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Deduplication, group, WPFDashboard.Grouping_Tooltip_Deduplication));
            }

            {
                // Hardware information      
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(NicReport.NicReport)));
                group.Add(ReportListFactory.FindReport(typeof(NodeCPUReport.NodeCPUReport)));
                group.Add(ReportListFactory.FindReport(typeof(MemoryReport.MemoryReport)));
                group.Add(ReportListFactory.FindReport(typeof(FiberCardReport.FiberCardReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_HDInfo, group, WPFDashboard.Grouping_Tooltip_HDInfo));
            }
            
            {
                // Storage Information     
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(VolumeReport.VolumeReport)));
                group.Add(ReportListFactory.FindReport(typeof(DiskReport.DiskReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_StorageInfo, group, WPFDashboard.Grouping_Tooltip_StorageInfo));
            }

            {
                // Node Information    
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(OSReport.OSReport)));
                group.Add(ReportListFactory.FindReport(typeof(AgentDistributionReport.AgentDistributionReport)));
                group.Add(ReportListFactory.FindReport(typeof(AgentLicensingReport.AgentLicensing)));
                group.Add(ReportListFactory.FindReport(typeof(SoftwareInstalledOnClientNodeReport.SoftwareInstalledOnClientNodeReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_NodeInfo, group, WPFDashboard.Grouping_Tooltip_NodeInfo));
            }

            {
                // Utilization    
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(HWUtilizationReport.CPUUtilizationReport)));
                group.Add(ReportListFactory.FindReport(typeof(HWUtilizationReport.DiskUtilizationReport)));
                group.Add(ReportListFactory.FindReport(typeof(HWUtilizationReport.MemoryUtilizationReport)));
                group.Add(ReportListFactory.FindReport(typeof(HWUtilizationReport.NicUtilizationReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Utilization, group, WPFDashboard.Grouping_Tooltip_Utilization));
            }

            {
                // Data Trend
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add(ReportListFactory.FindReport(typeof(ApplicationDataTrendReport.AppTrendReport)));
                group.Add(ReportListFactory.FindReport(typeof(VolumeTrendReport.VolumeTrendReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_DataTrend, group, WPFDashboard.Grouping_Tooltip_DataTrend));
            }

            {
                // Archive
                ObservableCollection<ReportInfo> group = null;
                group = new ObservableCollection<ReportInfo>();
                group.Add (ReportListFactory.FindReport(typeof(NodeArchiveStatusReport.NodeArchiveStatusReport)));
                group.Add (ReportListFactory.FindReport(typeof(JobArchiveStatusReport.JobArchiveStatusReport)));
                group.Add (ReportListFactory.FindReport(typeof(TotalArchiveSizeReport.TotalArchiveSizeReport)));

                DefaultGroups.Add(new ReportGroup(WPFDashboard.Grouping_Default_Archive, group, WPFDashboard.Grouping_Tooltip_Archive));

            }

        }
        
        /// <summary>
        /// Marked as a preference, so it is the value PreferUtil loads and saves. The setter raises
        /// PropertyChanged after storing the new XML.
        /// </summary>
        [Preference]
        public string AllGroups
        {
            get
            {
                return (string)GetValue(AllGroupsProperty);
            }
            set
            {
                SetValue(AllGroupsProperty, value);
                OnPropertyChanged("AllGroups");
            }
        }

        public static readonly DependencyProperty DefaultGroupProperty = DependencyProperty.Register(
              "DefaultGroup",
              typeof(string),
              typeof(MainReportsControl),
              new PropertyMetadata(string.Empty));

        /// <summary>
        /// Name of the default group, matched against GroupName. Unlike AllGroups, the setter
        /// raises no PropertyChanged.
        /// </summary>
        [Preference]
        public string DefaultGroup
        {
            get
            {
                return (string)GetValue(DefaultGroupProperty);
            }
            set
            {
                SetValue(DefaultGroupProperty, value);
            }
        }

        /// <summary>
        /// Explicit event accessors over a private delegate, so OnPropertyChanged can copy the
        /// delegate before invoking it.
        /// </summary>
        PropertyChangedEventHandler propertyChangedHandler;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }

        /// <summary>
        /// Copies the delegate into a local first, so a handler removed on another thread between
        /// the null check and the call cannot cause a null call.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = propertyChangedHandler;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
                
        public MainReportsControl()
        {
            InitializeComponent();

            // ReportTitles is a shared static collection, so its default view is shared too. A
            // filter left by an earlier instance's search box is cleared here so the new list
            // starts unfiltered.
            var viewSource = CollectionViewSource.GetDefaultView(ReportListFactory.ReportTitles);
            if (null != viewSource && viewSource.CanFilter)
            {
                viewSource.Filter = null;
            }

            // Unloaded is attached in code, while Loaded and Initialized are expected to be wired
            // from XAML.
            this.Unloaded += UserControl_Unloaded;
        }

        /// <summary>
        /// The Save handler is removed and then added again, so repeated Loaded events never leave
        /// it attached twice.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadReportContent();
            if (preferenceSaveHandler != null)
            {
                PreferenceManager.getInstance().Save -= preferenceSaveHandler;
                PreferenceManager.getInstance().Save += preferenceSaveHandler;
            }
        }

        /// <summary>
        /// Detaches from the PreferenceManager singleton so an unloaded control does not save
        /// groups. Loaded attaches it again if the control comes back.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (preferenceSaveHandler != null)
            {
                PreferenceManager.getInstance().Save -= preferenceSaveHandler;
            }
        }

        /// <summary>
        /// Preferences must be read before LoadGroupContent, because it parses AllGroups and the
        /// default search below uses DefaultGroup.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            LoadGroupContent();

            bool defaultGroupFound = false;
            if (!string.IsNullOrEmpty(this.DefaultGroup))
            {
                // Matches by name only. If two groups share the name, the first one in list order
                // becomes the default.
                var def = groups.FirstOrDefault((item) => item.GroupName == this.DefaultGroup);
                if (def != null)
                {
                    def.IsDefault = true;
                    this.groupsListBox.SelectedItem = def;
                    defaultGroupFound = true;
                }
            }
            // Also covers an empty DefaultGroup on first run. groups always contains the
            // built-ins, so index 0 exists here.
            if (!defaultGroupFound)
            {
                // if we failed to find default group, set the first group as default
                groups[0].IsDefault = true;
                this.groupsListBox.SelectedIndex = 0;
                DefaultGroup = groups[0].GroupName;
            }

            // The handler is added on Initialized, removed on Unloaded and added again on Loaded.
            // It saves the current groups each time the preference manager raises Save.
            preferenceSaveHandler = new EventHandler((s, ee) =>
            {
                SaveReportGroupsToPreference();
                PreferUtil.SavePreference(this);
            });
            PreferenceManager.getInstance().Save += preferenceSaveHandler;
        }

        /// <summary>
        /// Starts from every built-in group, then applies each saved Group element. A saved name
        /// that matches a built-in replaces it in place; any other named group is appended. A
        /// built-in group deleted earlier therefore comes back on the next load.
        /// </summary>
        private void LoadGroupContent()
        {
            groups = new ObservableCollection<ReportGroup>();
            foreach (ReportGroup p in DefaultGroups)
            {
                groups.Add(p);
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // Setting XmlResolver to null stops the parser from resolving external DTDs or
                // entities referenced by the stored XML.
                doc.XmlResolver = null;
                // An empty or malformed AllGroups throws here. The catch logs it and leaves only
                // the built-in groups.
                doc.LoadXml(this.AllGroups);
                string xpath = "//" + Xml_Group_Node;
                // "//Group" matches Group elements at any depth, not just children of Groups.
                XmlNodeList nodeList = doc.SelectNodes(xpath);
                foreach (XmlNode node in nodeList)
                {
                    string groupName = string.Empty;
                    string tooltip = string.Empty;
                    ObservableCollection<ReportInfo> reports = new ObservableCollection<ReportInfo>();
                    // A Group element with no children is skipped, so no unnamed group is ever
                    // added.
                    if (node.HasChildNodes)
                    {
                        bool hasDefaultGroup = false;
                        for (int i = 0; i < node.ChildNodes.Count; i++)
                        {
                            XmlNode childNode = node.ChildNodes[i];
                            if (childNode.Name == Xml_GroupName_Node)
                            {
                                groupName = childNode.InnerText;
                                // A saved group whose name matches a built-in group replaces
                                // that built-in in the list instead of being added again.
                                if (!DefaultGroups.Exists((item) => item.GroupName == groupName))
                                {
                                    // For a custom name, reading continues with the remaining
                                    // children, although the saved layout puts GroupName last
                                    // anyway.
                                    continue;
                                }
                                // Breaking here stops reading this node. The save method writes
                                // GroupName last, so the reports and tooltip before it have
                                // already been read into locals and then replace the built-in.
                                hasDefaultGroup = true;
                                break;
                                
                            }
                            else if (childNode.Name == Xml_GroupTooltip)
                            {
                                tooltip = childNode.InnerText;
                            }
                            else if(childNode.Name == Xml_Report_Node)
                            {
                                // The Type attribute holds the full type name written by the save
                                // method. A Report element without it throws, which ends parsing
                                // of this and all later groups; groups already read stay in the
                                // list.
                                Type t = Type.GetType(childNode.Attributes[Xml_Type_Attribute].InnerText);
                                ReportInfo report = ReportListFactory.FindReport(t);
                                reports.Add(report);
                            }
                        }
                        // A custom group with a non-empty name is appended even if another custom
                        // group already has that name, so duplicates survive a save and load.
                        if (!string.IsNullOrEmpty(groupName) && !hasDefaultGroup)
                        {
                            groups.Add(new ReportGroup(groupName, reports, tooltip));
                        }
                        else if (hasDefaultGroup)
                        {
                            // Finds the entry by name, whether it is still the built-in or was
                            // already replaced by an earlier saved group. If two saved groups have
                            // the same built-in name, the later one wins.
                            int builtInIndex = groups.IndexOf(groups.First((item) => item.GroupName == groupName));
                            groups[builtInIndex] = new ReportGroup(groupName, reports, tooltip);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while parsing is only logged. The method still goes on to bind
                // whatever groups were gathered.
                Common.ExceptionLogger.LogException(e);
            }
            // Binding happens after parsing, whether it succeeded or not, so the list never stays
            // unbound.
            groupsListBox.ItemsSource = groups;
        }

        /// <summary>
        /// Binds the shared ReportTitles collection. Its default view is the one the filter text
        /// box narrows.
        /// </summary>
        private void LoadReportContent()
        {
            singleReportListBox.ItemsSource = ReportListFactory.ReportTitles;
        }

        /// <summary>
        /// Shows one report on its own. A null selection, such as the one caused when the group
        /// list selects, does nothing.
        /// </summary>
        private void SingleReportListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listbox = sender as ListBox;
            if (listbox != null && listbox.SelectedItem != null)
            {
                NodeInfoDialog.CloseDialog();

                // Clearing the group selection makes GroupsListBox_SelectionChanged run with a
                // null item, which returns at once, so the two lists never both look selected.
                this.groupsListBox.SelectedItem = null;                               

                ReportInfo reportInfo = this.singleReportListBox.SelectedItem as ReportInfo;
                if (reportInfo != null)
                {

                    // Each report type is created through its parameterless constructor. A type
                    // without one makes GetConstructor return null and the Invoke call throws.
                    ConstructorInfo reportconstructor = reportInfo.ReportType.GetConstructor(Type.EmptyTypes);
                    object content = reportconstructor.Invoke(null);

                    Portlet portlet = new Portlet();
                    portlet.Title = reportInfo.ReportTitle;
                    portlet.Description = reportInfo.ReportDescription;
                    portlet.Footer = reportInfo.ReportFooter;
                    portlet.Content = content;                  

                    portlet.Margin = new Thickness(4.0, 4.0, 4.0, 4.0);

                    portlet.Unloaded += new RoutedEventHandler(Portlet_Unloaded);
                    portlet.WorkStatusChanged += OnPortletWorkStatusChanged;

                    // A one-cell Portal holds the single portlet so the same host type is used as
                    // in the group view.
                    Portal portal = new Portal();
                    portal.ColumnDefinitions.Add(new ColumnDefinition());
                    portal.RowDefinitions.Add(new RowDefinition());        
                    portal.Children.Add(portlet);

                    // Clearing rightGrid unloads the previous portlets, which makes
                    // Portlet_Unloaded save their report preferences before the new portal is
                    // added.
                    this.rightGrid.Children.Clear();
                    this.rightGrid.Children.Add(portal);
                    // BeginInit and EndInit run after the portal is already in the tree, marking
                    // it as initialized.
                    portal.BeginInit();
                    portal.EndInit();

                    this.SourcePortal = portal;

                    // The map is rebuilt with only this portlet, starting as not working, so
                    // status events from portlets that were removed no longer count.
                    lock (_portletWorkStatusMap)
                    {
                        _portletWorkStatusMap.Clear();
                        _portletWorkStatusMap.Add(portlet, false);
                    }

                    // The global filter is turned on at once, because the new portlet is recorded
                    // as idle.
                    if (this.ParentPage != null)
                    {
                        // Layout feature isn't supported in single report view.
                        this.ParentPage.Image_DefaultLayout.IsEnabled = false;
                        this.ParentPage.IsGlobalFilterEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called by each portlet when it starts or stops work. Only portlets in the current map
        /// are tracked; events from others are ignored.
        /// </summary>
        private void OnPortletWorkStatusChanged(object sender, WorkStatusChangedEventArgs e)
        {
            Portlet portlet = sender as Portlet;
            if (portlet == null)
            {
                return;
            }

            lock (_portletWorkStatusMap)
            {
                if (_portletWorkStatusMap.ContainsKey(portlet))
                {
                    _portletWorkStatusMap[portlet] = e.IsWorking;
                    // The global filter is enabled only when no tracked portlet is working. For
                    // example, with two portlets where one reports IsWorking true, the filter
                    // stays off until that one reports false.
                    this.ParentPage.IsGlobalFilterEnabled = _portletWorkStatusMap.All(item => !item.Value);
                }
            }
        }

        /// <summary>
        /// Runs when a portlet leaves the visual tree, for example when rightGrid is cleared for a
        /// new selection. It persists the preferences of the hosted report control.
        /// </summary>
        private void Portlet_Unloaded(object sender, RoutedEventArgs e)
        {
            Portlet portlet = sender as Portlet;
            if (portlet != null)
            {
                UserControl reportControl = portlet.Content as UserControl;
                if (reportControl != null)
                {
                    // Only content that is a UserControl is saved. Other content is skipped.
                    PreferUtil.SavePreference(reportControl);
                }
            }
        }

        /// <summary>
        /// Builds a Portal for the selected group with its reports in a grid. With one or two
        /// reports it uses one column; with more it uses two columns, filled left to right and then
        /// down.
        /// </summary>
        private void GroupsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listbox = sender as ListBox;
            if (listbox != null && listbox.SelectedItem != null)
            {
                NodeInfoDialog.CloseDialog();

                this.singleReportListBox.SelectedItem = null;

                ReportGroup group = listbox.SelectedItem as ReportGroup;
                if (group != null)
                {
                    Portal portal = new Portal();
                    portal.ColumnDefinitions.Add(new ColumnDefinition());
                    int reportsCount = group.Reports.Count;
                    // Only a second column is added here. Rows are added one at a time in the loop
                    // below.
                    if (reportsCount > 2)
                    {
                        portal.ColumnDefinitions.Add(new ColumnDefinition());
                    }

                    // Cleared before the loop so only the portlets of this group are tracked.
                    lock (_portletWorkStatusMap)
                    {
                        _portletWorkStatusMap.Clear();
                    }

                    // reportOrder counts placed reports and sets the column through reportOrder %
                    // 2; rowOrder is the row index. Example with four reports: cells are (row 0,
                    // col 0), (0, 1), (1, 0), (1, 1).
                    int reportOrder = 0;
                    int rowOrder = 0;
                    foreach (ReportInfo reportInfo in group.Reports)
                    {
                        // A new star-height row is added each time a report starts a row at column
                        // 0, so all rows share the height equally.
                        int columnOrder = reportOrder % 2;
                        if (columnOrder == 0)
                        {
                            RowDefinition rd = new RowDefinition();
                            rd.Height = new GridLength(1, GridUnitType.Star);
                            portal.RowDefinitions.Add(rd);
                        }

                        ConstructorInfo reportconstructor = reportInfo.ReportType.GetConstructor(Type.EmptyTypes);
                        object content = reportconstructor.Invoke(null);


                        Portlet portlet = new Portlet();
                        portlet.Title = reportInfo.ReportTitle;
                        portlet.Description = reportInfo.ReportDescription;
                        portlet.Footer = reportInfo.ReportFooter;

                        portlet.Unloaded += new RoutedEventHandler(Portlet_Unloaded);
                        portlet.WorkStatusChanged += OnPortletWorkStatusChanged;

                        portlet.Content = content;
                        int topmargin = 0;
                        int leftmargin = 0;

                        // Only first-row portlets get a top margin and only first-column portlets
                        // get a left margin. Right and bottom are always 4, so neighbours are
                        // spaced 4 apart and the outer edges also get 4.
                        if (reportOrder < 2)
                        {
                            topmargin = 4;
                        }
                        if (columnOrder == 0)
                        {
                            leftmargin = 4;
                        }
                        portlet.Margin = new Thickness(leftmargin, topmargin, 4.0, 4.0);
                        portal.Children.Add(portlet);

                        Grid.SetRow(portlet, rowOrder);
                        Grid.SetColumn(portlet, columnOrder);
                        // With exactly two reports there is one column, so the second report is
                        // forced to row 1, reportOrder 2. That gives it column 0, a new row and no
                        // top margin, which stacks the two vertically.
                        if (group.Reports.Count == 2)
                        {
                            rowOrder = 1;
                            reportOrder = 2;
                        }
                        else
                        {
                            reportOrder++;
                            // The row advances only after the second column is filled. With three
                            // reports the third sits at row 1, column 0 and the cell beside it
                            // stays empty.
                            if (columnOrder == 1)
                            {
                                rowOrder++;
                            }
                        }

                        lock (_portletWorkStatusMap)
                        {
                            if (!_portletWorkStatusMap.ContainsKey(portlet))
                            {
                                _portletWorkStatusMap.Add(portlet, false);
                            }
                        }
                    }

                    // Clearing rightGrid unloads the previous portlets, which triggers their
                    // preference save, before the new portal is shown.
                    this.rightGrid.Children.Clear();
                    this.rightGrid.Children.Add(portal);
                    portal.BeginInit();
                    portal.EndInit();

                    this.SourcePortal = portal;

                    if (this.ParentPage != null)
                    {
                        // Unlike the single report view, the default layout image is enabled for
                        // groups.
                        this.ParentPage.Image_DefaultLayout.IsEnabled = true;
                        this.ParentPage.IsGlobalFilterEnabled = true;
                    }
                }
            }
         }

        /// <summary>
        /// Hides the template part named PART_MaxImage. It needs the template to be applied, which
        /// is why it runs on Loaded. A template without that part is left unchanged.
        /// </summary>
        private void portlet_Loaded(object sender, RoutedEventArgs e)
        {
            Portlet portlet = sender as Portlet;
            if (portlet != null)
            {
                Image img = portlet.Template.FindName("PART_MaxImage", portlet) as Image;
                if (img != null)
                {
                    img.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The Portal most recently placed in rightGrid by either selection handler.
        /// </summary>
        public Portal SourcePortal { get; set; }

        /// <summary>
        /// Maps each portlet currently shown to whether it is working. It is locked on every
        /// access, and both selection handlers reset it.
        /// </summary>
        private Dictionary<Portlet, bool> _portletWorkStatusMap = new Dictionary<Portlet, bool>();

        /// <summary>
        /// Page hosting this control. The selection handlers use it to switch the layout image and
        /// the global filter.
        /// </summary>
        public DashboardPage ParentPage { get; set; }

        public void Refresh()
        {
            
        }

        public bool IsUpdateViewDisabled { get; set; }        

        /// <summary>
        /// Serializes groups in list order into AllGroups. Each Group element holds its Report
        /// elements first, then GroupTooltip, then GroupName, and LoadGroupContent relies on that
        /// order. It only sets the property; callers persist it with PreferUtil.SavePreference.
        /// </summary>
        private void SaveReportGroupsToPreference()
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement(Xml_Groups_Root_Node);
            for (int i = 0; i < groups.Count; i++)
            {
                ReportGroup group = groups[i];
                XmlNode groupNode = doc.CreateElement(Xml_Group_Node);
                XmlNode groupName = doc.CreateElement(Xml_GroupName_Node);
                groupName.InnerText = group.GroupName;

                XmlNode tooltipNode = doc.CreateElement(Xml_GroupTooltip);
                // Writes TooltipOri, and the loader passes this text back into the ReportGroup
                // constructor as the tooltip.
                tooltipNode.InnerText = group.TooltipOri;

                // Only each report's type FullName is stored. The loader turns it back into a Type
                // and looks the report up in ReportListFactory.
                foreach (ReportInfo report in group.Reports)
                {
                    XmlNode reportNode = doc.CreateElement(Xml_Report_Node);
                    XmlAttribute typeAttr = doc.CreateAttribute(Xml_Type_Attribute);
                    typeAttr.InnerText = report.ReportType.FullName;
                    reportNode.Attributes.Append(typeAttr);
                    groupNode.AppendChild(reportNode);
                }

                groupNode.AppendChild(tooltipNode);
                groupNode.AppendChild(groupName);
                root.AppendChild(groupNode);
            }

            doc.AppendChild(root);
            // Built-in groups are written too. On load they are recognised by name and replace the built-ins.
            this.AllGroups = root.OuterXml;
        }

        /// <summary>
        /// Opens the create window with the current groups. Only a true DialogResult adds the new
        /// group, which is then selected, shown and saved.
        /// </summary>
        private void AddGroupButton_Click(object sender, RoutedEventArgs e)
        {
            CreateGroupWindow cgw = new CreateGroupWindow();
            cgw.AllGroups = groups;
            cgw.ShowDialog();
            if (cgw.DialogResult != null)
            {
                if (cgw.DialogResult.Value)
                {
                    groups.Add(cgw.Group);
                    groupsListBox.ItemsSource = groups;
                    // Selecting the new group runs GroupsListBox_SelectionChanged, which builds
                    // its portal.
                    groupsListBox.SelectedItem = cgw.Group;

                    // The XML is rebuilt first so that SavePreference persists the updated
                    // AllGroups.
                    SaveReportGroupsToPreference();
                    PreferUtil.SavePreference(this);
                }
            }
        }

        /// <summary>
        /// Replaces the selected group with the edited one from the dialog, at the same index,
        /// keeping its default status.
        /// </summary>
        private void ModifyGroupButton_Click(object sender, RoutedEventArgs e)
        {
            CreateGroupWindow cgw = new CreateGroupWindow();
            cgw.AllGroups = groups;
            int index = groupsListBox.SelectedIndex;
            // Nothing is done when no group is selected.
            if (index < 0)
            {
                return;
            }
            // Read before the dialog opens, because the group the dialog returns replaces the one
            // in the list, and the default flag must be kept for the result.
            bool isDefaultGroup = groups[index].IsDefault;
            cgw.Group = groupsListBox.SelectedItem as ReportGroup;
            cgw.Title = WPFDashboard.Grouping_WindowTitleModify;
            cgw.ShowDialog();

            if (cgw.DialogResult != null)
            {
                if (cgw.DialogResult.Value)
                {
                    // Removing and inserting at the same index keeps the edited group in its place
                    // in the list.
                    groups.RemoveAt(index);
                    groups.Insert(index, cgw.Group);
                    // Setting an empty list before rebinding makes the ListBox rebuild its items,
                    // so the replaced entry is redrawn.
                    groupsListBox.ItemsSource = new List<ReportGroup>();
                    groupsListBox.ItemsSource = groups;
                    groupsListBox.SelectedItem = cgw.Group;
                    // The default name is updated to the edited group's name, which may have
                    // changed, so DefaultGroup still matches after a restart.
                    if (isDefaultGroup)
                    {
                        DefaultGroup = groups[index].GroupName;
                        groups[index].IsDefault = true;
                    }

                    SaveReportGroupsToPreference();
                    PreferUtil.SavePreference(this);
                }
            }
        }

        /// <summary>
        /// Deletes the selected group after an OK confirmation, then selects the first group and
        /// makes sure one group is still default.
        /// </summary>
        private void DeleteGroupButton_Click(object sender, RoutedEventArgs e)
        {
            int selectedIndex = groupsListBox.SelectedIndex;
            if (MessageBox.Show(WPFDashboard.Grouping_ConfirmDelete, WPFDashboard.Grouping_DeleteGroup, MessageBoxButton.OKCancel) 
                                == MessageBoxResult.OK)
            {

                // The index check covers the case where nothing is selected, which gives -1.
                if (selectedIndex != -1 && selectedIndex < groups.Count)
                {
                    groups.RemoveAt(selectedIndex);
                }
                // Rebinding through an empty list forces the ListBox to refresh. Selecting index 0
                // then rebuilds the right pane for the first group.
                groupsListBox.ItemsSource = new List<ReportGroup>();
                groupsListBox.ItemsSource = groups;
                groupsListBox.SelectedIndex = 0;

                // If the deleted group was the default, the first group takes over and its name is
                // stored.
                if (null == groups.FirstOrDefault(item => item.IsDefault))
                {
                    groups[0].IsDefault = true;
                    DefaultGroup = groups[0].GroupName;
                }

                SaveReportGroupsToPreference();
                PreferUtil.SavePreference(this);
            }
        }

        /// <summary>
        /// Moves the default flag to the selected group and stores its name. Only preferences are
        /// saved here, since the XML carries no default marker.
        /// </summary>
        private void setDefaultGroupButton_Click(object sender, RoutedEventArgs e)
        {
            ReportGroup group = groupsListBox.SelectedItem as ReportGroup;
            if (group != null && !group.IsDefault)
            {
                // Clears the flag on the previous default so that only one group has IsDefault
                // set.
                var def = groups.FirstOrDefault((item) => item.IsDefault);
                if (def != null)
                {
                    def.IsDefault = false;
                }
                DefaultGroup = group.GroupName;
                group.IsDefault = true;
                PreferUtil.SavePreference(this);

            }
        }

        /// <summary>
        /// Narrows the shared ReportTitles view to titles containing the trimmed text, ignoring
        /// case. Text that is only whitespace trims to empty and removes the filter.
        /// </summary>
        private void TextBox_ReportFilter_TextChanged(object sender, TextChangedEventArgs e)
        {        
            var viewSource = CollectionViewSource.GetDefaultView(ReportListFactory.ReportTitles);
            if (null == viewSource || !viewSource.CanFilter)
            {
                return;
            }
            string filter = string.IsNullOrEmpty(this.TextBox_ReportFilter.Text) ? null : this.TextBox_ReportFilter.Text.Trim();
            if (string.IsNullOrEmpty(filter))
            {
                viewSource.Filter = null;
            }
            else
            {
                // The lambda captures the trimmed text. Items that are not ReportInfo always pass.
                // Example: the filter "disk" keeps any title containing "Disk".
                viewSource.Filter = (item) =>
                {
                    var report = item as ReportInfo;
                    return null == report || -1 != report.ReportTitle.IndexOf(filter, StringComparison.OrdinalIgnoreCase);
                };
            }
        }

        /// <summary>
        /// Enter with non-blank search text selects the first visible report, which opens it
        /// through SingleReportListBox_SelectionChanged.
        /// </summary>
        private void TextBox_ReportFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key && !string.IsNullOrEmpty(this.TextBox_ReportFilter.Text)
                && !string.IsNullOrEmpty(this.TextBox_ReportFilter.Text.Trim())
                && this.singleReportListBox.HasItems)
            {
                this.singleReportListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Width to restore when the left column is expanded again, starting at 200 and updated
        /// from ActualWidth each time the column is collapsed.
        /// </summary>
        private double oldWidth = 200;

        /// <summary>
        /// Toggles the left column. A zero width is restored to oldWidth. Otherwise the column is
        /// collapsed, but only when the sender is not this control, so a call passing this control
        /// can only expand it.
        /// </summary>
        private void GridSplitter_ButtonClick(object sender)
        {
            if (leftColumn.Width.Value == 0) 
            { 
                leftColumn.Width = new GridLength(oldWidth); 
            }
            else if (sender != this)
            {
                oldWidth = leftColumn.ActualWidth;
                leftColumn.Width = new GridLength(0);
            }
        }

        /// <summary>
        /// Keeps the splitter's collapsed or expanded state in step with the left column's width
        /// after each size change.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (leftColumn.Width.Value == 0) 
            { 
                verGridSplitter.Collapsed(); 
            }
            else
            {
                verGridSplitter.Expanded();
            } 
        }
    }

}
