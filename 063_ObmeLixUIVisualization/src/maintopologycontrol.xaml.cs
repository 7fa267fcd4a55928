/*
 * Hosts a topology dashboard with four graph views: subnets, agents, virtual machines and devices.
 * It switches between a local and a central (global) data mode, and in central mode between
 * branches. Each view's graph control is created the first time it is shown and then kept in a
 * fixed slot array. Filter changes and mode or branch changes refresh the visible view at once and
 * flag the hidden ones, which refresh when shown next. Shared state sits in the static
 * MainViewModel, which the data agents and graph controls read. The constructor picks the data
 * mode before Window_Loaded creates the controller and shows the first view, since building a
 * graph control needs the controller.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using ObmeLix.UI.Visualization.Data;
using ObmeLix.UI.Visualization.Graph;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Visualization.Graph.Impl;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Print;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Dashboard.Common;
using System.Security.Policy;
using System.IO;
using System.Reflection;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using DashboardResource = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Input;

namespace ObmeLix.UI.Visualization
{
    /// <summary>
    /// MainTopologyControl.xaml 的交互逻辑
    /// </summary>
    public partial class MainTopologyControl : UserControl
    {
        /// <summary>
        /// Slot index of the visible view in m_viewInfoArray, or -1 while no view has been shown;
        /// Refresh and the refresh handlers act only on this slot.
        /// </summary>
        private int m_currViewIndex = -1;
        /// <summary>
        /// When true, switching back to an already created view marks it for refresh, so it reloads
        /// each time it is shown again.
        /// </summary>
        private bool m_bRefreshWhenSwitchView = true;

        /// <summary>
        /// Slot indexes into m_viewInfoArray; the subnet and agent slots are both reached from
        /// ViewType.BackupView, depending on m_groupNodesBy.
        /// </summary>
        private const int VIEWIDX_SUBNETVIEW = 0;
        private const int VIEWIDX_AGENTVIEW = 1;
        private const int VIEWIDX_VMVIEW = 2;
        private const int VIEWIDX_DEVICEVIEW = 3;

        /// <summary>
        /// One ViewInfo per slot, four in all; the constructor creates it before anything can call
        /// RefreshAll.
        /// </summary>
        private ViewInfo[] m_viewInfoArray = null;

        /// <summary>
        /// Set by CheckPrimaryServer; true only when the server reports Primary mode. It decides
        /// whether the mode switcher is shown and whether central mode is tried by default.
        /// </summary>
        private bool m_canSwitchToGlobalMode = false;

        /// <summary>
        /// Created in Window_Loaded and handed to every GenericTopology built by SwitchViewMode, so
        /// no view can be created before the control has loaded.
        /// </summary>
        public PellaRaViewController controller;

        public MainTopologyControl()
            : this(false)
        {
        }


        /// <summary>
        /// Public view choice for callers; BackupView maps to the subnet or agent mode through
        /// ViewTypeToViewMode.
        /// </summary>
        public enum ViewType
        {
            BackupView,
            VMView,
            DeviceView
        }
        
        /// <summary>
        /// The banner and button text set here reflect the requested mode only until
        /// AdjustDefaultMode below switches the real mode.
        /// </summary>
        public MainTopologyControl(bool isCentralMode)
        {
            InitializeComponent();

            // MainViewModel is static, so this instance becomes the view that RefreshVMViewLazily
            // refreshes. A branch id of -1 means none is chosen yet, which makes
            // SwitchToCentralMode pick a default branch.
            MainViewModel.View = this;
            MainViewModel.IsCentralMode = isCentralMode;
            MainViewModel.CurrentBranchId = -1;

            if (MainViewModel.IsCentralMode)
            {
                border_LocalModeBanner.Visibility = Visibility.Collapsed;
                border_CentralModeBanner.Visibility = Visibility.Visible;

                button_ModeSwitcher.Content = DashboardResource.Visualization_MainTopologyControl_Banner_GlobalMode;
            }
            else
            {
                border_LocalModeBanner.Visibility = Visibility.Visible;
                border_CentralModeBanner.Visibility = Visibility.Collapsed;

                button_ModeSwitcher.Content = DashboardResource.Visualization_MainTopologyControl_Banner_LocalMode;
            }

            // The array must exist before AdjustDefaultMode runs, because that call ends in
            // RefreshAll, which walks every slot.
            m_viewInfoArray = new ViewInfo[4];
            for (int i = 0; i < m_viewInfoArray.Length; ++i)
            {
                ViewInfo viewInfo = new ViewInfo();
                viewInfo.graphControl = null;
                viewInfo.toolbar = null;
                viewInfo.needRefresh = false;
                m_viewInfoArray[i] = viewInfo;
            }
            // The subnet and agent slots share one filter toolbar, so hiding one slot's toolbar
            // and then showing the other's leaves the same bar visible.
            m_viewInfoArray[VIEWIDX_SUBNETVIEW].toolbar = toolbar_BackupViewFilters;
            m_viewInfoArray[VIEWIDX_AGENTVIEW].toolbar = toolbar_BackupViewFilters;
            m_viewInfoArray[VIEWIDX_VMVIEW].toolbar = toolbar_VMViewFilters;
            m_viewInfoArray[VIEWIDX_DEVICEVIEW].toolbar = toolbar_DeviceViewFilters;

            // No view is current until Window_Loaded calls SwitchView, so Refresh called before
            // then does nothing.
            m_currViewIndex = -1;

            // Initialize MainViewModel
            MainViewModel.BackupViewNodeNamePattern = BackupViewNodeNamePattern;
            // The properties still hold their registered defaults here, an empty pattern and tier
            // -1, unless preference loading has already set them.
            MainViewModel.BackupViewNodeTier = BackupViewNodeTier;
            MainViewModel.VMViewNodeNamePattern = VMViewNodeNamePattern;
            MainViewModel.VMViewNodeTier = VMViewNodeTier;

            // Setup event handlers
            nodeNamePatternBox_BackupView_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_BackupView_NodeNamePattern_PatternChanged);
            // The filter boxes raise these events; each handler copies the matching property into
            // MainViewModel and then refreshes the affected views.
            nodeTierBox_BackupView_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_BackupView_NodeTier_ValueChanged);

            nodeNamePatternBox_VMView_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_VMView_NodeNamePattern_PatternChanged);
            nodeTierBox_VMView_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_VMView_NodeTier_ValueChanged);

            // Must run first, because the next two calls read m_canSwitchToGlobalMode, which this
            // sets.
            CheckPrimaryServer();

            AdjustUIAccordingToServerVersion();

            // May reach RefreshAll through either mode switch. With no current view yet, that only
            // marks every slot for refresh, so the first display of each view reloads it.
            AdjustDefaultMode();
        }

        /// <summary>
        /// Loads saved preferences into this control's [Preference] properties. It then saves them
        /// whenever the preference manager raises Save, and saves and pushes them to the server
        /// when the application exits.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            //Disable load session informaiton from server
            PreferenceManager.getInstance().IsDisabledForReports = true;
            PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save += delegate(object s, EventArgs ee)
            {
                PreferUtil.SavePreference(this);
            };
            Application.Current.Exit += delegate(object s, ExitEventArgs ee)
            {
                PreferenceManager.getInstance().OnSave();
                PreferUtil.SavePreferenceToServer();
            };
        }

        /// <summary>
        /// Only a server reporting Primary mode allows global mode. Unknown, Standalone, any other
        /// mode, or a failed call all leave it disabled.
        /// </summary>
        private void CheckPrimaryServer()
        {
            try
            {
                DashboardVersion ver = ServiceManager.ASDB.GetDashboardVersion();

                if (ver.Mode == DashboardMode.Unknown ||
                     ver.Mode == DashboardMode.Standalone)
                {
                    this.m_canSwitchToGlobalMode = false;
                }
                else if (ver.Mode == DashboardMode.Primary)
                {
                    this.m_canSwitchToGlobalMode = true;
                }
                else
                {
                    this.m_canSwitchToGlobalMode = false;
                }
            }
            catch (Exception e)
            {
                // A failed version query is logged and treated as "no global mode" instead of
                // stopping construction.
                ExceptionLogger.LogException(e);
                this.m_canSwitchToGlobalMode = false;
            }
        }

        /// <summary>
        /// Hides the mode switcher entirely when global mode is not available, so the user can only
        /// stay local.
        /// </summary>
        private void AdjustUIAccordingToServerVersion()
        {
            this.border_ModeSwitcher.Visibility = this.m_canSwitchToGlobalMode ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Prefers central mode when the server allows it and falls back to local mode if the
        /// central switch fails. Both paths end in RefreshAll on success.
        /// </summary>
        private void AdjustDefaultMode()
        {
            if (m_canSwitchToGlobalMode)
            {
                if (!SwitchToCentralMode())
                {
                    SwitchToLocalMode();
                }
            }
            else
            {
                SwitchToLocalMode();
            }
          
        }

        /// <summary>
        /// The controller must exist before SwitchView, because the first SwitchViewMode call
        /// builds a GenericTopology with it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            controller = new PellaRaViewController();

            SwitchView(ViewType.BackupView);
        }

        /// <summary>
        /// Re-runs the constructor's mode checks after the primary server changes, so the switcher
        /// visibility and the active data agent follow the new server.
        /// </summary>
        public void OnSwitchPrimaryServer()
        {
            CheckPrimaryServer();
            AdjustUIAccordingToServerVersion();
            AdjustDefaultMode();
        }

        /// <summary>
        /// BackupView depends on m_groupNodesBy, whose default value is GroupBySubnet (the first
        /// enum member), so subnets are shown until the agent radio button is checked. The method
        /// returns -1 for any value it does not map.
        /// </summary>
        private int ViewTypeToViewMode(ViewType viewType)
        {
            if (viewType == ViewType.BackupView)
            {
                switch (m_groupNodesBy)
                {
                    case NodesGroupByType.GroupBySubnet:
                        return MainViewModel.VIEW_MODE_SUBNETS;

                    case NodesGroupByType.GroupByAgent:
                        return MainViewModel.VIEW_MODE_AGENTS;

                    default:
                        break;
                }
            }
            else if (viewType == ViewType.VMView)
            {
                return MainViewModel.VIEW_MODE_VMS;
            }
            else if (viewType == ViewType.DeviceView)
            {
                return MainViewModel.VIEW_MODE_DEVICES;
            }

            return -1;
        }

        public void SwitchView(ViewType viewType)
        {
            int viewMode = ViewTypeToViewMode(viewType);

            SwitchViewMode(viewMode);
        }

        /// <summary>
        /// Ignores calls made before this control finishes initializing, for example radio button
        /// Checked events raised while the XAML loads.
        /// </summary>
        public void SwitchViewMode(int viewMode)
        {
            if (!this.IsInitialized)
            {
                return;
            }
            
            // Unknown modes map to the subnet slot; see GetViewInfoIndex.
            int viewIdx = GetViewInfoIndex(viewMode);

            // Hide the controls in other view modes
            for (int idx = 0; idx < m_viewInfoArray.Length; ++idx)
            {
                // Slots whose graph was never created have nothing to hide, so they are skipped.
                if (m_viewInfoArray[idx].graphControl != null)
                {
                    m_viewInfoArray[idx].graphControl.Visibility = Visibility.Hidden;
                    m_viewInfoArray[idx].toolbar.Visibility = Visibility.Collapsed;
                }
            }

            // Create the control if it is the first time that this view mode is displayed
            bool topologyLoadedByThisMethod = false;
            // The graph for a slot is created lazily and kept, so later switches only toggle
            // visibility.
            if (m_viewInfoArray[viewIdx].graphControl == null)
            {
                GenericTopology graphControlTemp = null;

                // Clear the cache so that refresh worker won't use the invalid cache data
                DataProvider.ClearCache();

                // Subnet and agent views use a plain root node. The VM and device views add a
                // second root and a connector that links the two graphs.
                switch (viewMode)
                {
                    case MainViewModel.VIEW_MODE_SUBNETS:
                        graphControlTemp = new GenericTopology(new RootGraphNode(), controller);
                        break;
                    case MainViewModel.VIEW_MODE_AGENTS:
                        graphControlTemp = new GenericTopology(new RootGraphNode(), controller);
                        break;
                    case MainViewModel.VIEW_MODE_VMS:
                        graphControlTemp = new GenericTopology(new RootGraphNode(), new VMRootGraphNode(), controller, new VMGraphConnector());
                        break;
                    case MainViewModel.VIEW_MODE_DEVICES:
                        graphControlTemp = new GenericTopology(new RootGraphNode(), new SANRootGraphNode(), controller, new DeviceGraphConnector());
                        break;
                }
                // Both views get the same handlers; the handlers compare the sender with the
                // current slot's control, so events from hidden views do not touch the waiting
                // screen.
                graphControlTemp.RefreshStarted += new EventHandler(graphControl_RefreshStarted);
                graphControlTemp.RefreshCompleted += new EventHandler(graphControl_RefreshCompleted);
                m_viewInfoArray[viewIdx].graphControl = graphControlTemp;
                grid_GraphControlLayer.Children.Add(graphControlTemp);

                // A freshly created graph is not flagged by m_bRefreshWhenSwitchView below. It
                // still refreshes when the slot was already flagged, for example by RefreshAll
                // during construction.
                topologyLoadedByThisMethod = true;
            }

            m_viewInfoArray[viewIdx].graphControl.Visibility = Visibility.Visible;
            m_viewInfoArray[viewIdx].toolbar.Visibility = Visibility.Visible;
            m_currViewIndex = viewIdx;
            // Set before any refresh, so the refresh reads the new mode from MainViewModel.
            MainViewModel.ViewMode = viewMode;

            if (m_bRefreshWhenSwitchView && !topologyLoadedByThisMethod)
            {
                m_viewInfoArray[m_currViewIndex].needRefresh = true;
            }
            // The flag is cleared only after a refresh has been started, so a flagged hidden view
            // reloads exactly once when shown.
            if (m_viewInfoArray[m_currViewIndex].needRefresh)
            {
                // Clear the cache so that refresh worker won't use the invalid cache data
                DataProvider.ClearCache();
                m_viewInfoArray[m_currViewIndex].graphControl.Refresh();
                m_viewInfoArray[m_currViewIndex].needRefresh = false;
            }
        }

        /// <summary>
        /// Starts the waiting screen only for the visible graph; RefreshCompleted stops it the same
        /// way.
        /// </summary>
        void graphControl_RefreshStarted(object eventSender, EventArgs eventArgs)
        {
            GenericTopology graphControl = (GenericTopology)eventSender;

            if (graphControl == m_viewInfoArray[m_currViewIndex].graphControl)
            {
                waitingScreen.BeginWaiting();
            }
        }

        void graphControl_RefreshCompleted(object eventSender, EventArgs eventArgs)
        {
            GenericTopology graphControl = (GenericTopology)eventSender;

            if (graphControl == m_viewInfoArray[m_currViewIndex].graphControl)
            {
                waitingScreen.StopWaiting();
            }
        }

        /// <summary>
        /// Guards against calls made before the constructor builds the slot array, such as toolbar
        /// radio buttons checked during InitializeComponent. With m_currViewIndex still -1 the
        /// default case does nothing.
        /// </summary>
        public void Refresh()
        {
            if (m_viewInfoArray == null)
            {
                return;
            }

            switch (m_currViewIndex)
            {
                case VIEWIDX_SUBNETVIEW:
                case VIEWIDX_AGENTVIEW:
                    // Backup views take the lazy path: the visible one of subnet or agent
                    // refreshes now, and the other, if created, is only flagged.
                    RefreshBackupViewLazily();
                    break;
                case VIEWIDX_VMVIEW:
                case VIEWIDX_DEVICEVIEW:
                     // Clear the cache so that refresh worker won't use the invalid cache data
                    DataProvider.ClearCache();
                    m_viewInfoArray[m_currViewIndex].graphControl.Refresh();
                    break;
                default:
                    break;
            }
        }
        
        private void button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }
        
        /// <summary>
        /// Needs at least one installed printer; otherwise it warns and opens no preview. The
        /// preview receives both the whole graph without margins and the part visible in the
        /// current view.
        /// </summary>
        private void button_Print_Click(object sender, RoutedEventArgs e)
        {
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                MessageBox.Show(DashboardResource.Visualization_Print_ErrMsg_NoPrinterInstalled, DashboardResource.Visualization_Print_MsgBoxTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            PrintPreviewWindow printPreviewWindow = new PrintPreviewWindow
            {
                WholeGraph = m_viewInfoArray[m_currViewIndex].graphControl.GraphWithoutMargin,
                CurrentlyViewed = m_viewInfoArray[m_currViewIndex].graphControl.View
            };
            printPreviewWindow.ShowDialog();
        }

        /// <summary>
        /// Chosen by the grouping radio buttons and read by ViewTypeToViewMode. It starts as
        /// GroupBySubnet, the enum's zero value.
        /// </summary>
        private NodesGroupByType m_groupNodesBy;

        private enum NodesGroupByType
        {
            GroupBySubnet,
            GroupByAgent
        }
        /// <summary>
        /// Changing the grouping re-enters SwitchView, so the backup view moves between the subnet
        /// and agent slots.
        /// </summary>
        private void radioButton_GroupNodesBySubnet_Checked(object sender, RoutedEventArgs e)
        {
            m_groupNodesBy = NodesGroupByType.GroupBySubnet;
            SwitchView(ViewType.BackupView);
        }

        private void radioButton_GroupNodesByAgent_Checked(object sender, RoutedEventArgs e)
        {
            m_groupNodesBy = NodesGroupByType.GroupByAgent;
            SwitchView(ViewType.BackupView);
        }

        /// <summary>
        /// Any unrecognized mode, such as the -1 from ViewTypeToViewMode, falls back to the subnet
        /// slot index.
        /// </summary>
        public int GetViewInfoIndex(int viewMode)
        {
            switch (viewMode)
            {
                case MainViewModel.VIEW_MODE_SUBNETS:
                    return VIEWIDX_SUBNETVIEW;
                case MainViewModel.VIEW_MODE_AGENTS:
                    return VIEWIDX_AGENTVIEW;
                case MainViewModel.VIEW_MODE_VMS:
                    return VIEWIDX_VMVIEW;
                case MainViewModel.VIEW_MODE_DEVICES:
                    return VIEWIDX_DEVICEVIEW;
                default:
                    return VIEWIDX_SUBNETVIEW;
            }
        }

        private void CloseBTN_Click(object sender, RoutedEventArgs e)
        {
            DetailPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        #region Preferences
        ///////////////////////////////////////////
        // Settings in Backup view
        ///////////////////////////////////////////

        public static readonly DependencyProperty BackupViewNodeNamePatternProperty = DependencyProperty.Register("BackupViewNodeNamePattern", typeof(string), typeof(MainTopologyControl), new PropertyMetadata(""));
        /// <summary>
        /// Marked for the preference utilities that load and save these values in
        /// UserControl_Initialized. The empty string default means no name pattern is set.
        /// </summary>
        [Preference]
        public string BackupViewNodeNamePattern
        {
            get { return (string)GetValue(BackupViewNodeNamePatternProperty); }
            set { SetValue(BackupViewNodeNamePatternProperty, value); }
        }

        /// <summary>
        /// Registered default is -1; the constructor copies this value into
        /// MainViewModel.BackupViewNodeTier.
        /// </summary>
        public static readonly DependencyProperty BackupViewNodeTierProperty = DependencyProperty.Register("BackupViewNodeTier", typeof(int), typeof(MainTopologyControl), new PropertyMetadata(-1));
        [Preference]
        public int BackupViewNodeTier
        {
            get { return (int)GetValue(BackupViewNodeTierProperty); }
            set { SetValue(BackupViewNodeTierProperty, value); }
        }
        
        /// <summary>
        /// Reads the value from this control's property, not from the event arguments, then
        /// refreshes both backup slots, since they share the filter.
        /// </summary>
        private void nodeNamePatternBox_BackupView_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            MainViewModel.BackupViewNodeNamePattern = BackupViewNodeNamePattern;
            RefreshBackupViewLazily();
        }

        private void nodeTierBox_BackupView_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            MainViewModel.BackupViewNodeTier = BackupViewNodeTier;
            RefreshBackupViewLazily();
        }

        /// <summary>
        /// Subnet and agent views share the backup filters, so both must refresh or be flagged when
        /// a filter changes.
        /// </summary>
        private void RefreshBackupViewLazily()
        {
            RefreshSubnetViewLazily();
            RefreshAgentViewLazily();
        }

        /// <summary>
        /// A slot that was never shown is skipped, since its first display loads fresh data anyway.
        /// A hidden slot is only flagged; the visible one reloads at once.
        /// </summary>
        private void RefreshSubnetViewLazily()
        {
            if (m_viewInfoArray == null)
            {
                return;
            }
            if (m_viewInfoArray[VIEWIDX_SUBNETVIEW].graphControl == null)
            {
                return;
            }

            if (m_currViewIndex != VIEWIDX_SUBNETVIEW)
            {
                m_viewInfoArray[VIEWIDX_SUBNETVIEW].needRefresh = true;
            }
            else
            {
                // Clear the cache so that refresh worker won't use the invalid cache data
                DataProvider.ClearCache();
                m_viewInfoArray[m_currViewIndex].graphControl.Refresh();
            }
        }

        /// <summary>
        /// Same rules as RefreshSubnetViewLazily, applied to the agent slot.
        /// </summary>
        private void RefreshAgentViewLazily()
        {
            if (m_viewInfoArray == null)
            {
                return;
            }
            if (m_viewInfoArray[VIEWIDX_AGENTVIEW].graphControl == null)
            {
                return;
            }
            
            if (m_currViewIndex != VIEWIDX_AGENTVIEW)
            {
                m_viewInfoArray[VIEWIDX_AGENTVIEW].needRefresh = true;
            }
            else
            {
                // Clear the cache so that refresh worker won't use the invalid cache data
                DataProvider.ClearCache();
                m_viewInfoArray[m_currViewIndex].graphControl.Refresh();
            }
        }


        ///////////////////////////////////////////
        // Settings in VM view
        ///////////////////////////////////////////

        public static readonly DependencyProperty VMViewNodeNamePatternProperty = DependencyProperty.Register("VMViewNodeNamePattern", typeof(string), typeof(MainTopologyControl), new PropertyMetadata(""));
        /// <summary>
        /// VM-view counterpart of the backup pattern; empty string by default.
        /// </summary>
        [Preference]
        public string VMViewNodeNamePattern
        {
            get { return (string)GetValue(VMViewNodeNamePatternProperty); }
            set { SetValue(VMViewNodeNamePatternProperty, value); }
        }

        /// <summary>
        /// VM-view tier preference, default -1, copied into MainViewModel.VMViewNodeTier by the
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty VMViewNodeTierProperty = DependencyProperty.Register("VMViewNodeTier", typeof(int), typeof(MainTopologyControl), new PropertyMetadata(-1));
        [Preference]
        public int VMViewNodeTier
        {
            get { return (int)GetValue(VMViewNodeTierProperty); }
            set { SetValue(VMViewNodeTierProperty, value); }
        }

        /// <summary>
        /// Copies the property into MainViewModel before refreshing, so the refresh uses the new
        /// pattern.
        /// </summary>
        private void nodeNamePatternBox_VMView_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            MainViewModel.VMViewNodeNamePattern = VMViewNodeNamePattern;
            RefreshVMViewLazily();
        }

        private void nodeTierBox_VMView_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            MainViewModel.VMViewNodeTier = VMViewNodeTier;
            RefreshVMViewLazily();
        }

        /// <summary>
        /// When the VM slot is visible this goes through MainViewModel.View, set to this control in
        /// the constructor, so Refresh clears the cache and reloads the VM graph.
        /// </summary>
        private void RefreshVMViewLazily()
        {
            if (m_viewInfoArray == null)
            {
                return;
            }
            if (m_viewInfoArray[VIEWIDX_VMVIEW].graphControl == null)
            {
                return;
            }

            if (m_currViewIndex != VIEWIDX_VMVIEW)
            {
                m_viewInfoArray[VIEWIDX_VMVIEW].needRefresh = true;
            }
            else
            {
                MainViewModel.View.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Shows the dark overlay for true. For false it uses Hidden rather than Collapsed, so the
        /// overlay keeps its layout space.
        /// </summary>
        internal void IsDarkened(bool p)
        {
            if (p == true)
            {
                DarkCanvas.Visibility = Visibility.Visible;
            }
            else
            {
                DarkCanvas.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Syncs the check marks with the current mode each time, then opens the button's context
        /// menu 2 units below it.
        /// </summary>
        private void button_ModeSwitcher_Click(object sender, RoutedEventArgs e)
        {
            this.menuItem_LocalMode.IsChecked = !MainViewModel.IsCentralMode;
            this.menuItem_GlobalMode.IsChecked = MainViewModel.IsCentralMode;
            button_ModeSwitcher.ContextMenu.PlacementTarget = button_ModeSwitcher;
            button_ModeSwitcher.ContextMenu.Placement = PlacementMode.Bottom;
            button_ModeSwitcher.ContextMenu.VerticalOffset = 2.0;
            button_ModeSwitcher.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// WPF menu headers treat a single underscore as an access key marker; doubling it shows
        /// the name literally, so "a_b" becomes "a__b".
        /// </summary>
        private string GetEscapedBranchName(string branchName)
        {
            return branchName.Replace("_", "__");
        }

        /// <summary>
        /// Rebuilds the branch menu on each click, sorted by branch name, with the current branch
        /// checked. Each item's Tag holds its BranchInfo for menuItem_Branch_Click.
        /// </summary>
        private void button_BranchSwitcher_Click(object sender, RoutedEventArgs e)
        {
            var orderedBranches = MainViewModel.Branches.OrderBy(
                    delegate (BranchInfo branchInfo)
                    {
                        return branchInfo.BranchName;
                    }
                );
            ContextMenu contextMenu = new ContextMenu();
            foreach (BranchInfo branchInfo in orderedBranches)
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Header = GetEscapedBranchName(branchInfo.BranchName);
                menuItem.Tag = branchInfo;
                menuItem.IsChecked = branchInfo.BranchId == MainViewModel.CurrentBranchId;
                menuItem.Click += new RoutedEventHandler(menuItem_Branch_Click);
                contextMenu.Items.Add(menuItem);
            }
            contextMenu.PlacementTarget = button_BranchSwitcher;
            contextMenu.Placement = PlacementMode.Bottom;
            contextMenu.VerticalOffset = 2.0;
            contextMenu.IsOpen = true;
        }

        /// <summary>
        /// The result is ignored here; a failed switch has already shown its error message.
        /// </summary>
        private void menuItem_GlobalMode_Click(object sender, RoutedEventArgs e)
        {
            SwitchToCentralMode();    
        }

        private void menuItem_LocalMode_Click(object sender, RoutedEventArgs e)
        {
            SwitchToLocalMode();    
        }

        #region Central Mode Switcher
        /// <summary>
        /// Exception type thrown by SwitchDashboardAgent
        /// </summary>
        private class SwitchDashboardAgentException : ApplicationException
        {
        }

        /// <summary>
        /// Exception type thrown by GetBranchInfo
        /// </summary>
        private class GetBranchInfoException : ApplicationException
        {
        }

        /// <summary>
        /// Returns whether central mode is active after the attempt. The failure paths show a
        /// message and leave MainViewModel.IsCentralMode unchanged, and the finally block restores
        /// the cursor on every path.
        /// </summary>
        private bool SwitchToCentralMode()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            long currentBranchId = -1;
            try
            {
                try
                {
                    // Switch to central mode
                    if (!SwitchDashboardAgent(true))
                    {
                        throw new SwitchDashboardAgentException();
                    }

                    // Get current branch ID
                    long xrayAgentHighestId = -1;
                    // With no current branch, the default is the branch whose server matches the
                    // primary server, or else the lowest id.
                    long xrayAgentLowestId = long.MaxValue;

                    try
                    {
                        // If the branch list cannot be loaded, the catch below switches the agent
                        // back to local before showing the error.
                        MainViewModel.Branches = DataProvider.GetAllBranches();                      
                    }
                    catch (Exception e)
                    {
                        ExceptionLogger.LogException(e);
                        throw new GetBranchInfoException();
                    }

                    currentBranchId = MainViewModel.CurrentBranchId;
                    // A branch chosen earlier is kept. The id is -1 only at startup or after
                    // SwitchDashboardAgent saw a new primary server.
                    if (currentBranchId == -1)
                    {
                        foreach (BranchInfo branch in MainViewModel.Branches)
                        {
                            // Names are compared upper-cased and trimmed, and a later match
                            // replaces an earlier one. Example: ids 3 on "A" and 5 on "B" with
                            // primary "b " give 5; with primary "C" nothing matches and 3, the
                            // lowest, is used. With an empty list the id stays long.MaxValue,
                            // which SwitchToBranch matches to no branch.
                            if (branch.ServerName.ToUpper().Trim() == MainViewModel.PrimaryServerName.ToUpper().Trim())
                            {
                                xrayAgentHighestId = branch.BranchId;
                            }
                            if (branch.BranchId < xrayAgentLowestId)
                            {
                                xrayAgentLowestId = branch.BranchId;
                            }
                        }
                        currentBranchId = (xrayAgentHighestId == -1) ? xrayAgentLowestId : xrayAgentHighestId;
                    }

                    // Switch UI
                    border_LocalModeBanner.Visibility = Visibility.Collapsed;
                    border_CentralModeBanner.Visibility = Visibility.Visible;

                    button_ModeSwitcher.Content = DashboardResource.Visualization_MainTopologyControl_Banner_GlobalMode;
                    MainViewModel.IsCentralMode = true;
                }
                catch (SwitchDashboardAgentException)
                {
                    MessageBox.Show(DashboardResource.Visualization_MainTopologyControl_ErrMsg_FailedToSwitchDashboardAgent, DashboardResource.Visualization_ErrorMessageTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (GetBranchInfoException)
                {
                    // Restores the local agent so MainViewModel.DashboardAgent does not stay on
                    // the central agent while the UI is still in local mode.
                    SwitchDashboardAgent(false);
                    MessageBox.Show(DashboardResource.Visualization_MainTopologyControl_ErrMsg_FailedToGetBranchInfo, DashboardResource.Visualization_ErrorMessageTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // The branch switch runs after the cursor is restored and only on success, and it
            // triggers RefreshAll for the chosen branch.
            if (MainViewModel.IsCentralMode)
            {
                SwitchToBranch(currentBranchId);
            }

            return MainViewModel.IsCentralMode;

        }

        /// <summary>
        /// Switch dashboard agent between central mode and local mode
        /// </summary>
        /// <param name="isCentral"></param>
        private bool SwitchDashboardAgent(bool isCentral)
        {
            // Each agent is cached in MainViewModel and reused unless the primary server changed
            // since it was created or none exists yet.
            if (isCentral)
            {
                if (MainViewModel.PrimaryServerOfCentralModeAgent != ServiceManager.PrimaryServerName ||
                    MainViewModel.CentralDashboardAgent == null)
                {
                    try
                    {
                        string moduleName = "GlobalDashboard";
                        // The central agent loads from a "GlobalDashboard" folder beside this
                        // assembly, inside its own AppDomain whose base directory is that folder.
                        string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        string modulePath = Path.Combine(executionPath, moduleName);

                        AppDomainSetup appDomainSetup = new AppDomainSetup();
                        appDomainSetup.ApplicationBase = modulePath;
                        AppDomain centralAppDomain = AppDomain.CreateDomain("Visualization.CentralAppDomain", null, appDomainSetup);
                        // CreateInstanceAndUnwrap returns the object created in the other domain;
                        // the as-cast yields null if it does not implement IDashboardAgent.
                        IDashboardAgent centralDashboardAgent = centralAppDomain.CreateInstanceAndUnwrap("Visualization.DashboardAgent.CentralDashboardImpl", "ObmeLix.UI.Visualization.DashboardAgent.CentralDashboardImpl.DashboardAgent") as IDashboardAgent;
                        centralDashboardAgent.Initialize(ServiceManager.PrimaryServerName, ServiceManager.CurrentUser);

                        MainViewModel.CentralAppDomain = centralAppDomain;
                        MainViewModel.CentralDashboardAgent = centralDashboardAgent;
                        MainViewModel.DashboardAgent = centralDashboardAgent;
                        // Only a new primary server resets the branch, so SwitchToCentralMode
                        // picks a default branch again; reusing the same server keeps the user's
                        // branch.
                        if (MainViewModel.PrimaryServerOfCentralModeAgent != ServiceManager.PrimaryServerName)
                        {
                            MainViewModel.CurrentBranchId = -1;
                        }
                        MainViewModel.PrimaryServerOfCentralModeAgent = ServiceManager.PrimaryServerName;

                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionLogger.LogException(ex);

                        return false;
                    }
                }
                else
                {
                    // Reuses the cached central agent; only the active agent pointer changes.
                    MainViewModel.DashboardAgent = MainViewModel.CentralDashboardAgent;
                    return true;
                }
            }
            else
            {
                if (MainViewModel.PrimaryServerOfLocalModeAgent != ServiceManager.PrimaryServerName ||
                    MainViewModel.LocalDashboardAgent == null)
                {
                    try
                    {
                        // The local agent is created in this AppDomain, unlike the central one.
                        IDashboardAgent localDashboardAgent = new ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl.DashboardAgent();

                        MainViewModel.LocalDashboardAgent = localDashboardAgent;
                        MainViewModel.DashboardAgent = localDashboardAgent;
                        MainViewModel.PrimaryServerOfLocalModeAgent = ServiceManager.PrimaryServerName;

                        return true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionLogger.LogException(ex);
                        return false;
                    }
                }
                else
                {
                    MainViewModel.DashboardAgent = MainViewModel.LocalDashboardAgent;
                    return true;
                }
            }
        }

        /// <summary>
        /// Ignores clicks from anything other than a MenuItem whose Tag is a BranchInfo, which
        /// button_BranchSwitcher_Click sets.
        /// </summary>
        private void menuItem_Branch_Click(object eventSender, RoutedEventArgs eventArgs)
        {
            MenuItem menuItem = eventSender as MenuItem;
            if (menuItem == null)
            {
                return;
            }
            BranchInfo branchInfo = menuItem.Tag as BranchInfo;
            if (branchInfo == null)
            {
                return;
            }
            button_BranchSwitcher.Content = branchInfo.BranchName;
            SwitchToBranch(branchInfo.BranchId);
        }

        /// <summary>
        /// Looks the id up in the loaded branch list; an id with no match changes nothing and
        /// refreshes nothing. On a match it points PrimaryServerName at that branch's server, so
        /// RefreshAll fetches that branch's domain and data.
        /// </summary>
        private void SwitchToBranch(long branchId)
        {
            foreach (BranchInfo branch in MainViewModel.Branches)
            {
                if (branch.BranchId == branchId)
                {
                    button_BranchSwitcher.Content = branch.BranchName;
                    MainViewModel.CurrentBranchId = branchId;
                    MainViewModel.PrimaryServerName = branch.ServerName;
                    RefreshAll();
                }
            }
        }
        #endregion

        #region Local Mode Switcher

        /// <summary>
        /// Always succeeds from the UI's view: the banners, button text and mode flag change even
        /// if the local agent cannot be created, since the result of SwitchDashboardAgent is not
        /// checked.
        /// </summary>
        public void SwitchToLocalMode()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            border_LocalModeBanner.Visibility = Visibility.Visible;
            border_CentralModeBanner.Visibility = Visibility.Collapsed;

            button_ModeSwitcher.Content = DashboardResource.Visualization_MainTopologyControl_Banner_LocalMode;

            SwitchDashboardAgent(false);

            MainViewModel.IsCentralMode = false;
            // Local mode always uses the connected primary server, undoing any branch server
            // chosen in central mode.
            MainViewModel.PrimaryServerName = ServiceManager.PrimaryServerName;
            Mouse.OverrideCursor = null;
            RefreshAll();
        }

        /// <summary>
        /// Works after a mode or branch change. A failed domain lookup is logged and leaves the
        /// domain text as it was; the refresh still runs.
        /// </summary>
        public void RefreshAll()
        {
            try
            {
                MainViewModel.DomainName = DataProvider.GetDomainName(MainViewModel.PrimaryServerName);
                textBlock_DomainName.Text = MainViewModel.DomainName;
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogException(ex);
            }

            // Every slot is flagged so hidden views reload when shown. Refresh then reloads the
            // visible one now, unless no view is current yet.
            for (int currViewIndex = 0; currViewIndex < m_viewInfoArray.Length; ++currViewIndex)
            {
                m_viewInfoArray[currViewIndex].needRefresh = true;
            }

            Refresh();
        }

        #endregion

        #region Toolbar button click event
        /// <summary>
        /// Each toolbar filter stores its choice in MainViewModel and refreshes the current view.
        /// Before the slot array exists, Refresh returns at once.
        /// </summary>
        private void radioButton_VMType_EvteTo_Checked(object sender, RoutedEventArgs e)
        {
            MainViewModel.VMViewVMType = MainViewModel.VMTYPE_EVTETO;
            Refresh();
        }

        private void radioButton_VMType_HyperV_Checked(object sender, RoutedEventArgs e)
        {
            MainViewModel.VMViewVMType = MainViewModel.VMTYPE_HYPERV;
            Refresh();
        }

        private void radioButton_DeviceCategory_LANDevices_Checked(object sender, RoutedEventArgs e)
        {
            MainViewModel.DeviceViewDeviceCategory = MainViewModel.DEVICECATEGORY_LANDEVICES;
            Refresh();
        }

        private void radioButton_DeviceCategory_SANDevices_Checked(object sender, RoutedEventArgs e)
        {
            MainViewModel.DeviceViewDeviceCategory = MainViewModel.DEVICECATEGORY_SANDEVICES;
            Refresh();
        }
        #endregion Toolbar button click event

        /// <summary>
        /// Holds one view slot: the graph control (null until first shown), its filter toolbar
        /// (shared by the subnet and agent slots), and a flag telling SwitchViewMode to reload the
        /// slot when it is next shown.
        /// </summary>
        private class ViewInfo
        {
            public GenericTopology graphControl;
            public ToolBar toolbar;
            public bool needRefresh;        
        }
    }
}
