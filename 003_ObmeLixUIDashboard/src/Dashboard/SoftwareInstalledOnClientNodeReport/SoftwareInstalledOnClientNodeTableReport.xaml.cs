/*
 * Shows every application of the filtered nodes and filters them locally as the filter properties
 * change. UpdateView captures the query inputs, then queries the service on a BackgroundWorker.
 * The worker refreshes the software name map, and the result is stored in applications.
 * ShowFilteredApps binds the list through the detail report's FilterApps and groups it. It runs
 * after each successful query and whenever a filter property changes, so changing a filter never
 * queries the service again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Common.Utilities;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport
{
    /// <summary>
    /// Table view of the software report: every application of the filtered nodes, filtered here
    /// by type, status and history the same way as the drill-in.
    /// </summary>
    public partial class SoftwareInstalledOnClientNodeTableReport : UserControl
    {
        /// <summary>
        /// Each filter property calls OnFilterChanged when its value changes, so a bound filter
        /// redraws the list from the stored applications.
        /// </summary>
        public static readonly DependencyProperty FilterShowAppProperty = DependencyProperty.Register("FilterShowApp", typeof(int), typeof(SoftwareInstalledOnClientNodeTableReport), new PropertyMetadata(0, OnFilterChanged));
        public static readonly DependencyProperty FilterShowAppTypeProperty = DependencyProperty.Register("FilterShowAppType", typeof(int), typeof(SoftwareInstalledOnClientNodeTableReport), new PropertyMetadata(0, OnFilterChanged));
        public static readonly DependencyProperty FilterShowHistoryProperty = DependencyProperty.Register("FilterShowHistory", typeof(bool), typeof(SoftwareInstalledOnClientNodeTableReport), new PropertyMetadata(false, OnFilterChanged));
        public static readonly DependencyProperty FilterShowProtectedProperty = DependencyProperty.Register("FilterShowProtected", typeof(bool), typeof(SoftwareInstalledOnClientNodeTableReport), new PropertyMetadata(false, OnFilterChanged));

        private readonly Portlet portlet;
        /// <summary>
        /// Null until the first successful query; filters set before then take effect only once a
        /// result arrives.
        /// </summary>
        private IList<NodeAppInfo> applications;

        public SoftwareInstalledOnClientNodeTableReport(Portlet portlet)
        {
            this.portlet = portlet;
            InitializeComponent();
        }

        public int FilterShowApp
        {
            get { return (int)GetValue(FilterShowAppProperty); }
            set { SetValue(FilterShowAppProperty, value); }
        }

        public int FilterShowAppType
        {
            get { return (int)GetValue(FilterShowAppTypeProperty); }
            set { SetValue(FilterShowAppTypeProperty, value); }
        }

        public bool FilterShowHistory
        {
            get { return (bool)GetValue(FilterShowHistoryProperty); }
            set { SetValue(FilterShowHistoryProperty, value); }
        }

        public bool FilterShowProtected
        {
            get { return (bool)GetValue(FilterShowProtectedProperty); }
            set { SetValue(FilterShowProtectedProperty, value); }
        }

        public BranchParameter BranchParam { get; set; }

        public NodeFilter NodeFilter { get; set; }

        public int NotBackupDays { get; set; }

        /// <summary>
        /// The shown text of the selected application type.
        /// </summary>
        public string AppFilter
        {
            // Throws if nothing is selected or the selection is not a ComboBoxItem.
            get { return ((ComboBoxItem)ComboBox_ApplicationFilter.SelectedItem).Content.ToString(); }
        }

        public bool ShowAppHistory
        {
            get { return FilterShowHistory; }
        }

        public string AppStatusFilter
        {
            get { return SoftwareInstalledOnClientNodeDetailReport.GetAppStatusFilter(FilterShowAppType); }
        }

        public DataTable NodeAppsTable
        {
            get { return SimpleListViewUtil.GetDataTable(ListView_Applications); }
        }

        /// <summary>
        /// Queries every application of the filtered nodes, then shows those passing the filters.
        /// </summary>
        public void UpdateView()
        {
            // Copied into locals before the worker starts, so the query uses the values at call
            // time even if the properties change while it runs.
            int notBackupDays = NotBackupDays;
            NodeFilter filter = NodeFilter;
            // The single branch is wrapped because the query takes an array; a null BranchParam
            // gives an array holding one null.
            BranchParameter[] parameters = new BranchParameter[] { BranchParam };
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // The busy flag belongs to the UI, so the worker sets it through
                // Dispatcher.Invoke, which waits until the UI thread has run it.
                Dispatcher.Invoke(new System.Action(() => { if (portlet != null) portlet.IsLongWorkInProgressing = true; }));
                NodeAppInfo[] result = ServiceManager.ASDB.GetAllApplications(notBackupDays, filter, parameters);
                // Names are refreshed on the worker thread, before the result comes back to the UI
                // thread.
                SoftwaresNameMap.RefreshAppNames(result);
                e.Result = result;
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // On error or cancellation, applications keeps the earlier result and the list is
                // not rebound, but the busy flag is still cleared.
                if (e.Error == null && !e.Cancelled)
                {
                    applications = e.Result as NodeAppInfo[];
                    ShowFilteredApps();
                }
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };
            worker.RunWorkerAsync();
        }

        private static void OnFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SoftwareInstalledOnClientNodeTableReport)d).ShowFilteredApps();
        }

        /// <summary>
        /// Uses the detail report's mapping and filtering helpers, so the table and the drill-in
        /// select applications the same way; the grouping follows the same history flag.
        /// </summary>
        private void ShowFilteredApps()
        {
            // A filter change that arrives before any result has nothing to filter yet.
            if (applications == null)
            {
                return;
            }
            ListView_Applications.ItemsSource = SoftwareInstalledOnClientNodeDetailReport.FilterApps(
                applications,
                SoftwareInstalledOnClientNodeDetailReport.GetShowType(FilterShowApp),
                SoftwareInstalledOnClientNodeDetailReport.GetStatisticFilterType(FilterShowAppType),
                FilterShowHistory);
            SoftwareInstalledOnClientNodeDetailReport.GroupByApplication(ListView_Applications, FilterShowHistory);
        }
    }
}
