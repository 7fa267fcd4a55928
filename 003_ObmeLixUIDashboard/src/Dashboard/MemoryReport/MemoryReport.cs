/*
 * Counts how many nodes fall into each of five memory-size bands for one branch, and shows the
 * counts as a pie chart with a legend or as a table; the user can drill into a slice, save a CSV,
 * print, or email the report. Filter changes, branch changes and the refresh button call Refresh,
 * which runs UpdateView. UpdateView reads the node filter and branch on the UI thread and queries
 * memory data on a BackgroundWorker. When the query completes it buckets the results into five
 * data points, fills the chart, legend and table, and caches the array in allData. Clicking a
 * slice shows a shared MemoryDetailReport built from that cache, and save, print and email read
 * whatever the chart, drill-in and total table currently hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Runtime.CompilerServices;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media;
using System.Windows.Input;
using ObmeLix.UI.Dashboard.Resource;
using System.IO;
using System.Data;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.Client;
using WForm = System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.MemoryReport
{
    /// <summary>
    /// Interaction logic for MemoryReport.xaml
    /// </summary>
    public partial class MemoryReport : UserControl, IPortlet, INotifyPropertyChanged, IDashboardFilter
    {
        /// <summary>
        /// Result array of the last successful query. It is null until the first query completes,
        /// and the drill-in view and table view are both built from it.
        /// </summary>
        private MemR_MemoryReportData[] allData;

        /// <summary>
        /// Detail view shown in the drill-in area. RefreshSubWin creates it on the first slice
        /// click and reuses it after that.
        /// </summary>
        private MemoryDetailReport subWin;

        /// <summary>
        /// Pie data point that is currently pulled out of the pie. RemovePieBack retracts it but
        /// does not clear this field.
        /// </summary>
        private DataPoint _explodedDP;

        /// <summary>
        /// Band index (0 to 4) of the clicked slice, read from the data point's ExtraParameters and
        /// passed to the detail view.
        /// </summary>
        private int selectedItem;

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register("ChartType", typeof(ChartType), typeof(MemoryReport),
            new PropertyMetadata(ChartType.PieChart));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(MemoryReport),
            new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(MemoryReport),
            new PropertyMetadata(null));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(MemoryReport),
            new PropertyMetadata(""));

        /// <summary>
        /// -1 is the default tier, stored before any preference is restored.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(MemoryReport),
            new PropertyMetadata(-1));

        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(MemoryReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// The getter reads the dependency property. The setter never calls SetValue; it passes the
        /// value to the branch combo box through CentralModeUtil, so the stored value changes only
        /// through what that call sets off.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set
            {
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        [Preference]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(MemoryReport.ChartTypeProperty); }
            set
            {
                SetValue(MemoryReport.ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        [Preference]
        public bool IsGroupFilterEnabled
        {
            get
            {
                return (bool)GetValue(MemoryReport.IsGroupFilterEnabledProperty);
            }
            set
            {
                SetValue(MemoryReport.IsGroupFilterEnabledProperty, value);
            }
        }

        [Preference()]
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

        [Preference()]
        public string NodeNamePattern
        {
            get
            {
                return (string)GetValue(NodeNamePatternProperty);
            }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        [Preference()]
        public int NodeTier
        {
            get
            {
                return (int)GetValue(NodeTierProperty);
            }
            set
            {
                SetValue(NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// A new filter is built on every read from the group box's current GroupFilter and the
        /// pattern and tier properties. It reads controls, so it must be read on the UI thread.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }
        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public MemoryReport()
        {
            InitializeComponent();
            // Every change to the group, name pattern or tier filter triggers Refresh. Refresh
            // does nothing until the control is loaded.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => Refresh();
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => Refresh();
            this.nodeTierBox_NodeTier.ValueChanged += (sender, e) => Refresh();
        }

        private bool isLoadedFirstTime = true;

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Branch changes are ignored before the control is loaded, while the dispatcher is
            // swapping items, and before the first UpdateView has run from UserControl_Loaded.
            if (this.IsLoaded)
            {
                if (ComboBox_Branch.IsEnabled == false)
                    return; // if ComboBox is not enabled, it means the selection is caused by the events of BranchNavigationEventDispatcher.BrachParameterSelectionChagned and we cannot update view now
                if (this.isLoadedFirstTime == true)
                    return;

                //disable udpate view, than refresh node groups
                this.IsUpdateViewDisabled = true;
                // Reloading groups can raise filter-change events that call Refresh. With
                // IsUpdateViewDisabled set, those calls return early, and exactly one Refresh
                // follows once the groups are in place.
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                this.Refresh();

            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes to branch-list changes while the control is loaded, then applies the
            // dispatcher's current branch list at once so the combo box is filled without waiting
            // for an event.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null) return;

            // ItemsSource is swapped while the combo box is disabled, so any selection change that
            // the swap raises is ignored.
            ComboBox_Branch.IsEnabled = false; // notify selectionChanged event handler to ignore this event
            this.ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            // SelectedIndex is set after the box is enabled again. This selection change is
            // handled, so groups reload and the view refreshes for the first branch.
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        #region Control Initialize event Handling

        private void UserControl_Initialized(object sender, EventArgs e)
        {
            // Restores the [Preference] properties first, so that LoadGroups below sees the
            // restored BranchParameter.
            PreferUtil.InitPreference(this);

            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager.getInstance().Save += (s, ee) => PreferUtil.SavePreference(this);

            // The chart grid's width is bound to both the portal scroll viewer's width and the
            // toolbar's width. The converter receives the toolbar grid as its parameter, so the
            // chart re-sizes whenever either width changes.
            MultiBinding mb = new MultiBinding();
            mb.Converter = new Converter.MultiWidthConverter();
            mb.ConverterParameter = this.Grid_ToolBar;
            mb.Bindings.Add(new Binding() { ElementName = "ScrollViewer_Portal", Path = new PropertyPath("ActualWidth") });
            mb.Bindings.Add(new Binding() { ElementName = "Grid_ToolBar", Path = new PropertyPath("ActualWidth") });
            this.Grid_MemoryReportChart.SetBinding(Grid.WidthProperty, mb);
        }
        #endregion

        #region DrillIn event handling

        private void DrillInControl_MemoryDetail_Closing(object sender, RoutedEventArgs e)
        {
            // Closing the drill-in retracts the exploded slice, hides the detail area, and returns
            // the portlet to its default state unless it is maximized.
            RemovePieBack();
            this.DrillInControl_MemoryDetail.Visibility = Visibility.Collapsed;
            Portlet port = (this.Parent as Portlet);
            if (port.PortletStatus != PortletStatus.Maximized)
                port.PortletStatus = PortletStatus.Default;
        }

        private void DrillInControl_MemoryDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // While the detail is visible, the chart row and detail row split the height equally
            // as star rows. When it is hidden, the detail row shrinks to its content size.
            if (this.DrillInControl_MemoryDetail.IsVisible == true)
            {
                this.DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
                this.SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                this.DrillInControlRowDefinition.Height = GridLength.Auto;
            }
        }
        #endregion

        #region Handle Tolbar UI event
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Refresh();
        }

        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Writes a CSV with a title line, a branch and filter line, and then either the pie
            // counts plus any open drill-in detail, or the total table.
            WForm.SaveFileDialog sd = new WForm.SaveFileDialog();

            // initial file
            sd.Filter = "CSV File|*.csv";
            sd.DefaultExt = "csv";
            sd.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report305_MemoryReport);

            // loop until save completely
            while (sd.ShowDialog() == WForm.DialogResult.OK)
            {
                // open stream
                Stream stream = null;

                try
                {
                    stream = sd.OpenFile();
                }
                catch (Exception)
                {
                    // On OK the name gets a copy suffix before the dialog reopens, so
                    // "MemoryReport.csv" becomes "MemoryReport-copy.csv". On Cancel the stream
                    // stays null, nothing is written, and the loop ends at the break.
                    if (MessageBoxResult.OK == MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, sd.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error))
                    {
                        sd.FileName = sd.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }

                // save file
                using (stream)
                {
                    if (stream != null)
                    {
                        // The writer and CSVGenerator share the same stream. Each Flush pushes the
                        // header lines out before CSVGenerator writes its rows, so the header
                        // comes first in the file.
                        StreamWriter streamWriter = new StreamWriter(stream, System.Text.Encoding.UTF8);

                        // basic infomation
                        streamWriter.WriteLine(WPFDashboard.ReportName_MemoryReport + ": " + DateTime.Now.ToString("G"));
                        streamWriter.WriteLine();
                        string branch = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter));
                        // The branch text is CSV-escaped because the branch name may contain
                        // commas. The filter string is appended as the second field.
                        streamWriter.WriteLine(string.Format("{0},{1}", CSVGenerator.EscapeToCSV(branch), DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));
                        streamWriter.Flush();

                        // chart data
                        if (MemoryRadioButton_Pie.IsChecked == true)
                        {
                            // The pie table is exported only after UpdateView has set the series
                            // DataSource to a DataView, that is, after at least one successful
                            // query.
                            if (((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataSource is DataView)
                            {
                                DataTable dt = (((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataSource as DataView).Table.Copy();
                                CSVGenerator.Save(stream, dt);
                            }

                            //Detail data
                            if (this.DrillInControl_MemoryDetail.Content != null && this.DrillInControl_MemoryDetail.Visibility == Visibility.Visible)
                            {
                                MemoryDetailReport detailReport = (MemoryDetailReport)this.DrillInControl_MemoryDetail.Content;
                                streamWriter.WriteLine();
                                // SelectedItem holds the exploded slice's label, which
                                // RefreshSubWin sets, so the detail block is titled with that
                                // memory band.
                                streamWriter.WriteLine(String.Format(WPFDashboard.NodeCPUReport_DetailNodeListTitle_CSV, detailReport.SelectedItem));
                                streamWriter.Flush();
                                DataTable table = detailReport.GetDataTable();
                                CSVGenerator.Save(stream, table.DefaultView, detailReport.GetColumnOrder());
                            }
                        }
                        else if (MemoryRadioButton_Table.IsChecked == true)
                        {
                            // In table mode only the total node table is exported; no chart counts
                            // are written.
                            DataTable table = this.MemoryDetailReport_Total.GetDataTable();
                            CSVGenerator.Save(stream, table.DefaultView, MemoryDetailReport_Total.GetColumnOrder());
                        }
                    }
                }
                // The loop ends after one write attempt, or after the user cancels the error
                // prompt.
                break;
            }
        }

        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Portlet parent = (Portlet)this.Parent;


            MemoryReportTemplate reportTemplate = new MemoryReportTemplate();
            reportTemplate.Title = parent.Title;
            reportTemplate.Description = parent.Description;
            reportTemplate.NodeFilter = this.NodeFilter;
            reportTemplate.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            if (MemoryRadioButton_Pie.IsChecked == true)
            {
                //Save Piechart to file
                string tempGifName = @"\MemoryReport.gif";
                // In pie mode the chart and summary border are rendered to a temporary GIF, and
                // the template points to it by a print URL.
                PrintUtil.SaveChartImageToFile(tempGifName, this.Grid_Chart, this.border_Summary);

                reportTemplate.IsChartVisible = true;
                reportTemplate.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, true);

                //Drill-in
                if (this.DrillInControl_MemoryDetail.Content != null && this.DrillInControl_MemoryDetail.Visibility == Visibility.Visible)
                {
                    MemoryDetailReport detailReport = (MemoryDetailReport)this.DrillInControl_MemoryDetail.Content;
                    reportTemplate.MemorySizeString = String.Format(WPFDashboard.NodeCPUReport_DetailNodeListTitle_CSV, detailReport.SelectedItem);
                    DataTable dt = detailReport.GetDataTable();
                    reportTemplate.DataContext = dt;
                    reportTemplate.ColumnOrder = detailReport.GetColumnOrder();
                }
            }

            else
            {
                // In table mode the template hides the chart, clears the band title, and prints
                // the total node table instead.
                reportTemplate.IsChartVisible = false;
                reportTemplate.MemorySizeString = "";
                DataTable dt = this.MemoryDetailReport_Total.GetDataTable();
                reportTemplate.DataContext = dt;
                reportTemplate.ColumnOrder = MemoryDetailReport_Total.GetColumnOrder();
            }

            //Print
            string html = reportTemplate.ToString();
            PrintUtil.Print(html);
            e.Handled = true;
        }

        #endregion

        #region Filter event handling

        void MemoryRadioButton_Pie_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = ChartType.PieChart;
            // Before the control is loaded only ChartType is recorded; the first UpdateView
            // completion sets grid visibility from it.
            if (this.IsLoaded == true)
            {
                this.Grid_Chart.Visibility = Visibility.Visible;
                this.Grid_Table.Visibility = Visibility.Collapsed;
            }
        }

        void MemoryRadioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = ChartType.Table;
            if (this.IsLoaded == true)
            {
                this.Grid_Chart.Visibility = Visibility.Collapsed;
                this.Grid_Table.Visibility = Visibility.Visible;

                // Switching to the table closes any drill-in the same way the close button does,
                // then rebuilds the total table from the cached allData without a new query.
                RemovePieBack();
                this.DrillInControl_MemoryDetail.Visibility = Visibility.Collapsed;
                Portlet port = (this.Parent as Portlet);
                if (port.PortletStatus != PortletStatus.Maximized)
                    port.PortletStatus = PortletStatus.Default;
                this.MemoryDetailReport_Total.UpdateNodeList(-1, this.allData);
            }
        }
        #endregion

        #region Pie Chart EventHandling
        void XamChart_MemoryPieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that do not land on a data point are ignored.
            HitTestArgs hitArgs = this.XamChart_MemoryPieChart.HitTest(e);
            DataPoint dp = hitArgs.SelectedObject as DataPoint;
            if (dp == null)
                return;

            // Only one slice is exploded at a time: the previous one is retracted before
            // PieDistance is added to the clicked point.
            RemovePieBack();
            dp.ChartParameters.Add(ChartParameterType.PieDistance, true);
            _explodedDP = dp;
            // ExtraParameters holds the band index that UpdateView assigned, 0 for the smallest
            // band up to 4 for the largest.
            this.selectedItem = (int)dp.ExtraParameters;
            RefreshSubWin();
            this.DrillInControl_MemoryDetail.Visibility = Visibility.Visible;
            // The close button shows the slice tooltip, for example "513 - 1024 MB: 3".
            this.DrillInControl_MemoryDetail.CloseButtonText = (dp.ToolTip == null ? "" : dp.ToolTip.ToString());
            Portlet port = (Portlet)this.Parent;
            if (port.PortletStatus != PortletStatus.Maximized)
                port.PortletStatus = PortletStatus.DrillIn;

            e.Handled = true;
        }

        private void RefreshSubWin()
        {
            // The detail view is built once and then refreshed in place with the new band and the
            // current allData.
            if (this.subWin == null)
            {
                this.subWin = new MemoryDetailReport(selectedItem, allData);
            }
            else
            {
                this.subWin.UpdateNodeList(this.selectedItem, allData);
            }
            this.subWin.SelectedItem = this._explodedDP.Label;
            this.DrillInControl_MemoryDetail.Content = this.subWin;
        }

        /// <summary>
        /// Finds the first PieDistance parameter on the exploded point, sets it to false, and
        /// removes it so the slice returns to the pie. Calling this again finds nothing and does no
        /// harm.
        /// </summary>
        private void RemovePieBack()
        {
            if (this._explodedDP != null)
            {
                ChartParameter parameters = null;
                foreach (ChartParameter param in this._explodedDP.ChartParameters)
                {
                    if (param.Type == ChartParameterType.PieDistance)
                    {
                        parameters = param;
                        break;
                    }
                }
                if (parameters != null)
                {
                    parameters.Value = false;
                    this._explodedDP.ChartParameters.Remove(parameters);
                }
            }
        }
        #endregion

        #region UpdateView
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the first Loaded event runs a query. Later Loaded events, such as after the
            // control is re-parented, keep the current view.
            if (this.isLoadedFirstTime == true)
            {
                UpdateView((int)ChartType);
                this.isLoadedFirstTime = false;
            }
        }
        private void UpdateView(int chartType)
        {
            // Returns early before initialization and while branch groups are reloading. It also
            // returns early if the chart template part is missing.
            if (!this.IsInitialized || IsUpdateViewDisabled == true)
                return;

            if (XamChart_MemoryPieChart == null)
                return;

            // Any open drill-in is closed, because its band counts are about to be replaced.
            if (this.DrillInControl_MemoryDetail.IsVisible == true)
            {
                this.DrillInControl_MemoryDetail.Visibility = Visibility.Collapsed;
                RemovePieBack();
            }
            BackgroundWorker work = new BackgroundWorker();
            // The filter and the branch (through WorkerParam) are read here on the UI thread. The
            // DoWork handler runs on a pool thread, where WPF controls and dependency properties
            // cannot be read.
            NodeFilter filter = this.NodeFilter;
            work.DoWork += (sender, e) =>
            {
                // The busy flag is set through Dispatcher.Invoke because the portlet belongs to
                // the UI thread.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    Portlet port = this.Parent as Portlet;
                    if (port != null)
                        port.IsLongWorkInProgressing = true;
                }));
                // The query uses a one-element branch array holding the branch captured when the
                // worker started, together with the captured filter.
                e.Result = ServiceManager.ASDB.MemR_QueryMemory(-1, filter, new BranchParameter[1] { ((WorkerParam)e.Argument).branchParameter });
            };
            work.RunWorkerCompleted += (sender, e) =>
            {
                // RunWorkerCompleted runs on the UI thread because the worker was started from it.
                // On error or cancellation the chart keeps its previous points.
                if (e.Error == null && e.Cancelled == false)
                {
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Clear();

                    MemR_MemoryReportData[] dpArray = e.Result as MemR_MemoryReportData[];
                    if (dpArray == null)
                        return;

                    //Init Table
                    DataTable table = new DataTable();
                    table.Columns.Add(new DataColumn("Memory Size", typeof(string)));
                    table.Columns.Add(new DataColumn("Value", typeof(int)));

                    //Init dataPoints
                    DataPoint dpZero = new DataPoint();
                    dpZero.Label = "0 - 512 MB";
                    dpZero.Fill = ColorUtil.GetPriorityColor(0);
                    dpZero.Value = 0d;
                    dpZero.ExtraParameters = 0;
                    DataPoint dpOne = new DataPoint();
                    dpOne.Label = "513 - 1024 MB";
                    dpOne.Fill = ColorUtil.GetPriorityColor(1);
                    dpOne.Value = 0d;
                    dpOne.ExtraParameters = 1;
                    DataPoint dpTwo = new DataPoint();
                    dpTwo.Label = "1025 - 2048 MB";
                    dpTwo.Fill = ColorUtil.GetPriorityColor(2);
                    dpTwo.Value = 0d;
                    dpTwo.ExtraParameters = 2;
                    DataPoint dpThree = new DataPoint();
                    dpThree.Label = "2049 - 4096 MB";
                    dpThree.Fill = ColorUtil.GetPriorityColor(3);
                    dpThree.Value = 0d;
                    dpThree.ExtraParameters = 3;
                    DataPoint dpFour = new DataPoint();
                    dpFour.Label = "> 4096 MB";
                    dpFour.Fill = ColorUtil.GetPriorityColor(4);
                    dpFour.Value = 0d;
                    dpFour.ExtraParameters = 4;

                    // Each node is counted into exactly one band by TotalSize. For example, 512
                    // goes to band 0, 513 and 1024 go to band 1, 4096 goes to band 3, and 4097
                    // goes to band 4. Negative sizes fall into band 0.
                    foreach (MemR_MemoryReportData modelData in dpArray)
                    {
                        int totalSize = modelData.TotalSize;
                        if (totalSize < 513)
                        {
                            dpZero.Value++;
                        }
                        else if (totalSize > 512 && totalSize < 1025)
                        {
                            dpOne.Value++;
                        }
                        else if (totalSize > 1024 && totalSize < 2049)
                        {
                            dpTwo.Value++;
                        }
                        else if (totalSize > 2048 && totalSize < 4097)
                        {
                            dpThree.Value++;
                        }
                        else
                        {
                            dpFour.Value++;
                        }
                    }

                    // Tooltips are made after counting so that they carry the final totals.
                    CreateTooltip(dpZero);
                    CreateTooltip(dpOne);
                    CreateTooltip(dpTwo);
                    CreateTooltip(dpThree);
                    CreateTooltip(dpFour);

                    //Add DataPoint
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Add(dpZero);
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Add(dpOne);
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Add(dpTwo);
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Add(dpThree);
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataPoints.Add(dpFour);

                    //Init Datatable
                    table.Rows.Add(new object[] { dpZero.Label, dpZero.Value });
                    table.Rows.Add(new object[] { dpOne.Label, dpOne.Value });
                    table.Rows.Add(new object[] { dpTwo.Label, dpTwo.Value });
                    table.Rows.Add(new object[] { dpThree.Label, dpThree.Value });
                    table.Rows.Add(new object[] { dpFour.Label, dpFour.Value });


                    //Create Legend
                    List<Status> statusList = new List<Status>();
                    // The legend is built from the five points with the same priority colours and
                    // tooltips as the slices, one entry per band.
                    Status status = new Status(dpZero.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(0)).Color, (int)dpZero.Value);
                    status.ToolTip = (string)dpZero.ToolTip;
                    statusList.Add(status);
                    status = new Status(dpOne.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(1)).Color, (int)dpOne.Value);
                    status.ToolTip = (string)dpOne.ToolTip;
                    statusList.Add(status);
                    status = new Status(dpTwo.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(2)).Color, (int)dpTwo.Value);
                    status.ToolTip = (string)dpTwo.ToolTip;
                    statusList.Add(status);
                    status = new Status(dpThree.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(3)).Color, (int)dpThree.Value);
                    status.ToolTip = (string)dpThree.ToolTip;
                    statusList.Add(status);
                    status = new Status(dpFour.Label, ((SolidColorBrush)ColorUtil.GetPriorityColor(4)).Color, (int)dpFour.Value);
                    status.ToolTip = (string)dpFour.ToolTip;
                    statusList.Add(status);
                    ((DataPointSeries)this.XamChart_MemoryPieChart.Series[0]).DataSource = table.DefaultView;

                    DP.RemoveZeroPieChartDataPoints(XamChart_MemoryPieChart);

                    this.ItemsControl_Legend.ItemsSource = statusList;
                    // The cache is replaced only after a successful query, so the drill-in and
                    // table toggle use the newest data.
                    this.allData = dpArray;

                    this.Grid_Chart.Visibility = Visibility.Visible;
                    if (this.ChartType == ChartType.PieChart)
                    {
                        this.Grid_Chart.Visibility = Visibility.Visible;
                        this.Grid_Table.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.Grid_Chart.Visibility = Visibility.Collapsed;
                        this.Grid_Table.Visibility = Visibility.Visible;
                    }
                    //Handle table
                    this.MemoryDetailReport_Total.UpdateNodeList(-1, dpArray);


                }
                {
                    // This block follows the if block, so the busy flag is cleared after a failed
                    // or cancelled query as well as a successful one.
                    Portlet port = this.Parent as Portlet;
                    if (port != null)
                        port.IsLongWorkInProgressing = false;
                }
            };


            WorkerParam param = new WorkerParam();
            param.branchParameter = this.BranchParameter;
            work.RunWorkerAsync(param);

        }

        /// <summary>
        /// Builds tooltip text as the label, a colon, and the count, for example "1025 - 2048 MB:
        /// 7". Points without a label are left unchanged.
        /// </summary>
        private void CreateTooltip(DataPoint dp)
        {
            if (dp == null || dp.Label == null)
                return;

            StringBuilder st = new StringBuilder();
            st.Append(dp.Label);
            st.Append(": ");
            st.Append(dp.Value);

            dp.ToolTip = st.ToString();
        }
        #endregion

        #region Email
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The mail body is the report HTML from CreateReport. The chart GIF is attached only
            // in pie mode.
            ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog sendEmailWindow = new ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog();
            sendEmailWindow.Owner = Application.Current.MainWindow;
            sendEmailWindow.DefaultMailSubject = ((Portlet)this.Parent).Title;
            //Save the piechart for mail content, mail attachment
            string tempPieChartGIF = @"\MemoryReport.gif";
            string tempPieChartImageURL = CreateReport(false, tempPieChartGIF);
            sendEmailWindow.MailContent = tempPieChartImageURL;
            if (this.ChartType == Infragistics.Windows.Chart.ChartType.PieChart)
            {
                sendEmailWindow.MailAttachments.Add(PrintUtil.RelativeTempPath + tempPieChartGIF);
            }
            sendEmailWindow.ShowDialog();
        }

        /// <summary>
        /// Renders Grid_Chart to a temporary GIF and returns the report template as an HTML string.
        /// isPrint chooses the URL form used for the image.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            // Setting Image url
            Portlet parent = (Portlet)this.Parent;

            MemoryReportTemplate template = new MemoryReportTemplate();
            template.Title = parent.Title;
            template.Description = parent.Description;
            template.NodeFilter = this.NodeFilter;
            template.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            Rect region = LayoutInformation.GetLayoutSlot(this.Grid_Chart);
            // The bitmap size comes from Grid_Chart's layout slot at 96 DPI. A collapsed chart, as
            // in table view, gives a one-pixel image.
            RenderTargetBitmap myImage = new RenderTargetBitmap(Math.Max(1, (int)Math.Round(region.Width)), Math.Max(1, (int)Math.Round(region.Height)), 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            myImage.Render(this.Grid_Chart);

            // A leading backslash is added so that joining with RelativeTempPath gives a path
            // separator: "MemoryReport.gif" becomes "\MemoryReport.gif".
            if (tempGifName.StartsWith("\\") == false)
                tempGifName = "\\" + tempGifName;

            // The file path is always resolved with true, while the image URL in the template uses
            // isPrint. So email, which passes false, writes the same file but links it in the
            // non-print form.
            using (FileStream stm = new FileStream(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, true), FileMode.Create, FileAccess.Write))
            {
                BitmapEncoder encoder = new GifBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(myImage));
                encoder.Save(stm);
                stm.Flush();
                stm.Close();
            }
            template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

            if (this.MemoryRadioButton_Pie.IsChecked == true)
            {
                template.IsChartVisible = true;
                //Drill-in
                if (this.DrillInControl_MemoryDetail.IsVisible)
                {
                    MemoryDetailReport detailReport = (MemoryDetailReport)this.DrillInControl_MemoryDetail.Content;
                    DataTable dt = detailReport.GetDataTable();
                    template.DataContext = dt;
                    template.ColumnOrder = detailReport.GetColumnOrder();
                }
            }

            else if (this.MemoryRadioButton_Table.IsChecked == true)
            {
                template.IsChartVisible = false;
                DataTable dt = this.MemoryDetailReport_Total.GetDataTable();
                template.DataContext = dt;
                template.ColumnOrder = MemoryDetailReport_Total.GetColumnOrder();
            }
            return template.ToString();
        }
        #endregion

        #region IDashboardFilter
        /// <summary>
        /// Refresh view
        /// </summary>
        public void Refresh()
        {
            // Refresh calls before the control has loaded are dropped. UserControl_Loaded runs the
            // first update itself.
            if (this.IsLoaded == true)
                UpdateView((int)ChartType);
        }

        /// <summary>
        /// Set by the branch handler while node groups reload, so that UpdateView returns early
        /// during that time.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get;
            set;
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

        /// <summary>
        /// Passes the enable flag and group to the group filter box. Any change it raises comes
        /// back through SelectedGroupChanged to Refresh.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }
        #endregion
    }
}
