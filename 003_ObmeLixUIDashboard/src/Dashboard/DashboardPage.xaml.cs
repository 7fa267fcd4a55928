/*
 * Holds the dashboard's global filters (date range, node group, node name pattern, node tier,
 * branch) and pushes filter changes to the portlets of the single source portal shown in mainPage.
 * Most pushes follow one order: set IsUpdateViewDisabled true on the portlets by reflection,
 * assign the value, set it back to false, then call Refresh so each IPortlet reloads. Filter
 * values are also written through PreferUtil into the preferences of every report type listed by
 * ReportListFactory and sent to the server. The _is…Changed flags record which filters changed
 * after load, so SynchronizeGlobalFilter copies only those to a given portal. Reset actions
 * restore dependency-property defaults found by reflection, and preferences are saved when the
 * page unloads or the application exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.CentralManager;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping;
using ObmeLix.UI.Dashboard.EmailScheduling;
using ObmeLix.UI.Dashboard.Options.Mail;
using ObmeLix.UI.Dashboard.SRMConfiguring;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardPage.xaml
    /// </summary>
    public partial class DashboardPage : Page, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Turns true on the first date-range change after the page is loaded and is never set back
        /// to false here. It gates both the push in ComboBox_DateRange_TextChanged and the copy in
        /// SynchronizeGlobalFilter.
        /// </summary>
        private bool _isDateRangeChanged;
        /// <summary>
        /// These three flags also turn true on the first change after load and stay true. Their
        /// handlers push values whether or not the flag is set, so the flags only decide what
        /// SynchronizeGlobalFilter copies.
        /// </summary>
        private bool _isNodeGroupChanged;
        private bool _isNodeNamePatternChanged;
        private bool _isNodeTierChanged;

        /// <summary>
        /// The setter raises PropertyChanged, but a binding that writes the dependency property
        /// directly skips this setter. So the event is raised only when code assigns through the
        /// property.
        /// </summary>
        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }
        /// <summary>
        /// Default 7 is what ResetDependencyObject writes back, because it reads
        /// DefaultMetadata.DefaultValue from each public static DependencyProperty field.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(DashboardPage), new PropertyMetadata(7));

        /// <summary>
        /// Unlike DateRange, the setter raises no PropertyChanged. The value is stored as
        /// bool.ToString text, "True" or "False".
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(DashboardPage), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to null, and that value is passed as is to PreferUtil.SetValueByName when the
        /// group selection changes.
        /// </summary>
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }
        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(DashboardPage), new PropertyMetadata((PropertyChangedCallback)null));

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(DashboardPage), new PropertyMetadata(""));

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Default -1 is what ResetDependencyObject restores on this page and what a reset stores
        /// as the text "-1" where a report type has a same-named property.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(DashboardPage), new PropertyMetadata(-1));

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Wires the node group, name pattern and tier controls so each change is pushed to
        /// portlets and stored, then chooses when preferences are saved.
        /// </summary>
        public DashboardPage()
        {
            InitializeComponent();

            // Starts the filter box with the shared group list; Image_Refresh_MouseLeftButtonDown
            // assigns it again after reloading the global groups.
            NodeGroupBox_NodeGroupFilter.Groups = NodeGroupBox.GlobalGroups;
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
            {
                // Changes raised before the page is loaded don't mark the filter as changed. The
                // push below still runs for them, but Refresh returns early while IsLoaded is
                // false.
                if (IsLoaded && !_isNodeGroupChanged)
                {
                    _isNodeGroupChanged = true;
                }

                foreach (Portal portal in this.AllPortals)
                {
                    // IsUpdateViewDisabled is set only on contents that expose it as a public
                    // property. It goes true before the filter changes and false after, and
                    // Refresh then calls IPortlet.Refresh so the reload happens once all values
                    // are in place.
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
                    SetPortletNodeGroupFilter(portal.AllPortlets);
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
                    Refresh(portal);
                }

                // Each call writes to every report type and sends preferences to the server, so
                // this handler saves to the server twice.
                SaveGlobalFilterToAllPortletsPrefs("IsGroupFilterEnabled", IsGroupFilterEnabled.ToString());
                SaveGlobalFilterToAllPortletsPrefs("SelectedNodeGroup", SelectedNodeGroup);
            };

            nodeNamePatternBox_NodeNamePattern.PatternChanged += (s, args) =>
            {
                if (IsLoaded && !_isNodeNamePatternChanged)
                {
                    _isNodeNamePatternChanged = true;
                }

                foreach (Portal portal in this.AllPortals)
                {
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
                    // Set by name through reflection; contents without a public NodeNamePattern
                    // property are skipped.
                    SetPortletProperty(portal.AllPortlets, "NodeNamePattern", this.NodeNamePattern);
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
                    Refresh(portal);
                }

                SaveGlobalFilterToAllPortletsPrefs("NodeNamePattern", NodeNamePattern);
            };

            nodeTierBox_NodeTier.ValueChanged += (s, args) =>
            {
                if (IsLoaded && !_isNodeTierChanged)
                {
                    _isNodeTierChanged = true;
                }

                foreach (Portal portal in this.AllPortals)
                {
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
                    // The int is boxed and set through PropertyInfo.SetValue, which throws
                    // ArgumentException if a portlet's NodeTier property has an incompatible type.
                    SetPortletProperty(portal.AllPortlets, "NodeTier", this.NodeTier);
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
                    Refresh(portal);
                }

                SaveGlobalFilterToAllPortletsPrefs("NodeTier", NodeTier.ToString());    
            };

            // Embedded hosting saves on Unloaded and standalone hosting on application Exit. Both
            // save the page's own preferences, then each portlet's content, then send everything
            // to the server in one call.
            if (ServiceManager.IsEmbeded)
            {
                this.Unloaded += (sender, e) =>
                                     {
                                         PreferUtil.SavePreference(this);
                                         foreach (var portal in this.AllPortals)
                                         {
                                             foreach (var portlet in portal.AllPortlets)
                                             {
                                                 PreferUtil.SavePreference(portlet.Content);
                                             }
                                         }

                                         PreferUtil.SavePreferenceToServer();
                                     };
            }
            else
            {
                Application.Current.Exit += (sender, e) =>
                                                {
                                                    PreferUtil.SavePreference(this);
                                                    foreach (var portal in this.AllPortals)
                                                    {
                                                        foreach (var portlet in portal.AllPortlets)
                                                        {
                                                            PreferUtil.SavePreference(portlet.Content);
                                                        }
                                                    }

                                                    PreferUtil.SavePreferenceToServer();
                                                };
            }
        }

        /// <summary>
        /// Runs on every text change, including changes before load. Until a change after load sets
        /// the flag, nothing is pushed or saved. After that, each text change pushes DateRange to
        /// portlets, refreshes and saves it.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsLoaded && !_isDateRangeChanged)
            {
                _isDateRangeChanged = true;
            }

            if (_isDateRangeChanged)
            {
                foreach (Portal portal in this.AllPortals)
                {
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
                    SetPortletProperty(portal.AllPortlets, "DateRange", this.DateRange);
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
                    Refresh(portal);
                }

                SaveGlobalFilterToAllPortletsPrefs("DateRange", DateRange.ToString());
            }
        }

        /// <summary>
        /// The sequence is a new one-item list wrapping the single source portal each time it is
        /// read, or an empty list when there is no portal.
        /// </summary>
        private IEnumerable<Portal> AllPortals
        {
            get
            {
                return (this.mainPage != null && this.mainPage.SourcePortal != null)
                           ? new List<Portal>(new[] { this.mainPage.SourcePortal })
                           : new List<Portal>();
            }
        }

        /// <summary>
        /// Returns null where AllPortals returns an empty list. Refresh(Portal) accepts that null
        /// and does nothing with it.
        /// </summary>
        private Portal CurrentPortal
        {
            get { return (this.mainPage != null && this.mainPage.SourcePortal != null) ? this.mainPage.SourcePortal : null; }
        }

        public void Refresh()
        {
            Refresh(CurrentPortal);
        }

        /// <summary>
        /// Returns at once before the page is loaded. Dispatcher.Invoke runs the loop synchronously
        /// on the UI thread. Only contents implementing IPortlet are refreshed; null content and
        /// other content types are skipped.
        /// </summary>
        private void Refresh(Portal portal)
        {
            if (!IsLoaded)
            {
                return;
            }

            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                if (portal != null)
                {
                    foreach (Portlet portlet in portal.AllPortlets)
                    {
                        if (portlet.Content != null)
                        {
                            IPortlet p = portlet.Content as IPortlet;
                            if (p != null)
                            {
                                p.Refresh();
                            }
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Loads stored preferences for this page first, links mainPage back to this page, and
        /// subscribes to PreferenceManager's Save event so every later save also stores this page's
        /// values.
        /// </summary>
        private void Dashboard_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);

            mainPage.ParentPage = this;

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        public void ResetAllPortletParametersToDefault()
        {
            // Order matters: updates are disabled on every portlet first and each portlet resets.
            // Then the branch filter and this page reset, updates are re-enabled, and only then
            // does a single Refresh reload the current portal.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                // AllPortals returns an empty list when mainPage or its SourcePortal is missing, and
                // these loops then do nothing. The same is true of every foreach over AllPortals in
                // this class.
                foreach (Portal portal in this.AllPortals)
                {
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
                }

                foreach (Portal portal in this.AllPortals)
                {
                    foreach (Portlet portlet in portal.AllPortlets)
                    {
                        // IPortletEx contents reset themselves through ResetAll; other non-null
                        // contents have their dependency properties reset by reflection.
                        IPortletEx p = portlet.Content as IPortletEx;
                        if (p != null)
                        {
                            p.ResetAll();
                        }
                        else if (portlet.Content != null)
                        {
                            // Content that is not a DependencyObject becomes null here, and
                            // ResetDependencyObject returns without doing anything.
                            DependencyObject dobj = portlet.Content as DependencyObject;
                            ResetDependencyObject(dobj);
                        }
                    }
                }

                this.GlobalBranchFilter_Branch.Reset();

                // Returns this page's filters to their registered defaults: DateRange 7, NodeTier
                // -1, NodeNamePattern "", group filter off and SelectedNodeGroup null. SetValue
                // bypasses the CLR setters, so no PropertyChanged is raised from here.
                ResetDependencyObject(this);

                foreach (Portal portal in this.AllPortals)
                {
                    SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
                }

                Refresh(CurrentPortal);
            }));
        }

        /// <summary>
        /// Collects DependencyProperty values held in public static fields and writes each
        /// property's registered default back onto the object with SetValue.
        /// </summary>
        private void ResetDependencyObject(DependencyObject dobj)
        {
            if (dobj == null) return;

            List<FieldInfo> allFields = new List<FieldInfo>();
            Type dobjType = dobj.GetType();
            // DeclaredOnly keeps inherited framework fields out, so properties of WPF base classes
            // are not reset.
            allFields.AddRange(dobjType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly));

            // For this page only its own type is read. For portlet content the walk adds base
            // types while each one implements an interface named like IPortlet. Example: for
            // content A : B : UserControl, where A and B implement IPortlet, fields of A and B are
            // collected and UserControl's are not.
            if (dobj != this)
            {
                for (Type baseType = dobjType.BaseType;
                    baseType != null && baseType.GetInterface(typeof(IPortlet).Name) != null;
                    baseType = baseType.BaseType)
                {
                    allFields.AddRange(baseType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly));
                }
            }


            foreach (FieldInfo field in allFields)
            {
                // Static fields ignore the instance argument. Fields holding anything other than a
                // DependencyProperty give null and are skipped.
                DependencyProperty dp = field.GetValue(dobj) as DependencyProperty;
                if (dp != null)
                {
                    dobj.SetValue(dp, dp.DefaultMetadata.DefaultValue);
                }
            }
        }

        /// <summary>
        /// Does for stored preferences what ResetDependencyObject does for live objects. For each
        /// report type it collects the same static DependencyProperty fields and stores each
        /// default as text under the property's registered name. The method makes no
        /// SavePreferenceToServer call of its own.
        /// </summary>
        private void ResetAllDependencyObject()
        {
            List<ReportInfo> lstReport = ReportListFactory.ReportTitles;
            foreach (ReportInfo s in lstReport)
            {
                Type dobjType = s.ReportType;
                List<FieldInfo> allFields = new List<FieldInfo>();
                allFields.AddRange(dobjType.GetFields(
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly));

                for (Type baseType = dobjType.BaseType;
                    baseType != null && baseType.GetInterface(typeof(IPortlet).Name) != null;
                    baseType = baseType.BaseType)
                {
                    allFields.AddRange(baseType.GetFields(
                        BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly));
                }

                foreach (FieldInfo field in allFields)
                {
                    // GetValue(null) works because only static fields are collected; there is a
                    // report type here but no instance.
                    DependencyProperty dp = field.GetValue(null) as DependencyProperty;
                    if (dp != null)
                    {
                        object actuallyValue = dp.DefaultMetadata.DefaultValue;
                        // A non-null default is stored as its ToString text, so an int default of
                        // 7 becomes "7" and a bool false becomes "False". A null default is stored
                        // as null.
                        if (actuallyValue != null)
                        {
                            PreferUtil.SetValueByName(dobjType, dp.Name, actuallyValue.ToString());
                        }
                        else
                        {
                            PreferUtil.SetValueByName(dobjType, dp.Name, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each portlet, raises ClosingEvent on every non-null private DrillInControl field so
        /// its closing handlers run. Every portlet then returns to PortletStatus.Normal, with or
        /// without content, and the portal restores its layout.
        /// </summary>
        public void ResetPortalToDefaultLayout()
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {

                foreach (Portal portal in this.AllPortals)
                {
                    foreach (Portlet portlet in portal.AllPortlets)
                    {
                        if (portlet.Content != null)
                        {
                            // Private fields declared on base classes are not returned by this
                            // lookup. The check below needs the declared type to be exactly
                            // DrillInControl, so fields typed as a subclass are not matched.
                            FieldInfo[] fieldInfos = portlet.Content.GetType().
                                GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

                            foreach (FieldInfo fieldInfo in fieldInfos)
                            {
                                if (fieldInfo.FieldType == typeof(DrillInControl))
                                {
                                    DrillInControl pcontrol = fieldInfo.GetValue(portlet.Content) as DrillInControl;
                                    if (pcontrol != null)
                                    {
                                        pcontrol.RaiseEvent(new RoutedEventArgs(DrillInControl.ClosingEvent));
                                    }
                                }
                            }
                        }

                        portlet.PortletStatus = PortletStatus.Normal;
                    }

                    portal.ResetLayout();
                }
            }));
        }

        private void Image_Options_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Modal, and unlike the schedule and SRM dialogs it is given no Owner.
            SmtpConfigDialog dlg = new SmtpConfigDialog();
            dlg.ShowDialog();
        }

        private void Image_ScheduleEmail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Image_ScheduleEmail.Focus();

            OpenEmailScheduleConfigurationDialog();
        }

        /// <summary>
        /// Static, so it can be opened without a dashboard instance. ShowDialog blocks until the
        /// window closes.
        /// </summary>
        public static void OpenEmailScheduleConfigurationDialog()
        {
            ScheduleManagerWindow dlg = new ScheduleManagerWindow();
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Looks up a public instance property by name on each content's type and sets it, skipping
        /// null content and types without that property. Because the match is by name, renaming a
        /// portlet property silently stops the value arriving. A missing setter or a mismatched
        /// type makes PropertyInfo.SetValue throw.
        /// </summary>
        private void SetPortletProperty(IEnumerable<Portlet> portlets, string propertyName, object value)
        {
            foreach (Portlet portlet in portlets)
            {
                if (portlet.Content != null)
                {
                    PropertyInfo property = portlet.Content.GetType().GetProperty(propertyName,
                                                        BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.Public);
                    if (property != null)
                    {
                        property.SetValue(portlet.Content, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the filter box's full group list, with no selection, to each IDashboardFilter
        /// portlet. A null sequence is ignored.
        /// </summary>
        private void SetPortletNodeGroups(IEnumerable<Portlet> portlets)
        {
            if (portlets != null)
            {
                foreach (Portlet portlet in portlets)
                {
                    IDashboardFilter df = portlet.Content as IDashboardFilter;
                    if (df != null)
                    {
                        df.AllNodeGroups = this.NodeGroupBox_NodeGroupFilter.Groups;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the box's enabled flag and selected group together in one call to each
        /// IDashboardFilter portlet.
        /// </summary>
        private void SetPortletNodeGroupFilter(IEnumerable<Portlet> portlets)
        {
            if (portlets != null)
            {
                foreach (Portlet portlet in portlets)
                {
                    IDashboardFilter df = portlet.Content as IDashboardFilter;
                    if (df != null)
                    {
                        df.SetNodeGroupFilter(
                            this.NodeGroupBox_NodeGroupFilter.IsFilterEnabled,
                            this.NodeGroupBox_NodeGroupFilter.SelectedGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the global filter settings that have been changed (date range, node groups,
        /// node name pattern and node tier) to the portlets of the given portal, so that
        /// portals created later pick up the current global filters.
        /// </summary>
        public void SynchronizeGlobalFilter(Portal portal)
        {
            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
            // Only filters changed after load are copied; for the others each portlet keeps its
            // own value. No Refresh happens here, so reloading is left to the caller.
            if (_isDateRangeChanged)
            {
                SetPortletProperty(portal.AllPortlets, "DateRange", this.DateRange);
            }
            if (_isNodeGroupChanged)
            {
                SetPortletNodeGroups(portal.AllPortlets);
            }
            if (_isNodeNamePatternChanged)
            {
                SetPortletProperty(portal.AllPortlets, "NodeNamePattern", this.NodeNamePattern);
            }
            if (_isNodeTierChanged)
            {
                SetPortletProperty(portal.AllPortlets, "NodeTier", this.NodeTier);
            }
            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
        }

        /// <summary>
        /// Writes one named text value into the preferences of every report type, then sends
        /// preferences to the server once per call. Callers pass ToString output for non-strings,
        /// so NodeTier -1 arrives as "-1".
        /// </summary>
        public void SaveGlobalFilterToAllPortletsPrefs(string propertyName, string value)
        {
            List<ReportInfo> lstReport = ReportListFactory.ReportTitles;
            foreach (ReportInfo reportInfo in lstReport)
            {
                PreferUtil.SetValueByName(reportInfo.ReportType, propertyName, value);
            }

            PreferUtil.SavePreferenceToServer();
        }

        private void stackPanel_ConfigureSRM_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SRMProbingDialog dialog = new SRMProbingDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowDialog();
        }

        private void Image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Image_Refresh.Focus();

            // Refresh only the current selected portal.

            Portal portal = CurrentPortal;
            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
            // The global groups are reloaded before they are handed to the filter box and the
            // portlets, so the Refresh below sees the current list.
            GlobalBranchFilter_Branch.LoadGlobalNodeGroups();
            NodeGroupBox_NodeGroupFilter.Groups = NodeGroupBox.GlobalGroups;
            SetPortletNodeGroups(portal.AllPortlets);
            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);
            Refresh(portal);
        }

        private void Image_Reset_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Image_Reset.Focus();

            // Clears the main page's report filter text before the resets.
            this.mainPage.TextBox_ReportFilter.Text = null;

            this.ResetAllPortletParametersToDefault();

            // Live objects are reset first; then every report type's stored preferences get the
            // same defaults.
            this.ResetAllDependencyObject();
        }

        private void Image_About_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Image_About.Focus();

            AboutBox aboutBox = new AboutBox();
            // Show is modeless and no reference is kept, so each click opens another About box.
            aboutBox.Show();
        }

        private void Image_DefaultLayout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Image_DefaultLayout.Focus();

            this.ResetPortalToDefaultLayout();
        }

        private void Image_CentralManager_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image_CentralManager.Focus();

            // Only one central manager window is tracked. Closing clears the field so the next
            // click creates a new window; otherwise the open one is set back to normal window
            // state.
            if (this.centralManagerWindow == null)
            {
                centralManagerWindow = new MainWindow();
                centralManagerWindow.Closing += (s, ex) =>
                {
                    centralManagerWindow =null;
                };

                centralManagerWindow.GroupChanged += (s, ex) =>
                {
                    // Group edits in the central manager reload the branches shown by the global
                    // branch filter.
                    GlobalBranchFilter_Branch.LoadBranches();
                };

                centralManagerWindow.Show();
            }
            else
            {
                centralManagerWindow.WindowState = WindowState.Normal;
            }

        }
        /// <summary>
        /// Write-only switch for all global filter controls and the reset button together; refresh,
        /// layout and the other buttons are unaffected.
        /// </summary>
        public bool IsGlobalFilterEnabled
        {
            set
            {
                this.GlobalBranchFilter_Branch.IsEnabled = value;
                this.ComboBox_DateRange.IsEnabled = value;
                this.NodeGroupBox_NodeGroupFilter.IsEnabled = value;
                this.nodeNamePatternBox_NodeNamePattern.IsEnabled = value;
                this.nodeTierBox_NodeTier.IsEnabled = value;
                this.Image_Reset.IsEnabled = value;
            }
        }

        /// <summary>
        /// Reloads the node group list for the chosen branch while portlet updates are disabled,
        /// then stores the branch's text for every report type. The method does not call Refresh
        /// itself.
        /// </summary>
        private void GlobalBranchFilter_Branch_BranchFilterChanged(object sender, EventArgs e)
        {
            UIBranchParameter uiBranchParameter = GlobalBranchFilter_Branch.CurrentBranchParameter;

            Portal portal = CurrentPortal;

            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", true);
            
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(uiBranchParameter);

            SetPortletProperty(portal.AllPortlets, "IsUpdateViewDisabled", false);

            SaveGlobalFilterToAllPortletsPrefs("BranchParameter", uiBranchParameter.ToString());
        }
        /// <summary>
        /// Null while no central manager window is open; set and cleared only in
        /// Image_CentralManager_MouseLeftButtonDown.
        /// </summary>
        private CentralManager.MainWindow centralManagerWindow;

    }
}
