/*
 * Shows a pie chart of how many nodes do and do not benefit from dedupe for the chosen branch,
 * date range and node filter, with a drill-in panel for per-node detail. UpdateView runs the ASDB
 * dedupe query on a BackgroundWorker, then rebuilds the slices and legend on the UI thread and
 * caches the result array in the chart's Tag. Clicking a slice opens a DedupeStatusDetailReport in
 * the drill-in panel; closing that panel, or any refresh, collapses it and clears the slice
 * offset. CSV export, printing and email read the cached Tag and the detail report's list views,
 * so they reflect the last completed query. The filter boxes, the branch combo box, the refresh
 * image and IPortlet.Refresh all lead into UpdateView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Util;
using System.Data;
using System.IO;
using Infragistics.Windows.Chart;
using System.Windows.Media;
using System.Windows.Threading;
using System.Text;
using ObmeLix.UIControl;


namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStatusReport
{
    /// <summary>
    /// Interaction logic for DedupeStatusReport.xaml
    /// </summary>
    public partial class DedupeStatusReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        #region Dependency Properties
        /// <summary>
        /// Number of past days to query; the default of 7 is what UpdateView sends until a
        /// preference or the date combo box changes it.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(DedupeStatusReport),
            new PropertyMetadata(7));
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(DedupeStatusReport),
            new PropertyMetadata(""));
        /// <summary>
        /// Tier filter passed into NodeFilter; starts at -1 and is also rendered through
        /// NodeTierUtil for the printed and exported headers.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(DedupeStatusReport),
            new PropertyMetadata(-1));
        /// <summary>
        /// Branch the query runs against; UpdateView and the drill-in both wrap this single value
        /// in a one-element BranchParameter array.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(DedupeStatusReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(DedupeStatusReport),
            new PropertyMetadata(false));
        /// <summary>
        /// Registered with no default value, so the property reads null until something sets it.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(DedupeStatusReport),
            new PropertyMetadata((PropertyChangedCallback)null));
        #endregion
        /// <summary>
        /// While true, UpdateView returns at once without querying;
        /// ComboBox_Branch_SelectionChanged sets it around a group reload so the reload's change
        /// events do not each start a query.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        /// <summary>
        /// Passes straight through to the group filter box, so the list of groups lives in that
        /// control, not in this one.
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

        /// <summary>
        /// Each filter control's change event goes straight to UpdateView, so editing any filter
        /// collapses an open drill-in and starts a new query.
        /// </summary>
        public DedupeStatusReport()
        {
            InitializeComponent();

            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>((sender, e) => { UpdateView(); });
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>((sender, e) => { UpdateView(); });
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += new RoutedEventHandler((sender, e) => { UpdateView(); });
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
        /// The setter both stores the dependency property and raises PropertyChanged, so listeners
        /// of either mechanism see the change.
        /// </summary>
        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set
            {
                SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }

        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set
            {
                SetValue(NodeNamePatternProperty, value);
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set
            {
                SetValue(NodeTierProperty, value);
                this.OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// The setter writes to the branch combo box through CentralModeUtil rather than calling
        /// SetValue; the getter reads the dependency property, so the value read back depends on
        /// how the combo box feeds that property.
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            set { CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies nothing before the null check; with no subscribers the call is a no-op.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Preferences are loaded first so the branch they restore is the one passed to LoadGroups;
        /// the save hook then writes this control's preferences back each time the preference
        /// manager saves.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);

            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            PreferenceManager.getInstance().Save += new EventHandler((object s, EventArgs ee) => { PreferUtil.SavePreference(this); });
            // Binding ScrollViewer size to internal grid
            MultiBinding contentWidthBind = new MultiBinding();
            contentWidthBind.Converter = new MultiWidthConverter();
            contentWidthBind.ConverterParameter = this.grid_ToolBar;
            Binding bind1 = new Binding();
            bind1.ElementName = "scrollViewer_Portal";
            bind1.Path = new PropertyPath("ActualWidth");
            contentWidthBind.Bindings.Add(bind1);
            Binding bind2 = new Binding();
            bind2.ElementName = "grid_ToolBar";
            bind2.Path = new PropertyPath("ActualWidth");
            contentWidthBind.Bindings.Add(bind2);
            grid_Content.SetBinding(Grid.WidthProperty, contentWidthBind);
        }

        /// <summary>
        /// Writes a CSV with a title line, a filter line, one line per pie slice, and, when the
        /// drill-in is open, the node list and the job list of the selected node.
        /// </summary>
        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "CSV File|*.csv";
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report210_DedupeStatusReport);
            // Loops only to retry after an open failure: if the file cannot be opened and the user
            // picks OK, the name gets a copy suffix and the dialog reopens; on success, cancel, or
            // a declined retry the loop ends at the break.
            while (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stream fileStream = null;
                try
                {
                    fileStream = saveFileDialog.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult result = MessageBox.Show(
                        string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.SavaFile_ErrorMsg, saveFileDialog.FileName),
                        ObmeLix.UI.Dashboard.Resource.WPFDashboard.SaveFile_Title,
                        MessageBoxButton.OKCancel,
                        MessageBoxImage.Hand);
                    if (MessageBoxResult.OK == result)
                    {
                        // Example: a failed "report.csv" reopens the dialog as "report-copy.csv";
                        // Replace acts on every ".csv" in the path, not only the extension.
                        saveFileDialog.FileName = saveFileDialog.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }
                
                // fileStream is still null when the user declines the retry; using accepts null,
                // and the inner check then skips all writing.
                using (fileStream)
                {
                    if (fileStream != null)
                    {
                        // DedupeStatusReport
                        StreamWriter sw = new StreamWriter(fileStream, Encoding.UTF8);

                        string strDedupe = string.Format("{0} - {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Title, DateTime.Now.ToString("G"));
                        sw.WriteLine(CSVGenerator.EscapeToCSV(strDedupe));

                        string strLastDays = string.Format("{0} {1} {2}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last, DateRange, ObmeLix.UI.Dashboard.Resource.WPFDashboard.days);
                        string strNodeNamePattern = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeNamePattern, NodeNamePattern);
                        string strNodeTier = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_NodeTier , NodeTierUtil.NodeTierToString(this.NodeTier));
                        string strBranchName = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch + CentralModeUtil.GetBranchName(BranchParameter, false);
                        // Second line holds the branch, the date range and the node filter text as
                        // three comma-separated fields; only the first two are escaped here.
                        sw.WriteLine(string.Format("{0},{1},{2}",
                            CSVGenerator.EscapeToCSV(strBranchName),
                            CSVGenerator.EscapeToCSV(strLastDays),
                            DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));

                        // Flushes after each block so that nothing the writer buffers is left
                        // behind the tables that CSVGenerator.Save writes straight to the
                        // underlying stream.
                        sw.Flush();

                        // contents
                        DedupeStatus[] dedupeResult = this.xamChart_PieChart.Tag as DedupeStatus[];
                        if (dedupeResult != null)
                        {
                            sw.WriteLine();
                            sw.Flush();

                            foreach (var item in dedupeResult)
                            {
                                // Each result row becomes a "label,count" line, its label picked
                                // from the dedupe flag, in the order the service returned them.
                                if (item.IsBenefitFromDedupe)
                                {
                                    sw.Write(CSVGenerator.EscapeToCSV(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithDedupe));
                                }
                                else
                                {
                                    sw.Write(CSVGenerator.EscapeToCSV(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithoutDedupe));
                                }
                                sw.Write(",");
                                sw.Write(CSVGenerator.EscapeToCSV(item.NodeCount));
                                sw.WriteLine();
                            }

                            sw.Flush();
                        }

                        // detail
                        if (this.drillInControl_Detail.IsVisible)
                        {
                            DedupeStatusDetailReport detailReport = this.drillInControl_Detail.Content as DedupeStatusDetailReport;
                            if (detailReport != null)
                            {
                                sw.WriteLine();
                                sw.WriteLine(CSVGenerator.EscapeToCSV(this.drillInControl_Detail.CloseButtonText));
                                sw.Flush();

                                DataTable nodeTable = new DataTable();
                                ListViewLinqUtil.GetDataTable(detailReport.ListView_NodeNames, ref nodeTable);
                                // Save writes to the raw stream, not through sw, which is why sw
                                // was flushed just before and is flushed again right after.
                                CSVGenerator.Save(fileStream, nodeTable);

                                sw.WriteLine();
                                sw.Flush();

                                // These two lines pass through neither EscapeToCSV nor a comma,
                                // unlike the header lines above.
                                sw.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch + detailReport.SelectedBranchName);
                                sw.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName + ":" + detailReport.SelectedNodeName);
                                sw.Flush();

                                DataTable jobTable = new DataTable();
                                ListViewLinqUtil.GetDataTable(detailReport.listView_Details, ref jobTable);
                                CSVGenerator.Save(fileStream, jobTable);
                                sw.Flush();
                            }
                        }
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Rewrites size, ratio and percentage cells into display strings for the printed report,
        /// matching columns by their localized header text; columns with other names are left as
        /// they are.
        /// </summary>
        private void FormatDataTable(ref DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    string name = dc.ColumnName;
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    if (name == ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_RawBackupSize ||
                        name == ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressedBackupSize)
                    {
                        // A cell that does not parse as a whole number of KB keeps its own text,
                        // so one bad value does not stop the rest of the table.
                        try
                        {
                            dr[name] = DedupeStatusUtil.BackupSizeInKBToString(Int64.Parse(dr[name].ToString()));
                        }
                        catch
                        {
                            dr[name] = dr[name].ToString();
                        }
                    }
                    else if (name == ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressRatio)
                    {
                        try
                        {
                            dr[name] = DedupeStatusUtil.CompressRatioToString(float.Parse(dr[name].ToString()));
                        }
                        catch
                        {
                            dr[name] = dr[name].ToString();
                        }
                    }
                    else if (name == ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_CompressPercentage)
                    {
                        try
                        {
                            dr[name] = DedupeStatusUtil.CompressPercentageToString(float.Parse(dr[name].ToString()));
                        }
                        catch
                        {
                            dr[name] = dr[name].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the HTML-like report text for printing or email: renders the summary area to a
        /// temp image, fills the print template with the title, filters, image URL and branch, and
        /// adds the drill-in tables when the panel is open.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            // The name is appended to RelativeTempPath, so it must begin with a backslash;
            // "DedupeStatus.gif" becomes "\DedupeStatus.gif".
            if (!tempGifName.StartsWith("\\"))
            {
                tempGifName = "\\" + tempGifName;
            }
            // A legend taller than the default chart height would be cut off, so the image is made
            // as tall as the legend plus 5; for example a 420-high legend over the default gives a
            // 425-high image at the default width.
            if (this.itemsControl_PieChartLegend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.grid_Summary, this.border_Summary, PrintUtil.DefaultChartWidth, this.itemsControl_PieChartLegend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName, this.grid_Summary, this.border_Summary);
            }

            DedupeStatusReportPrintTemplate template = new DedupeStatusReportPrintTemplate();
            template.Title = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Title;
            template.Description = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Description;
            template.DateRange = this.DateRange;
            template.NodeFilter = this.NodeFilter;
            // isPrint decides how ResolveUrl forms the image URL, which differs between the
            // printed page and the email body.
            template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);
            template.BranchName = CentralModeUtil.GetBranchName(BranchParameter);

            if (this.drillInControl_Detail.IsVisible)
            {
                template.DrillinTitle = this.drillInControl_Detail.CloseButtonText;
                DedupeStatusDetailReport detailReport = this.drillInControl_Detail.Content as DedupeStatusDetailReport;
                if (detailReport != null)
                {
                    DataTable nodeTable = new DataTable();
                    ListViewLinqUtil.GetDataTable(detailReport.ListView_NodeNames, ref nodeTable);
                    // Unlike the CSV export, the printed tables go through FormatDataTable so
                    // sizes and ratios appear in display form.
                    FormatDataTable(ref nodeTable);

                    DataTable jobTable = new DataTable();
                    ListViewLinqUtil.GetDataTable(detailReport.listView_Details, ref jobTable);
                    FormatDataTable(ref jobTable);

                    template.NodeListDT = nodeTable;
                    template.DrillinBranchName = detailReport.SelectedBranchName;
                    template.DrillinTitleForJobsOfSelectedNode = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName + ": " + detailReport.SelectedNodeName;
                    template.JobsForNodeDT = jobTable;
                }
            }

            return template.ToString();
        }

        /// <summary>
        /// Print and email share the same temp image name, so each call overwrites the image the
        /// last one wrote.
        /// </summary>
        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string relativeTempGifName = "\\DedupeStatus.gif";

            PrintUtil.Print(CreateReport(true, relativeTempGifName));
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Title;
            string relativeTempGifName = "\\DedupeStatus.gif";
            dialog.MailContent = CreateReport(false, relativeTempGifName);
            // The rendered chart image is attached in addition to the report text, using the same
            // relative path that CreateReport wrote to.
            dialog.MailAttachments.Add(PrintUtil.RelativeTempPath + relativeTempGifName);
            dialog.ShowDialog();
        }

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.UpdateView();
        }

        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateView();
        }

        /// <summary>
        /// Opens the drill-in before the hit test, so a click outside any slice still shows the
        /// panel with whatever content it last held.
        /// </summary>
        private void xamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.drillInControl_Detail.Visibility = Visibility.Visible;
            // Both rows get equal star height, splitting the space evenly between the chart and
            // the detail; closing resets only the drill-in row to Auto.
            this.rowDefinition_DrillIn.Height = new GridLength(1, GridUnitType.Star);
            this.rowDefinition_Summary.Height = new GridLength(1, GridUnitType.Star);
            Portlet portlet = this.Parent as Portlet;
            // A portlet that is not maximized is minimized while the drill-in is open; the closing
            // handler restores it to Normal.
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Minimized;
            }

            HitTestArgs args = this.xamChart_PieChart.HitTest(e);
            DataPoint selected = args.SelectedObject as DataPoint;
            if (selected != null)
            {
                // Clears the offset from every slice before offsetting the clicked one, so at most
                // one slice is pulled out; the break leaves the loop right after Remove, before
                // the collection is enumerated again.
                foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter cp in dp.ChartParameters)
                    {
                        if (cp.Type == ChartParameterType.Pie_Offset)
                        {
                            dp.ChartParameters.Remove(cp);
                            break;
                        }
                    }
                }

                selected.ChartParameters.Add(ChartParameterType.Pie_Offset, true);
            }
            
            if (selected != null)
            {
                // ExtraParameters carries the DedupeStatus that UpdateView attached to the slice,
                // which supplies the dedupe flag for the detail query.
                DedupeStatus dedupe = selected.ExtraParameters as DedupeStatus;

                if (dedupe != null)
                {
                    // The detail query reuses the summary's days, node filter and branch, and adds
                    // the clicked slice's dedupe flag.
                    DedupeStatusReport.DedupeStatusParams param = new DedupeStatusParams()
                    {
                        LastDays = this.DateRange,
                        NodeFilter =  NodeFilter,
                        IsBenefitFromDedupe = dedupe.IsBenefitFromDedupe,
                        Parameters = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { BranchParameter }
                    };

                    if (dedupe.IsBenefitFromDedupe)
                    {
                        UpdateView_NodeWithDedupeReport(portlet, param, selected.Value);
                    }
                    else
                    {
                        UpdateView_NodeWithoutDedupeReport(portlet, param, selected.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the drill-in content with a new detail report for nodes that benefit from
        /// dedupe, titled with the slice value; it does nothing before the control is loaded.
        /// </summary>
        private void UpdateView_NodeWithDedupeReport(Portlet portlet, DedupeStatusParams param, double value)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            DedupeStatusDetailReport report =
                new DedupeStatusDetailReport(portlet, param);

            string title = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_NodeWithDedupe, value);
            this.drillInControl_Detail.CloseButtonText = title;
            this.drillInControl_Detail.Content = report;
        }

        /// <summary>
        /// Same as the method above but uses the title format for nodes without dedupe benefit.
        /// </summary>
        private void UpdateView_NodeWithoutDedupeReport(Portlet portlet, DedupeStatusParams param, double value)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            DedupeStatusDetailReport report = new DedupeStatusDetailReport(portlet, param);

            string title = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_NodeWithoutDedupe, value);
            this.drillInControl_Detail.CloseButtonText = title;
            this.drillInControl_Detail.Content = report;
        }

        /// <summary>
        /// Reverses the slice click: hides the panel, gives its row back as Auto, removes the slice
        /// offset and returns a non-maximized portlet to Normal.
        /// </summary>
        private void drillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            this.drillInControl_Detail.Visibility = Visibility.Collapsed;
            this.rowDefinition_DrillIn.Height = GridLength.Auto;

            foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (ChartParameter cp in dp.ChartParameters)
                {
                    if (cp.Type == ChartParameterType.Pie_Offset)
                    {
                        dp.ChartParameters.Remove(cp);
                        break;
                    }
                }
            }

            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// Makes only the first Loaded event query; later Loaded events, such as after the portlet
        /// is moved, keep the chart as it stands.
        /// </summary>
        bool _isFirstTimeLoaded = true;
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isFirstTimeLoaded)
            {
                this.UpdateView();
                _isFirstTimeLoaded = false;
            }
        }

        /// <summary>
        /// Refreshes the pie chart: collapses any open drill-in, queries the service off the UI
        /// thread, then rebuilds slices, legend and the cached Tag on completion.
        /// </summary>
        private void UpdateView()
        {
            // Returns without querying before initialization or while a caller has disabled
            // updates, so events raised during setup or a group reload do not start queries.
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            //Collapse the detail view whenever a refresh of PieChart is needed
            if (this.drillInControl_Detail.IsVisible)
            {
                this.drillInControl_Detail.Visibility = Visibility.Collapsed;
                this.rowDefinition_DrillIn.Height = GridLength.Auto;

                // A refresh invalidates the drill-in selection, so the slice offset is removed
                // along with the collapsed panel.
                foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter cp in dp.ChartParameters)
                    {
                        if (cp.Type == ChartParameterType.Pie_Offset)
                        {
                            dp.ChartParameters.Remove(cp);
                            break;
                        }
                    }
                }
            }



            BackgroundWorker bw = new BackgroundWorker();
            // DoWork runs on a worker thread, so the busy flag is set on the portlet through the
            // Dispatcher; Invoke waits, so the flag is set before the service call starts.
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                    () =>
                    {
                        Portlet portlet = this.Parent as Portlet;
                        if (portlet != null)
                        {
                            portlet.IsLongWorkInProgressing = true;
                        }
                    }));

                DedupeStatusParams arg = (DedupeStatusParams)e.Argument;
                
                // The service call is the only blocking step; its array becomes e.Result, and any
                // exception it throws ends up in e.Error for the completion handler.
                e.Result = ServiceManager.ASDB.Dedupe_QueryDedupeStatus(arg.LastDays, arg.NodeFilter, arg.Parameters);
            });
            // The completion handler runs on the UI thread when the worker was started from it, so
            // chart objects can be touched here directly.
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // On error or cancel the old slices, legend and Tag stay as they were; only the
                // busy flag is cleared.
                if (e.Error == null && !e.Cancelled)
                {
                    this.xamChart_PieChart.Series[0].DataPoints.Clear();
                    DedupeStatus[] result = e.Result as DedupeStatus[];
                    if (result != null)
                    {
                        foreach (var item in result)
                        {
                            DataPoint dataPoint = new DataPoint();
                            if (item.IsBenefitFromDedupe)
                            {
                                dataPoint.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithDedupe;
                                dataPoint.Fill = Brushes.Purple;
                                dataPoint.ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_ToolTip_WithDedupe, item.NodeCount);
                                dataPoint.Value = item.NodeCount;
                                dataPoint.ExtraParameters = item; // used for click event to get params
                            }
                            else
                            {
                                dataPoint.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithoutDedupe;
                                dataPoint.Fill = Brushes.PowderBlue;
                                dataPoint.ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_ToolTip_WithoutDedupe, item.NodeCount);
                                dataPoint.Value = item.NodeCount;
                                dataPoint.ExtraParameters = item; // used for click event to get params
                            }
                            this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);
                        }

                        // The legend always shows both categories, each the sum of node counts for
                        // its flag; for results {true,3},{false,5} it shows 3 and 5, and two true
                        // rows of 2 and 1 add up to 3.
                        int valuesForPurpleLegend = 0;
                        int valuesForLightBlueLegend = 0;

                        if (result != null && result.Length > 0)
                        {
                            valuesForPurpleLegend = result.Where(item => item.IsBenefitFromDedupe).Sum(item => item.NodeCount);
                            valuesForLightBlueLegend = result.Where(item => !item.IsBenefitFromDedupe).Sum(item => item.NodeCount);
                        }

                        this.itemsControl_PieChartLegend.ItemsSource = new[] {
                            new
                            {
                                Fill = Brushes.Purple,
                                Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithDedupe,
                                NodeCount = valuesForPurpleLegend,
                                ToolTip =
                                    string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_ToolTip_WithDedupe,
                                    valuesForPurpleLegend)
                            },
                            new
                            {
                                Fill = Brushes.PowderBlue,
                                Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_WithoutDedupe,
                                NodeCount = valuesForLightBlueLegend,
                                 ToolTip =
                                     string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.DedupeStatusReport_Legend_ToolTip_WithoutDedupe,
                                     valuesForLightBlueLegend)
                            }
                        };

                        DP.RemoveZeroPieChartDataPoints(this.xamChart_PieChart);

                        // Caching the array here is what the CSV export reads back; it is set only
                        // after a successful, non-null result.
                        this.xamChart_PieChart.Tag = result;
                    }
                }

                // Runs whether or not the query succeeded, so the portlet's busy state is always
                // cleared.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            });

            // IsBenefitFromDedupe is left false here because the summary query covers both
            // categories; only the drill-in sets it.
            bw.RunWorkerAsync(new DedupeStatusParams()
            {
                LastDays = this.DateRange,
                NodeFilter = NodeFilter,
                Parameters = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { this.BranchParameter }
            });
        }


        #region IPortlet Members

        void IPortlet.Refresh()
        {
            this.UpdateView();
        }
        #endregion

        /// <summary>
        /// Bundles the query inputs so one object can travel through BackgroundWorker's argument
        /// and into DedupeStatusDetailReport.
        /// </summary>
        public class DedupeStatusParams
        {
            public int LastDays { set; get; }

            public NodeFilter NodeFilter { set; get; }

            public bool IsBenefitFromDedupe { set; get; }

            public ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] Parameters { set; get; }
        }

        /// <summary>
        /// Ignores selection changes while the combo box is disabled, which is the case while its
        /// items are being replaced, and changes made before load.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled)
            {
                // Reloads the node groups for the new branch with updates disabled, then runs one
                // query once the groups are in place.
                IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
                IsUpdateViewDisabled = false;
                this.UpdateView();
            }
        }

        /// <summary>
        /// Subscribes to branch navigation for as long as the control is loaded, then applies the
        /// branch list already known, so the combo box is filled without waiting for the next
        /// event.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }

            // The combo box is disabled while its items are swapped so the resulting selection
            // events are ignored; setting index 0 after re-enabling triggers one refresh when the
            // index actually changes.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }
        /// <summary>
        /// Builds a new filter object on each read from the group box's current filter and the
        /// pattern and tier properties, so every query and export sees the filters as they are at
        /// that moment.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern,
                    Tier = this.NodeTier
                };
            }
        }
    }
}
