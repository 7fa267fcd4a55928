/*
 * A dashboard portlet that fetches node counts for tiers 1, 2 and 3 for one branch and shows them
 * as a pie chart with a legend. Clicking a slice opens a drill-in list of that tier's nodes, and
 * the same data can be exported to CSV, printed or emailed as HTML. Initialization restores saved
 * preferences and loads node groups, and the first Loaded event runs the first fetch. After that,
 * branch, group and name-pattern changes and the refresh button all go through Refresh and then
 * UpdateView, which runs the service call on a BackgroundWorker. The chart's Tag, the drill-in
 * control's content and selectedDP carry state from fetching and clicking to the export and report
 * code.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UIControl;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.NodeTierReport
{
    /// <summary>
    /// NodeTierReport.xaml 的交互逻辑
    /// </summary>
    public partial class NodeTierReport : UserControl, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// The slice last clicked on the chart. CreateReport reads its label and value, but only
        /// while the drill-in control is visible.
        /// </summary>
        DataPoint selectedDP = null;
        /// <summary>
        /// Defaults to false. Like the other [PreferenceAttribute] properties, it is part of the
        /// state the control passes to PreferUtil at initialization and on each PreferenceManager
        /// save.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(Boolean), typeof(NodeTierReport), new PropertyMetadata(false));
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)this.GetValue(IsGroupFilterEnabledProperty); }
            set { this.SetValue(IsGroupFilterEnabledProperty, value); }
        }

        /// <summary>
        /// Defaults to null. The group used for fetching comes from the group box, not from this
        /// property.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NodeTierReport), new PropertyMetadata(null));
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)this.GetValue(SelectedNodeGroupProperty); }
            set { this.SetValue(SelectedNodeGroupProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string and supplies NamePattern for every NodeFilter built below.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NodeTierReport), new PropertyMetadata(""));
        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)this.GetValue(NodeNamePatternProperty); }
            set { this.SetValue(NodeNamePatternProperty, value); }
        }

        /// <summary>
        /// Each get builds a new NodeFilter from the current UI state, so a caller may change the
        /// returned object, as the slice click does with Tier, without affecting later fetches.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = -1//in tier report, we always want all tiered nodes
                };
            }
        }

        /// <summary>
        /// Defaults to UIBranchParameter.DefaultValue.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NodeTierReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)this.GetValue(BranchParameterProperty); }
            // The setter never writes the dependency property. It only hands the value to
            // CentralModeUtil.SetBranchParameter together with the branch combo box, while the
            // getter returns whatever the dependency property holds.
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// Stays true until the first Loaded has run UpdateView. Until then, branch selection
        /// changes made during startup do not trigger group reloads or fetches.
        /// </summary>
        bool isLoadedFirstTime = true;
        public NodeTierReport()
        {
            InitializeComponent();

            // Both filter controls route through Refresh, which does nothing until the control is
            // loaded.
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { Refresh(); };
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => { Refresh(); };
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ComboBox_Branch is disabled while its ItemsSource is swapped, so selection changes
            // caused by replacing the items are ignored here.
            if (IsLoaded && ComboBox_Branch.IsEnabled && !isLoadedFirstTime)
            {
                // Any Refresh reached while groups reload returns early inside UpdateView, which
                // leaves exactly one fetch, the Refresh below.
                IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                Refresh();
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // The current branch list is applied at once so the combo box is filled before the
            // next dispatcher event. A null list is ignored by the handler.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null) return;
            // The combo box is disabled during the swap so SelectionChanged ignores the change of
            // items. Setting SelectedIndex after re-enabling does raise a handled change, which
            // reloads groups and refreshes once past the first load.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        private void nodeTierReport_Initialized(object sender, EventArgs e)
        {
            //load configuration data
            PreferUtil.InitPreference(this);

            // Preferences are restored first, so groups load for the restored BranchParameter.
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);

            //add save listener
            PreferenceManager.getInstance().Save += (s, ee) => { PreferUtil.SavePreference(this); };
        }

        private void nodeTierReport_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                // The first fetch happens here rather than through Refresh, because Refresh
                // depends on IsLoaded and on the flag cleared next.
                UpdateView();
                isLoadedFirstTime = false;

                // The chart grid's width is computed by MultiWidthConverter from the scroll
                // viewer's and the toolbar's actual widths, with the toolbar passed as the
                // converter parameter.
                MultiBinding binding = new MultiBinding();
                binding.Converter = new MultiWidthConverter();
                binding.ConverterParameter = grid_ToolBar;
                binding.Bindings.Add(new Binding("ActualWidth") { Source = scrollViewer_Portal });
                binding.Bindings.Add(new Binding("ActualWidth") { Source = grid_ToolBar });
                grid_Chart.SetBinding(Grid.WidthProperty, binding);
            }

            Portlet portlet = this.Parent as Portlet;
            // On every load, if a drill-in is still open and the portlet is not maximized, the
            // portlet is kept at Full so the detail list has room.
            if (portlet != null && drillInControl_NodeTierDetail != null && drillInControl_NodeTierDetail.IsVisible && (portlet.PortletStatus != PortletStatus.Maximized))
            {
                portlet.PortletStatus = PortletStatus.Full;
            }
        }

        private void Unexploded()
        {
            // Removes the ExplodedRadius parameter from every slice of the first series. The break
            // stops enumeration right after the Remove, because a collection cannot be changed
            // while foreach is still walking it.
            foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (ChartParameter cp in dp.ChartParameters)
                {
                    if (cp.Type == ChartParameterType.ExplodedRadius)
                    {
                        dp.ChartParameters.Remove(cp);
                        break;
                    }
                }
            }
        }

        void UpdateView()
        {
            // Returns before InitializeComponent has finished, or while a caller has set
            // IsUpdateViewDisabled to batch changes.
            if (!this.IsInitialized || IsUpdateViewDisabled) return;

            //when refresh chart, close the drillin control
            if (this.drillInControl_NodeTierDetail.IsVisible)
            {
                // An open drill-in would show rows from the previous filter, so it is closed and
                // its slice un-exploded before new data arrives.
                drillInControl_NodeTierDetail.Visibility = System.Windows.Visibility.Collapsed;
                rowDefinition_DrillInControl.Height = GridLength.Auto;
                Unexploded();
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // DoWork runs off the UI thread, so the busy flag on the portlet is set through a
                // synchronous Dispatcher.Invoke before the service call starts.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal
                    , new Action(() =>
                    {
                        Portlet portlet = this.Parent as Portlet;
                        if (portlet != null)
                        {
                            //this is a long action, show animation                            
                            portlet.IsLongWorkInProgressing = true;
                        }
                    })
                );

                // The filter and branch were captured on the UI thread at RunWorkerAsync, because
                // NodeFilter reads UI controls that cannot be touched from this thread.
                WorkerParam worker_param = e.Argument as WorkerParam;
                e.Result = ServiceManager.ASDB.GetTierNodes(worker_param.filter, new BranchParameter[] { worker_param.branchParameter });
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Completion runs on the UI thread. Points and legend are cleared first, so after
                // an error or cancellation the chart is left empty.
                xamChart_PieChart.Series[0].DataPoints.Clear();
                itemsControl_Legend.ItemsSource = null;
                if (e.Error == null && !e.Cancelled)
                {
                    TierNode tierNode = e.Result as TierNode;
                    if (tierNode != null)
                    {
                        DataPoint dataPoint = null;

                        dataPoint = new DataPoint();
                        dataPoint.Label = WPFDashboard.NodeTier_HighPriorityTier;
                        dataPoint.Fill = Brushes.Purple;
                        // Values is keyed by tier number, and a missing tier counts as 0. For
                        // example, Values {1:5, 3:2} gives slices of 5, 0 and 2, and the tooltip
                        // reads "Label: 5".
                        dataPoint.Value = tierNode.Values.ContainsKey(1) ? tierNode.Values[1] : 0;
                        dataPoint.ToolTip = dataPoint.Label + ": " + dataPoint.Value;
                        this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);

                        dataPoint = new DataPoint();
                        dataPoint.Label = WPFDashboard.NodeTier_MediumPrioriyTier;
                        dataPoint.Fill = Brushes.DarkBlue;
                        dataPoint.Value = tierNode.Values.ContainsKey(2) ? tierNode.Values[2] : 0;
                        dataPoint.ToolTip = dataPoint.Label + ": " + dataPoint.Value;
                        this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);

                        dataPoint = new DataPoint();
                        dataPoint.Label = WPFDashboard.NodeTier_LowPriorityTier;
                        dataPoint.Fill = Brushes.DarkGreen;
                        dataPoint.Value = tierNode.Values.ContainsKey(3) ? tierNode.Values[3] : 0;
                        dataPoint.ToolTip = dataPoint.Label + ": " + dataPoint.Value;
                        this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);

                        // The export code reads this Tag for its one-row tier summary.
                        this.xamChart_PieChart.Tag = tierNode;
                    }

                    // ToList takes a copy of the three points before the DP call, so the legend
                    // does not follow later changes to the series collection.
                    itemsControl_Legend.ItemsSource
                        = this.xamChart_PieChart.Series[0].DataPoints.ToList<DataPoint>();
                    DP.RemoveZeroPieChartDataPoints(xamChart_PieChart);
                }

                // The busy flag is cleared on every outcome, including errors and a null result.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    //this is a work-done signal
                    portlet.IsLongWorkInProgressing = false;
                }

            };
            worker.RunWorkerAsync(new WorkerParam { filter = NodeFilter, branchParameter = BranchParameter });
        }

        private void xamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks that do not hit a data point fall through unhandled.
            HitTestArgs args = xamChart_PieChart.HitTest(e);
            DataPoint dp = args.SelectedObject as DataPoint;
            if (dp == null) return;
            selectedDP = dp;

            // The other slices are un-exploded first, so at most one slice stands out at a time.
            Unexploded();
            dp.ChartParameters.Add(ChartParameterType.ExplodedRadius, true);

            Portlet portlet = (Portlet)this.Parent;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Full;
            }

            // The tier number is recovered by comparing the slice label with the same localized
            // strings used to build the slices. A label that matches none of them leaves tier 0.
            int tier = 0;
            if (WPFDashboard.NodeTier_HighPriorityTier == dp.Label)
            {
                tier = 1;
            }
            else if (WPFDashboard.NodeTier_MediumPrioriyTier == dp.Label)
            {
                tier = 2;
            }
            else if (WPFDashboard.NodeTier_LowPriorityTier == dp.Label)
            {
                tier = 3;
            }

            // A fresh filter copy carries the chosen tier, since the NodeFilter getter always
            // returns Tier -1.
            NodeFilter nf = NodeFilter;
            nf.Tier = tier;
            NodeTierDrillin content = new NodeTierDrillin(this.Parent as Portlet) { NodeFilter = nf, BranchParam = this.BranchParameter };
            this.drillInControl_NodeTierDetail.Content = content;
            this.drillInControl_NodeTierDetail.TitleToolTip = dp.Label;
            // The tooltip was built as "Label: value", so the close button shows the tier name and
            // its count.
            this.drillInControl_NodeTierDetail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();

            // Making the control visible raises IsVisibleChanged, which gives its grid row a star
            // height.
            this.drillInControl_NodeTierDetail.Visibility = System.Windows.Visibility.Visible;

            e.Handled = true;
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A null writer from CSVGenerator means nothing is written.
            using (StreamWriter sw = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report207_NodeTierReport))
            {
                if (sw != null)
                {
                    // The header holds a title with a local timestamp in general ("G") format,
                    // then a line with the branch name and the filter text.
                    sw.WriteLine("Node Tier Report - " + DateTime.Now.ToString("G"));
                    sw.Write(WPFDashboard.Branch + CentralModeUtil.GetBranchName(BranchParameter)+",");
                    sw.WriteLine(NodeTierUtil.GetCSV(NodeFilter));
                    sw.Flush();

                    TierNode tierNode = this.xamChart_PieChart.Tag as TierNode;
                    if (tierNode != null)
                    {
                        DataTable summaryDataTable = new DataTable();
                        // The single summary row applies the same missing-tier-as-0 rule used when
                        // building the slices.
                        summaryDataTable.Columns.Add(WPFDashboard.NodeTier_HighPriorityTier, typeof(int));
                        summaryDataTable.Columns.Add(WPFDashboard.NodeTier_MediumPrioriyTier, typeof(int));
                        summaryDataTable.Columns.Add(WPFDashboard.NodeTier_LowPriorityTier, typeof(int));
                        summaryDataTable.Rows.Add(new object[] { tierNode.Values.ContainsKey(1) ? tierNode.Values[1] : 0,
                            tierNode.Values.ContainsKey(2) ? tierNode.Values[2] : 0,
                            tierNode.Values.ContainsKey(3) ? tierNode.Values[3] : 0});

                        CSVGenerator.Save(sw, summaryDataTable);
                    }


                    // Node rows are exported only while a drill-in is visible.
                    if (this.drillInControl_NodeTierDetail.Content != null
                     && this.drillInControl_NodeTierDetail.IsVisible)
                    {
                        NodeTierDrillin content = this.drillInControl_NodeTierDetail.Content as NodeTierDrillin;
                        GridView gridView = content.alterNativeRowColoredListView.View as GridView;

                        sw.WriteLine();
                        sw.WriteLine(CSVGenerator.EscapeToCSV(this.drillInControl_NodeTierDetail.CloseButtonText));

                        IList<string> displayColumns = new List<string>();
                        // Column order and selection follow the headers of the visible grid view.
                        foreach (GridViewColumn gvc in gridView.Columns)
                        {
                            displayColumns.Add(gvc.Header as string);
                        }
                        string[] colSeq = displayColumns.ToArray();

                        DataView src = (DataView)content.alterNativeRowColoredListView.ItemsSource;
                        // Clone copies the structure without rows, and a column's DataType can
                        // only be changed while it holds no data. That is why Application can
                        // become a string column here.
                        DataTable data = src.Table.Clone();
                        data.Columns["Application"].DataType = typeof(string);

                        // Rows are taken in the list view's current sort order, so the CSV matches
                        // the order on screen.
                        DataRow[] rows = src.Table.Select(null, content.alterNativeRowColoredListView.SortString);
                        foreach (DataRow row in rows)
                        {
                            DataRow dest_row = data.NewRow();
                            foreach (DataColumn col in data.Columns)
                            {
                                dest_row[col] = row[col.ColumnName];
                                if ("Application" == col.ColumnName)
                                {
                                    // A string[] of applications is joined one entry per line,
                                    // with a trailing newline. For example, ["A","B"] becomes
                                    // "A\r\nB\r\n". Values of any other type are copied unchanged.
                                    string[] appArray = row[col.ColumnName] as string[];
                                    if (appArray != null)
                                    {
                                        StringBuilder appSB = new StringBuilder();
                                        foreach (string appStr in appArray)
                                        {
                                            appSB.AppendLine(appStr);
                                        }
                                        dest_row[col] = appSB.ToString();
                                    }
                                }
                            }
                            data.Rows.Add(dest_row);
                        }
                        // The fixed source column names are renamed to their localized captions
                        // before Save is given colSeq.
                        data.Columns["NodeName"].ColumnName = WPFDashboard.NodeTier_NodeName;
                        data.Columns["OS"].ColumnName = WPFDashboard.NodeTier_OS;
                        data.Columns["Application"].ColumnName = WPFDashboard.NodeTier_Application;
                        data.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;
                        CSVGenerator.Save(sw, data.DefaultView, colSeq);
                    }
                }
            }
        }

        #region report

        private string CreateReport(bool isForPrint)
        {
            // The chart and summary are written to this relative image path. The email handler
            // attaches the same file name from PrintUtil.RelativeTempPath.
            string relativeChartImgPath = @"\NodeTierReport.gif";
            PrintUtil.SaveChartImageToFile(relativeChartImgPath, this.grid_NodeTierPieChart, this.border_Summary);

            Portlet portlet = (Portlet)this.Parent;
            NodeTierReportHtmlTemplate template = new NodeTierReportHtmlTemplate();
            template.IsPrint = isForPrint;
            // The title and description come from the hosting Portlet.
            template.Title = portlet.Title;
            template.Desc = portlet.Description;
            template.NodeFilter = NodeFilter;
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);

            //drillin rows
            if (this.drillInControl_NodeTierDetail.IsVisible
                && this.drillInControl_NodeTierDetail.Content != null)
            {
                NodeTierDrillin content = this.drillInControl_NodeTierDetail.Content as NodeTierDrillin;
                GridView gridView = content.alterNativeRowColoredListView.View as GridView;

                IList<string> displayColumns = new List<string>();
                foreach (GridViewColumn gvc in gridView.Columns)
                {
                    displayColumns.Add(gvc.Header as string);
                }
                string[] colSeq = displayColumns.ToArray();

                DataView src = (DataView)content.alterNativeRowColoredListView.ItemsSource;
                DataTable data = src.Table.Clone();
                data.Columns["Application"].DataType = typeof(string);

                DataRow[] rows = src.Table.Select(null, content.alterNativeRowColoredListView.SortString);
                foreach (DataRow row in rows)
                {
                    DataRow dest_row = data.NewRow();
                    foreach (DataColumn col in data.Columns)
                    {
                        dest_row[col] = row[col.ColumnName];
                        if ("Application" == col.ColumnName)
                        {
                            string[] appArray = row[col.ColumnName] as string[];
                            if (appArray != null)
                            {
                                StringBuilder appSB = new StringBuilder();
                                foreach (string appStr in appArray)
                                {
                                    appSB.AppendLine(appStr);
                                }
                                dest_row[col] = appSB.ToString();
                            }
                        }
                    }
                    data.Rows.Add(dest_row);
                }
                data.Columns["NodeName"].ColumnName = WPFDashboard.NodeTier_NodeName;
                data.Columns["OS"].ColumnName = WPFDashboard.NodeTier_OS;
                data.Columns["Application"].ColumnName = WPFDashboard.NodeTier_Application;
                data.Columns["BranchName"].ColumnName = WPFDashboard.BranchColumnName;

                template.DrillinDataSrc = data;
                template.DrillinColSeq = colSeq;

                // The cast truncates the slice's Value to an int for the node count.
                if (selectedDP != null)
                {
                    template.TierLevel = selectedDP.Label;
                    template.NodeCount = (int)selectedDP.Value;
                }
            }

            return template.ToString();
        }

        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Builds the HTML for printing, which rewrites the chart image file first.
            PrintUtil.Print(CreateReport(true));
            e.Handled = true;
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.NodeTierReport_Title;
            // CreateReport writes the chart image that is attached on the next line, so it must
            // run before the dialog is shown.
            dialog.MailContent = CreateReport(false);
            dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + @"\NodeTierReport.gif");
            dialog.ShowDialog();
        }

        #endregion

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Refresh();
        }

        private void drillInControl_NodeTierDetail_Closing(object sender, RoutedEventArgs e)
        {
            // Closing mirrors the cleanup done in UpdateView, then returns the portlet to Normal
            // unless the user has maximized it.
            this.drillInControl_NodeTierDetail.Visibility = System.Windows.Visibility.Collapsed;
            this.rowDefinition_DrillInControl.Height = GridLength.Auto;
            Unexploded();

            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        private void drillInControl_NodeTierDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.drillInControl_NodeTierDetail.IsVisible)
            {
                // While open, the drill-in row and the summary row both take a star height, so
                // they split the space 1:1. When hidden, the drill-in row shrinks to Auto.
                this.rowDefinition_DrillInControl.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                this.rowDefinition_DrillInControl.Height = GridLength.Auto;
            }

            this.rowDefinition_SummaryReport.Height = new GridLength(1, GridUnitType.Star);
        }

        #region IDashboardFilter

        /// <summary>
        /// While true, UpdateView returns at once. The branch handler sets it around the group
        /// reload, and dashboard-level callers can set it through IDashboardFilter.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                // This passes straight through to the group box. Setting it replaces the groups
                // that box offers.
                return NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            // The group box raises SelectedGroupChanged, which reaches Refresh, when the change
            // takes effect.
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        public void Refresh()
        {
            // Calls made before the control is loaded are dropped, since the first Loaded event
            // runs UpdateView itself.
            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        #endregion
    }
}
