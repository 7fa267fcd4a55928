/*
 * Shows a dashboard portlet that lists, per node and branch, recovery point counts over the last
 * DateRange days, filtered by RecPointsNum with the chosen Relation, and lets the user drill into
 * one node's recovery points and sessions. Changes from the toolbar boxes, the branch combo box
 * and the node-group box all lead to UpdateView, which reads the current filter values on the UI
 * thread and runs QueryRecoveryPoints on a background thread through an asynchronous delegate.
 * That worker fetches RecoveryPointNode records, flattens them into a DataTable and posts it back
 * to the dispatcher as DataContext, list source and Tag. Clicking a row builds a
 * RecoveryPointDetailControl in the drill-in area, and the save, print and email actions re-read
 * the DataContext table and any visible drill-in tables in the list views' current sort order.
 * Filter settings are persisted through PreferUtil, which loads them at initialization and saves
 * them whenever PreferenceManager raises Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using System.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;
using System.IO;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport
{
    public partial class RecoveryPointControl : UserControl, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Dependency properties back the persisted filter settings; the registered defaults give a
        /// fresh control a 7-day range, a count of 5, the LessThan relation, an empty name pattern
        /// and a node tier of -1.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(RecoveryPointControl), new PropertyMetadata(7));

        public static readonly DependencyProperty RecPointsNumProperty =
            DependencyProperty.Register("RecPointsNum", typeof(int), typeof(RecoveryPointControl), new PropertyMetadata(5));

        public static readonly DependencyProperty OrderProperty =
            DependencyProperty.Register("Order", typeof(Relation), typeof(RecoveryPointControl), new PropertyMetadata(Relation.LessThan));

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(RecoveryPointControl), new PropertyMetadata(""));

        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(RecoveryPointControl), new PropertyMetadata(-1));


        /// <summary>
        /// Group filter state is also kept as dependency properties so it can be saved with the
        /// other preferences; both start unset, with the filter off and no group selected.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
          DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(RecoveryPointControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(RecoveryPointControl), new PropertyMetadata(null));

        /// <summary>
        /// Holds UIBranchParameter.DefaultValue until a branch is applied.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(RecoveryPointControl), new PropertyMetadata(UIBranchParameter.DefaultValue));


        /// <summary>
        /// Matches the signature of QueryRecoveryPoints and is declared as a delegate so UpdateView
        /// can start the query with BeginInvoke and have it run off the UI thread.
        /// </summary>
        private delegate void QueryData(int recPointsNum, int days, Relation order, NodeFilter filter, BranchParameter branchParam);
        public RecoveryPointControl()
        {
            InitializeComponent();

            // Registered with handledEventsToo set to true because list items mark left-button
            // presses as handled while selecting. A plain event subscription would not see row
            // clicks, and the drill-in would never open.
            alterNativeRowColoredListView_RecPoint.AddHandler(ListView.MouseLeftButtonDownEvent, new RoutedEventHandler(this.ListView_Nodes_MouseLeftButtonDown), true);

            // Pattern and tier edits refresh through IPortlet.Refresh, while a group change calls
            // UpdateView directly. Both paths end in the same query, and both are skipped while
            // IsUpdateViewDisabled is set.
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { UpdateView(); };
        }

        #region Properties defined for portal framework
        /// <summary>
        /// Passes straight through to the node-group box, so the portal framework can supply the
        /// group list without reaching into the inner control.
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

        /// <summary>
        /// Forwards both the enabled flag and the group name to the group box in one call.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        /// <summary>
        /// While true, UpdateView returns without querying. The branch-change handler sets it
        /// around the group reload so that the reload starts no query of its own.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// PreferenceAttribute marks this and the following filter properties. At initialization
        /// the control is passed to PreferUtil to load their values, and again to save them
        /// whenever PreferenceManager raises Save.
        /// </summary>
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
        /// The getter reads the dependency property. The setter does not call SetValue; it hands
        /// the value to CentralModeUtil.SetBranchParameter together with the branch combo box.
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return (UIBranchParameter)this.GetValue(BranchParameterProperty);
            }
            set
            {
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// Sets how many days back the query covers. It is also given to each drill-in detail
        /// control as its Days, and written into CSV and report headers between the Last and days
        /// texts.
        /// </summary>
        [PreferenceAttribute]
        public Int32 DateRange
        {
            get { return (Int32)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        /// <summary>
        /// Compared in the query using Order. Exported headers show it as the recovery point count
        /// label, the relation text from GetRelation and this number, for example the LessThan text
        /// followed by 5 with the defaults.
        /// </summary>
        [PreferenceAttribute]
        public Int32 RecPointsNum
        {
            get { return (Int32)GetValue(RecPointsNumProperty); }
            set { SetValue(RecPointsNumProperty, value); }
        }

        /// <summary>
        /// Sets the relation used with RecPointsNum in the query; GetRelation turns it into the
        /// localized text shown in exported headers.
        /// </summary>
        [PreferenceAttribute]
        public Relation Order
        {
            get { return (Relation)GetValue(OrderProperty); }
            set { SetValue(OrderProperty, value); }
        }

        /// <summary>
        /// The name pattern and the tier are combined into NodeFilter, with the group box's current
        /// filter, each time that property is read.
        /// </summary>
        [PreferenceAttribute]
        public String NodeNamePattern
        {
            get { return (String)GetValue(NodeNamePatternProperty); }
            set { SetValue(NodeNamePatternProperty, value); }
        }

        [PreferenceAttribute]
        public Int32 NodeTier
        {
            get { return (Int32)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }
        #endregion

        #region Branch parameter changed callback.
        /// <summary>
        /// Acts only after the first load has finished and while the combo box is enabled, so the
        /// initial load and the ItemsSource swap in the dispatcher callback start no extra queries.
        /// Groups are reloaded for the new branch with UpdateView suppressed, then a single Refresh
        /// queries with the new branch and groups.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded == true && this.ComboBox_Branch.IsEnabled == true && isLoadedFirstTime == false)
            {
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;

                ((IPortlet)this).Refresh();
            }
        }

        #endregion

        #region Branch name initialized callback.
        /// <summary>
        /// Subscribes to branch navigation changes for as long as the control stays loaded. It then
        /// applies the dispatcher's current branch list at once, so the combo box is filled before
        /// any change is raised.
        /// </summary>
        void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null list leaves the combo box as it is. The box is disabled while its items are
        /// replaced, so the selection events this raises are ignored by
        /// ComboBox_Branch_SelectionChanged. It is enabled again before index 0 is selected, so
        /// that selection goes through the normal refresh path once the control has loaded.
        /// </summary>
        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        #endregion 

        #region nodeNamePattern, nodeTier changed callback
        /// <summary>
        /// Both toolbar filters trigger a full refresh. The new values are not taken from the event
        /// args; UpdateView reads them back from the control's properties.
        /// </summary>
        void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }
        #endregion

        #region Initialization

        #region Preference
        /// <summary>
        /// Preferences are loaded first, so the group list below is loaded for the restored branch.
        /// The global save event is then hooked so that the current settings are written back
        /// whenever preferences are saved.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);

            NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }
        #endregion

        /// <summary>
        /// Stays true until the first Loaded event has run the initial query;
        /// ComboBox_Branch_SelectionChanged ignores selections while it is true.
        /// </summary>
        private bool isLoadedFirstTime = true;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example when the portlet is re-attached to the
            // visual tree. Only the first time runs the initial query and sets up the chart width
            // binding.
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;

                // The chart width tracks both the portal scroll viewer's width and the toolbar
                // grid's width. MultiWidthConverter combines them, with the toolbar grid passed as
                // the converter parameter.
                MultiBinding mb = new MultiBinding();
                mb.Converter = new MultiWidthConverter();
                mb.ConverterParameter = this.grid_ToolBar;
                Binding b1 = new Binding("ActualWidth");
                b1.Source = this.scrollViewer_Portal;
                mb.Bindings.Add(b1);
                Binding b2 = new Binding("ActualWidth");
                b2.Source = this.grid_ToolBar;
                mb.Bindings.Add(b2);

                this.grid_Chart.SetBinding(WidthProperty, mb);
                Binding bToolTip = new Binding("Width");
                bToolTip.Source = this.grid_Chart;
            }

            // On every load, if the drill-in detail is showing, the parent portlet is put back
            // into the In state unless it is full screen, the same way UpdateDrillinView does when
            // it opens the detail.
            Portlet p = this.Parent as Portlet;
            if (p != null && this.drillInControl_RecoveryPointDetail != null && this.drillInControl_RecoveryPointDetail.IsVisible)
            {
                if (p.PortletStatus != PortletStatus.FullScreen)
                {
                    p.PortletStatus = PortletStatus.In;
                }
            }
        }
        #endregion

        private void UpdateView()
        {
            // Skipped until the control has been initialized, and while IsUpdateViewDisabled is
            // set.
            if (this.IsInitialized == false || this.IsUpdateViewDisabled == true)
            {
                return;
            }

            // Filter values are read here, on the UI thread, and passed as arguments because
            // dependency properties and the group box behind NodeFilter can only be read on the
            // dispatcher thread, so the worker gets a snapshot. EndInvoke in the callback
            // completes the asynchronous call; exceptions inside QueryRecoveryPoints are already
            // caught there.
            QueryData queryData = new QueryData(this.QueryRecoveryPoints);
            queryData.BeginInvoke(RecPointsNum, DateRange, Order, NodeFilter, (BranchParameter)this.BranchParameter, ar => queryData.EndInvoke(ar), null);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every UI change is posted to the dispatcher. The posts
        /// are a reset that clears the list and shows the retrieving text, then the filled table,
        /// then the status update from the finally block.
        /// </summary>
        void QueryRecoveryPoints(int recPointsNum, int days, Relation order, NodeFilter filter, BranchParameter branchParam)
        {
            string errorText = null;
            try
            {
                // Send is the highest dispatcher priority, so this reset is handled ahead of the
                // Normal-priority result and status posts that this call queues later. Collapsing
                // the drill-in drops any detail left over from the previous result set.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, (Action)(() =>
                {
                    this.DataContext = null;
                    this.Tag = null;
                    this.alterNativeRowColoredListView_RecPoint.Items.SortDescriptions.Clear();
                    this.alterNativeRowColoredListView_RecPoint.ItemsSource = null;
                    ((Portlet)this.Parent).IsLongWorkInProgressing = true;
                    this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
                    this.rowDefinition_DrillInControl.Height = GridLength.Auto;
                    this.drillInControl_RecoveryPointDetail.Visibility = Visibility.Collapsed;
                }));
                // This is a blocking service call. A failure here skips the table build and leaves
                // the exception message in errorText for the finally block.
                RecoveryPointNode[] rpn = ObmeLix.CommunicationFoundation.Client.ServiceManager.ASDB.QueryRecoveryPoints(recPointsNum, days, order, filter, new BranchParameter[] { branchParam });
                // Column order matters because rows are filled by index below, d[0] NodeName
                // through d[6] BranchID. The export, report and row handlers look these columns up
                // by name.
                DataTable dt = new DataTable();
                dt.Columns.Add("NodeName", typeof(string));
                dt.Columns.Add("RecPointNum", typeof(Int32));
                dt.Columns.Add("MostRecentRecPoint", typeof(DateTime));
                dt.Columns.Add("FullOrPartial", typeof(string));
                dt.Columns.Add("DRAvailable", typeof(string));
                dt.Columns.Add("BranchName", typeof(string));
                dt.Columns.Add("BranchID", typeof(Int64));

                foreach (RecoveryPointNode r in rpn)
                {
                    DataRow d = dt.NewRow();
                    // A leading double backslash is removed from node names: a name made of two
                    // backslashes followed by SERVER01 is stored as SERVER01. Names without the
                    // prefix pass through unchanged.
                    d[0] = r.NodeName.StartsWith("\\\\") ? r.NodeName.Substring(2) : r.NodeName;
                    d[1] = r.RecoveryPointNumber;
                    d[2] = r.MostRecentRecoveryPointTime;
                    // Integrality and the DR flag become localized display strings here, so the
                    // table holds text rather than the raw values. Tag keeps the original
                    // RecoveryPointNode array.
                    d[3] = r.MostRecentRecoveryPointIntegrality == RecoveryPointIntegrality.Full ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Full : ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Partial;
                    d[4] = r.MostRecentRecoveryPointDRAvailable ? ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_Yes : ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_No;
                    d[5] = r.BranchName;
                    d[6] = r.BranchID;
                    dt.Rows.Add(d);
                }

                // The table is built off the UI thread and only handed over here, together with
                // the raw node array in Tag.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {

                    this.DataContext = dt;
                    this.Tag = rpn;
                    this.alterNativeRowColoredListView_RecPoint.Items.SortDescriptions.Clear();
                    this.alterNativeRowColoredListView_RecPoint.ItemsSource = dt.DefaultView;  // for integrating wiht CSVGenerator
                }));

            }
            catch (Exception ex)
            {
                errorText = ex.Message;
            }
            finally
            {
                // Runs whether or not the query throws, so the portlet's busy flag is always
                // cleared after every attempt. On success the list's status text is reset to the
                // no-data message here, so that text shows only when the list has no rows; on
                // failure the error message is shown instead.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    ((Portlet)this.Parent).IsLongWorkInProgressing = false;
                    this.textBlock_TableStatus.Text = errorText ?? ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                }));
            }
        }

        #region Events handler
        /// <summary>
        /// Ignored until the control has loaded, so text set during initialization or preference
        /// loading does not start a query before the first Loaded query.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.IsLoaded == false)
            {
                return;
            }
            UpdateView();
        }

        private void comboBox_RecoveryPointRelation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (this.IsLoaded == false)
            {
                return;
            }
            UpdateView();

        }

        /// <summary>
        /// ComboBoxTextChangedHandler.Handle decides first whether the text change counts; when it
        /// returns false the change is dropped before the loaded check.
        /// </summary>
        private void comboBox_RecoveryPointNum_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!ComboBoxTextChangedHandler.Handle(this, sender as ComboBox))
                return;
            if (this.IsLoaded == false)
            {
                return;
            }
            UpdateView();
        }

        /// <summary>
        /// A manual refresh re-runs the query with the current filter values.
        /// </summary>
        private void image_Refresh_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Maps the relation to its localized label for exported headers. Any value outside the
        /// five listed cases falls back to the LessThan label.
        /// </summary>
        string GetRelation(Relation order)
        {
            switch (order)
            {
                case Relation.LessThan: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_LessThan;
                case Relation.LessThanOrEqualTo: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_LessThanOrEqualTo;
                case Relation.EqualTo: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_EqualTo;
                case Relation.GreatThanOrEqualTo: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_GreatThanOrEqualTo;
                case Relation.GreatThan: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_GreatThan;
                default: return ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Relation_LessThan;
            }
        }

        /// <summary>
        /// Writes a CSV with a timestamped title line, one filter line, the summary table and, when
        /// the drill-in is open, its recovery point and session tables. Nothing is written when
        /// GetCSVStreamWriter returns null, and the tables are skipped until a query has set a
        /// DataTable as DataContext.
        /// </summary>
        private void image_Save_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string fileName = DefaultCSVNames.Report202_RecoveryPointReport;

            using (StreamWriter sw = ObmeLix.UI.Dashboard.Util.CSVGenerator.GetCSVStreamWriter(fileName))
            {
                if (sw != null)
                {
                    // The G format gives the current culture's general date followed by the long
                    // time.
                    sw.WriteLine("Recovery Point Report - " + DateTime.Now.ToString("G"));

                    // Branch names come with &lt; and &gt; escaped, and are unescaped to literal
                    // angle brackets for the CSV.
                    string branchName = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter).Replace("&lt;", "<").Replace("&gt;", ">"));
                    sw.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(branchName)));

                    // The filter line is comma-separated: the branch, the Last N days text, the
                    // relation clause and the node filter text. Only the branch field goes through
                    // CSVGenerator.EscapeToCSV.
                    sw.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last + " " + DateRange + " " + ObmeLix.UI.Dashboard.Resource.WPFDashboard.days + ",");

                    sw.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RPNum + " " + GetRelation(this.Order) + " " + RecPointsNum + ",");

                    sw.WriteLine(ObmeLix.UI.Dashboard.Util.DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));

                    sw.Flush();

                    if (this.DataContext is DataTable)
                    {
                        // Headers are taken from the grid view's columns in display order and
                        // passed to CSVGenerator.Save together with the data.
                        IList<string> listDTHeader = new List<string>();
                        GridView gv = (GridView)this.alterNativeRowColoredListView_RecPoint.View;
                        foreach (GridViewColumn gvc in gv.Columns)
                        {
                            listDTHeader.Add(gvc.Header.ToString());
                        }

                        DataTable dt = ((DataTable)this.DataContext);
                        // Rows are copied in the list's current sort order, by passing its
                        // SortString to Select, into a clone with the same schema, and the clone's
                        // columns are then renamed to localized header text. Renaming the clone
                        // leaves the DataContext table's column names untouched, and the row
                        // handlers look rows up by those names.
                        DataTable newDt = dt.Clone();
                        DataRow[] drArray = dt.Select(null, alterNativeRowColoredListView_RecPoint.SortString);
                        foreach (DataRow dr in drArray)
                        {
                            DataRow newDr = newDt.NewRow();
                            foreach (DataColumn dc in newDt.Columns)
                            {
                                newDr[dc] = dr[dc.ColumnName];
                            }
                            newDt.Rows.Add(newDr);
                        }

                        newDt.Columns["BranchName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
                        newDt.Columns["NodeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName;
                        newDt.Columns["RecPointNum"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_NumOfRecoveryPoints;
                        newDt.Columns["MostRecentRecPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_MostRecentRecoveryPoint;
                        newDt.Columns["FullOrPartial"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_FullOrPatialProtected;
                        newDt.Columns["DRAvailable"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_DRAvailable;

                        CSVGenerator.Save(sw, newDt.DefaultView, listDTHeader);

                        // Drill-in tables are exported only while the detail area is visible and
                        // holds content. The cast treats that content as a
                        // RecoveryPointDetailControl.
                        if (this.drillInControl_RecoveryPointDetail.IsVisible && this.drillInControl_RecoveryPointDetail.Content != null)
                        {
                            RecoveryPointDetailControl rpdc = this.drillInControl_RecoveryPointDetail.Content as RecoveryPointDetailControl;

                            GridView gvdrillin1 = (GridView)rpdc.alterNativeRowColoredListView_RecoveryPoint.View;

                            IList<string> listDTHeaderdrillin1 = new List<string>();
                            string[] drillinColumnSeq1 = null;
                            DataTable newDTdrillin1 = null;
                            foreach (GridViewColumn gvcdrillin1 in gvdrillin1.Columns)
                            {
                                listDTHeaderdrillin1.Add(gvcdrillin1.Header.ToString());
                            }
                            drillinColumnSeq1 = listDTHeaderdrillin1.ToArray();

                            // In the clone, the RecoveryPoint column is switched to string before
                            // any rows are added, since a DataColumn's type can only change while
                            // its table holds no data. Each DateTime is then written as its
                            // default ToString text.
                            newDTdrillin1 = rpdc.JobDT.Clone();
                            newDTdrillin1.Columns["RecoveryPoint"].DataType = typeof(string);
                            DataRow[] drArraydrillin1 = rpdc.JobDT.Select(null, rpdc.alterNativeRowColoredListView_RecoveryPoint.SortString);
                            foreach (DataRow dr1 in drArraydrillin1)
                            {
                                DataRow newDr1 = newDTdrillin1.NewRow();
                                foreach (DataColumn dcdrillin1 in newDTdrillin1.Columns)
                                {
                                    if (dcdrillin1.ColumnName == "RecoveryPoint")
                                    {
                                        newDr1[dcdrillin1] = ((DateTime)dr1[dcdrillin1.ColumnName]).ToString();
                                    }
                                    else
                                    {
                                        newDr1[dcdrillin1] = dr1[dcdrillin1.ColumnName];
                                    }
                                }
                                newDTdrillin1.Rows.Add(newDr1);
                            }
                            newDTdrillin1.Columns["RecoveryPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RecoveryPoint;
                            // This section is written only when the detail table has rows. Its
                            // title is built from the node and count of the row selected in the
                            // summary list, so that list needs a selection at this point.
                            if(newDTdrillin1.Rows.Count > 0)
                            {
                                string selectedServer = ((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["NodeName"] as string;
                                int selectRPNum = (Int32)((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["RecPointNum"];
                                sw.WriteLine();
                                string branchname = ((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["BranchName"] as string;

                                string titleStr = string.Format("{0} ({1}: {2})", selectedServer, ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName, branchname);
                                sw.WriteLine(string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_DrillinTitle_F, selectedServer, selectRPNum));
                                sw.Flush(); 
                                CSVGenerator.Save(sw, newDTdrillin1.DefaultView, drillinColumnSeq1);
                            }
                          
                            // The session table is exported the same way but keeps its column
                            // types, with localized names for the path, status, size, time, number
                            // and tape columns.
                            GridView gvdrillin2 = (GridView)rpdc.alterNativeRowColoredListView_Sessions.View;

                            IList<string> listDTHeaderdrillin2 = new List<string>();
                            string[] drillinColumnSeq2 = null;
                            DataTable newDtDrillin2 = null;
                            foreach (GridViewColumn gvcdrillin2 in gvdrillin2.Columns)
                            {
                                listDTHeaderdrillin2.Add(gvcdrillin2.Header.ToString());
                            }
                            drillinColumnSeq2 = listDTHeaderdrillin2.ToArray();

                            newDtDrillin2 = rpdc.SessionDT.Clone();
                            DataRow[] drArrayDrillin2 = rpdc.SessionDT.Select(null, rpdc.alterNativeRowColoredListView_Sessions.SortString);
                            foreach (DataRow dr2 in drArrayDrillin2)
                            {
                                DataRow newDr2 = newDtDrillin2.NewRow();
                                foreach (DataColumn dcdrillin2 in newDtDrillin2.Columns)
                                {
                                    newDr2[dcdrillin2] = dr2[dcdrillin2.ColumnName];
                                }
                                newDtDrillin2.Rows.Add(newDr2);
                            }
                            newDtDrillin2.Columns["RootPath"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RootPath;
                            newDtDrillin2.Columns["Status"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Status;
                            newDtDrillin2.Columns["DataSize"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_DataSize;
                            newDtDrillin2.Columns["ExecuteTime"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_ExecuteTime;
                            newDtDrillin2.Columns["SessionNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.JobLog_Column_Number;

                            newDtDrillin2.Columns["TapeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapeName;
                            newDtDrillin2.Columns["RandomID"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_RandomID;
                            newDtDrillin2.Columns["SequenceNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SequenceNumber;
                            newDtDrillin2.Columns["SerialNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SerialNumber;
                            newDtDrillin2.Columns["IsOnSite"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_IsOnsite;

                            // The session heading names the recovery point selected in the
                            // detail's recovery point list, so that list needs a selection
                            // whenever sessions are present.
                            if (newDtDrillin2.Rows.Count > 0)
                            {
                                DateTime selectedTime = (DateTime)((DataRowView)rpdc.alterNativeRowColoredListView_RecoveryPoint.SelectedValue)["RecoveryPoint"];
                                sw.WriteLine();
                                sw.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RecoveryPoint + ": " + selectedTime.ToString());
                                sw.Flush();
                                CSVGenerator.Save(sw, newDtDrillin2.DefaultView, drillinColumnSeq2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the print and email content. It fills a RecoveryPointReportTemplate with the
        /// portlet's title and description, the same filter texts used in the CSV, the summary
        /// table and, when the drill-in is open, both detail tables, and returns the template's
        /// string form.
        /// </summary>
        private string createReport()
        {
            Portlet portlet = (Portlet)this.Parent;

            RecoveryPointReportTemplate recoveryPointReportTemplate = new RecoveryPointReportTemplate();
            recoveryPointReportTemplate.Title = portlet.Title;
            recoveryPointReportTemplate.Description = portlet.Description;
            recoveryPointReportTemplate.DataRange = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last + " " + DateRange + " " + ObmeLix.UI.Dashboard.Resource.WPFDashboard.days;
            recoveryPointReportTemplate.Relation = GetRelation(this.Order);
            recoveryPointReportTemplate.RecPointsNum = RecPointsNum;
            recoveryPointReportTemplate.NodeFilter = this.NodeFilter;
            recoveryPointReportTemplate.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            string[] dataColumnSequenceList = null;
            DataTable newDT = null;
            // The summary data goes through the same sort-and-rename copy as the CSV export.
            // DataSrc and ColumnSeq stay null when no query has produced a table yet.
            if (this.DataContext is DataTable)
            {
                IList<string> listDTHeader = new List<string>();
                GridView gv = (GridView)this.alterNativeRowColoredListView_RecPoint.View;
                foreach (GridViewColumn gvc in gv.Columns)
                {
                    listDTHeader.Add(gvc.Header.ToString());
                }
                dataColumnSequenceList = listDTHeader.ToArray();

                DataTable dt = ((DataTable)this.DataContext);
                newDT = dt.Clone();
                DataRow[] drArray = dt.Select(null, alterNativeRowColoredListView_RecPoint.SortString);
                foreach (DataRow dr in drArray)
                {
                    DataRow newDr = newDT.NewRow();
                    foreach (DataColumn dc in newDT.Columns)
                    {
                        newDr[dc] = dr[dc.ColumnName];
                    }
                    newDT.Rows.Add(newDr);
                }
                newDT.Columns["BranchName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
                newDT.Columns["NodeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName;
                newDT.Columns["RecPointNum"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_NumOfRecoveryPoints;
                newDT.Columns["MostRecentRecPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_MostRecentRecoveryPoint;
                newDT.Columns["FullOrPartial"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_FullOrPatialProtected;
                newDT.Columns["DRAvailable"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_DRAvailable;
            }

            // Unlike the CSV export, the RecoveryPoint column keeps its DateTime type here. The
            // drill-in titles are set without checking whether the detail tables have rows.
            if (this.drillInControl_RecoveryPointDetail.IsVisible && this.drillInControl_RecoveryPointDetail.Content != null)
            {
                string selectedServer = ((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["NodeName"].ToString();
                int selectRPNum = (Int32)((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["RecPointNum"];

                string branchname = ((DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedValue)["BranchName"].ToString();

                string titleStr = string.Format("{0} ({1}: {2})", selectedServer, ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName, branchname);
                // RP_DrillinTitle_F receives the node name as argument 0 and its recovery point
                // count as argument 1.
                recoveryPointReportTemplate.DrillinTitle = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_DrillinTitle_F, selectedServer, selectRPNum);

                RecoveryPointDetailControl rpdc = this.drillInControl_RecoveryPointDetail.Content as RecoveryPointDetailControl;

                GridView gvdrillin1 = (GridView)rpdc.alterNativeRowColoredListView_RecoveryPoint.View;

                IList<string> listDTHeaderdrillin1 = new List<string>();
                string[] drillinColumnSeq1 = null;
                DataTable newDTdrillin1 = null;
                foreach (GridViewColumn gvcdrillin1 in gvdrillin1.Columns)
                {
                    listDTHeaderdrillin1.Add(gvcdrillin1.Header.ToString());
                }
                drillinColumnSeq1 = listDTHeaderdrillin1.ToArray();

                newDTdrillin1 = rpdc.JobDT.Clone();
                DataRow[] drArraydrillin1 = rpdc.JobDT.Select(null, rpdc.alterNativeRowColoredListView_RecoveryPoint.SortString);
                foreach (DataRow dr1 in drArraydrillin1)
                {
                    DataRow newDr1 = newDTdrillin1.NewRow();
                    foreach (DataColumn dcdrillin1 in newDTdrillin1.Columns)
                    {
                        newDr1[dcdrillin1] = dr1[dcdrillin1.ColumnName];
                    }
                    newDTdrillin1.Rows.Add(newDr1);
                }
                newDTdrillin1.Columns["RecoveryPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RecoveryPoint;

                recoveryPointReportTemplate.DrillinDataSrc1 = newDTdrillin1;
                recoveryPointReportTemplate.DrillinColumnSeq1 = drillinColumnSeq1;
                // The second drill-in title reads the recovery point selected in the detail list,
                // so that list needs a selection while the drill-in is visible.
                recoveryPointReportTemplate.DrillinTitle2 = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RecoveryPoint + ": " + ((DateTime)((DataRowView)rpdc.alterNativeRowColoredListView_RecoveryPoint.SelectedValue)["RecoveryPoint"]).ToString();

                GridView gvdrillin2 = (GridView)rpdc.alterNativeRowColoredListView_Sessions.View;

                IList<string> listDTHeaderdrillin2 = new List<string>();
                string[] drillinColumnSeq2 = null;
                DataTable newDTdrillin2 = null;
                foreach (GridViewColumn gvcdrillin2 in gvdrillin2.Columns)
                {
                    listDTHeaderdrillin2.Add(gvcdrillin2.Header.ToString());
                }
                drillinColumnSeq2 = listDTHeaderdrillin2.ToArray();

                newDTdrillin2 = rpdc.SessionDT.Clone();
                DataRow[] drArraydrillin2 = rpdc.SessionDT.Select(null, rpdc.alterNativeRowColoredListView_Sessions.SortString);
                foreach (DataRow dr2 in drArraydrillin2)
                {
                    DataRow newDr2 = newDTdrillin2.NewRow();
                    foreach (DataColumn dcdrillin2 in newDTdrillin2.Columns)
                    {
                        newDr2[dcdrillin2] = dr2[dcdrillin2.ColumnName];
                    }
                    newDTdrillin2.Rows.Add(newDr2);
                }
                newDTdrillin2.Columns["RootPath"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_RootPath;
                newDTdrillin2.Columns["Status"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_Status;
                newDTdrillin2.Columns["DataSize"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_DataSize;
                newDTdrillin2.Columns["ExecuteTime"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_ExecuteTime;
                newDTdrillin2.Columns["SessionNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.JobLog_Column_Number;

                newDTdrillin2.Columns["TapeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_TapeName;
                newDTdrillin2.Columns["RandomID"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_RandomID;
                newDTdrillin2.Columns["SequenceNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SequenceNumber;
                newDTdrillin2.Columns["SerialNumber"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_SerialNumber;
                newDTdrillin2.Columns["IsOnSite"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TapesEncryptionStatusReport_IsOnsite;

                recoveryPointReportTemplate.DrillinDataSrc2 = newDTdrillin2;
                recoveryPointReportTemplate.DrillinColumnSeq2 = drillinColumnSeq2;
            }
            // Drill-in sections are shown only when the first drill-in table exists and has at
            // least one row; the session table alone never turns them on.
            recoveryPointReportTemplate.ShowDrillin = false;
            if (recoveryPointReportTemplate.DrillinDataSrc1 != null && recoveryPointReportTemplate.DrillinDataSrc1.Rows.Count > 0)
            {
                recoveryPointReportTemplate.ShowDrillin = true;
            }

            recoveryPointReportTemplate.DataSrc = newDT;
            recoveryPointReportTemplate.ColumnSeq = dataColumnSequenceList;

            return recoveryPointReportTemplate.ToString();
        }

        /// <summary>
        /// Prints the same report string that the email action sends. Marking the event handled
        /// stops the click from reaching parent elements.
        /// </summary>
        private void image_Print_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string content = createReport();
            PrintUtil.Print(content.ToString());
            e.Handled = true;

        }

        /// <summary>
        /// Receives every left press on the list, including presses already handled. Walking up the
        /// visual tree from the clicked element to a ListViewItem filters out presses on headers,
        /// scroll bars and empty space, so only row clicks open the drill-in.
        /// </summary>
        private void ListView_Nodes_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded == true)
            {
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                while ((dep != null) && !(dep is ListViewItem))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }
                if (dep != null && dep is ListViewItem)
                {
                    this.UpdateDrillinView();

                }
            }
        }

        /// <summary>
        /// Rebuilds the drill-in for the selected summary row on every row click, even when the
        /// same row is clicked again. On first opening it shows the area, gives the detail and
        /// summary rows equal star heights and sets the portlet to In unless it is full screen.
        /// </summary>
        private void UpdateDrillinView()
        {
            DataRowView row = (DataRowView)this.alterNativeRowColoredListView_RecPoint.SelectedItem;
            if (row != null)
            {
                if (!this.drillInControl_RecoveryPointDetail.IsVisible)
                {
                    this.drillInControl_RecoveryPointDetail.Visibility = System.Windows.Visibility.Visible;
                    this.rowDefinition_DrillInControl.Height = new GridLength(1, GridUnitType.Star);
                    this.rowDefinition_SummaryReport.Height = new GridLength(1, GridUnitType.Star);
                    Portlet portlet = this.Parent as Portlet;
                    if(portlet.PortletStatus != PortletStatus.FullScreen)
                    {
                        portlet.PortletStatus = PortletStatus.In;
                    }
                }

                string selectedServer = (string)row["NodeName"];
                int selectRPNum = (Int32)row["RecPointNum"];
                // BranchID is parsed from its text form into a long; the column holds Int64, so
                // this round trip gives back the same value.
                long branchID = Int64.Parse(row["BranchID"].ToString());

                string titleStr = selectedServer;
                string branchname = string.Empty;

                branchname = (string)row["BranchName"];

                titleStr = string.Format("{0} ({1}: {2})", selectedServer, ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName, branchname);

                // The close button shows the formatted node and count. Both tooltips add the
                // branch, as the node name followed by the branch column label and the branch name
                // in parentheses.
                this.drillInControl_RecoveryPointDetail.CloseButtonText = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.RP_DrillinTitle_F, selectedServer, selectRPNum);
                this.drillInControl_RecoveryPointDetail.TitleToolTip = titleStr;
                this.drillInControl_RecoveryPointDetail.CloseButtonToolTip = titleStr;

                // Each click creates a new detail control for this node, this branch and the
                // current DateRange, replacing any previous content.
                RecoveryPointDetailControl rpDetail = new RecoveryPointDetailControl(this.Parent as Portlet) { NodeName = selectedServer, Days = DateRange, BranchID = branchID };

                this.drillInControl_RecoveryPointDetail.Content = rpDetail;
            }
        }

        /// <summary>
        /// Hides the detail area, after which the IsVisibleChanged handler resets the row heights.
        /// The portlet returns to Normal unless it is full screen.
        /// </summary>
        private void drillInControl_RecoveryPointDetail_Closing(object sender, RoutedEventArgs e)
        {
            this.drillInControl_RecoveryPointDetail.Visibility = System.Windows.Visibility.Collapsed;
            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.FullScreen)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }

        }
        #endregion

        /// <summary>
        /// Keeps the layout in step with the detail area. While visible, it shares space equally
        /// with the summary row; when hidden, its row collapses to Auto so the summary fills the
        /// control.
        /// </summary>
        private void drillInControl_RecoveryPointDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.drillInControl_RecoveryPointDetail.IsVisible)
            {
                this.rowDefinition_DrillInControl.Height = new GridLength(1, GridUnitType.Star);

            }
            else
            {
                this.rowDefinition_DrillInControl.Height = GridLength.Auto;
            }
            this.rowDefinition_SummaryReport.Height = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Opens a modal mail dialog owned by the main window, with the report title as subject and
        /// the same generated report as body.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dlg = new SendEmailDialog();
            dlg.Owner = System.Windows.Application.Current.MainWindow;
            dlg.DefaultMailSubject = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_Title;
            dlg.MailContent = createReport();
            dlg.ShowDialog();
        }

        #region Context Menu
        /// <summary>
        /// Raised on a list row container, whose Content is the row's DataRowView; the node name
        /// and branch ID are read from it. The branch ID is unboxed as long, matching the Int64
        /// column, before NodeInfoDialog opens at the cursor's screen position.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var listBoxItem = sender as ListBoxItem;
            var dataRow = ((DataRowView)listBoxItem.Content).Row;
            string nodeName = (String)dataRow["NodeName"];

            Point point = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));

            object branchID = (long)dataRow["BranchID"];

            ObmeLix.UI.Dashboard.Common.Controls.NodeInfoDialog.ShowDialog(point, nodeName, (Int64)branchID);
        }
        #endregion

        /// <summary>
        /// Explicit IPortlet member that only defers to UpdateView; the control's own handlers
        /// reach it through a cast.
        /// </summary>
        void IPortlet.Refresh()
        {
            UpdateView();
        }

        /// <summary>
        /// Built fresh on every read, so each query and export sees the group box's filter, the
        /// name pattern and the tier as they are at that moment.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }
    }
}
