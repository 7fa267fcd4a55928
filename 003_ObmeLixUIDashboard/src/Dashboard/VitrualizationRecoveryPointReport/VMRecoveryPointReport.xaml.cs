/*
 * Lists the virtual machines that have at least one recovery point and shows a drill-in detail
 * report for the selected machine. UpdateView is the single query path: first load, refresh
 * clicks, branch changes and every filter change call it. It reads the branch, node group, name
 * pattern, tier, day range and VM type on the UI thread, runs the server query on a
 * BackgroundWorker, then drops machines with no points and merges rows that share a node name
 * before binding the list. Selecting or clicking a row builds a fresh VMRecoveryPointDetailReport
 * in the drill-in panel and puts the parent portlet into its detail state. CSV export, printing
 * and email all rebuild the main table with GetMainPrintableTable and, while the detail panel is
 * visible, also read points and volumes from that sub-report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ObmeLix.UIControl;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Converter;
using System.Data;
using Microsoft.Win32;
using System.IO;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Collaboration.Mail;



namespace ObmeLix.UI.Dashboard.Dashboard.VitrualizationRecoveryPointReport
{
    /// <summary>
    /// Interaction logic for VMRecoveryPointReport.xaml
    /// </summary>
    public partial class VMRecoveryPointReport : UserControl, ObmeLix.UIControl.IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        // stores all the node with recovery point count > 0
        VMR_VirtualMachineStatus[] allNodes = null;

        // the sub-window that shows the recovery point detail
        VMRecoveryPointDetailReport subWin = null;

        // store the selected node
        VMR_VirtualMachineStatus selectedNode = null;

        // identifies the latest query so that results of older queries are dropped
        int updateViewSequence = 0;

        #region Public Interfaces

        /// <summary>
        /// Passes straight through to the node group filter box; this control keeps no copy of the
        /// group list.
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                return NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        /// <summary>
        /// Forwards to the group box. The constructor wires that box's SelectedGroupChanged event
        /// to UpdateView, so a group change raised by the box leads to a new query.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion

        #region Dependency properties

        /// <summary>
        /// Defaults to UIBranchParameter.DefaultValue until a branch is chosen.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(VMRecoveryPointReport), new PropertyMetadata(UIBranchParameter.DefaultValue));
        /// <summary>
        /// The getter reads the dependency property. The setter never calls SetValue itself; it
        /// passes the value and ComboBox_Branch to CentralModeUtil.SetBranchParameter, so the
        /// getter returns the new value only if that call updates the property.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return (UIBranchParameter)GetValue(BranchParameterProperty);
            }
            set
            {
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// Stays true until UserControl_Loaded has run the first query.
        /// ComboBox_Branch_SelectionChanged ignores branch changes while it is true, so filling the
        /// branch list during start-up does not start an extra query.
        /// </summary>
        private bool isLoadedFirstTime = true;

        #endregion

        #region Events

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // This is a static event, so it is only held while this control is loaded. The
            // current list is applied at once so the combo box is filled without waiting for a
            // change.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null list is ignored and the current items stay. The combo box is disabled while
        /// ItemsSource is swapped, because ComboBox_Branch_SelectionChanged acts only while the box
        /// is enabled, so selection changes caused by the swap are skipped.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            // This runs after the box is enabled again, so a selection change raised here can
            // reload the groups and query for the first branch.
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // All three checks are needed. They skip changes before load, changes during the
            // ItemsSource swap above, and the first load, which UserControl_Loaded handles itself.
            if (this.IsLoaded && ComboBox_Branch.IsEnabled && !this.isLoadedFirstTime)
            {
                // UpdateView returns at once while this flag is set. Group-change events raised
                // while LoadGroups reloads the groups therefore start no query, and a single
                // UpdateView follows once the flag is cleared.
                this.IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                this.IsUpdateViewDisabled = false;
                this.UpdateView();
            }
        }

        /// <summary>
        /// While true, UpdateView does nothing. In this code it is set only around the group reload
        /// on a branch change.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// 
        public VMRecoveryPointReport()
        {
            // Must come first, because the named controls used below are created by
            // InitializeComponent.
            InitializeComponent();
            this.lv.RightButtonDownSelection = false;
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<ObmeLix.UI.Dashboard.Common.Controls.NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<ObmeLix.UI.Dashboard.Common.Controls.NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            // Registered with handledEventsToo set to true, so the click still reaches
            // lv_MouseLeftButtonDown after the list item has marked it handled for its own
            // selection.
            this.lv.AddHandler(ListViewItem.MouseLeftButtonDownEvent, new RoutedEventHandler(this.lv_MouseLeftButtonDown), true);
            // A group change queries directly through UpdateView, with the same effect as the
            // Refresh path used by the pattern and tier boxes.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => UpdateView();
        }

        #endregion

        #region Filters
        [Preference]
        public bool IsGroupFilterEnabled
        {
            get
            {
                return (bool)GetValue(IsGroupFilterEnabledProperty);
            }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(VMRecoveryPointReport), new PropertyMetadata(false));

        [Preference]
        public string SelectedNodeGroup
        {
            get
            {
                return (string)GetValue(SelectedNodeGroupProperty);
            }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(VMRecoveryPointReport), new PropertyMetadata(null));

        /// <summary>
        /// The setter raises PropertyChanged after SetValue. WPF bindings write through SetValue
        /// and bypass this CLR setter, so the event fires only when code assigns the property.
        /// </summary>
        [Preference]
        public string NodeNamePattern
        {
            get
            {
                return (string)GetValue(NodeNamePatternProperty);
            }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        // Using a DependencyProperty as the backing store for NodeNamePattern.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(VMRecoveryPointReport), new PropertyMetadata(""));

        /// <summary>
        /// Defaults to -1. NodeTierUtil.NodeTierToString turns it into the text written in the CSV
        /// header.
        /// </summary>
        [Preference]
        public int NodeTier
        {
            get
            {
                return (int)GetValue(NodeTierProperty);
            }
            set
            {
                SetValue(NodeTierProperty, value);
                this.OnPropertyChanged("NodeTier");
            }
        }

        // Using a DependencyProperty as the backing store for NodeTier.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(VMRecoveryPointReport), new PropertyMetadata(-1));

        /// <summary>
        /// Raises PropertyChanged for the named property. If nothing has subscribed, it does
        /// nothing.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Routes through the explicit IPortlet.Refresh, which only calls UpdateView.
        /// </summary>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, ObmeLix.UI.Dashboard.Common.Controls.NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, ObmeLix.UI.Dashboard.Common.Controls.NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }
        #endregion

        #region toolbar-only events
        /// <summary>
        /// InitPreference runs before LoadGroups, so the groups load for whatever BranchParameter
        /// holds after that call.
        /// </summary>
        private void vmrp_Initialized(object sender, EventArgs e)
        {
            ObmeLix.UI.Dashboard.Util.PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);

            // The handler is added to the PreferenceManager instance, which keeps a reference to
            // this control, and saves its preferences whenever that manager raises Save.
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
            // Grid_Table's width is bound to the scroll viewer's and the toolbar's ActualWidth
            // through MultiWidthConverter, with the toolbar grid as the parameter, so the table
            // resizes whenever either width changes.
            MultiBinding menuBodyGridWidth = new MultiBinding();
            menuBodyGridWidth.Converter = new MultiWidthConverter(); 
            menuBodyGridWidth.ConverterParameter = this.grid_Toolbar; 

            Binding widthBind1 = new Binding();
            widthBind1.ElementName = this.ScrollViewer_Portal.Name;
            widthBind1.Path = new PropertyPath("ActualWidth");
            menuBodyGridWidth.Bindings.Add(widthBind1);

            Binding widthBind2 = new Binding();
            widthBind2.ElementName = this.grid_Toolbar.Name;
            widthBind2.Path = new PropertyPath("ActualWidth");
            menuBodyGridWidth.Bindings.Add(widthBind2);

            this.Grid_Table.SetBinding(Grid.WidthProperty, menuBodyGridWidth);

        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Exports the report as CSV. The file holds a title line, one header line listing the
        /// filters, the main table and, when the detail panel is visible, the recovery point and
        /// volume tables.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "CSV File|*.csv";
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report310_VMRecoveryPointReport);

            Stream stream = null;

            // Cancelling the dialog returns with nothing written. If the chosen file can't be
            // opened, the user is asked whether to retry. OK renames the file, for example
            // "report.csv" to "report-copy.csv", and shows the dialog again. Cancel leaves the
            // stream null, so nothing is written.
            while (true)
            {
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Reset on each pass so a failed OpenFile leaves no stream from an earlier
                    // attempt.
                    stream = null;
                    try
                    {
                        //if the file could not be opened, an exception will be thrown;
                        stream = saveFileDialog.OpenFile();
                    }
                    catch (Exception)
                    {
                        MessageBoxResult msgResult = System.Windows.MessageBox.Show(string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.SavaFile_ErrorMsg, saveFileDialog.FileName), ObmeLix.UI.Dashboard.Resource.WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);
                        if (MessageBoxResult.OK == msgResult)
                        {
                            // Replace changes every ".csv" in the name, and a name without ".csv"
                            // stays the same, so the dialog then proposes the same file again.
                            saveFileDialog.FileName = saveFileDialog.FileName.Replace(".csv", "-copy.csv");
                            continue;
                        }

                    }
                    // Reached after a successful open, or after Cancel in the error box with the
                    // stream still null.
                    break;
                }
                else
                {
                    return;
                }
            }

            // The using block disposes the stream when export ends. A null stream is allowed here
            // and skips the whole body.
            using (stream)
            {
                if (stream != null)
                {

                    // Encoding.UTF8 makes the writer put a byte order mark before its first text.
                    // The writer shares the stream with CSVGenerator, so every block of text is
                    // flushed before CSVGenerator writes to the stream directly; without those
                    // flushes the text would land after the tables.
                    StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);

                    //report title
                    sw.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.ReportName_VirtualRecoveryPointReport + " - " + DateTime.Now.ToString("G"));

                    //file header columns

                    
                    string branchInfo = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch,
                        CentralModeUtil.GetBranchName(BranchParameter, false));
                    // Write rather than WriteLine, so the branch cell starts the same line as the
                    // day range, VM type and node filter cells written next.
                    sw.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(branchInfo)));
                    
                    string nodeNameInfo = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeNamePattern, NodeNamePattern);
                    string nodeTierInfo = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeTier, NodeTierUtil.NodeTierToString(this.NodeTier));

                    // With DateRange 7 this gives the Last resource text, then 7, then the days
                    // resource text.
                    string lastDays = string.Format("{0} {1} {2}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last, DateRange, ObmeLix.UI.Dashboard.Resource.WPFDashboard.days);
                    string vmType = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMR_VMType, this.ComboBox_VMType.Text);
                    sw.WriteLine(string.Format("{0},{1},{2}", CSVGenerator.EscapeToCSV(lastDays), CSVGenerator.EscapeToCSV(vmType), DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
                    sw.Flush();

                    //main table

                    CSVGenerator.Save(stream, this.GetMainPrintableTable(allNodes).DefaultView, this.GetMainTableColumnOrder());

                    // Detail tables are exported only while the drill-in panel is visible. They
                    // read subWin, which RefreshSubWin sets whenever a row opens the panel.
                    if (this.DrillInControl_Detail.IsVisible)
                    {
                        sw.WriteLine();
                        sw.WriteLine(CSVGenerator.EscapeToCSV(this.DrillInControl_Detail.CloseButtonText));
                        sw.Flush();


                        //table on the left
                        System.Data.DataTable dataTableOnLeft = new DataTable();
                        dataTableOnLeft.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_RecoveryPoint);

                        // The left table has one column holding each recovery point of the
                        // selected machine.
                        foreach (var data in subWin.GetRecoveryPoints())
                        {
                            dataTableOnLeft.Rows.Add(data.RecoveryPoint);
                        }
                        CSVGenerator.Save(stream, dataTableOnLeft);


                        //table on the right

                        System.Data.DataTable dataTableOnRight = new DataTable();
                        sw.WriteLine();
                        // Labels the volume table with the recovery point currently selected in
                        // the sub-report.
                        sw.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_SelectedRecoveryPointLabel + subWin.GetSelectedPoint().RecoveryPoint.ToString());
                        sw.Flush();
                        // The volume table and its columns are written only when the sub-report
                        // has volumes.
                        if (subWin.GetVolumes() != null)
                        {
                            dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_Volume);
                            dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_DataSize);
                            dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_ExecutionTime);
                            foreach (var data in subWin.GetVolumes())
                            {
                                // DataSize is held in KB and is turned into display text before
                                // export.
                                dataTableOnRight.Rows.Add(data.Volume, DedupeStatusUtil.BackupSizeInKBToString(data.DataSize), data.ExecutionTime);
                            }
                            CSVGenerator.Save(stream, dataTableOnRight);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the main table as display strings. Each value goes through the same converters
        /// named for the list, with empty strings and default dates turned into N/A. A null array
        /// gives a table with columns but no rows.
        /// </summary>
        private DataTable GetMainPrintableTable(VMR_VirtualMachineStatus[] data)
        {
            DataTable table = new DataTable();

            table.Columns.Add("NodeName");
            table.Columns.Add("PhysicalMachine");
            table.Columns.Add("VirtualCenter");
            table.Columns.Add("Proxy");
            table.Columns.Add("Type");
            table.Columns.Add("OSType");
            table.Columns.Add("MostRecentRecoveryType");
            table.Columns.Add("MostRecentRecoveryPoint");
            table.Columns.Add("MostRecentStatus");
            table.Columns.Add("BranchName");//place holder for multiple branch
            if (data != null)
            {
                JSStatusExtentionToString jsStatusExtentionToString = new JSStatusExtentionToString();
                VMTypeToString vmTypeToString = new VMTypeToString();
                VMRecoveryTypeToString vmRecoveryTypeToString = new VMRecoveryTypeToString();
                VMOSTypeToString vmOSTypeToString = new VMOSTypeToString();
                DefaultDateTimeToNAConverter dateTimeConverter = new DefaultDateTimeToNAConverter();
                EmptyStringToNAConverter emptyStringToNAConverter = new EmptyStringToNAConverter();

                foreach (var item in data)
                {
                    table.Rows.Add(item.NodeName, item.PhysicalMachine, emptyStringToNAConverter.Convert(item.VirtualCenter, typeof(string), null, null), emptyStringToNAConverter.Convert(item.Proxy, typeof(string), null, null), vmTypeToString.Convert(item.Type, typeof(string), null, null), vmOSTypeToString.Convert(item.OSType, typeof(string), null, null), vmRecoveryTypeToString.Convert(item.MostRecentRecoveryType, typeof(string), null, null),
                        dateTimeConverter.Convert(item.MostRecentRecoveryPoint, typeof(string), null, null), jsStatusExtentionToString.Convert(item.MostRecentStatus, typeof(string), null, null), item.BranchName);
                }
            }

            // Clone copies the columns only, so the sorted rows can be added to a fresh table.
            DataTable result = table.Clone();

            // A null filter selects every row, ordered by the list view's current SortString.
            // Every column here is a string column, so dates sort as text.
            DataRow[] sortedRows = table.Select(null, this.lv.SortString);
            foreach (var src in sortedRows)
            {
                var target = result.NewRow();
                foreach (DataColumn c in result.Columns)
                {
                    // Values are copied by column name, which works because result has the same
                    // columns as table.
                    target[c] = src[c.ColumnName];
                }

                result.Rows.Add(target);
            }

            // Renaming happens only after sorting, because SortString refers to the key column
            // names. Renaming first would leave the sort expression pointing at columns that no
            // longer exist.
            result.Columns["BranchName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName;
            result.Columns["NodeName"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_NodeName;
            result.Columns["PhysicalMachine"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_PhysicalMachine;
            result.Columns["VirtualCenter"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_VirtualCenter;
            result.Columns["Proxy"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_Proxy;
            result.Columns["Type"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_VMType;
            result.Columns["OSType"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_OS;
            result.Columns["MostRecentRecoveryType"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_VMRecoveryType;
            result.Columns["MostRecentRecoveryPoint"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.RecoveryPoints_MostRecentRecoveryPoint;
            result.Columns["MostRecentStatus"].ColumnName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableColumn_VMLastBackupStatus;
            return result;
        }

        /// <summary>
        /// Returns the header text of each GridView column in its current display order. CSV export
        /// and the print template both take this list with the printable table.
        /// </summary>
        public IList<string> GetMainTableColumnOrder()
        {
            IList<string> headers = new List<string>();
            GridView gv = this.lv.View as GridView;
            foreach (GridViewColumn gvc in gv.Columns)
            {
                headers.Add(gvc.Header.ToString());
            }
            return headers;
        }

        /// <summary>
        /// Prints the same report text that email uses. Handled stops the click from reaching
        /// parent elements.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(CreateReport());
            e.Handled = true;
        }


        /// <summary>
        /// Only the first Loaded event runs a query. Later Loaded events, for example after the
        /// control is placed again, keep the current data.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;
            }
        }
        #endregion

        #region detail window events

        /// <summary>
        /// Hides the detail panel and returns the parent portlet to Normal, unless the portlet is
        /// maximized, in which case it keeps that state.
        /// </summary>
        private void DrillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            DrillInControl_Detail.Visibility = Visibility.Collapsed;

            //update the parent portlet's title and description
            Portlet parentPortlet = (this.Parent as Portlet);
            if (parentPortlet.PortletStatus != PortletStatus.Maximized)
            {
                parentPortlet.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// While the detail is visible, the two rows share the height equally as star rows. When it
        /// is hidden, the drill-in row shrinks to its content and the summary row keeps its star
        /// height.
        /// </summary>
        private void DrillInControl_Detail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_Detail.IsVisible)
            {
                DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);

            }
            else
            {
                DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }

        #endregion
        #region helper

        // fetch the data from the server side and then update the view
        private void UpdateView()
        {
            // Returns before the control is initialized or while a branch change is reloading
            // groups.
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // A new query can change the list, so a detail view for the old selection is closed.
            if (this.DrillInControl_Detail.IsVisible)
            {
                this.DrillInControl_Detail.Visibility = Visibility.Collapsed;
            }

            var worker = new System.ComponentModel.BackgroundWorker();
            // Each query gets the next number, and its completion handler ignores results unless
            // that number is still the latest. For example, if query 3 finishes after query 4 has
            // started, its results are dropped. Query 4 then binds the list and clears the busy
            // flag.
            var sequence = ++this.updateViewSequence;

            // Filter values are read here on the UI thread, because the worker thread cannot read
            // dependency properties owned by this control.
            var filter = this.NodeFilter;
            var days = this.DateRange;
            // The integer VMType, -1 by default, is cast to the transfer-object enum.
            var type = (ObmeLix.CommunicationFoundation.TransferObject.VMType)(this.VMType);

            // The UI branch value is cast to the transfer-object BranchParameter and sent as a
            // one-item array.
            var branchParameter = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { (ObmeLix.CommunicationFoundation.TransferObject.BranchParameter)this.BranchParameter };
            // DoWork runs on a pool thread. Dispatcher.Invoke blocks until the parent portlet is
            // marked busy on the UI thread, and only then does the service call start.
            worker.DoWork += (sender, e) =>
            {
                // busy loading..
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                  {
                      var grandParentPortlet = this.Parent as Portlet;
                      if (grandParentPortlet != null)
                      {
                          grandParentPortlet.IsLongWorkInProgressing = true;
                      }
                  }));
                // An exception from the service call is caught by BackgroundWorker and shows up as
                // e.Error in the completion handler.
                e.Result = ObmeLix.CommunicationFoundation.Client.ServiceManager.ASDB.VMR_QueryVirtualMachineStatus(filter, days, type, branchParameter);
            };

            // Runs on the UI thread because RunWorkerAsync is called from it, so controls can be
            // updated directly.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (sequence != this.updateViewSequence)
                {
                    return;
                }
                if (e.Error == null && !e.Cancelled)
                {
                    VMR_VirtualMachineStatus[] result = e.Result as VMR_VirtualMachineStatus[];
                    // remove those with 0 recovery point
                    VMR_VirtualMachineStatus[] vms = Array.FindAll(result, o => o.RecoveryPointNum != 0);
                    // Rows are keyed by NodeName, so one node reported more than once appears
                    // once. The first row is kept and the proxies of later rows are appended on
                    // new lines. For example, proxies "P1" then "P2" give "P1\nP2". A proxy replaces an
                    // empty kept proxy; an empty proxy leaves the kept one unchanged.
                    Dictionary<string, VMR_VirtualMachineStatus> nodeToBeShown = new Dictionary<string, VMR_VirtualMachineStatus>();
                    foreach (VMR_VirtualMachineStatus vm in vms)
                    {
                        if (nodeToBeShown.ContainsKey(vm.NodeName))
                        {
                            // merge the proxies of the same node so that all of them are shown
                            if (!String.IsNullOrEmpty(vm.Proxy))
                            {
                                // The proxy is appended to the first object kept, so that object's
                                // Proxy value changes and the later row is dropped.
                                var nodeInfo = nodeToBeShown[vm.NodeName];
                                nodeInfo.Proxy = String.IsNullOrEmpty(nodeInfo.Proxy) ? vm.Proxy : nodeInfo.Proxy + Environment.NewLine + vm.Proxy;
                            }
                        }
                        else
                        {
                            nodeToBeShown[vm.NodeName] = vm;
                        }
                    }

                    // allNodes is kept for export, print and email, which rebuild their tables
                    // from it. The status text is set only when nothing is left; this handler does
                    // not clear it otherwise.
                    this.allNodes = nodeToBeShown.Values.ToArray();
                    this.lv.ItemsSource = allNodes;
                    if (allNodes == null || allNodes.Length == 0)
                    {
                        this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                    }
                }
                else
                {
                    // On error or cancel, allNodes and the list keep their previous rows and only
                    // the status text changes.
                    this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_NoData;
                }
                // long wait finished
                var parent = this.Parent as Portlet;
                if (parent != null)
                {
                    parent.IsLongWorkInProgressing = false;
                }
            };

            // Set before the worker starts so the table shows that data is loading.
            this.textBlock_TableStatus.Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.TableStatus_RetrievingData;
            worker.RunWorkerAsync();
        }

        #endregion
        /// <summary>
        /// Walks up the visual tree from the clicked element to its ListViewItem. Clicks on headers
        /// or empty space find none and return. Clicking the row that is already selected raises no
        /// SelectionChanged, so this reopens the detail for selectedNode, the node saved by
        /// lv_SelectionChanged, not the clicked item.
        /// </summary>
        private void lv_MouseLeftButtonDown(object sender, RoutedEventArgs eventArgs)
        {
            DependencyObject dep = (DependencyObject)eventArgs.OriginalSource;
            while ((dep != null) && !(dep is ListViewItem))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep == null)
            {
                return;
            }

            if (null != selectedNode)
            {
                // A new sub-report replaces the old one before it is shown and loaded.
                RefreshSubWin(selectedNode.BranchID);
                if (DrillInControl_Detail.Visibility != Visibility.Visible)
                {
                    DrillInControl_Detail.Visibility = Visibility.Visible;
                }
                subWin.UpdateView(selectedNode);
                Portlet parentPortlet = (Portlet)this.Parent;
                if (parentPortlet.PortletStatus != PortletStatus.Maximized)
                {
                    parentPortlet.PortletStatus = PortletStatus.Detail;
                }
            }
        }

        /// <summary>
        /// An index of -1 means the selection was cleared, for example after the list is rebound,
        /// and nothing is done.
        /// </summary>
        private void lv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lv.SelectedIndex == -1)
            {
                return;
            }

            try
            {
                // If this cast or the title formatting throws, the exception is swallowed. The
                // code below then updates the existing subWin with the previous selectedNode.
                VMR_VirtualMachineStatus node = (VMR_VirtualMachineStatus)e.AddedItems[0];

                RefreshSubWin(node.BranchID);
                DrillInControl_Detail.Visibility = Visibility.Visible;

                //update the parent portlet's title and description
                string nodeName = node.NodeName;
                // For node VM1 in branch B1 this gives "VM1 (" plus the Branch resource text plus
                // ": B1)". That text and RecoveryPointNum then fill the VMRP_PointsForVMLabel
                // format for the panel's close button and tooltip.
                nodeName = node.NodeName + " (" + ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch + ": " +
                    node.BranchName + ")";
                string newTitle = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_PointsForVMLabel, nodeName, node.RecoveryPointNum);
                this.DrillInControl_Detail.CloseButtonText = newTitle;
                this.DrillInControl_Detail.ToolTip = newTitle;
                selectedNode = node;
            }
            catch (Exception)
            {
            }

            // The sub-report loads the details for the stored node.
            subWin.UpdateView(selectedNode);
            Portlet parentPortlet = (Portlet)this.Parent;
            if (parentPortlet.PortletStatus != PortletStatus.Maximized)
            {
                parentPortlet.PortletStatus = PortletStatus.Detail;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Creates a new detail report each time, from the current DateRange, the parent portlet
        /// and the node's branch id, and sets it as the drill-in content. Export, print and email
        /// later read from whichever instance was created last.
        /// </summary>
        private void RefreshSubWin(long selectNodeBranchId)
        {
            subWin = new VMRecoveryPointDetailReport(this.DateRange, this.Parent as Portlet, selectNodeBranchId);
            this.DrillInControl_Detail.Content = subWin;
        }

        // send email
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The mail subject comes from the parent portlet's title. The body is the same report
            // text that printing uses.
            var sendEmailDialog = new SendEmailDialog()
            {
                Owner = System.Windows.Application.Current.MainWindow,
                DefaultMailSubject = (this.Parent as Portlet).Title,
                MailContent = CreateReport(),
            };
            sendEmailDialog.ShowDialog();
        }

        /// <summary>
        /// Fills the report template from the parent portlet, the printable main table, the column
        /// order and the current filters, and returns its ToString result for printing and email.
        /// The recovery point table is added whenever the detail panel is visible. The drill-in
        /// title is added only when a row is selected. The volume table and the selected point are
        /// added only when volumes exist.
        /// </summary>
        private string CreateReport()
        {
            Portlet parentPortlet = (Portlet)this.Parent;
            var template = new VitrualizationRecoveryPointReport.VMRecoveryPointTemplate();
            template.Title = parentPortlet.Title;
            template.Description = parentPortlet.Description;
            template.DataContext = GetMainPrintableTable(allNodes);
            template.ColumnOrder = this.GetMainTableColumnOrder();
            template.NodeFilter = this.NodeFilter;
            template.Days = this.DateRange;
            template.VMType = this.ComboBox_VMType.Text;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter, true);
            // if detail shows
            if (this.DrillInControl_Detail.IsVisible)
            {
                // if a item is selected, display the detail title
                if (lv.SelectedIndex != -1)
                {
                    template.DrillinTitle = this.DrillInControl_Detail.CloseButtonText;
                }

                // fill the detail table
                DataTable dataTableOnLeft = new DataTable();
                dataTableOnLeft.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_RecoveryPoint);

                foreach (var data in subWin.GetRecoveryPoints())
                {
                    dataTableOnLeft.Rows.Add(data.RecoveryPoint);
                }
                template.PointsDataContext = dataTableOnLeft;

                // fill the volume table
                DataTable dataTableOnRight = new DataTable();
                if (subWin.GetVolumes() != null)
                {
                    dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_Volume);
                    dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_DataSize);
                    dataTableOnRight.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_ExecutionTime);
                    foreach (var data in subWin.GetVolumes())
                    {
                        dataTableOnRight.Rows.Add(data.Volume, DedupeStatusUtil.BackupSizeInKBToString(data.DataSize), data.ExecutionTime);
                    }
                    template.VolumesDataContext = dataTableOnRight;
                    template.RecoveryPoint = subWin.GetSelectedPoint().RecoveryPoint.ToString();
                }
            }
            return template.ToString();
        }

        /// <summary>
        /// Opens the node information dialog for a right-clicked list item at the cursor, converted
        /// to screen coordinates through this control. Items that are not VMR_VirtualMachineStatus
        /// rows are ignored.
        /// </summary>
        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var listBoxItem = sender as ListBoxItem;
            var item = listBoxItem.Content as ObmeLix.CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus;

            if (null != item)
            {
                var point = this.PointToScreen(new Point(e.CursorLeft, e.CursorTop));
                ObmeLix.UI.Dashboard.Common.Controls.NodeInfoDialog.ShowDialog(point, item.NodeName, item.BranchID);
            }
        }

        /// <summary>
        /// The pattern and tier handlers use this, and it only calls UpdateView.
        /// </summary>
        void ObmeLix.UIControl.IPortlet.Refresh()
        {
            UpdateView();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region IDashboardFilter Members

        /// <summary>
        /// The query runs on every text change. The sequence check in UpdateView keeps only the
        /// newest result.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// The day range, 7 by default, is sent to the query, written to the CSV and template, and
        /// given to each new detail report.
        /// </summary>
        [Preference]
        public int DateRange
        {
            get
            {
                return (int)this.GetValue(DateRangeProperty);
            }
            set
            {
                this.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");

            }
        }

        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(VMRecoveryPointReport), new PropertyMetadata(7));


        #endregion

        #region IDashboardFilter Members

        /// <summary>
        /// Stored as an integer, -1 by default, and cast to the transfer-object VMType when the
        /// query is built.
        /// </summary>
        [Preference]
        public int VMType
        {
            get
            {
                return (int)this.GetValue(VMTypeProperty);
            }
            set
            {
                this.SetValue(VMTypeProperty, value);
                this.OnPropertyChanged("VMType");
            }
        }

        public static readonly DependencyProperty VMTypeProperty = DependencyProperty.Register("VMType", typeof(int), typeof(VMRecoveryPointReport), new PropertyMetadata(-1));

        private void ComboBox_VMType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateView();
        }
        #endregion

        /// <summary>
        /// Each read builds a new filter from the group box, NodeNamePattern and NodeTier as they
        /// are at that moment. UpdateView, the CSV header and the template each take their own
        /// copy.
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
