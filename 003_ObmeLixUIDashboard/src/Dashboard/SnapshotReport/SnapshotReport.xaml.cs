/*
 * Shows a dashboard portlet table of per-node hardware snapshots (CPU count and speed, disks,
 * volumes, memory, NICs, OS, branch) for one branch, filtered by node group, name pattern and
 * tier. Filter-control changes, branch changes and the refresh button go through Refresh into
 * UpdateView, which builds a fresh NodeFilter, records it as currentQueryFilter and runs
 * QuerySnapShots asynchronously. Results come back through the Dispatcher, and only the query
 * whose filter is still current may update the list or the busy flag. The stored DataTable also
 * feeds CSV export, printing and email, via GetSortedDataTable and GetColumnOrder. Filter values
 * are preference properties, restored on Initialized and written whenever the preference manager
 * raises Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Forms = System.Windows.Forms;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.SnapshotReport
{
    /// <summary>
    /// SnapshotReport.xaml 的交互逻辑
    /// </summary>
    public partial class SnapshotReport : UserControl, IPortlet, INotifyPropertyChanged ,IDashboardFilter
    {
        #region Dependency properties

        /// <summary>
        /// Defaults to an empty string; the value is copied into NodeFilter.NamePattern for every
        /// query.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register
        (
            "NodeNamePattern",
            typeof(string),
            typeof(SnapshotReport),
            new PropertyMetadata("")
        );

        /// <summary>
        /// Defaults to -1, which is passed unchanged as NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register
        (
            "NodeTier",
            typeof(int),
            typeof(SnapshotReport),
            new PropertyMetadata(-1)
        );

        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register
        (
            "BranchParameter",
            typeof(UIBranchParameter),
            typeof(SnapshotReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue)
        );

        /// <summary>
        /// Only stored and persisted as a preference; NodeFilter takes its group from the group
        /// box, not from this property.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register
        (
            "IsGroupFilterEnabled",
            typeof(bool),
            typeof(SnapshotReport),
            new PropertyMetadata(false)
        );

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register
        (
            "SelectedNodeGroup",
            typeof(string),
            typeof(SnapshotReport),
            new PropertyMetadata(null)
        );

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                // Raises PropertyChanged as well as setting the dependency property, so
                // INotifyPropertyChanged listeners see the change; the group-filter properties do
                // not raise it.
                OnPropertyChanged("NodeNamePattern");
            }
        }


        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set
            {
                // The setter never stores the value itself; it passes it with the branch combo box
                // to CentralModeUtil, and the getter returns whatever the dependency property
                // holds afterwards.
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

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

        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }

        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        /// <summary>
        /// A new NodeFilter is built on every get; UpdateView relies on this, because each query's
        /// filter is then a distinct object that can be compared by reference with
        /// currentQueryFilter.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        #endregion Dependency properties

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local keeps a subscriber that is removed between the null
            // check and the call from causing a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged members

        /// <summary>
        /// True until the first Loaded event; it makes the Loaded setup run once and keeps branch
        /// selection changes from refreshing before then.
        /// </summary>
        private Boolean isLoadedFirstTime = true;

        // Filter object of the most recently started query; only that query updates the view.
        private NodeFilter currentQueryFilter;
        
        /// <summary>
        /// Each filter control's change calls Refresh, which does nothing until the control is
        /// loaded, so changes made while restoring preferences do not start queries.
        /// </summary>
        public SnapshotReport()
        {
            InitializeComponent();

            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
            {
                Refresh();
            };
            
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) =>
            {
                Refresh();
            };

            nodeTierBox_NodeTier.ValueChanged += (sender,e) =>
            {
                Refresh();
            };
        }

        private void snapshotRep_Initialized(object sender, EventArgs e)
        {
            // Preferences are restored before the groups are loaded, so LoadGroups uses the
            // restored branch.
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);

            // Each Save event writes the current preference properties of this control.
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }



        private void snapshotRep_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                // The first query starts here; UpdateView is called directly because Refresh would
                // add only the IsLoaded check, which holds inside Loaded.
                UpdateView();
                isLoadedFirstTime = false;

                // The list width is bound to the widths of scrollViewer_Portal and grid_ToolBar
                // through MultiWidthConverter, which also receives grid_ToolBar as its parameter.
                // The binding is set only once, because Loaded can fire again when the control
                // re-enters the visual tree.
                var binding = new MultiBinding();
                binding.Converter = new MultiWidthConverter();
                binding.ConverterParameter = grid_ToolBar;
                binding.Bindings.Add(new Binding
                {
                    ElementName = "scrollViewer_Portal",
                    Path = new PropertyPath("ActualWidth")
                }
                );

                binding.Bindings.Add(new Binding
                {
                    ElementName = "grid_ToolBar",
                    Path = new PropertyPath("ActualWidth")
                }
                );

                lv.SetBinding(ListView.WidthProperty, binding);
            }
        }


        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips changes made while the combo box is disabled (the branch-list handler disables
            // it while swapping ItemsSource), before loading, and before the first Loaded has run.
            if (this.IsLoaded && ComboBox_Branch.IsEnabled && !isLoadedFirstTime)
            {
                // Suppressing UpdateView while the groups reload makes any Refresh raised during
                // LoadGroups do nothing. A single Refresh then queries with the new groups.
                IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                Refresh();
            }
        }

        public bool IsUpdateViewDisabled { get; set; }

        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled) { return; }

            textBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
            // Clearing the list and showing the retrieving status makes old rows disappear until
            // the new result arrives.
            lv.ItemsSource = null;

            Action<NodeFilter, BranchParameter> au = QuerySnapShots;
            NodeFilter queryFilter = NodeFilter;
            // Recording the filter before the query starts marks every earlier in-flight query as
            // stale.
            currentQueryFilter = queryFilter;
            // The delegate's BeginInvoke runs QuerySnapShots on a thread-pool thread, so the UI
            // thread is not blocked by the service call.
            au.BeginInvoke(queryFilter, (BranchParameter)BranchParameter, null, null);
        }

        private void QuerySnapShots(NodeFilter filter , BranchParameter branchParam)
        {
            try
            {
                // This runs on a worker thread, so UI state is touched only through
                // Dispatcher.Invoke, which blocks until the action has run; the busy flag is set
                // only if this query is still the latest.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        var pl = this.Parent as Portlet;
                        if (ReferenceEquals(filter, currentQueryFilter)) pl.IsLongWorkInProgressing = true;
                    }));
                // Blocking service call on the worker thread. A null result returns early, but the
                // finally block still clears the busy state.
                SnapShortR_SnapShortData[] array = ServiceManager.ASDB.SnapShortR_QuerySnapShortData(filter, new BranchParameter[] { branchParam });
                if (array == null)
                {
                    return;
                }
                var dataTable = SnapShortR_SnapShortDataArrayToDataTable(array);
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    // Stale results are dropped. Example: query A starts, the user changes the
                    // tier and query B starts; if A returns after B started, its filter is no
                    // longer currentQueryFilter, so A's table is discarded.
                    if (!ReferenceEquals(filter, currentQueryFilter)) return;
                    // DataContext keeps the raw table; CSV export, printing and email read it from
                    // here.
                    this.DataContext = dataTable;
                    lv.ItemsSource = dataTable.DefaultView;
                }));
            }
            finally
            {
                // Runs after success, a null result or an exception, and resets the busy flag and
                // status text only for the latest query, so a stale query cannot end the spinner
                // of a newer one.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    if (!ReferenceEquals(filter, currentQueryFilter)) return;
                    var pl = this.Parent as Portlet;
                    pl.IsLongWorkInProgressing = false;
                    textBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                }));
            }
        }

        /// <summary>
        /// Row values are assigned by index in the order the columns were added, so reordering the
        /// Columns.Add calls needs matching index changes. GetSortedDataTable and the context menu
        /// rely on these column names and on NodeName being at index 0. A null array yields an
        /// empty table that still has all columns.
        /// </summary>
        public DataTable SnapShortR_SnapShortDataArrayToDataTable(SnapShortR_SnapShortData[] array)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("NodeName", typeof(string));
            dataTable.Columns.Add("NumCPUs", typeof(int));
            dataTable.Columns.Add("CPUSpeed", typeof(int));
            dataTable.Columns.Add("Disks", typeof(int));
            dataTable.Columns.Add("Volumes", typeof(int));
            dataTable.Columns.Add("MemorySize", typeof(int));
            dataTable.Columns.Add("NicCards", typeof(int));
            dataTable.Columns.Add("OSName", typeof(string));
            dataTable.Columns.Add("BranchName", typeof(string));
            dataTable.Columns.Add("BranchID", typeof(Int64));

            if (array != null)
            {
                foreach (SnapShortR_SnapShortData snpData in array)
                {
                    DataRow row = dataTable.NewRow();
                    row[0] = snpData.NodeName;
                    row[1] = snpData.NumCPUs;
                    row[2] = snpData.CPUSpeed;
                    row[3] = snpData.Disks;
                    row[4] = snpData.Volumes;
                    row[5] = snpData.MemorySize;
                    row[6] = snpData.NicCards;
                    row[7] = snpData.OSName;
                    row[8] = snpData.BranchName;
                    row[9] = snpData.BranchID;
                    dataTable.Rows.Add(row);
                }
            }
            return dataTable;
        }
        
        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The loop shows the save dialog again until a file opens or the user cancels.
            Forms.SaveFileDialog dialog = new Forms.SaveFileDialog();
            dialog.Filter = "CSV File(*.csv)|*.csv";
            dialog.DefaultExt = "csv";
            dialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report301_SnapshotReport);
            bool isSave = false;
            while (isSave == false)
            {
                if (dialog.ShowDialog() != Forms.DialogResult.OK) { return; }
                Stream stream = null;
                try
                {
                    stream = dialog.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult boxResult = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, dialog.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == boxResult)
                    {
                        // After an open failure and OK, the name gets "-copy" before its extension
                        // (Snapshot.csv becomes Snapshot-copy.csv) and the dialog is shown again;
                        // Replace changes every ".csv" in the path.
                        dialog.FileName = dialog.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }
                // Choosing Cancel in the error box leaves stream null; using accepts null, nothing
                // is written, and isSave then ends the loop.
                using (stream)
                {
                    if (stream != null)
                    {
                        // The writer is flushed but not disposed, so the two header lines (report
                        // name with time, then branch and filter) reach the stream before
                        // CSVGenerator writes the rows to the same stream.
                        StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);

                        StringBuilder sb = new StringBuilder();
                        sb.Append(WPFDashboard.ReportName_SnapshotReport);
                        sb.Append(" - ");
                        sb.Append(DateTime.Now.ToString("G"));
                        sw.WriteLine(sb.ToString());

                        string branch = WPFDashboard.Branch + CentralModeUtil.GetBranchName(this.BranchParameter);
                        sw.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(branch), DashboardFilterUtil.GetNodeFilterString(NodeFilter)));

                        sw.Flush();

                        // Rows are written only after a query result has been stored; otherwise
                        // the file holds just the two header lines.
                        if (this.DataContext is DataTable)
                        {
                            CSVGenerator.Save(stream, GetSortedDataTable().DefaultView, GetColumnOrder());
                        }
                    }
                } //end using
                isSave = true;
            }

        }

        /// <summary>
        /// Get the column order of the listview.
        /// </summary>
        /// <returns>the column order</returns>
        public IList<String> GetColumnOrder()
        {
            // Headers are read from the GridView columns in their current display order, so a
            // user's column reordering carries into exports and reports.
            IList<String> columnOrder = new List<String>();
            GridView gridView = (GridView)lv.View;
            foreach (GridViewColumn column in gridView.Columns)
            {
                columnOrder.Add(column.Header.ToString()); 
            }
            return columnOrder;
        }

        private DataTable GetSortedDataTable()
        {
            DataTable sourceTable = this.DataContext as DataTable;
            if (sourceTable == null)
            {
                // Null when no result has arrived yet; CreateReport passes this null on to the
                // print template.
                return null;
            }
            
            // Clone copies only the schema. Select with a null filter returns every row, sorted by
            // the list's current SortString, and the rows are copied in that order.
            DataTable clonedTable = ((DataTable)this.DataContext).Clone();
            DataRow[] sortedRows = ((DataTable)this.DataContext).Select(null, lv.SortString);
            foreach (DataRow sortedRow in sortedRows)
            {
                DataRow newRow = clonedTable.NewRow();
                foreach (DataColumn column in clonedTable.Columns)
                {
                    newRow[column] = sortedRow[column.ColumnName];
                }
                clonedTable.Rows.Add(newRow);
            }
            
            // Columns are renamed to localized headers only after the rows are copied, so the copy
            // loop can still look up source columns by their internal names. BranchID keeps its
            // name, and the stored table is left unchanged.
            clonedTable.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
            clonedTable.Columns["NodeName"].ColumnName = WPFDashboard.TableColumn_NodeName;
            clonedTable.Columns["NumCPUs"].ColumnName = WPFDashboard.NodeCPU_NumberCPUs;
            clonedTable.Columns["CPUSpeed"].ColumnName = WPFDashboard.TableColumn_CPUSpeed;
            clonedTable.Columns["Disks"].ColumnName = WPFDashboard.TableColumn_Disks;
            clonedTable.Columns["Volumes"].ColumnName = WPFDashboard.TableColumn_Volumes;
            clonedTable.Columns["MemorySize"].ColumnName = WPFDashboard.TableColumn_MemorySize;
            clonedTable.Columns["NicCards"].ColumnName = WPFDashboard.TableColumn_NIC;
            clonedTable.Columns["OSName"].ColumnName = WPFDashboard.TableColumn_OS;
            
            return clonedTable;
        }


        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(CreateReport(true));
            // Marks the click handled so it does not bubble to parent elements.
            e.Handled = true;
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Collaboration.Mail.SendEmailDialog dlg = new Collaboration.Mail.SendEmailDialog();
            dlg.Owner = Application.Current.MainWindow;

            var panel = this.Parent as ObmeLix.UIControl.Portlet;
            // The mail subject is the hosting Portlet's title, and the body is the same report
            // text that printing builds.
            dlg.DefaultMailSubject = panel.Title;
            dlg.MailContent = CreateReport(false);
            dlg.ShowDialog();
        }

        private String CreateReport(Boolean isPrint)
        {
            // Gathers the hosting Portlet's title and description, the current filter, the sorted
            // table, the column order and the branch name into a print template; the template's
            // ToString is the report text.
            var panel = this.Parent as Portlet;
            SnapshotReportPrintTemplate reportTemplate = new SnapshotReportPrintTemplate()
            {
                Title = panel.Title,
                Description = panel.Description,
                NodeFilter = NodeFilter,
                DataContext = GetSortedDataTable(),
                ColumnOrder = GetColumnOrder(),
                BranchName = CentralModeUtil.GetBranchName(this.BranchParameter)
            };
            return reportTemplate.ToString();
        }

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem item = sender as ListBoxItem;
            // Each list item holds a DataRowView of the result table. NodeName is read at index 0,
            // and BranchID is read by name as a long, matching its Int64 column.
            DataRow drvRowData = ((DataRowView)item.Content).Row;
            String nodeName = (String)drvRowData[0];
            // The cursor position is converted to screen coordinates to place the node information
            // dialog.
            Point pos = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
            long branchID = (long)drvRowData["BranchID"];
            NodeInfoDialog.ShowDialog(pos, nodeName, branchID);
        }

        public void Refresh()
        {
            // Before loading this does nothing; the Loaded handler starts the first query instead.
            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// The group list lives in the group box; this property only forwards to it.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                return this.NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                this.NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null branch list is ignored, so the combo box keeps its current items.
            if (branchParameters == null) return;

            // The combo box is disabled during the ItemsSource swap so that the selection-changed
            // guard ignores the intermediate changes. The final SelectedIndex change, made while
            // the box is enabled, is the one that can trigger a refresh.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;           
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes to branch-list changes while loaded, then applies the dispatcher's
            // current branch list at once so the combo box has items before the first load.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }
    }
}
