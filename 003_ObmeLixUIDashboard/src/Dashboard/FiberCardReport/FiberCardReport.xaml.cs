/*
 * Shows a count of fiber cards per manufacturer as a chart or a detail table, filtered by branch,
 * node group, node name pattern and node tier. UpdateView captures the current filter on the UI
 * thread and queries ServiceManager.ASDB on a BackgroundWorker. When the query finishes, it fills
 * blank text fields, counts cards per manufacturer into chart points, colours them and fills the
 * legend, chart data source and detail table. It keeps the result in allData, which the drill-in
 * view, the "show all" table, CSV export, printing and email all reuse. Any filter change goes
 * through Refresh, which closes the drill-in before requerying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Markup;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.FiberCardReport
{
    /// <summary>
    /// Interaction logic for FiberCardReport.xaml
    /// </summary>
    public partial class FiberCardReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        /// <summary>
        /// Lets only the first Loaded event run a query, so the control does not query again each
        /// time it re-enters the visual tree.
        /// </summary>
        private bool isLoadedFirstTime = true;
        const int CHART_TYPE_SPEED = 0;
        const int CHART_TYPE_MANUFACTURER = 1;
        /// <summary>
        /// Drill-in detail view, created on the first slice click and then reused; it is shown as
        /// the drill-in control's content.
        /// </summary>
        private ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardDetailReport subWin = null;
        /// <summary>
        /// Last query result after blank fields are filled; shared by the drill-in view, the
        /// show-all table and the detail table.
        /// </summary>
        FCR_FiberCardInfo[] allData = null;

        /// <summary>
        /// Chart type preference; the default is Column, which makes a finished query show the
        /// chart grid instead of the table grid.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
          DependencyProperty.Register("ChartType", typeof(ChartType), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(ChartType.Column));
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(null));
        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(""));
        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(-1));
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter), typeof(ObmeLix.UI.Dashboard.Dashboard.FiberCardReport.FiberCardReport), new PropertyMetadata(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter.DefaultValue));

        /// <summary>
        /// Wires every filter box's change event to Refresh, so editing a group, name pattern or
        /// tier closes any open drill-in and requeries.
        /// </summary>
        public FiberCardReport()
        {
            InitializeComponent();
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += delegate(object sender, RoutedEventArgs e) { this.Refresh(); };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += delegate(object sender, NodeNamePatternBox.PatternChangedEventArgs e) { this.Refresh(); };
            this.nodeTierBox_NodeTier.ValueChanged += delegate(object sender, NodeTierBox.ValueChangedEventArgs e) { this.Refresh(); };
        }

        /// <summary>
        /// Subscribes to branch selection changes through SubscribeWhileLoaded, then calls the
        /// handler at once with the dispatcher's current branchParameters so the combo box is
        /// filled before any change arrives.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            ObmeLix.UI.Dashboard.BranchNavigation.BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// The combo box is disabled while ItemsSource is swapped so the SelectionChanged handler,
        /// which requires IsEnabled, ignores the selection changes the swap causes. Re-enabling and
        /// then selecting index 0 raises one SelectionChanged that reloads the groups and the view.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter[] branchParameters)
        {
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs only once the control is loaded, the combo box is enabled and a branch is selected.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && ComboBox_Branch.IsEnabled && BranchParameter != null)
            {
                // Keeps any UpdateView reached while the node groups reload from running, so the
                // UpdateView call after it is the only query for this branch change.
                IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                UpdateView();
            }
        }

        /// <summary>
        /// The getter reads the dependency property, but the setter never writes it directly; it
        /// passes the value and the branch combo box to CentralModeUtil.SetBranchParameter.
        /// </summary>
        [PreferenceAttribute]
        public ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter BranchParameter
        {
            get { return (ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty); }
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }

        /// <summary>
        /// ChartType, NodeNamePattern and NodeTier raise PropertyChanged after SetValue;
        /// IsGroupFilterEnabled and SelectedNodeGroup only set the dependency property.
        /// </summary>
        [PreferenceAttribute]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set
            {
                SetValue(ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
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

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                this.SetValue(NodeNamePatternProperty, value);
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                this.SetValue(NodeTierProperty, value);
                this.OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// Builds a new NodeFilter on each read from the group box's current filter and the pattern
        /// and tier properties, so callers get a snapshot of the filter at that moment.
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

        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler ev = this.PropertyChanged;
            if (ev != null)
            {
                ev(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Later Loaded events do nothing; after the first load, data changes only through Refresh
        /// or a branch change.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.isLoadedFirstTime)
            {
                this.UpdateView();
                this.isLoadedFirstTime = false;
            }
        }

        /// <summary>
        /// Runs PreferUtil.InitPreference before loading node groups, so the groups load for the
        /// BranchParameter that InitPreference leaves in place. Saving of preferences is hooked to
        /// the PreferenceManager Save event.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager.getInstance().Save += delegate(object s, EventArgs ee) { PreferUtil.SavePreference(this); };
            // The pie chart grid's width is bound to the ActualWidth of both ScrollViewer_Portal
            // and Grid_ToolBar through MultiWidthConverter, with the toolbar grid passed as the
            // converter parameter.
            MultiBinding mb = new MultiBinding();
            mb.Converter = new ObmeLix.UI.Dashboard.Converter.MultiWidthConverter();
            mb.ConverterParameter = this.Grid_ToolBar;
            mb.Bindings.Add(new Binding("ActualWidth") { ElementName = "ScrollViewer_Portal" });
            mb.Bindings.Add(new Binding("ActualWidth") { ElementName = "Grid_ToolBar" });
            this.Grid_PieChart.SetBinding(WidthProperty, mb);
        }

        /// <summary>
        /// Returns without querying when the control is not initialized, when a branch change has
        /// disabled updates, or when the chart control is absent. Otherwise it hides the drill-in
        /// first, because the drill-in shows data from the previous result.
        /// </summary>
        private void UpdateView()
        {
            if (!IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            if (this.DrillInControl_FiberCardDetail.IsVisible)
            {
                this.DrillInControl_FiberCardDetail.Visibility = Visibility.Collapsed;
            }
            
            if (null == this.XamChart_FiberCardSpeedChart)
            {
                return;
            }

            // The filter and branch are read here on the UI thread, because DoWork runs on a
            // thread-pool thread and cannot read dependency properties or controls.
            BackgroundWorker worker = new BackgroundWorker();
            NodeFilter filter = this.NodeFilter;
            BranchParameter[] branchParameters = new BranchParameter[] { (BranchParameter)BranchParameter };
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                // Setting the parent portlet's busy flag touches a UI element, so it is marshalled
                // to the dispatcher before the blocking service call.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                    delegate()
                    {
                        Portlet p = this.Parent as Portlet;
                        if (null != p)
                        {
                            p.IsLongWorkInProgressing = true;
                        }
                    }
                ));
                // The service result becomes e.Result, which the completed handler receives on the
                // thread that started the worker.
                e.Result = ServiceManager.ASDB.FCR_GetFiberCardInfo(filter, branchParameters);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // On an error or cancellation the previous chart, legend and table stay as they
                // were; only the busy flag is cleared below.
                if (e.Error == null && !e.Cancelled)
                {
                    // A null or non-array result becomes an empty array, so the rest of the
                    // handler always has an array to enumerate.
                    FCR_FiberCardInfo[] data = (e.Result as FCR_FiberCardInfo[]) ?? new FCR_FiberCardInfo[0];

                    if (data != null)
                    {
                        // Replaces blank manufacturer, description, OS and driver fields with a
                        // shared resource text, so the chart groups, the tables and the exports
                        // all show the same label for unknown values.
                        foreach (FCR_FiberCardInfo item in data)
                        {
                            if (string.IsNullOrEmpty(item.Manufacturer))
                            {
                                item.Manufacturer = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                            }

                            if (string.IsNullOrEmpty(item.Description))
                            {
                                item.Description = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                            }

                            if (string.IsNullOrEmpty(item.OSName))
                            {
                                item.OSName = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                            }

                            if (string.IsNullOrEmpty(item.DriverVersion))
                            {
                                item.DriverVersion = WPFDashboard.AgentDistributionReport_UndetectedVersion;
                            }
                        }
                    }
                    
                    this.allData = data;
                    this.XamChart_FiberCardSpeedChart.Series[0].DataPoints.Clear();
                    // Maps each manufacturer label to its chart point so repeated manufacturers
                    // add to one point. For example, cards from A, A and B give point A with value
                    // 2 and point B with value 1.
                    Hashtable dic = new Hashtable();
                    // Holds one legend Status per chart point; each entry starts as null and is
                    // filled when the point gets its colour.
                    Dictionary<DataPoint, Status> statusDic = new Dictionary<DataPoint, Status>();

                    // put the entries without a manufacturer at the end of the list.
                   List<FCR_FiberCardInfo> fiberInfoList = new List<FCR_FiberCardInfo>();
                   fiberInfoList.AddRange((from item in data where !string.IsNullOrEmpty(item.Manufacturer) select item));
                   fiberInfoList.AddRange((from item in data where string.IsNullOrEmpty(item.Manufacturer) select item));

                    // The first matching card creates a point with value 1, and each later card
                    // with the same manufacturer increments it.
                    foreach (FCR_FiberCardInfo item in fiberInfoList)
                    {
                        if (string.IsNullOrEmpty(item.Manufacturer))
                        {
                            item.Manufacturer = WPFDashboard.NotAvailable;
                        }

                        if (dic.Contains(item.Manufacturer))
                        {
                            DataPoint dp = (DataPoint)dic[item.Manufacturer];
                            dp.Value = (int)dp.Value + 1;
                        }
                        else
                        {
                            DataPoint dp = new DataPoint()
                            {
                                Value = 1,
                                Label = item.Manufacturer,
                            };
                            dic[dp.Label] = dp;
                        }
                    }

                    // Backing table for the chart data source with one row per manufacturer; CSV
                    // export copies it when the chart view is selected.
                    DataTable dt = new DataTable();
                    dt.Columns.Add(new DataColumn("Fiber Card Manufacturer", typeof(string)));
                    dt.Columns.Add(new DataColumn("Count", typeof(int)));

                    // Rows, points and legend keys follow the Hashtable's enumeration order, which
                    // is not the order in which keys were added; only the colouring below sorts by
                    // count.
                    foreach (DataPoint item in dic.Values)
                    {
                        dt.Rows.Add(new object[] { item.Label.ToString(), item.Value });
                        // The tooltip uses the same format as the drill-in title, which repeats
                        // the label and count.
                        item.ToolTip = string.Format(Resource.WPFDashboard.FiberCard_DrillinTitle, item.Label, item.Value);
                        this.XamChart_FiberCardSpeedChart.Series[0].DataPoints.Add(item);
                        statusDic[item] = null;
                    }

                    if (this.XamChart_FiberCardSpeedChart.Series[0].DataPoints != null
                        && this.XamChart_FiberCardSpeedChart.Series[0].DataPoints.Count > 0)
                    {
                        int i = 0;
                        int j = 0;
                        // Colour scheme index for points beyond the priority palette: the number
                        // of points minus the palette length. For example, with a palette of 5 and
                        // 7 manufacturers the two smallest get GetColor(2, 0) and GetColor(2, 1).
                        int undetectColorScheme = dic.Values.Count - ColorUtil.PRIORITYCOLOR.Length;

                        // Points are visited from largest count to smallest, so the largest
                        // manufacturers get the priority colours in palette order.
                        foreach (DataPoint item in this.XamChart_FiberCardSpeedChart.Series[0].DataPoints.OrderByDescending(item => item.Value))
                        {                            
                            if (i < ColorUtil.PRIORITYCOLOR.Length)
                            {
                                item.Fill = ColorUtil.GetPriorityColor(i++);
                            }
                            else
                            {
                                item.Fill = (SolidColorBrush)ColorUtil.GetColor(undetectColorScheme, j++);
                            }
                            
                            // Each Status is built after Fill is set, because it copies the brush
                            // colour, label, count and tooltip.
                            statusDic[item] = new Status(item.Label, ((SolidColorBrush)item.Fill).Color, (int)item.Value) { ToolTip = (string)item.ToolTip };
                        }
                    }

                    this.XamChart_FiberCardSpeedChart.Series[0].DataSource = dt.DefaultView;
                    this.ItemsControl_Legend.ItemsSource = statusDic.Values;
                    // DP.RemoveZeroPieChartDataPoints runs after the data source and legend are
                    // assigned.
                    DP.RemoveZeroPieChartDataPoints(this.XamChart_FiberCardSpeedChart);

                    // The ChartType preference decides whether the chart grid or the table grid is
                    // visible after each query.
                    if (this.ChartType == ChartType.Column)
                    {
                        this.Grid_Table.Visibility = Visibility.Collapsed;
                        this.Grid_Chart.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.Grid_Table.Visibility = Visibility.Visible;
                        this.Grid_Chart.Visibility = Visibility.Collapsed;
                    }

                    // The detail table is always refreshed with the full result and filter index
                    // 0, whichever view is visible.
                    this.FiberCardDetailsTable.UpdateNodeList(0, null, allData);
                }

                // Runs on error too, so the portlet's busy indicator is always cleared when the
                // worker ends.
                Portlet p = this.Parent as Portlet;
                if (null != p)
                {
                    p.IsLongWorkInProgressing = false;
                }
            };

            worker.RunWorkerAsync();
        }        

        /// <summary>
        /// Switches views only; no query runs, because both views are fed by the last result.
        /// </summary>
        private void Chart_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                this.Grid_Table.Visibility = Visibility.Collapsed;
                this.Grid_Chart.Visibility = Visibility.Visible;                
            }
        }

        /// <summary>
        /// Leaving the chart closes the drill-in, unexplodes the selected slice and returns the
        /// portlet to Normal unless it is maximized, then reloads the table from allData with
        /// filter index 0.
        /// </summary>
        private void ShowAll_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                this.Grid_Table.Visibility = Visibility.Visible;
                this.Grid_Chart.Visibility = Visibility.Collapsed;

                this.RemovePieBack();
                this.DrillInControl_FiberCardDetail.Visibility = Visibility.Collapsed;
                Portlet p = this.Parent as Portlet;
                if (p.PortletStatus != PortletStatus.Maximized)
                {
                    p.PortletStatus = PortletStatus.Normal;
                }
                this.FiberCardDetailsTable.UpdateNodeList(0, null, allData);
            }
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        private DataTable GetPrintableTable(FCR_FiberCardInfo[] data)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(WPFDashboard.TableColumn_NodeName);
            dt.Columns.Add(WPFDashboard.TableColumn_OS);
            dt.Columns.Add(WPFDashboard.TableColumn_Details);
            dt.Columns.Add(WPFDashboard.TableColumn_Manufacturer);
            dt.Columns.Add(WPFDashboard.TableColumn_DriverVersion);

            foreach (FCR_FiberCardInfo item in data)
            {
                dt.Rows.Add(new object[]
                {
                    item.NodeName,
                    item.OSName,
                    item.Description,
                    item.Manufacturer,
                    item.DriverVersion,
                });
            }

            return dt;
        }

        /// <summary>
        /// Writes the visible view as CSV: a title line with the report name and local time, a line
        /// with the branch and node filter, then the data.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "CSV File|*.csv";
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report308_FiberCardReport);

            System.IO.Stream fileStream = null;

            // Shows the dialog again while opening the chosen file fails. On OK in the error box
            // the name gets "-copy" before ".csv" (report.csv becomes report-copy.csv); on Cancel,
            // or if the dialog is cancelled, fileStream stays null and nothing is written.
            while (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileStream = null;

                try
                {
                    fileStream = saveFileDialog.OpenFile();
                    
                    break;
                }
                catch (Exception)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show(string.Format(Resource.WPFDashboard.SavaFile_ErrorMsg, saveFileDialog.FileName), Resource.WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == result)
                    {
                        saveFileDialog.FileName = saveFileDialog.FileName.Replace(".csv", "-copy.csv");                        
                    }
                    else
                    {
                        break;
                    }
                }
            }
            
            using (Stream stream = fileStream)
            {
                if (stream != null)
                {
                    StreamWriter sw = new StreamWriter(stream, System.Text.Encoding.UTF8);
                    StringBuilder title = new StringBuilder();
                    title.Append(Resource.WPFDashboard.ReportName_FiberCardReport);
                    title.Append(" - ");
                    title.Append(DateTime.Now.ToString("G"));
                    sw.WriteLine(title.ToString());

                    string BranchName = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));
                    sw.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(BranchName), DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
                    // The writer is flushed before CSVGenerator writes to the same stream, so the
                    // header lines come before the table rows.
                    sw.Flush();

                    // In chart view the export holds the manufacturer counts and, if the drill-in
                    // is open, its title and detail rows; otherwise it holds the full detail table
                    // in its column order.
                    if (true == this.Chart_RadioButton.IsChecked)
                    {
                        if (this.XamChart_FiberCardSpeedChart.Series[0].DataSource is DataView)
                        {
                            DataTable dt = (this.XamChart_FiberCardSpeedChart.Series[0].DataSource as DataView).Table.Copy();                            
                            CSVGenerator.Save(stream, dt);
                        }

                        if (this.DrillInControl_FiberCardDetail.IsVisible)
                        {
                            sw.WriteLine();
                            sw.WriteLine(this.DrillInControl_FiberCardDetail.CloseButtonText);
                            sw.Flush();
                            CSVGenerator.Save(stream, subWin.GetDataTable().DefaultView, subWin.GetColumnOrder());
                        }
                    }
                    else
                    {
                        CSVGenerator.Save(stream, this.FiberCardDetailsTable.GetDataTable().DefaultView, this.FiberCardDetailsTable.GetColumnOrder());
                    }
                }
            }
        }

        /// <summary>
        /// Prints the report markup built by CreateReport in print mode, using the same temporary
        /// image name as the email path.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string imageUrl = @"\FiberCardReport.gif";
            PrintUtil.Print( this.CreateReport(true, imageUrl));
            e.Handled = true;
        }

        /// <summary>
        /// A click that does not hit a DataPoint is ignored. Otherwise the previously exploded
        /// slice is restored, this slice is exploded and remembered, the drill-in is filled for it
        /// and shown, and the portlet goes to Medium unless it is maximized.
        /// </summary>
        private void XamChart_FiberCardSpeedChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HitTestArgs args = this.XamChart_FiberCardSpeedChart.HitTest(e);
            DataPoint dp = args.SelectedObject as DataPoint;
            if (dp == null)
            {
                return;
            }

            this.RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.PieChart_ExplodedPieSlice, true);
            this._explodedDP = dp;

            this.RefreshSubWin();
            this.DrillInControl_FiberCardDetail.Visibility = Visibility.Visible;
            // Reuses the tooltip format, so the drill-in title shows the manufacturer and its card
            // count.
            this.DrillInControl_FiberCardDetail.CloseButtonText = string.Format(WPFDashboard.FiberCard_DrillinTitle, dp.Label, dp.Value);

            Portlet p = (Portlet)this.Parent;
            if (p.PortletStatus != PortletStatus.Maximized)
            {
                p.PortletStatus = PortletStatus.Medium;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Closing the drill-in undoes what a slice click did: it unexplodes the slice, hides the
        /// drill-in and returns the portlet to Normal unless it is maximized.
        /// </summary>
        private void DrillInControl_FiberCardDetail_Closing(object sender, RoutedEventArgs e)
        {
            this.RemovePieBack();
            this.DrillInControl_FiberCardDetail.Visibility = Visibility.Collapsed;
            Portlet p = this.Parent as Portlet;
            if (p.PortletStatus != PortletStatus.Maximized)
            {
                p.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// Slice currently exploded by a drill-in; RemovePieBack uses it to undo the explode. It
        /// keeps its old value after the explode is removed.
        /// </summary>
        DataPoint _explodedDP = null;

        /// <summary>
        /// While the drill-in is visible, both rows get one star and share the height equally; when
        /// it is hidden, the drill-in row shrinks to its content.
        /// </summary>
        private void DrillInControl_FiberCardDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DrillInControl_FiberCardDetail.IsVisible)
            {
                this.DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);

            }
            else
            {
                this.DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }

        /// <summary>
        /// Finds the first exploded-slice parameter on the remembered point, sets it to false and
        /// removes it from the point's parameters.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter param = null;
                foreach (ChartParameter cParam in this._explodedDP.ChartParameters)
                {
                    if (cParam.Type == ChartParameterType.PieChart_ExplodedPieSlice)
                    {
                        param = cParam;
                        break;
                    }
                }

                if (param != null)
                {
                    param.Value = false;
                    this._explodedDP.ChartParameters.Remove(param);
                }
            }
        }

        /// <summary>
        /// Creates the detail view on first use and afterwards updates it in place, with filter
        /// index 1 and the exploded point. The content is assigned each time because Refresh sets
        /// the drill-in content to null.
        /// </summary>
        private void RefreshSubWin()
        {
            if (subWin == null)
            {
                subWin = new FiberCardDetailReport(1, _explodedDP, allData);
            }
            else
            {
                subWin.UpdateNodeList(1, _explodedDP, allData);
            }

            this.DrillInControl_FiberCardDetail.Content = subWin; 
        }

        /// <summary>
        /// The chart image is attached only when ChartType is Column, although CreateReport saves
        /// the image in every case.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = ((Portlet)this.Parent).Title;
            string imageUrl = @"\FiberCardReport.gif";
            dialog.MailContent = this.CreateReport(false, imageUrl);
            if (this.ChartType == ChartType.Column)
            {
                dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + imageUrl);
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// Builds report markup from the portlet title and description, the node filter and the
        /// branch name. It also saves a chart image to a temporary file whose resolved URL goes
        /// into the report.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            Portlet portlet = (Portlet)this.Parent;
            FiberCardReportTemplate reportObject = new FiberCardReportTemplate();
            reportObject.Title = portlet.Title;
            reportObject.Description = portlet.Description;
            reportObject.NodeFilter = this.NodeFilter;            
            reportObject.BranchName = CentralModeUtil.GetBranchName(BranchParameter);
            reportObject.IsForPrint = isPrint;

            // Makes sure the name starts with a backslash, because it is appended directly to the
            // relative temp path.
            if (!tempGifName.StartsWith(@"\"))
            {
                tempGifName = @"\" + tempGifName;
            }

            ScrollViewer viewer = this.ItemsControl_Legend.Template.FindName("PART_SV", this.ItemsControl_Legend) as ScrollViewer;
            // When the legend's scroll viewer has more content than it can show, the legend goes
            // into the report as a table and only the chart area is captured. Otherwise the whole
            // chart grid, legend included, is captured.
            if (this.ItemsControl_Legend.ItemsSource != null && viewer != null && viewer.ExtentHeight > viewer.ViewportHeight)
            {
                
                DataTable legendDT = new DataTable();
                legendDT.Columns.Add("Label", typeof(System.String));
                legendDT.Columns.Add("Fill", typeof(System.String));
                legendDT.Columns.Add("Value", typeof(System.String));

                Status item;
                foreach (object obj in this.ItemsControl_Legend.ItemsSource)
                {
                    item = obj as Status;
                    // Each Fill string has the two characters after its first character removed
                    // before it is stored in the legend table.
                    legendDT.Rows.Add(new string[] { item.Label, item.Fill.Remove(1, 2), item.Value.ToString() });
                }
                
                reportObject.LegendDT = legendDT;
                PrintUtil.SaveChartImageToFile(tempGifName, this.grid_XamChart, this.border_Chart);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.Grid_Chart, this.border_Summary);
            }
            reportObject.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

            // In chart view the report includes the chart and, if the drill-in is open, its rows
            // and title. In show-all view it has no chart and holds the full detail table.
            if (true == this.Chart_RadioButton.IsChecked)
            {
                reportObject.IsChartVisible = true;

                if (this.DrillInControl_FiberCardDetail.IsVisible)
                {
                    reportObject.DataContext = subWin.GetDataTable();
                    reportObject.ColumnOrder = subWin.GetColumnOrder();
                    reportObject.DrillinTitle = this.DrillInControl_FiberCardDetail.CloseButtonText;
                }
            }
            else if (true == this.ShowAll_RadioButton.IsChecked)
            {
                reportObject.IsChartVisible = false;
                reportObject.DataContext = FiberCardDetailsTable.GetDataTable();
                reportObject.ColumnOrder = FiberCardDetailsTable.GetColumnOrder();
            }


            return reportObject.ToString();
        }

        /// <summary>
        /// Does nothing before the control is loaded. Otherwise it clears any drill-in content,
        /// unexplodes the slice and hides the drill-in before requerying, because the old drill-in
        /// rows belong to the previous result.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded)
            {
                if (null != this.DrillInControl_FiberCardDetail && null != this.DrillInControl_FiberCardDetail.Content)
                {
                    this.DrillInControl_FiberCardDetail.Content = null;
                    RemovePieBack();
                    this.DrillInControl_FiberCardDetail.Visibility = Visibility.Collapsed;
                }

                this.UpdateView();
            }
        }

        /// <summary>
        /// Set by a branch change while node groups reload so that UpdateView returns at once.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        #region IDashboardFilter Members

        /// <summary>
        /// Gets and sets the node group list directly on the group filter box.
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
        /// Forwards to the group filter box, which raises SelectedGroupChanged when the group
        /// changes, and so reaches Refresh through the handler wired in the constructor.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);            
        }
        
        #endregion
    }
}
