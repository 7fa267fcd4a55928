/*
 * Shows a backup-capacity report of nodes in a dashboard portlet, with filters for branch, backup
 * type, node name pattern, node tier and node group, and a total size. Any filter change or
 * toolbar refresh calls Refresh, which (once the control is loaded and updates aren't suppressed)
 * runs UpdateView. UpdateView snapshots the filters into a BkWorkerParam and queries the service
 * on a BackgroundWorker. The completion handler fills the list view and total, so bkWorkerGetData,
 * capacityInfo and totalSize are the state shared between the query and the save, print and email
 * paths. Those three paths rebuild the same formatted node table from the list view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;
using System.ComponentModel;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport
{
    /// <summary>
    /// NCO_NONE
    /// </summary>
    public partial class BackupCapacityReport : UserControl, IPortlet, IDashboardFilter
    {
        #region Constructor

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public BackupCapacityReport()
        {
            InitializeComponent();

            // Collapses the last-days box, so the date range is left out of the CSV filter line
            // and the report template is told it is hidden, although DateRange is still sent with
            // every query.
            this.IsDateRangeFilterVisible = false;

            // The first data load is deferred to Loaded because UpdateView needs the parent
            // Portlet, and Refresh does nothing until IsLoaded is true.
            this.Loaded += new RoutedEventHandler(This_Loaded);

            // Handlers are wired after InitializeComponent, because the named child controls they
            // attach to exist only from then on.
            this.RegisterFilterEventHandlers();
            this.RegisterToolbarButtonHandlers();
        }

        #endregion

        #region Initialized

        /// <summary>
        /// Guards This_Loaded, since WPF raises Loaded again each time the control re-enters the
        /// visual tree; without it the width binding would be rebuilt and the data reloaded on
        /// every re-attach.
        /// </summary>
        private bool isNeverLoaded = true;
        /// <summary>
        /// Shared by TotalSizeToString for every total it formats.
        /// </summary>
        private NumberToStringConverter numberToStringConverter = new NumberToStringConverter();

        // initialize all filters
        private void This_Initialized(object sender, EventArgs e)
        {
            //restore preferences
            PreferUtil.InitPreference(this);

            //for node group filter
            NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            //save preferences
            PreferenceManager pm = PreferenceManager.getInstance();
            // The lambda captures this, so the preference manager keeps the control alive and
            // writes its preferences on every Save raised after initialization.
            pm.Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        // initial view, set width binding of grid_Report
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the first Loaded builds the binding and fetches data; later reloads keep the
            // existing view.
            if (this.isNeverLoaded)
            {
                // Grid width is recomputed by MultiWidthConverter whenever either the scroll
                // viewer's or the toolbar's ActualWidth changes, with the toolbar itself passed as
                // the converter parameter.
                MultiBinding gridReportWidthBinding = new MultiBinding();
                gridReportWidthBinding.Converter = new MultiWidthConverter();
                gridReportWidthBinding.ConverterParameter = this.grid_Toolbar;
                gridReportWidthBinding.Bindings.Add(
                    new Binding() { ElementName = "scrollViewer_Portlet", Path = new PropertyPath("ActualWidth") });
                gridReportWidthBinding.Bindings.Add(
                    new Binding() { ElementName = "grid_Toolbar", Path = new PropertyPath("ActualWidth") });
                this.grid_Report.SetBinding(Grid.WidthProperty, gridReportWidthBinding);

                // Runs before isNeverLoaded is cleared, so the first data request happens exactly
                // once per control instance.
                UpdateView();

                this.isNeverLoaded = false;
            }
        }

        #endregion

        #region Preference Property

        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            // Reads come from the dependency property, while writes bypass SetValue and go through
            // CentralModeUtil.SetBranchParameter with the branch combo box.
            get { return (UIBranchParameter) GetValue(BranchParameterProperty); }
            set
            {
                ObmeLix.UI.Dashboard.Util.CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)this.GetValue(DateRangeProperty); }
            set { this.SetValue(DateRangeProperty, value); }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public BackupType BackupType
        {
            get { return (BackupType)GetValue(BackupTypeProperty); }
            set { SetValue(BackupTypeProperty, value); }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set { SetValue(NodeNamePatternProperty, value); }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public int NodeTier
        {
            // Defaults to -1, from NodeTierProperty's metadata, and is copied into NodeFilter.Tier
            // on every query.
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register(
            "BranchParameter", typeof(UIBranchParameter), typeof(BackupCapacityReport), new PropertyMetadata(new UIBranchParameter()
            {
                Name = WPFDashboard.BranchAll,
                ParameterType = BranchParameterType.Root,
                Parameter = -1
            }));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(BackupCapacityReport), new PropertyMetadata(7));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty BackupTypeProperty = DependencyProperty.Register(
            "BackupType", typeof(BackupType), typeof(BackupCapacityReport), new PropertyMetadata(BackupType.Full));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register(
            "NodeNamePattern", typeof(string), typeof(BackupCapacityReport), new PropertyMetadata(""));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register(
            "NodeTier", typeof(int), typeof(BackupCapacityReport), new PropertyMetadata(-1));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register(
            "IsGroupFilterEnabled", typeof(bool), typeof(BackupCapacityReport), new PropertyMetadata(false));

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register(
            "SelectedNodeGroup", typeof(string), typeof(BackupCapacityReport), new PropertyMetadata(null));

        #endregion

        #region IDashboardFilter

        // register event handlers of filters
        private void RegisterFilterEventHandlers()
        {
            // Every filter control funnels into Refresh, so any change re-queries with the full
            // current filter set rather than just the changed value.
            this.backupTypeSelector_BackupType.ValueChanged += new EventHandler<BackupTypeSelector.ValueChangedEventArgs>(backupTypeSelector_BackupType_ValueChanged);
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            // Calls Refresh directly. ComboBox_Branch_SelectionChanged sets IsUpdateViewDisabled
            // around LoadGroups, so a group change raised while groups are reloaded is swallowed
            // here.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
            {
                this.Refresh();
            };
        }

        #region ctrl event handlers

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes for as long as this control is loaded; the lambda hands the dispatcher
            // the combo box's current item source.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);

            // Applies the dispatcher's current branch list at once, so the combo box is filled
            // even if no selection-change event arrives later; a null list leaves it untouched.
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }

            // Disabling the box first makes ComboBox_Branch_SelectionChanged ignore the selection
            // changes caused by swapping ItemsSource. Re-enabling before setting SelectedIndex to
            // 0 lets that final selection trigger one refresh.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selections made before load or while the item source is being replaced, the
            // disabled window in the dispatcher handler above.
            if (!this.IsLoaded || !this.ComboBox_Branch.IsEnabled)
            {
                return;
            }

            // Suppressing updates while LoadGroups runs keeps any group-change refresh from
            // querying with a half-updated filter. The single Refresh afterwards then loads data
            // for the new branch.
            this.IsUpdateViewDisabled = true;
            NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            this.IsUpdateViewDisabled = false;

            ((IPortlet)this).Refresh();
        }

        /// <summary>
        /// Not wired in RegisterFilterEventHandlers.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object eventSender, System.Windows.Controls.TextChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void backupTypeSelector_BackupType_ValueChanged(object eventSender, BackupTypeSelector.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        #endregion
        #endregion

        #region refresh view

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public void Refresh()
        {
            // Requires IsLoaded, while UpdateView only requires IsInitialized. Filter events
            // raised during start-up therefore can't start a query before This_Loaded makes the
            // first one.
            if (this.IsLoaded && !this.IsUpdateViewDisabled)
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            // While true, both Refresh and UpdateView return without querying; it is cleared only
            // by whoever set it.
            get { return this.isUpdateViewDisabled; }
            set { this.isUpdateViewDisabled = value; }
        }

        /// <summary>
        /// NCO_NONE
        /// </summary>
        private void UpdateView()
        {
            // IsUpdateViewDisabled is checked here too, because This_Loaded calls UpdateView
            // directly without passing through Refresh.
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // When the runtime type is TotalArchiveSizeReport, BackupType is overwritten with
            // Archive before the request is built, whatever was restored from preferences or
            // chosen in the selector.
            if (this.GetType() == typeof(TotalArchiveSizeReport.TotalArchiveSizeReport))
            {
                BackupType = BackupType.Archive;
            }

            // Turns on the portlet's busy state. The finally block of
            // bkWorkerGetData_RunWorkerCompleted turns it off again, but only for the worker that
            // is current at that moment.
            Portlet parentPortlet = this.Parent as Portlet;
            parentPortlet.IsLongWorkInProgressing = true;

            // Clears the old rows and shows the retrieving status, so stale data is never shown
            // under new filters while the query runs.
            this.listView_NodeList.ItemsSource = null;
            this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;

            // Only requests cancellation of the running worker. Its later completion is dropped by
            // the sender check in bkWorkerGetData_RunWorkerCompleted, because the field then
            // points to the new worker.
            if (bkWorkerGetData != null && bkWorkerGetData.IsBusy)
            {
                bkWorkerGetData.CancelAsync();
            }

            // A fresh worker is created for each request; the field identifies the one whose
            // result may still be shown.
            bkWorkerGetData = new BackgroundWorker();
            bkWorkerGetData.DoWork += bkWorkerGetData_DoWork;
            bkWorkerGetData.RunWorkerCompleted += bkWorkerGetData_RunWorkerCompleted;
            bkWorkerGetData.WorkerSupportsCancellation = true;

            // Filter values are read here on the UI thread, because dependency properties and
            // controls can't be accessed from the worker thread in WPF.
            BkWorkerParam bkWorkerParam = new BkWorkerParam();
            // Only the single selected branch is sent, cast from the UI branch type to the
            // transfer-object type.
            bkWorkerParam.branchParameters = new BranchParameter[] { (BranchParameter)this.BranchParameter };
            bkWorkerParam.dateRange = this.DateRange;
            bkWorkerParam.backupType = this.BackupType;
            bkWorkerParam.nodeFilter = this.NodeFilter;

            // The worker thread receives only this snapshot, so filter changes made afterwards
            // don't affect this request; they start a new one instead.
            bkWorkerGetData.RunWorkerAsync(bkWorkerParam);
        }

        /// <summary>
        /// The most recently started worker; completion events from any other worker are ignored.
        /// </summary>
        private BackgroundWorker bkWorkerGetData;
        private bool isUpdateViewDisabled;
        /// <summary>
        /// Last successful result, kept with totalSize so the CSV, print and email output reuse it
        /// without querying again.
        /// </summary>
        private BackupCapacityInfo[] capacityInfo;
        private long totalSize;

        /// <summary>
        /// Immutable-by-use snapshot of the filters handed from the UI thread to DoWork.
        /// </summary>
        private class BkWorkerParam
        {
            public BranchParameter[] branchParameters;
            public int dateRange;
            public BackupType backupType;
            public NodeFilter nodeFilter;
        }

        /// <summary>
        /// Carries the raw service rows and their summed size back to the UI thread.
        /// </summary>
        private class BkWorkerResult
        {
            public BackupCapacityInfo[] capacityInfo;
            public Int64 totalSize;
        }

        /// <summary>
        /// Runs on a thread-pool thread. An exception thrown by the service call is caught by
        /// BackgroundWorker and reported as eventArgs.Error in the completion handler.
        /// </summary>
        private void bkWorkerGetData_DoWork(object eventSender, DoWorkEventArgs eventArgs)
        {
            BkWorkerParam param = (BkWorkerParam)eventArgs.Argument;
            
            BkWorkerResult result = new BkWorkerResult();

            // The summed size and the per-row BackupSize use the same unit, so the list and the
            // total stay consistent.
            result.capacityInfo = ServiceManager.ASDB.GetBackupCapacityInfo(param.dateRange, param.backupType, param.nodeFilter, param.branchParameters);
            result.totalSize =this.SumTotalSize(result.capacityInfo);

            // The result reaches the UI thread only through eventArgs.Result; no fields are
            // written from the worker thread.
            eventArgs.Result = result;
        }

        private void bkWorkerGetData_RunWorkerCompleted(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
            // Drops the results of superseded workers, so a slow earlier query can't overwrite the
            // list for newer filters. In that case the busy flag is left for the current worker to
            // clear.
            if (eventSender != this.bkWorkerGetData)
            {
                return;
            }

            try
            {
                // On failure the list stays empty, the total shows zero with the MB unit label,
                // and the status says no data; capacityInfo and totalSize keep their previous
                // values.
                if (eventArgs.Error != null)
                {
                    this.textBlock_TotalSize.Text = string.Format("0 {0}", WPFDashboard.BackupCapacityReport_Unit_MB);
                    this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                    
                    return;
                }

                // A cancelled run changes nothing on screen, apart from the finally block clearing
                // the busy state.
                if (!eventArgs.Cancelled)
                {
                    BkWorkerResult result = eventArgs.Result as BkWorkerResult;
                    if (result != null)
                    {
                        this.capacityInfo = result.capacityInfo;
                        this.FillListView(this.capacityInfo);

                        this.totalSize = result.totalSize;
                        this.textBlock_TotalSize.Text = this.TotalSizeToString(this.totalSize);

                        // The status text set in UpdateView stays visible only when no rows came
                        // back; otherwise selecting the first row gives the context-menu handler a
                        // node to work on.
                        if (this.listView_NodeList.Items.Count == 0)
                        {
                            this.textBlock_NodeList_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                        }
                        else
                        {
                            this.listView_NodeList.SelectedIndex = 0;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every path past the sender check, including the early error return, so
                // the busy indicator can't stick on after a failed query.
                Portlet portlet = this.Parent as Portlet;
                portlet.IsLongWorkInProgressing = false;
            }
        }

        /// <summary>
        /// Plain running sum of BackupSize: for example rows of 1024 and 2048 give 3072. An empty
        /// array gives 0.
        /// </summary>
        private long SumTotalSize(BackupCapacityInfo[] capacityInfoArray)
        {
            long sum = 0;

            // The sum is a long, so adding many large sizes can't be cut off by a narrower type.
            foreach (BackupCapacityInfo info in capacityInfoArray)
            {
                sum += info.BackupSize;
            }

            return sum;
        }

        private string TotalSizeToString(Int64 totalSize)
        {
            // totalSize is in KB (the service sums totalkb), so this yields gigabytes, labelled GB
            // below 1024 and TB from 1024 up. For example 3,221,225,472 KB gives 3072.0 here and
            // is shown as 3 with the TB label.
            double sizeInMb = totalSize / 1024.0 / 1024.0;
            // Sizes just under 1 TB are pinned to 1023.99 GB so the displayed value never
            // rounds up to "1024" while still labelled in the smaller unit; at 1024.0 and above
            // the value is divided again and the larger unit is used.
            if (sizeInMb > 1023.99 && sizeInMb < 1024.0)
            {
                sizeInMb = 1023.99;
            }
            // The number is formatted by NumberToStringConverter in the current UI culture, so the
            // decimal separator follows the user's language settings.
            string sizeString = (string)this.numberToStringConverter.Convert(sizeInMb >= 1024.0 ? sizeInMb / 1024.0 : sizeInMb, typeof(double), null, System.Globalization.CultureInfo.CurrentUICulture);
            string unitString = sizeInMb >= 1024.0 ? WPFDashboard.BackupCapacityReport_Unit_TB : WPFDashboard.BackupCapacityReport_Unit_GB;

            return string.Format("{0} {1}", sizeString, unitString);
        }

        /// <summary>
        /// Projects each service row into an anonymous object holding only the columns the list
        /// view and the exports use. BackupSize is scaled by 1024 twice, the same factor
        /// TotalSizeToString applies to the total.
        /// </summary>
        private void FillListView(BackupCapacityInfo[] capacityInfoArray)
        {
            var linqInfoArray = from info in capacityInfoArray
                                select new
                                {
                                    // A fresh Guid is generated per row. The LINQ query is
                                    // deferred, so every enumeration of ItemsSource creates new Id
                                    // values.
                                    Id = System.Guid.NewGuid(),
                                    BranchId = info.BranchId,
                                    BranchName = info.BranchName,
                                    NodeName = info.NodeName,
                                    BackupSize = info.BackupSize / 1024.0 / 1024.0,
                                    LastSuccessfulFullBackupTime = info.LastSuccessfulFullBackupTime
                                };
            // Binds the query itself, not a list. Later readers such as GetNodeListDataTable and
            // OnContextMenuOpening work on the anonymous row objects WPF enumerated from it.
            this.listView_NodeList.ItemsSource = linqInfoArray;
        }

        #endregion

        #region toolbar

        // register event handlers of tool bar buttons
        private void RegisterToolbarButtonHandlers()
        {
            // Toolbar actions are images that react to a left mouse press, not buttons.
            this.image_Refresh.MouseLeftButtonDown += new MouseButtonEventHandler(this.image_Refresh_MouseLeftButtonDown);
            this.image_Save.MouseLeftButtonDown += new MouseButtonEventHandler(image_Save_MouseLeftButtonDown);
            this.image_Print.MouseLeftButtonDown += new MouseButtonEventHandler(image_Print_MouseLeftButtonDown);
            this.image_Email.MouseLeftButtonDown += new MouseButtonEventHandler(image_Email_MouseLeftButtonDown);
        }

        #region ctrl event handlers

        private void image_Refresh_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.Refresh();
        }

        private void image_Save_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.SaveAsCSV();
        }

        private void image_Print_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.Print();
        }

        private void image_Email_MouseLeftButtonDown(object eventSender, MouseButtonEventArgs eventArgs)
        {
            this.SendViaEmail();
        }

        #endregion

        /// <summary>
        /// Writes, in order, the title with a timestamp, the active filters on one comma-separated
        /// line, the total size, then the node table, each block followed by a blank line.
        /// </summary>
        private void SaveAsCSV()
        {
            // Returns without writing anything when no stream writer is returned.
            System.IO.StreamWriter sw = CSVGenerator.GetCSVStreamWriter(this.csvFilenameBase);
            if (sw == null) return;

            try
            {
                //report title
                string text = CSVGenerator.EscapeToCSV(string.Format("{0} - {1}", this.reportTitle, System.DateTime.Now.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat)));
                sw.WriteLine(text);
                sw.WriteLine();
                // Flushing before CSVGenerator.Save matters because Save writes to BaseStream
                // directly. Text still buffered in the StreamWriter would otherwise land after the
                // table.
                sw.Flush();

                //filters
                List<string> contentList = new List<string>();
                contentList.Add(CSVGenerator.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false))));
                if (this.IsDateRangeFilterVisible)
                {
                    contentList.Add(CSVGenerator.EscapeToCSV(string.Format("{0} {1} {2}", WPFDashboard.Last, this.DateRange, WPFDashboard.days)));
                }
                if (this.IsBackupTypeFilterVisible)
                {
                    contentList.Add(DashboardFilterUtil.GetBackupTypeFilterString(this.BackupType));
                }
                contentList.Add(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));

                // A comma goes before every entry except the first, so two filters give "a,b" with
                // no trailing separator.
                for (int i = 0; i < contentList.Count; ++i)
                {
                    if (i != 0) sw.Write(",");
                    sw.Write(contentList[i]);
                }
                sw.WriteLine();
                sw.WriteLine();
                sw.Flush();

                //summary
                text = CSVGenerator.EscapeToCSV(string.Format("{0} {1}", WPFDashboard.BackupCapacityReport_Label_TotalSize, this.TotalSizeToString(this.totalSize)));
                sw.WriteLine(text);
                sw.WriteLine();
                sw.Flush();

                //data table
                DataTable table = this.GetNodeListDataTable(this.listView_NodeList);
                // Writes through the underlying stream, bypassing sw; the finally block closes the
                // writer after the trailing newline.
                CSVGenerator.Save(sw.BaseStream, table);
                sw.WriteLine();
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Rebuilds the visible rows as a DataTable and converts the size and last-backup cells
        /// back into display strings. CSV, print and email output therefore match what the list
        /// view shows.
        /// </summary>
        private DataTable GetNodeListDataTable(ListView listView_NodeList)
        {
            DataTable table = new DataTable();
            // The table is filled from the list view's columns and items; the rest of this method
            // treats those cells as strings.
            ListViewLinqUtil.GetDataTable(listView_NodeList, ref table);

            //columns which need to reconvert to string are:
            // BackupSize
            // LastSuccessfulFullBackupTime
            DefaultDateTimeToNAConverter defaultDateTimeToNAConverter = new DefaultDateTimeToNAConverter();
            NumberToStringConverter numberConv = new NumberToStringConverter();
            foreach (DataRow row in table.Rows)
            {
                // The column names depend on BackupType, so the header text chosen for the current
                // backup type decides which cells get reformatted.
                BackupTypeToBackupSizeColumnNameConverter backupSizeColConv = new BackupTypeToBackupSizeColumnNameConverter();
                string backupSizeColumnName = (string)backupSizeColConv.Convert(this.BackupType, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
                double backupSize;
                // Cells that don't parse as a number are left unchanged.
                if (double.TryParse((string)row[backupSizeColumnName], out backupSize))
                {
                    row[backupSizeColumnName] = numberConv.Convert(backupSize, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
                }

                BackupTypeToLastBackupTimeColumnNameConverter lastBackupTimeConv = new BackupTypeToLastBackupTimeColumnNameConverter();
                string lastBackupTimeColumnName = (string)lastBackupTimeConv.Convert(this.BackupType, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
                DateTime lastBackupTime;
                // Dates that fail to parse keep their raw text; parsed ones go through
                // DefaultDateTimeToNAConverter, whose name indicates a default date is shown as
                // N/A.
                if (DateTime.TryParse((string)row[lastBackupTimeColumnName], out lastBackupTime))
                {
                    row[lastBackupTimeColumnName] = defaultDateTimeToNAConverter.Convert(lastBackupTime, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
                }
            }

            return table;
        }

        private void Print()
        {
            // Printing uses the same HTML as e-mail, built from the current list view and the last
            // total.
            PrintUtil.Print(this.BuildHtmlReport(false));
        }

        private void SendViaEmail()
        {
            // The dialog is modal and owned by the main window; the subject defaults to
            // reportTitle and the body is the HTML report.
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = reportTitle;
            dialog.MailContent = this.BuildHtmlReport(true);
            dialog.ShowDialog();
        }

        private string BuildHtmlReport(bool forEmail)
        {
            // The node table and total come from the last completed query, while the filter fields
            // are read live. Filters changed since the last load are shown next to the old data.
            BackupCapacityReportPrintTemplate template = new BackupCapacityReportPrintTemplate
            {
                Title = reportTitle,
                Description = reportDescription,
                BranchName = CentralModeUtil.GetBranchName(this.BranchParameter),
                DateRange = this.DateRange,
                BackupType = this.BackupType,
                NodeFilter = this.NodeFilter,
                IsDateRangeFilterVisible = this.IsDateRangeFilterVisible,
                IsBackupTypeFilterVisible = this.IsBackupTypeFilterVisible,
                NodeList = this.GetNodeListDataTable(this.listView_NodeList),
                TotalSizeLabel = WPFDashboard.BackupCapacityReport_Label_TotalSize,
                TotalSize = this.TotalSizeToString(this.totalSize)
            };

            // The template's ToString output is the HTML returned to the print and e-mail callers.
            return template.ToString();
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Does nothing when no row is selected; a successful load selects the first row
            // automatically.
            object node = this.listView_NodeList.SelectedItem;
            if (node == null)
            {
                return;
            }

            // BranchId and NodeName are read by reflection because rows are anonymous objects from
            // FillListView. Renaming those members there makes these lookups fail.
            Int64 branchId = (Int64)node.GetType().GetProperty("BranchId").GetValue(node, null);
            string nodeName = (string)node.GetType().GetProperty("NodeName").GetValue(node, null);
            // Cursor coordinates are converted to screen space so the node dialog opens at the
            // mouse position.
            Point p = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));

            Common.Controls.NodeInfoDialog.ShowDialog(p, nodeName, branchId);
        }

        #endregion        

        #region IPortlet

        // report title and description, used in printtemplate/savetocsv
        protected string reportTitle = WPFDashboard.BackupCapacityReport_Title;
        /// <summary>
        /// Protected so a subclass can supply its own title, description and CSV file name; the
        /// save, print and email paths read only these fields.
        /// </summary>
        protected string reportDescription = WPFDashboard.BackupCapacityReport_Desc;
        protected string csvFilenameBase = DefaultCSVNames.Report409_BackupCapacityReport;

        #endregion

        #region IDashboardFilter

        /// <summary>
        /// NCO_NONE
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            // Delegates storage to the node group box; this control keeps no copy of its own.
            get { return this.NodeGroupBox_NodeGroupFilter.Groups; }
            set { this.NodeGroupBox_NodeGroupFilter.Groups = value; }
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        /// <summary>
        /// NCO_NONE
        /// </summary>
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter
        {
            // Builds a new NodeFilter on every read from the live group box, name pattern and
            // tier; callers get a snapshot, not a live link.
            get { return new NodeFilter() { Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter, NamePattern = this.NodeNamePattern, Tier = this.NodeTier }; }
        }

        /// <summary> 
        /// NCO_NONE
        /// </summary>
        protected bool IsDateRangeFilterVisible
        {
            // Visibility of the last-days box is the only store for this flag; Hidden and
            // Collapsed both count as not visible.
            get { return this.lastDaysBox_LastDays.Visibility == Visibility.Visible; }
            // False collapses the box, so it also frees its layout space rather than just being
            // hidden.
            set { Visibility visibility = value ? Visibility.Visible : Visibility.Collapsed; this.lastDaysBox_LastDays.Visibility = visibility; }
        }

        /// <summary> 
        /// NCO_NONE
        /// </summary>
        protected bool IsBackupTypeFilterVisible
        {
            get { return this.backupTypeSelector_BackupType.Visibility == Visibility.Visible; }
            set { Visibility visibility = value ? Visibility.Visible : Visibility.Collapsed; this.backupTypeSelector_BackupType.Visibility = visibility; }
        }

        #endregion
    }
    
}
