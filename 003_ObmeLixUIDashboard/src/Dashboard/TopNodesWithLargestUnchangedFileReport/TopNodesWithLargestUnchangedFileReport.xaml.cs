/*
 * Shows a ranked table of nodes by unchanged-file statistics for one branch, narrowed by node
 * group, name pattern, tier and unchanged duration, and exports it as CSV, print or email. Filter
 * changes call Refresh, which runs UpdateView only after the control is loaded. UpdateView reads
 * the filters on the UI thread, fetches node tiers, exclusion patterns and statistics on a
 * BackgroundWorker, and on success binds the patterns and a DataTable to the two list views.
 * IsUpdateViewDisabled is shared as a guard: it blocks a second fetch while one is running, and it
 * stops handlers from fetching during programmatic selection changes. Preferences are restored at
 * initialization and written back whenever the preference manager raises Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.TopNodesWithLargestUnchangedFileReport
{
    /// <summary>
    /// Interaction logic for TopNodesWithLargestUnchangedFileReport.xaml
    /// </summary>
    public partial class TopNodesWithLargestUnchangedFileReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Number of rows requested from the service, default 5; the CSV header and the report also
        /// show it.
        /// </summary>
        public static readonly DependencyProperty TopCountProperty = DependencyProperty.Register(
           "TopCount", typeof(int), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(5)
           );
        /// <summary>
        /// Holds the top-filter combo box index; UpdateView maps 0 to ranking by Volume and any
        /// other value to ranking by File.
        /// </summary>
        public static readonly DependencyProperty TopFilterProperty = DependencyProperty.Register(
           "TopFilter", typeof(int), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(0)
           );
        /// <summary>
        /// Registered under the name "DurationFilterMode" with default OneMonth and two-way binding
        /// by default; UpdateView sends it to the service, and the CSV and report show it through
        /// DurationModeToString.
        /// </summary>
        public static readonly DependencyProperty DurationFilterProperty = DependencyProperty.Register(
          "DurationFilterMode", typeof(DurationFilterMode), typeof(TopNodesWithLargestUnchangedFileReport),
         new FrameworkPropertyMetadata(DurationFilterMode.OneMonth, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled",
            typeof(bool), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup",
            typeof(string), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(null));
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern",
            typeof(string), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(""));
        /// <summary>
        /// Default tier value is -1; it is passed unchanged as the Tier of NodeFilter.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier",
            typeof(int), typeof(TopNodesWithLargestUnchangedFileReport), new PropertyMetadata(-1));
        /// <summary>
        /// Replaced as a whole only after a successful fetch, so Save, Print and Email show the
        /// patterns of the last good result.
        /// </summary>
        private List<ExcludePattern> excludePatterns = new List<ExcludePattern>();
        /// <summary>
        /// Cleared and refilled from the node tier info on the worker thread during every fetch.
        /// </summary>
        private List<NodeInfo> allNodes = new List<NodeInfo>();
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register(
               "BranchParameter", typeof(UIBranchParameter), typeof(TopNodesWithLargestUnchangedFileReport),
               new PropertyMetadata(UIBranchParameter.DefaultValue));

        public TopNodesWithLargestUnchangedFileReport()
        {
            // Group, pattern and tier controls call Refresh directly; the duration selector goes
            // through OnFilterChanged, which also ends in Refresh.
            InitializeComponent();
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { Refresh(); };
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { Refresh(); };
            nodeTierBox_NodeTier.ValueChanged += (sender, e) => { Refresh(); };
            DurationModeSelector_DurationMode.DurationFilterChanged += (sender, e) => { OnFilterChanged(true); };

        }
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter does not call SetValue; it passes the value to CentralModeUtil together
            // with the branch combo box, and the getter reads whatever the dependency property
            // holds.
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }
        [Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }
        [Preference]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }
        [Preference]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                // Raises PropertyChanged by hand in addition to the dependency property change, as
                // the other filter setters below also do.
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }
        [Preference]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }
        [Preference]
        public DurationFilterMode DurationFilterMode
        {
            get { return (DurationFilterMode)GetValue(DurationFilterProperty); }
            set
            {
                SetValue(DurationFilterProperty, value);
                OnPropertyChanged("DurationFilterMode");
            }
        }
        [Preference]
        public int TopCount
        {
            get { return (int)GetValue(TopCountProperty); }
            set
            {
                SetValue(TopCountProperty, value);
                OnPropertyChanged("TopCount");
            }
        }

        [Preference]
        public int TopFilter
        {
            get { return (int)GetValue(TopFilterProperty); }
            set
            {
                SetValue(TopFilterProperty, value);
                OnPropertyChanged("TopFilter");
            }
        }

        public NodeFilter NodeFilter
        {
            get
            {
                // Built fresh on each read. The group comes from the group box's current
                // GroupFilter, not from the SelectedNodeGroup property.
                return new NodeFilter { Group = NodeGroupBox_NodeGroupFilter.GroupFilter, NamePattern = NodeNamePattern, Tier = NodeTier };
            }
        }
        #region ToolBar Handler

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Refresh();
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // When the CSV writer comes back null, nothing is written.
            using (StreamWriter writer = CSVGenerator.GetCSVStreamWriter(WPFDashboard.TopNodesWithLargestUnchangedFile_Title))
            {
                if (writer != null)
                {
                    // CSV layout: a title line stamped with the current time in general "G"
                    // format, a top and node-filter line, a duration line, the exclude pattern
                    // header and table, then the statistics table.
                    writer.WriteLine(string.Format(WPFDashboard.TopNodesWithLargestUnchangedFile_CSV, DateTime.Now.ToString("G")));
                    // Written without a newline and ending in a comma, so the node filter string
                    // lands on the same line; with TopCount 5 the text is Top, a space, "5",
                    // String_By, a space, then the combo box text.
                    writer.Write(WPFDashboard.Top + " " + TopCount.ToString() + WPFDashboard.String_By + " " + ComboBox_TopFilter.Text + ",");
                    writer.WriteLine(DashboardFilterUtil.GetNodeFilterString(NodeFilter));
                    writer.Flush();
                    writer.WriteLine(WPFDashboard.Label_UnchangedDuration + DurationModeToString(DurationFilterMode));
                    writer.WriteLine(WPFDashboard.Label_ExcludePattern);
                    DataTable excludePatternData = new DataTable();
                    excludePatternData.Columns.Add(WPFDashboard.BranchColumnName, typeof(string));
                    excludePatternData.Columns.Add(WPFDashboard.TableColumn_ExcludePattern, typeof(string));
                    foreach (ExcludePattern ep in excludePatterns)
                    {
                        excludePatternData.Rows.Add(ep.BranchName, ep.ExcludePatternItem);
                    }
                    CSVGenerator.Save(writer, excludePatternData);            

                    // DataContext holds a DataTable only after a successful fetch; before that,
                    // the CSV ends after the exclude patterns.
                    if (this.DataContext != null)
                    {
                        DataTable src = this.DataContext as DataTable;
                        if (src != null)
                        {
                            CSVGenerator.Save(writer, src);
                        }
                    }
                }
            }
        }

        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Nothing to print until a fetch has stored the result table; CreateReport also
            // assumes a Portlet parent.
            if (!(this.DataContext is DataTable))
            {
                return;
            }
            PrintUtil.Print(this.CreateReport());
            e.Handled = true;
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(this.DataContext is DataTable))
            {
                return;
            }
            // The mail body is the same HTML-free report text that Print uses, produced by
            // CreateReport; the dialog is modal and owned by the main window.
            SendEmailDialog dialog = new SendEmailDialog
            {
                Owner = Application.Current.MainWindow,
                DefaultMailSubject = WPFDashboard.TopNodesWithLargestUnchangedFile_Title,
                MailContent = this.CreateReport()
            };
            dialog.ShowDialog();

        }
        #endregion
        #region Filter Events Handler
        private void OnFilterChanged(bool updateScrollBar)
        {
         
            // The updateScrollBar argument has no effect on what happens here.
            this.Refresh();
        }
        void UserControl_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored before groups are loaded, so the restored BranchParameter
            // decides which groups the group box offers.
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        /// <summary>
        /// The top-filter index is restored while updates are disabled; its SelectionChanged
        /// handler then calls Refresh, which returns at once. The explicit UpdateView call below
        /// does the single first fetch.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ComboBox_TopFilter != null)
            {
                this.IsUpdateViewDisabled = true;
                this.ComboBox_TopFilter.SelectedIndex = this.TopFilter;
                this.IsUpdateViewDisabled = false;
            }
            UpdateView();
        }

        /// <summary>
        /// Expects the sender to be a ListBoxItem bound to a DataRowView of the result table.
        /// Column 0 is BranchID (long) and column 2 is NodeName, matching the column order built in
        /// UpdateView.
        /// </summary>
        void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem sndr = sender as ListBoxItem;
            DataRow r = ((DataRowView)sndr.Content).Row;
            long id = (long)r[0];
            string name = (string)r[2];

            // The cursor position is converted from the list view's coordinates to screen
            // coordinates so the node dialog opens at the pointer.
            Point relativePoint = this.lvUnchangedData.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            NodeInfoDialog.ShowDialog(relativePoint, name, id);
        }
        #endregion
        #region Filter Control.
        private void ComboBox_TopCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // When the shared handler returns false, the typed text is not accepted as a new count
            // and no fetch happens.
            if (!ComboBoxTextChangedHandler.Handle(this, sender as System.Windows.Controls.ComboBox))
            {
                return;
            }

            this.Refresh();
        }
        private void ComboBox_TopFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the new index for preferences before refreshing; the refresh is a no-op while
            // IsUpdateViewDisabled is set, as in UserControl_Loaded.
            this.TopFilter = this.ComboBox_TopFilter.SelectedIndex;
            ((IPortlet)this).Refresh();
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored before loading and while the combo box is disabled, which covers the
            // ItemsSource swap in the branch dispatcher handler.
            if (!this.IsLoaded || !this.ComboBox_Branch.IsEnabled)
            {
                return;
            }

            // Reloading groups can raise SelectedGroupChanged, whose Refresh is suppressed here,
            // so each branch change gives exactly one fetch below.
            this.IsUpdateViewDisabled = true;

            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            this.IsUpdateViewDisabled = false;
            this.Refresh();
        }


        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Listens for branch list changes only while the control is loaded, then applies the
            // dispatcher's current branch list at once.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list leaves the combo box's current items and selection as they are.
            if (branchParameters == null)
                return;

            // Disabled during the ItemsSource swap so that ComboBox_Branch_SelectionChanged
            // ignores it. Selecting index 0 after re-enabling makes the first branch the one the
            // next fetch uses.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;

        }

        #endregion
        #region IPortlet

        /// <summary>
        /// Before Loaded this does nothing; UserControl_Loaded performs the first fetch itself.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded)
            {
                this.UpdateView();
            }
        }
        #endregion
        #region IDashboardFilter

        /// <summary>
        /// Set by UpdateView for the length of a fetch and by handlers around programmatic changes;
        /// while true, UpdateView returns without fetching.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        public IEnumerable<string> AllNodeGroups
        {
            get { return this.NodeGroupBox_NodeGroupFilter.Groups; }
            set { this.NodeGroupBox_NodeGroupFilter.Groups = value; }
        }

        public void SetNodeGroupFilter(Boolean isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion
        #region Common

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void UpdateView()
        {
            // Skips the fetch before initialization, while a previous fetch is running, or while a
            // handler has suppressed updates.
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            //ui doesn't load yet. skip.
            if (this.lvUnchangedData == null)
            {
                return;
            }

            // All dependency properties and controls are read here on the UI thread, because WPF
            // objects cannot be read from the worker thread; the worker uses only these locals.
            BranchParameter uiParam = (BranchParameter)BranchParameter;
            NodeFilter filter = NodeFilter;
            int top = TopCount;

            // Index 0 ranks by volume; index 1 or any other value ranks by file.
            NodeUnchangedFileTopFilter topFilter = TopFilter == 0 ? NodeUnchangedFileTopFilter.Volume : NodeUnchangedFileTopFilter.File;
            DurationFilterMode durationFilter = DurationFilterMode;
            // Patterns are collected into a local list so the field changes only if the whole
            // fetch succeeds.
            List<ExcludePattern> fetchedPatterns = new List<ExcludePattern>();

            // Set before the worker starts and cleared in RunWorkerCompleted on success and on
            // failure alike.
            this.IsUpdateViewDisabled = true;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // Invoke waits for the UI thread, so the parent portlet shows its busy state
                // before the service calls begin.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    Portlet parent = this.Parent as Portlet;
                    if (parent != null)
                    {
                        parent.IsLongWorkInProgressing = true;
                    }
                }));

                NodeTierInfo[] nodetier = ServiceManager.ASDB.GetNodeTierInfo();
                allNodes.Clear();
                foreach (NodeTierInfo n in nodetier)
                {
                    allNodes.Add(new NodeInfo { Name = n.NodeName, Id = n.RHostID });
                }

                // The same one-branch array feeds both the exclusion and the statistics calls.
                BranchParameter[] brcnodes = new BranchParameter[] { uiParam };

                // A null or empty result leaves the list empty.
                ExcludePattern[] excludePatternArray = ServiceManager.ASDB.GetMergeCatExclusions(brcnodes);
                if (excludePatternArray != null)
                {
                    if (excludePatternArray.Length > 0)
                    {
                        fetchedPatterns.AddRange(excludePatternArray);
                    }
                }

                // Rows are added in the order the service returns them; the service applies the
                // top count, ranking, duration and node filter.
                NodeUnchangedFileStatisticData[] l = ServiceManager.ASDB.
                    GetNodesLargestUnchangedFileStatistics(top, topFilter, durationFilter, filter, brcnodes);

                // Column positions matter: OnContextMenuOpening reads index 0 as long and index 2
                // as string, and GetSortedDataTable renames columns by these names.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchID", typeof(long));
                dt.Columns.Add("BranchName", typeof(string));
                dt.Columns.Add("NodeName", typeof(string));
                dt.Columns.Add("Volume", typeof(string));
                dt.Columns.Add("UnchangedFilesCount", typeof(int));
                dt.Columns.Add("UnchangedFilesTotalSize", typeof(long));
                dt.Columns.Add("DurationOfUnchangedFile", typeof(int));
                dt.Columns.Add("LastFullBackupTime", typeof(DateTime));
                dt.Columns.Add("LastUpdateTime", typeof(DateTime));

                foreach (NodeUnchangedFileStatisticData data in l)
                {
                    dt.Rows.Add(data.BranchID, data.BranchName, data.NodeName, data.Volume, data.UnchangedFilesCount, data.UnchangedFilesTotalSize, data.DurationOfUnchangedFile, data.LastFullBackupTime, data.LastUpdateTime);
                }

                e.Result = dt;
            };
            // BackgroundWorker raises this on the thread that started it, here the UI thread, so
            // the controls can be updated directly.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // On error or cancellation, the previous table and patterns stay shown; the busy
                // flag and the update guard are still reset below.
                if (e.Error == null && !e.Cancelled)
                {
                    //update the datasource of the exclude pattern list
                    this.excludePatterns = fetchedPatterns;
                    // Clearing ItemsSource before reassigning makes the list rebuild its items
                    // from the new list.
                    this.listView_ExcludePatterns.ItemsSource = null;
                    this.listView_ExcludePatterns.ItemsSource = this.excludePatterns;

                    var dataTable = e.Result as DataTable;

                    // The table stored here is what Save, Print, Email and GetSortedDataTable
                    // read.
                    this.DataContext = dataTable;

                    this.lvUnchangedData.ItemsSource = null;
                    this.lvUnchangedData.ItemsSource = dataTable.DefaultView;
                }

                Portlet p = this.Parent as Portlet;
                if (p != null)
                {
                    p.IsLongWorkInProgressing = false;
                }
                this.IsUpdateViewDisabled = false;
            };

            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Year and month appear only from the largest nonzero unit: (0, 2, 5) gives " 2 Month 5
        /// Day", (1, 0, 3) gives " 1 Year 0 Month 3 Day", and (0, 0, 0) gives " 0 Day", using the
        /// localized unit words.
        /// </summary>
        private string FormatDuration(int year, int month, int day)
        {
            string result = string.Empty;
            if (year > 0)
            {
                result = " " + year.ToString() + " " + WPFDashboard.Duration_Year;
            }
            
            if (string.IsNullOrEmpty(result))
            {
                if (month > 0)
                {
                    result = " " + month.ToString() + " " + WPFDashboard.Duration_Month;
                }
            }
            else
            {
                result = result + " " + month.ToString() + " " + WPFDashboard.Duration_Month;
            }

            if (string.IsNullOrEmpty(result))
            {
                result = " " + day.ToString() + " " + WPFDashboard.Duration_Day;
            }
            else
            {
                result = result + " " + day.ToString() + " " + WPFDashboard.Duration_Day;
            }

            return result;
        }

        private string CreateReport()
        {
            // Direct cast: a parent that is not a Portlet throws here, and its Title and
            // Description head the report.
            Portlet p = (Portlet)this.Parent;

            TopNodesWithLargestUnchangedFileReportTemplate template = new TopNodesWithLargestUnchangedFileReportTemplate();
            template.Title = p.Title;
            template.Description = p.Description;
            template.TopCount = this.TopCount;
            template.TopFilter = this.ComboBox_TopFilter.Text;
            template.NodeFilter = this.NodeFilter;
            template.UnchangedFileDuration = DurationModeToString(DurationFilterMode);



            DataTable excludePatternData = new DataTable();
            excludePatternData.Columns.Add(WPFDashboard.BranchColumnName, typeof(string));
            // The pattern column header comes from Header_ExcludePattern here, while the CSV uses
            // TableColumn_ExcludePattern.
            excludePatternData.Columns.Add(WPFDashboard.Header_ExcludePattern, typeof(string));
            foreach (ExcludePattern ep in excludePatterns)
            {
                excludePatternData.Rows.Add(ep.BranchName, ep.ExcludePatternItem);
            }
            template.ExcludePatterns = excludePatternData;
            // Rows follow the list view's current sort, and column order follows the grid's
            // current header order.
            template.DataContext = GetSortedDataTable();
            template.ColumnOrder = GetColumnOrder();
            return template.ToString();
        }

        private IList<String> GetColumnOrder()
        {
            IList<String> columnOrder = new List<String>();
            // Headers are read in the GridView's current column order, so a user's reordering of
            // columns carries into the report.
            GridView gridView = (GridView)lvUnchangedData.View;

            foreach (GridViewColumn gridColumn in gridView.Columns)
            {
                columnOrder.Add(gridColumn.Header.ToString());
            }
            return columnOrder;
        }

        private DataTable GetSortedDataTable()
        {
            // Clone copies only the schema; Select with the list view's SortString returns the
            // rows in the order the user has sorted by.
            DataTable dt = ((DataTable)this.DataContext).Clone();
            DataRow[] rows = ((DataTable)this.DataContext).Select(null, lvUnchangedData.SortString);
            foreach (DataRow row in rows)
            {
                DataRow newRow = dt.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    // Values are copied by column name, so the row order changes but each value
                    // stays in its own column.
                    newRow[column] = row[column.ColumnName];
                }
                dt.Rows.Add(newRow);
            }

            // Columns are renamed to localized display names after copying, because the copy loop
            // above matches by the original names; BranchID keeps its internal name.
            dt.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
            dt.Columns["NodeName"].ColumnName = WPFDashboard.TableColumn_NodeName;
            dt.Columns["Volume"].ColumnName = WPFDashboard.UnchangedFile_Volume;
            dt.Columns["UnchangedFilesCount"].ColumnName = WPFDashboard.UnchangedFile_UnchangedFilesCount;
            dt.Columns["UnchangedFilesTotalSize"].ColumnName = WPFDashboard.UnchangedFile_UnchangedFilesTotalSize;
            dt.Columns["DurationOfUnchangedFile"].ColumnName = WPFDashboard.UnchangedFile_DurationOfUnchangedFile;
            dt.Columns["LastFullBackupTime"].ColumnName = WPFDashboard.UnchangedFile_LastFullBackupTime;
            dt.Columns["LastUpdateTime"].ColumnName = WPFDashboard.AgentDistribution_LastUpdateTime;
            return dt;
        }

        private String DurationModeToString(ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode mode)
        {
            // Starts from the one-month text, so any mode not listed below also shows as one
            // month.
            String result = WPFDashboard.DurationFilter_OneMonth;

            switch (mode)
            {
                case ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode.OneMonth:
                    result = WPFDashboard.DurationFilter_OneMonth;
                    break;
                case ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode.ThreeMonths:
                    result = WPFDashboard.DurationFilter_ThreeMonths;
                    break;

                case ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode.SixMonths:
                    result = WPFDashboard.DurationFilter_SixMonths;
                    break;

                case ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode.OneYear:
                    result = WPFDashboard.DurationFilter_OneYear;
                    break;

                case ObmeLix.CommunicationFoundation.TransferObject.DurationFilterMode.ThreeYears:
                    result = WPFDashboard.DurationFilter_ThreeYears;
                    break;
            }

            return result;
        }

        #endregion
    }
}
