/*
 * Keeps the central manager's main window in step with branch data from ServiceManager.ASDB, and
 * exports that data to files in a chosen folder or imports it back. Two BackgroundWorkers share
 * one fetch routine, bg_DoWork, which packs branch sites, groups, service status, settings and
 * license into a five-item list. bg_RunWorkerCompleted unpacks that list on the UI thread and
 * merges it into the bound collections by ID. A 30-second DispatcherTimer starts automatic
 * refreshes and the Refresh command starts manual ones, and neither starts while either worker is
 * busy. Export and import run on a per-call worker behind a modal splash, after a folder dialog
 * that reopens until a usable folder is chosen or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.CentralManager.Windows;
using ObmeLix.UI.CentralManager.Controls;
using System.Timers;

namespace ObmeLix.UI.CentralManager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields
        /// <summary>
        /// Name of the serialized GDBInfo XML file. Export writes it and import reads it; both
        /// folder checks combine it with the chosen folder.
        /// </summary>
        private static string ExportConfigFileName = "GlobalDashboardInfo.xml";
        /// <summary>
        /// Name of the plain-text contact listing written on export. Import never reads this file;
        /// its name only appears in the import success message.
        /// </summary>
        private static string ExportContactFileName = "BranchContactInfo.txt";
        /// <summary>
        /// Created in the constructor with a 30-second interval, started at the end of This_Loaded
        /// and stopped when the window closes.
        /// </summary>
        private DispatcherTimer timer = null;
        // Keep the background worker to refresh branches data
        private BackgroundWorker bgAutoRefresh = null;
        /// <summary>
        /// Runs the same bg_DoWork and bg_RunWorkerCompleted as bgAutoRefresh.
        /// bg_RunWorkerCompleted compares the sender with this field to tell a manual refresh from
        /// an automatic one.
        /// </summary>
        private BackgroundWorker bgManualRefresh = null;
        /// <summary>
        /// Set only for the first window loaded in the process. It is shown modally in This_Loaded,
        /// then closed and cleared by the first completed refresh.
        /// </summary>
        private WndSplash splashWindow = null;
        /// <summary>
        /// License cached between refreshes. bg_DoWork fills it on the first fetch and replaces it
        /// only on a manual refresh, so automatic refreshes every 30 seconds reuse it.
        /// </summary>
        private LicenseInformation staticLicenseInformation;
        /// <summary>
        /// Set on the UI thread just before bgManualRefresh starts, then read and cleared inside
        /// bg_DoWork. A fetch that starts with this flag set pulls a fresh license.
        /// </summary>
        private bool manualRefresh = false;
        /// <summary>
        /// Static, so it holds for every MainWindow in the process: the loading splash appears only
        /// for the first window that loads.
        /// </summary>
        private static bool isDataLoaded = false;
        /// <summary>
        /// Allows the default branch selection to be tried once. SetDefaultBranchSiteAtStartup
        /// clears it on its first pass that finds nothing selected.
        /// </summary>
        private bool isFirstTimeLoaded = true;

        private WindowHelpHandler windowHelpHandler;

        /// <summary>
        /// Raised with this window as sender when the group view or the all-branches view reports a
        /// group change; the original event args are passed through.
        /// </summary>
        public event EventHandler GroupChanged;
        #endregion

        #region Business DP & Fields

        /// <summary>
        /// Two-way by default, so a binding on it writes the selected branch back here without
        /// naming a mode.
        /// </summary>
        public static readonly DependencyProperty SelectedUIBranchSiteProperty =
            DependencyProperty.Register(
            "SelectedUIBranchSite",
            typeof(UIBranchSiteItem),
            typeof(MainWindow),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public UIBranchSiteItem SelectedUIBranchSite
        {
            get { return (UIBranchSiteItem)GetValue(SelectedUIBranchSiteProperty); }
            set { SetValue(SelectedUIBranchSiteProperty, value); }
        }

        /// <summary>
        /// Groups built from BranchGroup data. UpdateBranchGroups adds, updates and removes items
        /// in this collection by ID rather than assigning a new collection.
        /// </summary>
        public static readonly DependencyProperty UIBranchGroupsProperty =
            DependencyProperty.Register(
            "UIBranchGroups",
            typeof(CMCollection<UIBranchGroupItem>),
            typeof(MainWindow),
            new FrameworkPropertyMetadata(new CMCollection<UIBranchGroupItem>(),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public CMCollection<UIBranchGroupItem> UIBranchGroups
        {
            get { return (CMCollection<UIBranchGroupItem>)GetValue(UIBranchGroupsProperty); }
            set { SetValue(UIBranchGroupsProperty, value); }
        }
        /// <summary>
        /// UpdateBranchSites merges each fetch into this collection by ID, so an existing item
        /// object is updated in place instead of being replaced.
        /// </summary>
        public static readonly DependencyProperty UIBranchSitesProperty =
            DependencyProperty.Register(
            "UIBranchSites",
            typeof(CMCollection<UIBranchSiteItem>),
            typeof(MainWindow),
            new FrameworkPropertyMetadata(new CMCollection<UIBranchSiteItem>(),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        // Keep all of branch sites.
        public CMCollection<UIBranchSiteItem> UIBranchSites
        {
            get { return (CMCollection<UIBranchSiteItem>)GetValue(UIBranchSitesProperty); }
            set { SetValue(UIBranchSitesProperty, value); }
        }

        /// <summary>
        /// Starts Visible. The two view buttons set this property and LogViewVisibility to opposite
        /// values, so only one panel shows at a time.
        /// </summary>
        public static readonly DependencyProperty BranchSiteManagerVisibilityProperty =
            DependencyProperty.Register(
            "BranchSiteManagerVisibility",
            typeof(Visibility),
            typeof(MainWindow),
            new PropertyMetadata(Visibility.Visible)
            );

        public Visibility BranchSiteManagerVisibility
        {
            get { return (Visibility)GetValue(BranchSiteManagerVisibilityProperty); }
            set { SetValue(BranchSiteManagerVisibilityProperty, value); }
        }

        /// <summary>
        /// Starts Hidden; it is switched together with BranchSiteManagerVisibility.
        /// </summary>
        public static readonly DependencyProperty LogViewVisibilityProperty =
            DependencyProperty.Register(
            "LogViewVisibility",
            typeof(Visibility),
            typeof(MainWindow),
            new PropertyMetadata(Visibility.Hidden)
            );

        public Visibility LogViewVisibility
        {
            get { return (Visibility)GetValue(LogViewVisibilityProperty); }
            set { SetValue(LogViewVisibilityProperty, value); }
        }

        #endregion

        #region Routed Commands
        /// <summary>
        /// Bound in the constructor to OnRefreshExecute, which starts a manual refresh.
        /// </summary>
        public static RoutedCommand CommandRefresh = new RoutedCommand();
        #endregion

        #region Constructor
        public MainWindow()
        {
            InitializeComponent();
            ServiceManager.SetDialogBoxOwner(this);
            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_CentralManager);

            CommandBindings.Add(new CommandBinding(CommandRefresh, OnRefreshExecute));

            // Both workers share the fetch and completion handlers and differ only in identity.
            // bg_RunWorkerCompleted uses that identity to pass isManual to the error check.
            // timer_Tick and OnRefreshExecute test both workers, so at most one fetch runs at a
            // time.
            bgAutoRefresh = new BackgroundWorker();
            bgAutoRefresh.DoWork += bg_DoWork;
            bgAutoRefresh.RunWorkerCompleted += bg_RunWorkerCompleted;

            bgManualRefresh = new BackgroundWorker();
            bgManualRefresh.DoWork += bg_DoWork;
            bgManualRefresh.RunWorkerCompleted += bg_RunWorkerCompleted;

            this.timer = new DispatcherTimer();
            // Every 30 seconds timer_Tick tries to start an automatic refresh.
            this.timer.Interval = new TimeSpan(0, 0, 30);
            this.timer.Tick += new EventHandler(timer_Tick);
        }
        #endregion

        #region Timer Tick

        // When timer tick to refresh the data.
        void timer_Tick(object sender, EventArgs e)
        {
            // A tick that finds either worker busy is dropped, not queued; the next try comes 30
            // seconds later. Example: a manual refresh that takes 40 seconds causes one tick to be
            // skipped.
            if (!bgManualRefresh.IsBusy && !bgAutoRefresh.IsBusy)
            {
                bgAutoRefresh.RunWorkerAsync();
            }
        }

        #endregion

        #region Refresh UI

        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The error check is told whether this was the manual worker. The merge runs only when
            // the check returns true, but the splash handling below runs either way.
            BackgroundWorker bg = sender as BackgroundWorker;
            bool isManual = bg == this.bgManualRefresh;

            if (ErrorReporter.CheckWorkerResult(e, isManual))
            {
                // IsNotifyNow stays cleared on both collections for the whole merge and the
                // default selection, and is set again only after both finish.
                UIBranchSites.IsNotifyNow = false;
                UIBranchGroups.IsNotifyNow = false;


                // The list must be exactly the five items bg_DoWork adds, in its order: sites,
                // groups, status, settings, license. Any other shape skips the merge but still
                // restores IsNotifyNow and still runs the default selection.
                IList resultData = e.Result as IList;
                if (resultData != null && resultData.Count == 5)
                {
                    UpdateBranchSites(resultData[0] as BranchSite[], resultData[3] as BranchSettingEntry[]);
                    UpdateBranchGroups(resultData[1] as BranchGroup[]);
                    UpdateLicenseStaus(resultData[4] as LicenseInformation);
                    // The status is boxed in the list, so the cast to a nullable gives null only
                    // when the slot isn't a ServiceStatus. In that case the summary keeps its old
                    // status and server name.
                    ServiceStatus? status = resultData[2] as ServiceStatus?;
                    if (status.HasValue)
                    {
                        SyncServiceView_Summary.ServiceStatus = status.Value;
                        SyncServiceView_Summary.CentralServerName = ServiceManager.PrimaryServerName;
                    }
                }

                // Default select the first branch site.
                SetDefaultBranchSiteAtStartup();
                UIBranchSites.IsNotifyNow = true;
                UIBranchGroups.IsNotifyNow = true;
            }

            if (splashWindow != null)
            {
                if (splashWindow.IsLoaded)
                {
                    splashWindow.Close();
                }
                else
                {
                    // The modal splash has not raised Loaded yet, so it is closed once it has.
                    WndSplash pendingSplash = splashWindow;
                    pendingSplash.Loaded += (s, args) => pendingSplash.Close();
                }
                // Cleared in both branches, so later completions skip this block. The deferred
                // close uses the local pendingSplash rather than this field.
                splashWindow = null;
            }

        }

        // Update the branch to visiable or invisiable according to license information.
        private void UpdateLicenseStaus(LicenseInformation info)
        {
            // A null info leaves every site's IsLicensed value as it was.
            if (info == null)
            {
                return;
            }
            // A site is licensed only when the license is not expired and LicensedBranches
            // contains the site's Name; matching is by name, not ID. A null LicensedBranches
            // unlicenses every site. Example: an unexpired license listing A and B marks site C
            // unlicensed.
            foreach (UIBranchSiteItem site in UIBranchSites)
            {
                // HasValidLicense.
                site.IsLicensed = !info.IsExpired
                    && (info.LicensedBranches != null
                    && info.LicensedBranches.Contains(site.Name));
            }
        }

        // Update all branch sites.
        private void UpdateBranchSites(BranchSite[] sites, BranchSettingEntry[] settings)
        {
            // Building an item needs both arrays, so if either is null nothing is added, updated
            // or removed.
            if (sites == null || settings == null)
            {
                return;
            }
            foreach (BranchSite site in sites)
            {
                if (site == null)
                {
                    continue;
                }
                // Each site needs its setting entry, matched by BranchID. A site with no entry, or
                // with a null Setting, is neither added nor updated.
                BranchSettingEntry settingEntry = settings.Where(e => e.BranchID == site.ID).FirstOrDefault();
                if (settingEntry == null || settingEntry.Setting == null)
                {
                    continue;
                }
                // Matching is by ID, so a renamed site updates its existing item instead of
                // producing a second one.
                UIBranchSiteItem uiSite = UIBranchSites.Where(item => item.ID == site.ID).FirstOrDefault();
                if (uiSite != null)
                {
                    // Update existing UIBranchSite.
                    uiSite.UpdateData(site, settingEntry.Setting);
                }
                else
                {
                    // Add new UIBranchSite.
                    UIBranchSites.Add(new UIBranchSiteItem(site, settingEntry.Setting));
                }
            }
            // To remove removed ones.
            if (UIBranchSites.Count() > sites.Length)
            {
                // Removal runs only when the collection holds more items than the fetch returned
                // sites. Example: items {1,2,3} and fetched {1,2,4}. ID 4 is added first, giving
                // four items against three sites, so ID 3 is found missing and removed. Sites
                // skipped for lacking settings still count in sites.Length, and their IDs stay in
                // the keep list.
                List<UIBranchSiteItem> listDelete = new List<UIBranchSiteItem>();
                IEnumerable<long> branchSiteIDs = sites.Select(site => site.ID).Distinct();
                foreach (UIBranchSiteItem uiBranchSite in UIBranchSites)
                {
                    if (!branchSiteIDs.Contains(uiBranchSite.ID))
                    {
                        listDelete.Add(uiBranchSite);
                    }
                }

                // Items are collected first and removed afterwards, because removing from
                // UIBranchSites inside its own foreach would invalidate the enumerator.
                foreach (UIBranchSiteItem delObj in listDelete)
                {
                    UIBranchSites.Remove(delObj);
                }
            }

            UIBranchSites.OrderBy(uiSite => uiSite.ServerName);
        }

        // Update all branch groups.
        private void UpdateBranchGroups(BranchGroup[] groups)
        {
            // A null array leaves the groups unchanged.
            if (groups == null)
            {
                return;
            }
            foreach (BranchGroup branchGroup in groups)
            {
                // Every existing item with this ID is synced, so duplicate IDs in the collection
                // are all updated. A new item is added only when no item matches.
                IEnumerable<UIBranchGroupItem> uiItems = UIBranchGroups.Where(uiGroup => uiGroup.ID == branchGroup.ID);
                if (uiItems.Count() > 0)
                {
                    foreach (UIBranchGroupItem item in uiItems)
                    {
                        item.SyncFromBranchGroup(branchGroup);
                    }
                }
                else
                {
                    UIBranchGroups.Add(new UIBranchGroupItem(branchGroup));
                }
            }

            // To remove removed ones.
            if (UIBranchGroups.Count() > groups.Length)
            {
                // Same removal rule as for sites: it runs only when the collection has more items
                // than the fetched array, and it removes only items whose ID is not in that array.
                List<UIBranchGroupItem> listDelete = new List<UIBranchGroupItem>();
                IEnumerable<long> branchGroupIDs = groups.Select(grp => grp.ID).Distinct();
                foreach (UIBranchGroupItem uiBranchGroup in UIBranchGroups)
                {
                    if (!branchGroupIDs.Contains(uiBranchGroup.ID))
                    {
                        listDelete.Add(uiBranchGroup);
                    }
                }

                // Removal happens outside the enumeration of UIBranchGroups for the same reason as
                // with the sites.
                foreach (UIBranchGroupItem delObj in listDelete)
                {
                    UIBranchGroups.Remove(delObj);
                }
            }
            UIBranchGroups.OrderBy(uiGroup => uiGroup.Name);
        }

        /// <summary>
        /// At the first time the main UI is loaded, we need to default 
        /// select the first branch site to make panels to be displayed.
        /// </summary>
        private void SetDefaultBranchSiteAtStartup()
        {
            // Called after every merge but acts only once, on the first pass that finds nothing
            // selected. The flag is cleared even when the list is empty, so if the first fetch has
            // no sites, no default is selected later.
            if (this.SelectedUIBranchSite == null && isFirstTimeLoaded)
            {
                if (this.UIBranchSites != null && this.UIBranchSites.Count > 0)
                {
                    // The first item is handed to the all-branches view rather than written to
                    // SelectedUIBranchSite here.
                    BranchSiteView_AllBranchSite.SelectedBranchSite = this.UIBranchSites.ElementAt(0);
                }
                isFirstTimeLoaded = false;
            }
        }
        #endregion

        #region Background Worker Methods
        /// <summary>
        /// Runs on a worker thread and only reads from ServiceManager.ASDB. Its results go back in
        /// e.Result rather than into the bound collections. An exception from any call ends the
        /// fetch, and BackgroundWorker passes it to bg_RunWorkerCompleted in e.Error.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            IList resultData = new ArrayList();
            BranchSite[] sites = ServiceManager.ASDB.GetBranchSitesEx(true);
            BranchGroup[] groups = ServiceManager.ASDB.GetBranchGroupsEx(GetBranchFlag.GetAll);
            ServiceStatus status = ServiceManager.ASDB.GetCentralServiceStatus();
            BranchSettingEntry[] settings = ServiceManager.ASDB.GetAllBranchSetting();
            LicenseInformation lic = null;
            // Example: after a manual refresh fetches license L, every later tick reuses L until
            // the next manual refresh.
            if (manualRefresh)
            {
                //only when manual refresh the license will be refreshed when the service information page shown
                lic = ServiceManager.ASDB.GetLicenseInformation();
                staticLicenseInformation = lic;
                // Cleared here, on the worker thread, so only this one fetch refreshes the
                // license.
                manualRefresh = false;
            }
            else
            {
                if (staticLicenseInformation == null)
                {
                    staticLicenseInformation = ServiceManager.ASDB.GetLicenseInformation();
                }
                lic = staticLicenseInformation;
            }
            // The order of these five adds is the index layout that bg_RunWorkerCompleted reads: 0
            // sites, 1 groups, 2 status, 3 settings, 4 license.
            resultData.Add(sites);
            resultData.Add(groups);
            resultData.Add(status);
            resultData.Add(settings);
            resultData.Add(lic);
            e.Result = resultData;
        }
        #endregion

        #region Event handlers

        private void Button_BranchSiteManager_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the button of the panel that is already visible does nothing.
            if (BranchSiteManagerVisibility != Visibility.Visible)
            {
                BranchSiteManagerVisibility = Visibility.Visible;
                LogViewVisibility = Visibility.Hidden;
            }
        }

        private void Button_LogView_Click(object sender, RoutedEventArgs e)
        {
            if (LogViewVisibility != Visibility.Visible)
            {
                LogViewVisibility = Visibility.Visible;
                BranchSiteManagerVisibility = Visibility.Hidden;
            }
        }

        private void Button_AdvancedSetting_Click(object sender, RoutedEventArgs e)
        {
            // The owner comes from Configuration.MainWindow, which This_Loaded sets.
            WndAdvancedSetting wnd = new WndAdvancedSetting();
            wnd.Owner = Configuration.MainWindow;
            wnd.ShowDialog();
        }

        private void OnRefreshExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Ignored while either worker runs. manualRefresh is set before RunWorkerAsync because
            // bg_DoWork reads it on the worker thread.
            if (!bgAutoRefresh.IsBusy && !bgManualRefresh.IsBusy)
            {
                manualRefresh = true;
                bgManualRefresh.RunWorkerAsync();
            }
        }
        private void OnQueryRefreshCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled; a request made while a fetch runs is dropped by OnRefreshExecute.
            e.CanExecute = true;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            //because the sub window's owner need this information
            Configuration.MainWindow = this;
            // When the branch grid is shorter than the detail panel's desired height plus 150,
            // both rows get equal star shares. Example: an actual height of 500 with a desired
            // height of 400 gives 500 < 550, so the rows split 1:1.
            if (gridBranches.ActualHeight < this.siteDetail.DesiredSize.Height + 150)
            {
                gridBranches.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                gridBranches.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            }
            // Only the first window in the process gets the splash; the static flag is set here,
            // before any data has arrived.
            if (!MainWindow.isDataLoaded)
            {
                splashWindow = new WndSplash();
                splashWindow.Text = WPFDashboard.PromptText_LoadingData;
                splashWindow.Title = Resource.WPFCentralManager.CentralManager;
                splashWindow.Owner = this;
                MainWindow.isDataLoaded = true;
            }
            // Started before ShowDialog, because ShowDialog blocks until the splash closes and
            // only the completion handler closes it. The timer starts after that, so the first
            // tick comes 30 seconds after loading finishes.
            bgAutoRefresh.RunWorkerAsync();
            if (splashWindow != null)
            {
                splashWindow.ShowDialog();
            }
            timer.Start();
        }


        #endregion

        #region Events

        private void This_Closed(object sender, EventArgs e)
        {
            // Stops automatic refreshes once the window has closed and detaches the tick handler
            // from the timer.
            this.timer.Stop();
            this.timer.Tick -= new System.EventHandler(this.timer_Tick);
        }
        private void BranchSiteGroupView_GroupChanged(object sender, EventArgs e)
        {
            // Relays the child view's event; if nothing is subscribed, nothing is raised.
            if (GroupChanged != null)
            {
                GroupChanged(this, e);
            }
        }

        /// <summary>
        /// Relays the add-group event from the all-branches view as GroupChanged.
        /// </summary>
        private void BranchSiteView_AllBranchSite_AddGroup(object sender, EventArgs e)
        {
            if (GroupChanged != null)
            {
                GroupChanged(this, e);
            }
        }

        private void Button_ExportBranch_Click(object sender, RoutedEventArgs e)
        {
            // Checked before the folder dialog opens. An empty branch list, or a failing service
            // call, stops the export with an error and no dialog appears.
            if (!IsExportBranchExist())
            {
                ErrorReporter.ReportError(Resource.WPFCentralManager.ErrorMessage_NoBranch_To_Export);
                return;
            }
            System.Windows.Forms.FolderBrowserDialog fdDialog = new System.Windows.Forms.FolderBrowserDialog();
            fdDialog.Description = Resource.WPFCentralManager.Browse_ExportFolder_Description;
            fdDialog.RootFolder = Environment.SpecialFolder.MyComputer;

            System.Windows.Forms.DialogResult result = fdDialog.ShowDialog();
            // Each OK on an unusable folder reopens the dialog, and Cancel ends the loop. A usable
            // folder starts the export once and breaks out.
            while (result == System.Windows.Forms.DialogResult.OK)
            {
                // This check may delete existing export files after the user confirms.
                if (IsExportFolderValid(fdDialog.SelectedPath))
                {
                    string fileConfigFullPath = Path.Combine(fdDialog.SelectedPath, ExportConfigFileName);
                    string fileContactFullPath = Path.Combine(fdDialog.SelectedPath, ExportContactFileName);
                    ExportImportParameter exportFileStruct = new ExportImportParameter();
                    exportFileStruct.isExport = true;
                    exportFileStruct.fullConfigFilePath = fileConfigFullPath;
                    exportFileStruct.fullContactFilePath = fileContactFullPath;
                    this.ExportImportGDBInfo(exportFileStruct);
                    break;
                }
                result = fdDialog.ShowDialog();
            }
        }

        private void Button_ImportBranch_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fdDialog = new System.Windows.Forms.FolderBrowserDialog();
            fdDialog.Description = Resource.WPFCentralManager.Browse_ImportFolder_Description;
            fdDialog.RootFolder = Environment.SpecialFolder.MyComputer;

            // OK on a folder without the config file reopens the dialog, and Cancel ends the loop.
            System.Windows.Forms.DialogResult result = fdDialog.ShowDialog();
            while (result == System.Windows.Forms.DialogResult.OK)
            {
                if (IsImportFolderValid(fdDialog.SelectedPath))
                {
                    string fileConfigFullPath = Path.Combine(fdDialog.SelectedPath, ExportConfigFileName);
                    GDBInfo gdbInfo = new GDBInfo();
                    try
                    {
                        try
                        {
                            // Reading the file has its own try, so a missing or malformed file
                            // gets a message naming the file. The continue statement returns to
                            // the loop test with the new dialog result.
                            gdbInfo = (GDBInfo)Helper.DeserilizeAnObject(gdbInfo.GetType(), fileConfigFullPath);
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.WriteLog("DeserilizeAnObject() exception: " + ex.Message, LogLevel.ERROR);
                            ErrorReporter.ReportError(string.Format(Resource.WPFCentralManager.ErrorMessage_File_Not_Usable, ExportConfigFileName));
                            result = fdDialog.ShowDialog();
                            continue;
                        }
                        //find duplicate groups
                        BranchGroup[] existedGroups = ServiceManager.ASDB.GetBranchGroupsEx(GetBranchFlag.GetAll);
                        // Duplicates are matched by exact, case-sensitive name against the
                        // existing data. The resulting arrays hold the existing entries and travel
                        // to the service inside gdbInfo.
                        gdbInfo.duplicateGroups = FindDuplicateGroups(gdbInfo.groups, existedGroups);

                        //find duplicate branches
                        BranchSite[] existedBranches = ServiceManager.ASDB.GetBranchSitesEx(false);
                        gdbInfo.duplicateBranches = FindDuplicateBranches(gdbInfo.sites, existedBranches);

                        // Only duplicate branches prompt the user; duplicate groups are recorded
                        // without asking. With no duplicate branches this prompt is skipped and
                        // isOverwrite is not touched.
                        if (gdbInfo.duplicateBranches.Length > 0)
                        {
                            StringBuilder sbDuplicateBranches = new StringBuilder();
                            //default message as 1 branch should be displayed
                            sbDuplicateBranches.Append(gdbInfo.duplicateBranches.Length > 1 ? Resource.WPFCentralManager.ErrorMessage_DuplicateBranches : Resource.WPFCentralManager.ErrorMessage_DuplicateBranch);
                            // The names listed come from the existing branches, one per line under
                            // the heading.
                            foreach (BranchSite site in gdbInfo.duplicateBranches)
                            {
                                sbDuplicateBranches.AppendLine();
                                sbDuplicateBranches.Append(site.Name);
                            }
                            MessageBoxResult resultImport = this.ShowMessageBox(sbDuplicateBranches.ToString(), Resource.WPFCentralManager.MessageBox_CaptionConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
                            if (resultImport == MessageBoxResult.No)
                            {
                                gdbInfo.isOverwrite = false;
                            }
                            else
                            {
                                gdbInfo.isOverwrite = true;
                            }
                        }
                        // The import goes ahead when at least one imported branch is new or the
                        // user allowed overwrite. Example: 3 imported, 1 duplicate, answer No
                        // gives 1 < 3, so the import runs. If all 3 are duplicates and the answer
                        // is No, the no-branch message appears instead.
                        if (gdbInfo.duplicateBranches.Length < gdbInfo.sites.Length || gdbInfo.isOverwrite)
                        {
                            ExportImportParameter exportFileStruct = new ExportImportParameter();
                            exportFileStruct.isExport = false;
                            exportFileStruct.gDBInfo = gdbInfo;
                            this.ExportImportGDBInfo(exportFileStruct);
                        }
                        else 
                        {
                            ShowMessageBox(Resource.WPFCentralManager.Message_NoBranch_To_Import, Resource.WPFCentralManager.MessageBox_CaptionInformation, MessageBoxButton.OK, MessageBoxImage.Information); 
                        }
                    }
                    catch (Exception ex)
                    {
                        // Service or other failures after the file is read are also logged and
                        // reported, and the dialog reopens.
                        Logger.Current.WriteLog("Button_ImportBranch_Click() exception: " + ex.Message, LogLevel.ERROR);
                        ErrorReporter.ReportError(Resource.WPFCentralManager.Import_GDBInfo_Fail);
                        result = fdDialog.ShowDialog();
                        continue;
                    }
                    // Reached once an import has started or the no-branch message has been shown;
                    // either one ends the dialog loop.
                    break;
                }
                result = fdDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Runs one export or import on a new BackgroundWorker while a modal splash blocks the
        /// window. RunWorkerAsync comes before ShowDialog because ShowDialog returns only after the
        /// completion handler closes the splash.
        /// </summary>
        private void ExportImportGDBInfo(ExportImportParameter exportImportParameter)
        {
            BackgroundWorker bgExportImportGDBInfo = new BackgroundWorker();
            WndSplash splash = new WndSplash();
            splash.Owner = Configuration.MainWindow;
            if (exportImportParameter.isExport)
            {
                splash.Title = Resource.WPFCentralManager.Message_ExportingGDBTitle;
                splash.Text = Resource.WPFCentralManager.Message_ExportingGDBText;
            }
            else
            {
                splash.Title = Resource.WPFCentralManager.Message_ImportingGDBTitle;
                splash.Text = Resource.WPFCentralManager.Message_ImportingGDBText;
            }

            bgExportImportGDBInfo.DoWork += (s, ex) =>
                {
                    ExportImportResult exportImportResult = new ExportImportResult();
                    // Success is assumed and cleared by any exception below, so the completion
                    // handler sees a single flag for every kind of failure.
                    exportImportResult.isSuccess = true;
                    try
                    {
                        ExportImportParameter exportImportStruct = (ExportImportParameter)ex.Argument;
                        exportImportResult.isExport = exportImportStruct.isExport;
                        if (exportImportParameter.isExport)
                        {
                            //create GDB information
                            GDBInfo gdbInfo = new GDBInfo();
                            BranchSite[] branchSites = ServiceManager.ASDB.GetBranchSitesEx(true);
                            //find and mark the localBranchID
                            //write text to BranchContactInfo.txt
                            FileStream fileStream = null;
                            StreamWriter streamWriter = null;
                            try
                            {
                                // FileMode.Create truncates any file of that name;
                                // IsExportFolderValid has already asked before replacing one.
                                fileStream = new FileStream(exportImportStruct.fullContactFilePath, FileMode.Create);
                                streamWriter = new StreamWriter(fileStream);
                                streamWriter.WriteLine(Resource.WPFCentralManager.Message_Branch_ContactInfo);
                                // Entries are numbered from #1 in the order the service returned
                                // the sites, each one preceded by a blank line.
                                int counter = 1;
                                foreach (BranchSite site in branchSites)
                                {
                                    // localBranchID comes from the site whose server name equals
                                    // PrimaryServerName, ignoring case. If several sites match,
                                    // the last one wins; if none match, it is not set.
                                    if (string.Compare(ServiceManager.PrimaryServerName, site.ServerName, true) == 0)
                                    {
                                        gdbInfo.localBranchID = site.ID;
                                    }
                                    streamWriter.WriteLine();
                                    streamWriter.WriteLine(string.Format("#{0}", counter));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_BranchName, site.Name));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_Description, site.Description));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_Location, site.Location));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_Contact, site.Contact));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_Email, site.Email));
                                    streamWriter.WriteLine(string.Format("{0} {1}", Resource.WPFCentralManager.Header_Detail_Comment, site.Comments));
                                    counter++;
                                }
                            }
                            catch (Exception exp)
                            {
                                Logger.Current.WriteLog("WriteTextToFile() exception: " + exp.Message, LogLevel.ERROR);
                                throw exp;
                            }
                            finally
                            {
                                // The writer is closed before the stream it wraps, and each is
                                // closed only if it was created.
                                if (streamWriter != null)
                                {
                                    streamWriter.Close();
                                }
                                if (fileStream != null)
                                {
                                    fileStream.Close();
                                }
                            }
                            //write xml to GlobalDashboardInfo.xml
                            BranchGroup[] branchGroups = ServiceManager.ASDB.GetBranchGroupsEx(GetBranchFlag.GetAll);
                            BranchSettingEntry[] branchSettings = ServiceManager.ASDB.GetAllBranchSetting();
                            gdbInfo.sites = branchSites;
                            gdbInfo.groups = branchGroups;
                            gdbInfo.settings = branchSettings;
                            Helper.SerilizeAnObject(gdbInfo, exportImportStruct.fullConfigFilePath);
                        }
                        else
                        {
                            // Import sends the whole GDBInfo, including the duplicate lists and
                            // the overwrite choice, to the service in one call.
                            ServiceManager.ASDB.ImportGDBInfo(exportImportParameter.gDBInfo);
                        }
                    }
                    catch (Exception exp)
                    {
                        Logger.Current.WriteLog("ExportImportGDBInfo() exception: " + exp.Message, LogLevel.ERROR);
                        exportImportResult.isSuccess = false;
                    }
                    ex.Result = exportImportResult;
                };
            bgExportImportGDBInfo.RunWorkerCompleted += (s, ex) =>
                {
                    // Closing the splash releases the ShowDialog call in ExportImportGDBInfo.
                    splash.Close();
                    ExportImportResult exportImportResult = ex.Result as ExportImportResult;
                    if (exportImportResult.isSuccess)
                    {
                        if (exportImportResult.isExport)
                        {
                            ShowMessageBox(Resource.WPFCentralManager.Export_GDBInfo_Success, Resource.WPFCentralManager.MessageBox_CaptionInformation, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            // The import success text is formatted with the contact file name.
                            ShowMessageBox(string.Format(Resource.WPFCentralManager.Import_GDBInfo_Success, ExportContactFileName), Resource.WPFCentralManager.MessageBox_CaptionInformation, MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        if (exportImportResult.isExport)
                        {
                            ErrorReporter.ReportError(Resource.WPFCentralManager.Export_GDBInfo_Fail);
                        }
                        else
                        {
                            ErrorReporter.ReportError(Resource.WPFCentralManager.Import_GDBInfo_Fail);
                        }
                    }
                };
            bgExportImportGDBInfo.RunWorkerAsync(exportImportParameter);
            splash.ShowDialog();
        }

        /// <summary>
        /// Nested loops compare every imported name with every existing name using a case-sensitive
        /// compare, and each match adds the existing branch. One imported name matching two
        /// existing branches adds both. Example: imported {A,B} against existing {B,C} returns [B].
        /// </summary>
        private BranchSite[] FindDuplicateBranches(BranchSite[] importedBranches, BranchSite[] existedBranches)
        {
            List<BranchSite> duplicateBranches = new List<BranchSite>();
            foreach (BranchSite importedBranch in importedBranches)
            {
                foreach (BranchSite existedBranch in existedBranches)
                {
                    if (string.Compare(importedBranch.Name, existedBranch.Name) == 0)
                    {
                        duplicateBranches.Add(existedBranch);
                    }
                }
            }
            return duplicateBranches.ToArray();
        }

        /// <summary>
        /// Uses the same name matching as FindDuplicateBranches, applied to groups.
        /// </summary>
        private BranchGroup[] FindDuplicateGroups(BranchGroup[] importedGroups, BranchGroup[] existedGroups)
        {
            List<BranchGroup> duplicateGroups = new List<BranchGroup>();
            foreach (BranchGroup importedGroup in importedGroups)
            {
                foreach (BranchGroup existedGroup in existedGroups)
                {
                    if (string.Compare(importedGroup.Name, existedGroup.Name) == 0)
                    {
                        duplicateGroups.Add(existedGroup);
                    }
                }
            }
            return duplicateGroups.ToArray();
        }

        /// <summary>
        /// Returns false for an empty list and also when the service call throws, after logging the
        /// exception; the caller shows the same error for both.
        /// </summary>
        private bool IsExportBranchExist()
        {
            try
            {
                BranchSite[] siteExports = ServiceManager.ASDB.GetBranchSitesEx(true);
                if (siteExports.Length <= 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Current.WriteLog("IsExportBranchExist() exception: " + ex.Message, LogLevel.ERROR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the folder and proves it can be written. Each existing target file is deleted
        /// only after the user answers Yes, then both files are created empty and closed at once. A
        /// No on either file returns false without an error, which reopens the folder dialog. Any
        /// IO error is logged and reported.
        /// </summary>
        private bool IsExportFolderValid(string folderName)
        {
            string fileConfigFullPath = Path.Combine(folderName, ExportConfigFileName);
            string fileContactFullPath = Path.Combine(folderName, ExportContactFileName);
            FileStream configFileStream = null;
            FileStream contactFileStream = null;
            try
            {
                // The config file is handled first, so a No on it means the contact file is never
                // asked about.
                if (!IsFileExist(fileConfigFullPath))
                {
                    return false;
                }
                if (!IsFileExist(fileContactFullPath))
                {
                    return false;
                }
                configFileStream = File.Create(fileConfigFullPath);
                contactFileStream = File.Create(fileContactFullPath);
            }
            catch (Exception exp)
            {
                Logger.Current.WriteLog("IsExportFolderValid() exception: " + exp.Message, LogLevel.ERROR);
                ErrorReporter.ReportError(Resource.WPFCentralManager.ErrorMessage_Folder_Not_Usable);
                return false;
            }
            finally
            {
                if (configFileStream != null)
                {
                    configFileStream.Close();
                }
                if (contactFileStream != null)
                {
                    contactFileStream.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the path may be used: either no file is there, or the user agreed and
        /// the file was deleted. A No returns false and leaves the file in place.
        /// </summary>
        private bool IsFileExist(string fileFullPath)
        {
            if (File.Exists(fileFullPath))
            {
                MessageBoxResult result = this.ShowMessageBox(string.Format(Resource.WPFCentralManager.ErrorMessage_File_Already_Exist, fileFullPath), Resource.WPFCentralManager.MessageBox_CaptionConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No)
                {
                    return false;
                }
                File.Delete(fileFullPath);
            }
            return true;
        }
        /// <summary>
        /// Only the XML config file must exist. The contact file is not checked because import does
        /// not read it.
        /// </summary>
        private bool IsImportFolderValid(string folderName)
        {
            string fileConfigFullPath = Path.Combine(folderName, ExportConfigFileName);
            try
            {
                if (!File.Exists(fileConfigFullPath))
                {
                    ErrorReporter.ReportError(string.Format(Resource.WPFCentralManager.ErrorMessage_File_Not_Found, ExportConfigFileName));
                    return false;
                }
            }
            catch (Exception exp)
            {
                Logger.Current.WriteLog("IsImportFolderValid() exception: " + exp.Message, LogLevel.ERROR);
                ErrorReporter.ReportError(Resource.WPFCentralManager.ErrorMessage_Folder_Not_Usable);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the application's main window as owner when one exists; otherwise the message box
        /// is shown without an owner.
        /// </summary>
        private MessageBoxResult ShowMessageBox(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Window ownerWindow = Application.Current.MainWindow;
            if (ownerWindow != null)
            {
                return MessageBox.Show(ownerWindow, messageBoxText, caption, button, icon);
            }
            else 
            {
                return MessageBox.Show(messageBoxText, caption, button, icon);
            }
        }

        #endregion

    }
}
