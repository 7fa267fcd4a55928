/*
 * Shows a dashboard portlet listing the top N backup nodes by throughput over the last N days for
 * one branch, optionally narrowed by node group, name pattern and tier. Settings marked
 * [Preference] are loaded when the control is initialized and saved whenever the preference
 * manager raises Save. Each change to the branch, filters or options calls Refresh, which reaches
 * UpdateView once the control is loaded. UpdateView captures the inputs into a NodeParam and runs
 * QueryPerformanceNodes on a thread-pool thread. That method builds a DataTable and posts it back
 * through the Dispatcher, and queryVersion makes sure only the newest query touches the view.
 * Print, email and CSV export rebuild a copy of that table in the list's current sort order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.BranchNavigation;
using CConsts = ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util.Mail;
using System.IO;
using System;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UIControl;

namespace ObmeLix.UI.Dashboard.Dashboard.TopFastestSlowestNodesReport
{
    public partial class TopFastestSlowestNodesReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        #region 自定义属性
        /// <summary>
        /// Number of days back to query, 7 by default, sent to the service as NodeParam.days.
        /// PropertyChanged is raised only when the CLR setter runs; a binding that writes the
        /// dependency property directly skips it.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(7));

        /// <summary>
        /// Gets or sets how many days backup.
        /// </summary>
        [Preference]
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
        /// How many nodes the service returns, 5 by default, sent as NodeParam.top.
        /// </summary>
        public static readonly DependencyProperty TopCountProperty = DependencyProperty.Register("TopCount", typeof(int), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(5));

        /// <summary>
        /// Gets or sets how many nodes to show.
        /// </summary>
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

        /// <summary>
        /// UpdateView treats DESC as fastest (isFastest true), so the default ASC asks for the
        /// slowest nodes.
        /// </summary>
        public static readonly DependencyProperty OrderProperty = DependencyProperty.Register("Order", typeof(Order), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(Order.ASC));

        /// <summary>
        /// Gets or sets top N fastest or top N slowest.
        /// </summary>
        [Preference]
        public Order Order
        {
            get { return (Order)GetValue(OrderProperty); }
            set
            {
                SetValue(OrderProperty, value);
                OnPropertyChanged("Order");
            }
        }

        /// <summary>
        /// Raises no PropertyChanged. The NodeFilter below takes the group from the group box
        /// control, not from this property.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets is use node group fitler.
        /// </summary>
        [Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets selected node group.
        /// </summary>
        [Preference]
        public string SelectedNodeGroup
        {
            get { return (string) GetValue(SelectedNodeGroupProperty); }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }

        /// <summary>
        /// Copied into NodeFilter.NamePattern on every read of NodeFilter. It defaults to an empty
        /// string rather than null.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets node name pattern.
        /// </summary>
        [Preference]
        public string NodeNamePattern
        {
            get { return (string) GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        /// <summary>
        /// Copied into NodeFilter.Tier. The default is -1.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(-1));

        /// <summary>
        /// Gets or sets node tier.
        /// </summary>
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

        /// <summary>
        /// The getter reads the dependency property. The setter does not call SetValue itself; it
        /// passes the value and the branch combo box to CentralModeUtil.SetBranchParameter.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(TopFastestSlowestNodesReport), new PropertyMetadata(UIBranchParameter.DefaultValue));
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }

        /// <summary>
        /// Builds a new filter on each read from the current control state. UpdateView and the
        /// export methods therefore each get a snapshot taken at the moment they read it.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter 
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter, 
                    NamePattern = NodeNamePattern, 
                    Tier= NodeTier 
                };
            }
        }
        #endregion

        #region 事件handler方法
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree. This flag limits the
        /// first query and the width binding to the first Loaded.
        /// </summary>
        private bool isLoadedFirstTime = true;
        // Incremented on the UI thread for each query; only the latest query may update the view.
        private int queryVersion;

        /// <summary>
        /// Copies the handler to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler ev = PropertyChanged;
            if (ev != null)
            {
                ev(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #region 构造函数
        public TopFastestSlowestNodesReport()
        {
            // Each filter control below triggers Refresh. Refresh does nothing until the control
            // is loaded, so events raised while the filters initialize start no query.
            InitializeComponent();
            //绑定事件
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
            {
                Refresh();
            };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) =>
            {
                Refresh();
            };
            this.nodeTierBox_NodeTier.ValueChanged += (sender, e) =>
            {
                Refresh();
            };
        }
        #endregion

        /// <summary>
        /// Expects the sender to be a list item whose content is a DataRowView of the table built
        /// in QueryPerformanceNodes. BranchID is cast to Int64 to match that column's type. The
        /// cursor position is converted to screen coordinates for the dialog.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem li = sender as ListBoxItem;
            DataRow r = (li.Content as DataRowView).Row;
            string nodeName = (string)r["NodeName"];
            Int64 branchID = (Int64)r["BranchID"];
            var pos = PointToScreen(new Point(e.CursorLeft, e.CursorTop));

            NodeInfoDialog.ShowDialog(pos, nodeName, branchID);
        }

        #region 控件事件方法
        /// <summary>
        /// Preferences must load first, because LoadGroups reads BranchParameter. The Save handler
        /// is attached to the shared PreferenceManager instance and writes this control's current
        /// values each time Save is raised.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            //加载属性
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            //注册保存属性的handler
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);//重新保存
            };
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The first query runs here rather than in Initialized. This is because Refresh and
            // the Portlet parent cast in QueryPerformanceNodes both depend on the control being in
            // the tree.
            if (this.isLoadedFirstTime == true)
            {
                this.UpdateView();
                this.isLoadedFirstTime = false;

                // Sizes the list from the portal scroll viewer's width and the toolbar's width,
                // with the toolbar grid passed to the converter. It is set only once, on the first
                // load.
                MultiBinding binding = new MultiBinding();
                binding.Converter = new MultiWidthConverter();
                binding.ConverterParameter = this.Grid_ToolBar;
                binding.Bindings.Add(new Binding { ElementName = "ScrollViewer_Portal", Path = new PropertyPath("ActualWidth") });
                binding.Bindings.Add(new Binding { ElementName = "Grid_ToolBar", Path = new PropertyPath("ActualWidth") });
                this.lv.SetBinding(FrameworkElement.WidthProperty, binding);
            }
        }

        private void UpdateView()
        {
            // No query runs before initialization. None runs while IsUpdateViewDisabled is set,
            // which happens while a branch change reloads the node groups.
            if (this.IsInitialized == false || this.IsUpdateViewDisabled== true)
            {
                return;
            }

            Action<NodeParam> a = QueryPerformanceNodes;
            // All inputs are read here on the UI thread, because dependency properties cannot be
            // read from the worker thread. The pre-increment stamps the query. For example, two
            // quick refreshes create versions 1 and 2; if version 1's results arrive last, its
            // callbacks see queryVersion 2 and return without changing anything.
            NodeParam param = new NodeParam()
            {
                parameters = new BranchParameter[] { (BranchParameter)this.BranchParameter },
                top = this.TopCount,
                days = this.DateRange,
                isFastest = this.Order == Order.DESC,
                filter = this.NodeFilter,
                version = ++this.queryVersion
            };
            // Runs QueryPerformanceNodes on a thread-pool thread so the service call does not
            // block the UI. The callback calls EndInvoke and shows any exception in the status text.
            a.BeginInvoke(param, ar =>
            {
                try
                {
                    // EndInvoke rethrows any exception from QueryPerformanceNodes. Its finally
                    // block has already posted the no-data update at Normal priority. The error
                    // text posted below, also at Normal priority, runs after it, so the error
                    // message is what stays on screen.
                    a.EndInvoke(ar);
                }
                catch (Exception ex)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        // A failure from an outdated query must not overwrite the status of a
                        // newer one.
                        if (param.version == this.queryVersion)
                        {
                            this.TextBlock_TableStatus.Text = ex.Message;
                        }
                    }));
                }
            }, null);
        }

        /// <summary>
        /// Query top performance backup nodes.
        /// </summary>
        /// <param name="parameter"></param>
        private void QueryPerformanceNodes(NodeParam param)
        {
            try
            {
                // Posted before the blocking service call, at Send priority so it runs ahead of
                // queued Normal work. The list empties and shows the retrieving message while the
                // call is in progress. This assumes the control's Parent is a Portlet.
                Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
                {
                    if (param.version != this.queryVersion) return;
                    this.DataContext = null;
                    this.lv.Items.SortDescriptions.Clear();
                    this.lv.ItemsSource = null;
                    
                    ((Portlet)this.Parent).IsLongWorkInProgressing = true;
                    this.TextBlock_TableStatus.Text = WPFDashboard.TableStatus_RetrievingData;
                }));

                // Blocking service call on the worker thread, using only values captured in
                // NodeParam.
                NodePerformanceReport[] report = ServiceManager.ASDB.QueryTopPerformanceNodes(param.top, param.days, param.isFastest, param.filter, param.parameters);

                // Columns are added in this order because rows are filled by index 0 to 5. The
                // context menu, print and export code read them by these names.
                DataTable dt = new DataTable();
                DataColumn col = dt.Columns.Add();
                col.ColumnName = "NodeName";
                col.DataType = typeof(string);

                col = dt.Columns.Add();
                col.ColumnName = "ThroughputPerMin";
                col.DataType = typeof(double);

                col = dt.Columns.Add();
                col.ColumnName = "TotalSZ";
                col.DataType = typeof(double);

                col = dt.Columns.Add();
                col.ColumnName = "TotalTimeInMin";
                col.DataType = typeof(double);

                col = dt.Columns.Add();
                col.ColumnName = "BranchName";
                col.DataType = typeof(string);

                col = dt.Columns.Add();
                col.ColumnName = "BranchID";
                col.DataType = typeof(Int64);

                foreach (var item in report)
                {
                    DataRow row = dt.NewRow();
                    // The throughput, size and time values are formatted as strings and then
                    // converted back to double by the column types, so the formatting only rounds
                    // them. Any time of 60 seconds or less counts as one minute: a 45-second job
                    // that moved 6144 KB gets throughput 6144/1024/1 = 6.0000.
                    row[0] = item.NodeName;
                    // 6/1024.0/(345/60)	0.2700	
                    row[1] = String.Format("{0:0.0000}", item.TotalKbs / 1024 / (double) (item.TotalTimeInSecs <= 60 ? 1 : item.TotalTimeInSecs / 60));
                    // 6/1024	0.0059	
                    row[2] = String.Format("{0:0.0000}", item.TotalKbs / 1024);
                    // 345/60	5.7500	
                    row[3] = String.Format("{0:0.00}", item.TotalTimeInSecs <= 60 ? 1 : item.TotalTimeInSecs / 60);
                    
                    row[4] = item.BranchName;
                    row[5] = item.BranchID;
                    dt.Rows.Add(row);
                }

                // The table goes into DataContext so that print and save can find it later. Old
                // sort descriptions are cleared so the new view starts unsorted.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    if (param.version != this.queryVersion) return;
                    this.DataContext = dt;
                    this.lv.Items.SortDescriptions.Clear();
                    this.lv.ItemsSource = dt.DefaultView;
                }));
            }
            finally
            {
                // Runs on success and on failure. For the latest query the progress flag is cleared,
                // and the status text ends as the no-data message, even if rows arrived.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    if (param.version != this.queryVersion) return;
                    ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                    this.TextBlock_TableStatus.Text = WPFDashboard.TableStatus_NoData;
                }));
            }
        }


        /// <summary>
        /// The click is marked handled so it does not bubble on to parent elements.
        /// </summary>
        private void print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString());
            e.Handled = true;
        }

        private string GetPrintString()
        {
            // Title and description come from the hosting Portlet, so this also needs the Parent
            // to be a Portlet.
            Portlet p = (Portlet)this.Parent;

            TopFastestSlowestNodesReportPrintTemplate printContext = new TopFastestSlowestNodesReportPrintTemplate()
            {
                Title = p.Title,
                Description = p.Description,
                DateRange = this.DateRange,
                TopNum = this.TopCount,
                IsFastest = this.Order == Order.DESC,
                NodeFilter = this.NodeFilter,
                BranchName = CentralModeUtil.GetBranchName(this.BranchParameter)
            };

            // The table exists only after a query has finished. While a query is loading,
            // DataContext is null and only the header fields are printed.
            if (this.DataContext is DataTable)
            {
                //Set summary message and summary table.
                IList<string> columns = new List<string>();
                // Header texts are collected in the list's display order and become the column
                // sequence of the summary.
                GridView gv = (GridView)((ListView)this.lv).View;
                foreach (var col in gv.Columns)
                {
                    columns.Add(col.Header.ToString());
                }

                {
                    DataTable orgdt = (DataTable)this.DataContext;
                    // Clone copies the schema without the rows. Rows are then copied in the order
                    // of the list's current sort string, so the printed order matches what the
                    // user sees.
                    DataTable table = orgdt.Clone();

                    foreach (DataRow row in orgdt.Select(null, this.lv.SortString))
                    {
                        DataRow newrow = table.NewRow();
                        foreach (DataColumn col in table.Columns)
                        {
                            newrow[col] = row[col.ColumnName];
                        }
                        table.Rows.Add(newrow);
                    }

                    // Renaming must come after the copy, because the copy matches columns by their
                    // original names. BranchID keeps its name.
                    table.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                    table.Columns["NodeName"].ColumnName = WPFDashboard.NodeName;
                    table.Columns["ThroughputPerMin"].ColumnName = WPFDashboard.Throughput;
                    table.Columns["TotalSZ"].ColumnName = WPFDashboard.Total;
                    table.Columns["TotalTimeInMin"].ColumnName = WPFDashboard.TotalTimeInMin;

                    printContext.SummaryColumnSeq = columns.ToArray();
                    printContext.SummaryTable = table;
                }
            }

            // Email uses this same text as the mail body.
            return printContext.ToString();
        }

        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveDig = new System.Windows.Forms.SaveFileDialog();
            saveDig.Filter = "CSV File|*.csv";
            saveDig.DefaultExt = "csv";
            // Picks the slowest or fastest default file name from the underlying value of Order.
            // The header line below makes the same choice.
            if ((int)this.Order == 0)
            {
                saveDig.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report102_TopNodesWithFastestOrSlowestPerf_Slowest);
            }
            else
            {
                saveDig.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report102_TopNodesWithFastestOrSlowestPerf_Fastest);
            }
            System.IO.Stream stream = null;
            // If OpenFile fails, OK re-opens the dialog with "-copy" inserted, so "report.csv"
            // becomes "report-copy.csv". Any other answer leaves the method. Cancelling the dialog
            // leaves the stream null, and the check below then returns.
            while (saveDig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    stream = saveDig.OpenFile();
                    break;
                }
                catch (Exception)
                {
                    System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show(String.Format(WPFDashboard.SavaFile_ErrorMsg, saveDig.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == result)
                    {
                        saveDig.FileName = saveDig.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                    return;
                }
            }

            if (stream == null)
            {
                return;
            }

            // The writer puts the title and filter lines at the start of the stream. Flush pushes
            // them out before CSVGenerator writes to the same stream, so the header comes first.
            // Disposing the writer closes the stream afterwards.
            using (StreamWriter file = new StreamWriter(stream, System.Text.Encoding.UTF8))
            {
                if ((int)this.Order == 0)
                {
                    file.WriteLine("Top Slowest Nodes Report - " + DateTime.Now.ToString("G"));
                }
                else
                {
                    file.WriteLine("Top Fastest Nodes Report - " + DateTime.Now.ToString("G"));
                }

                file.Write(WPFDashboard.Branch + CentralModeUtil.GetBranchName(this.BranchParameter, false) + ", ");
                file.Write(WPFDashboard.Last + " " + this.DateRange + " " + WPFDashboard.days + ", ");

                file.WriteLine((this.Order == Order.DESC ? WPFDashboard.Fastest : WPFDashboard.Slowest) + " " + WPFDashboard.Top + this.TopCount.ToString() + ", " + DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));
                file.Flush();

                // The CSV has only the header lines when no finished query table exists.
                if (this.DataContext is DataTable)
                {
                    //Set summary message and summary table.
                    IList<string> columns = new List<string>();
                    GridView gv = (GridView)((ListView)this.lv).View;
                    foreach (var col in gv.Columns)
                    {
                        columns.Add(col.Header.ToString());
                    }

                    {
                        DataTable orgdt = (DataTable)this.DataContext;
                        DataTable table = orgdt.Clone();

                        foreach (DataRow row in orgdt.Select(null, this.lv.SortString))
                        {
                            DataRow newrow = table.NewRow();
                            foreach (DataColumn col in table.Columns)
                            {
                                newrow[col] = row[col.ColumnName];
                            }
                            table.Rows.Add(newrow);
                        }

                        table.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                        table.Columns["NodeName"].ColumnName = WPFDashboard.NodeName;
                        table.Columns["ThroughputPerMin"].ColumnName = WPFDashboard.Throughput;
                        table.Columns["TotalSZ"].ColumnName = WPFDashboard.Total;
                        table.Columns["TotalTimeInMin"].ColumnName = WPFDashboard.TotalTimeInMin;

                        // The table is exported in the list's current sort order, with localized
                        // column names and the header texts as the column list.
                        CSVGenerator.Save(stream, table.DefaultView, columns);
                    }
                }
            }
        }

        /// <summary>
        /// Any change to the date range text refreshes at once, with no separate check.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.Refresh();
        }

        private void ComboBox_TopCount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Returning false from the handler vetoes the refresh for this text change.
            if (false == ComboBoxTextChangedHandler.Handle(this, sender as System.Windows.Controls.ComboBox)) return;

            this.Refresh();
        }

        /// <summary>
        /// Both radio buttons refresh the report. UpdateView reads Order when it builds the next
        /// query.
        /// </summary>
        private void RadioButton_Fastest_Checked(object sender, RoutedEventArgs e)
        {
            this.Refresh();
        }

        private void RadioButton_Slowest_Checked(object sender, RoutedEventArgs e)
        {
            this.Refresh();
        }
        #endregion

        #region static led property changed event handler
        private delegate void QueryFastestNodesDelegate(Int32 top, Int32 days);
        #endregion

        #region nesting class
        /// <summary>
        /// Snapshot of one query's inputs, passed to the worker thread. The version field ties all
        /// of that query's UI callbacks to the queryVersion it was issued with.
        /// </summary>
        private class NodeParam
        {
            public BranchParameter[] parameters;
            public Int32 top;
            public Int32 days;
            public bool isFastest;
            public NodeFilter filter;
            public int version;
        }
        #endregion

        #region IPortlet implement
        /// <summary>
        /// Ignored until the control is loaded; the first Loaded event starts the first query
        /// itself.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded == true)
            {
                this.UpdateView();
            }

        }
        #endregion

        /// <summary>
        /// Set by the branch change handler so that group box events raised while groups reload do
        /// not each start a query.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get;
            set;
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.TopFastestOrSlowestNdRepTitle;
            dialog.MailContent = this.GetPrintString();
            dialog.ShowDialog();
        }

        #region IDashboardFilter implement
        /// <summary>
        /// Forwards to the group box, which holds the filter state read by NodeFilter.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }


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
        #endregion

        /// <summary>
        /// The IsEnabled check skips selection changes caused by swapping ItemsSource, when the
        /// combo box is disabled. Refreshes are suppressed while the groups reload for the new
        /// branch, then one Refresh runs.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled)
            {
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                this.Refresh();
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes for as long as the control is loaded, then applies the dispatcher's
            // current branch parameters straight away, so the combo box has items before the first
            // load.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);

            // initialize it first
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null array leaves the combo box unchanged. The combo box is disabled during the swap
        /// so that changes it causes are ignored. Selecting index 0 afterwards, with the box
        /// enabled again, triggers one group reload and refresh once the control is loaded.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null) return;

            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            // select first item
            this.ComboBox_Branch.SelectedIndex = 0;
        }
    }
}
