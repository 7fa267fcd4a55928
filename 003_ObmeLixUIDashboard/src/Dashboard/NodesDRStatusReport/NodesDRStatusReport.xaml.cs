/*
 * Shows, for the selected branch, date range and node filter, how many nodes have DR status and
 * how many do not, as a pie chart with a legend. The counts come from
 * ServiceManager.ASDB.DR_GetNodeStatus on a BackgroundWorker. Every filter change (branch, group,
 * name pattern, tier, date range) and the refresh button end in UpdateView, and
 * IsUpdateViewDisabled lets callers hold those reloads back. Clicking a slice opens a drill-in
 * list of the matching nodes. The last query result is kept in the chart's Tag, and it and the
 * drill-in list feed the CSV export and the HTML template used for printing and e-mail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UIControl;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.BranchNavigation;


namespace ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport
{
    /// <summary>
    /// Interaction logic for NodesDRStatusReport.xaml
    /// </summary>
    public partial class NodesDRStatusReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// Loaded can be raised again for the same instance, so this flag keeps the width bindings
        /// and the first query in This_Loaded to a single run.
        /// </summary>
        private bool isFirstLoad = true;
        /// <summary>
        /// Backing field for IsUpdateViewDisabled; while it is true, UpdateView returns before it
        /// starts any query.
        /// </summary>
        private bool isUpdateViewDisabled;

        /// <summary>
        /// The name pattern and tier handlers go through IPortlet.Refresh, while the group handler
        /// calls UpdateView directly; both paths reach the same reload.
        /// </summary>
        public NodesDRStatusReport()
        {
            InitializeComponent();

            nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<ObmeLix.UI.Dashboard.Common.Controls.NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            nodeTierBox_NodeTier.ValueChanged += new EventHandler<ObmeLix.UI.Dashboard.Common.Controls.NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) =>
                                                                {
                                                                    this.UpdateView();
                                                                };

        }

        /// <summary>
        /// Subscribes to branch-list changes for as long as the control is loaded, then applies the
        /// dispatcher's current branch list at once so the combo box is filled before the first
        /// load.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// ItemsSource is replaced while the combo box is disabled, so
        /// ComboBox_Branch_SelectionChanged ignores that selection change. The combo box is enabled
        /// again before SelectedIndex is set to 0, so the selection of the first branch reloads the
        /// view once the control is loaded.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Skipped before Loaded and while the branch list is being swapped. Group reloading for
        /// the new branch runs with UpdateView suppressed, so that a group change during the reload
        /// does not start its own query. The single UpdateView afterwards then uses the new branch
        /// and groups together.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded && this.ComboBox_Branch.IsEnabled)
            {
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;

                this.UpdateView();
            }
        }

        /// <summary>
        /// Public so callers can make several filter changes and then reload once; it has no effect
        /// on a query already running.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get
            {
                return isUpdateViewDisabled;
            }
            set
            {
                isUpdateViewDisabled = value;
            }
        }

        #region Group Filter

        /// <summary>
        /// Passes straight through to the group filter control; this control holds no copy of the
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
        /// Forwards to the group box. If that raises SelectedGroupChanged, the constructor's
        /// handler reloads the view unless reloads are disabled.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion

        #region Persist Property

        #region - BranchParameter-

        /// <summary>
        /// The getter reads the dependency property, but the setter does not call SetValue. It
        /// hands the value, together with ComboBox_Branch, to CentralModeUtil.SetBranchParameter,
        /// so setting this property works through the branch combo box.
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return (UIBranchParameter)GetValue(BranchParameterProperty);
            }
            set
            {
                Util.CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// Unset instances start with UIBranchParameter.DefaultValue; This_Initialized reads it
        /// before preferences have touched the combo box.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NodesDRStatusReport),
            new PropertyMetadata(UIBranchParameter.DefaultValue));

        #endregion Dependency Property

        #region - DateRange -

        /// <summary>
        /// Number of days to report on, sent to the query, the drill-in dashboards and the print
        /// template. The CSV header shows it as "Last N days". The setter raises PropertyChanged as
        /// well as changing the dependency property.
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

        /// <summary>
        /// Defaults to a 7-day range.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(NodesDRStatusReport),
            new PropertyMetadata(7));

        #endregion Dependency Property

        #region - NamePattern -

        /// <summary>
        /// Copied into NodeFilter.NamePattern each time NodeFilter is read; an empty string is the
        /// default.
        /// </summary>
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

        public static readonly DependencyProperty NodeNamePatternProperty =
            DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NodesDRStatusReport),
            new PropertyMetadata(""));

        /// <summary>
        /// Refresh is an explicit interface member, so it is reached through an IPortlet cast; it
        /// ends in UpdateView.
        /// </summary>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, ObmeLix.UI.Dashboard.Common.Controls.NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            IPortlet me = this as IPortlet;
            me.Refresh();
        }

        #endregion Dependency Property

        #region - NodeTier -

        /// <summary>
        /// Copied into NodeFilter.Tier unchanged; -1 is the registered default.
        /// </summary>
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

        public static readonly DependencyProperty NodeTierProperty =
            DependencyProperty.Register("NodeTier", typeof(int), typeof(NodesDRStatusReport),
            new PropertyMetadata(-1));

        /// <summary>
        /// Same route as the name pattern handler: IPortlet.Refresh, then UpdateView.
        /// </summary>
        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, ObmeLix.UI.Dashboard.Common.Controls.NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            IPortlet me = this as IPortlet;
            me.Refresh();
        }

        #endregion Dependency Property

        #region - IsGroupFilterEnabled -

        /// <summary>
        /// Persisted as a preference only. Unlike DateRange, its setter raises no PropertyChanged.
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set
            {
                SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
            DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(NodesDRStatusReport),
            new PropertyMetadata(false));

        #endregion Dependency Property

        #region - SelectedNodeGroup -

        /// <summary>
        /// Persisted as a preference. NodeFilter takes the group from the group box's GroupFilter,
        /// not from this property.
        /// </summary>
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set
            {
                SetValue(SelectedNodeGroupProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedNodeGroupProperty =
            DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NodesDRStatusReport),
            new PropertyMetadata(null));

        #endregion Dependency Property

        #region - INotifyPropertyChanged -

        // Declare the PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;

        // For Invoke External Action
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler ev = this.PropertyChanged;
            if (ev != null)
            {
                ev(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #endregion

        #region - Initialization & UI Event -

        /// <summary>
        /// Preferences are restored before LoadGroups so the groups are loaded for the restored
        /// branch. Each time the shared PreferenceManager raises Save, the current property values
        /// are written back.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            //Load Preference
            PreferUtil.InitPreference(this);

            // Init Combobox , Textbox ,  Radio , Checkbox.....
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            // Use 'Preference manager’ event for trigger 
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                // Save Property value
                PreferUtil.SavePreference(this);
            };
        }

        /// <summary>
        /// Writes a CSV with a header line, a filter line, one line per DR status from the last
        /// query and, if a drill-in is open, its title and table. The user can retry when the
        /// chosen file cannot be opened.
        /// </summary>
        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "CSV File|*.csv";
            dlg.DefaultExt = "csv";
            dlg.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report203_NodesDRStatus);

            Stream stream = null;
            // Cancelling the dialog exits with stream still null. If the file cannot be opened, OK
            // on the message box renames the file and shows the dialog again, and Cancel exits
            // with no stream.
            while (true)
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    stream = null;
                    try
                    {
                        stream = dlg.OpenFile();
                    }
                    catch (Exception exp)
                    {
                        MessageBoxResult result = System.Windows.MessageBox.Show(String.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), ObmeLix.UI.Dashboard.Resource.WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);
                        if (MessageBoxResult.OK == result)
                        {
                            // The name gains "-copy" before the extension, for example
                            // "report.csv" becomes "report-copy.csv"; every ".csv" in the name is
                            // replaced, not only the last.
                            dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
                            continue;
                        }
                    }
                }

                break;
            }

            if (stream != null)
            {
                // Text is written as UTF-8 through this writer over the dialog's stream.
                StreamWriter writer = new StreamWriter(stream, UnicodeEncoding.UTF8);
                // First line: report title, a hyphen, and the current time in the culture's "G"
                // (general date, long time) format.
                writer.WriteLine(String.Format("{0} - {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Title, DateTime.Now.ToString("G")));

                // Second line holds three cells: branch name, date range text, and the node filter
                // text from DashboardFilterUtil.
                string strBranchInfo = string.Format("{0} {1}", ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));
                writer.Write(CSVGenerator.EscapeToCSV(strBranchInfo) + ",");
                writer.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Last + " " + this.DateRange.ToString() + " " + ObmeLix.UI.Dashboard.Resource.WPFDashboard.days + ",");
                writer.WriteLine(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));
                writer.Flush();

                // Summary
                DR_NodeDRStatus[] datalist = this.xamChart_PieChart.Tag as DR_NodeDRStatus[];

                // Tag is set only after a successful query, so before that the summary section is
                // left out.
                if (datalist != null)
                {
                    foreach (DR_NodeDRStatus item in datalist)
                    {
                        // Only Yes and No items produce a line, each as "legend text,count", for
                        // example a Yes item with Count 12 gives the with-DR legend text followed
                        // by ",12".
                        switch (item.Status)
                        {
                            case DR_Status.Yes:
                                writer.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithDRStatus);
                                writer.Write(",");
                                writer.Write(item.Count);
                                writer.WriteLine();
                                break;
                            case DR_Status.No:
                                writer.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithoutDRStatus);
                                writer.Write(",");
                                writer.Write(item.Count);
                                writer.WriteLine();
                                break;
                        }
                    }

                    writer.Flush();
                }

                // Detail
                if (this.drillInControl_Detail.IsVisible)
                {
                    // Content holds one object, so at most one of the two drill-in checks below
                    // writes a detail section.
                    NodesWithDRStatusReport subDashboard = this.drillInControl_Detail.Content as NodesWithDRStatusReport;
                    if (subDashboard != null)
                    {
                        writer.WriteLine();
                        writer.WriteLine(this.drillInControl_Detail.CloseButtonText);
                        WriteListViewLinQToCSV(writer, subDashboard.listView_Nodes);
                    }

                    NodesWithoutDRStatusReport subDashboard2 = this.drillInControl_Detail.Content as NodesWithoutDRStatusReport;
                    if (subDashboard2 != null)
                    {
                        writer.WriteLine();
                        writer.WriteLine(this.drillInControl_Detail.CloseButtonText);
                        WriteListViewLinQToCSV(writer, subDashboard2.listView_Nodes);
                    }
                }

                // The writer is flushed after each section it writes, so disposing the underlying
                // stream here keeps all of the text.
                stream.Dispose();
            }
        }


        /// <summary>
        /// Builds the template with forEmail false and sends its text to PrintUtil.Print.
        /// </summary>
        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NodesDRStatusPrintTemplate template = BuildHtmlTemplate(false);

            PrintUtil.Print(template.ToString());
        }


        /// <summary>
        /// BuildHtmlTemplate saves the chart image first, so the temp-folder GIF attached here is
        /// the one just rendered from the current view.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NodesDRStatusPrintTemplate template = BuildHtmlTemplate(true);

            SendEmailDialog mailDialog = new SendEmailDialog();
            mailDialog.Owner = Application.Current.MainWindow;
            mailDialog.MailAttachments.Add(Util.PrintUtil.RelativeTempPath + "\\NodesDRStatus.gif");
            mailDialog.DefaultMailSubject = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Title;
            mailDialog.MailContent = template.ToString();
            mailDialog.ShowDialog();
        }

        /// <summary>
        /// Renders the summary area to a GIF in the print temp path and fills a print template from
        /// the current filters and any open drill-in. If the legend is taller than
        /// PrintUtil.DefaultChartHeight, the image is made legend height plus 5 pixels tall at the
        /// default width, for example a 320-pixel legend gives a 325-pixel image.
        /// </summary>
        private NodesDRStatusPrintTemplate BuildHtmlTemplate(bool forEmail)
        {
            string Save2FileName = "\\NodesDRStatus.gif";

            if (itemsControl_PieChartLegend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(Save2FileName, this.grid_Summary, this.border_Summary, PrintUtil.DefaultChartWidth, this.itemsControl_PieChartLegend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(Save2FileName, this.grid_Summary, this.border_Summary);
            }

            NodesDRStatusPrintTemplate template = new NodesDRStatusPrintTemplate();
            // Main Dashboard
            template.Title = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Title;
            template.Description = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Description;
            template.DateRange = DateRange;
            template.NodeFilter = NodeFilter;
            // The image URL is resolved from the same relative temp path, with the flag set to
            // true for printing and false for e-mail.
            template.ImageUrl = Util.PrintUtil.ResolveUrl(Util.PrintUtil.RelativeTempPath + Save2FileName, !forEmail);
            template.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            // DrillIn Dashboard
            if (drillInControl_Detail.IsVisible)
            {
                // Only the drill-in type that matches Content fills the DrillIn fields; if the
                // drill-in is hidden, they stay unset.
                NodesWithDRStatusReport subDashboard = this.drillInControl_Detail.Content as NodesWithDRStatusReport;
                if (subDashboard != null)
                {
                    List<string[]> columnReceiver;
                    object[] itemArrayReceiver;

                    GetDataForPrintingListViewLinQ(subDashboard.listView_Nodes, out columnReceiver, out itemArrayReceiver);

                    template.DrillInTitle = drillInControl_Detail.CloseButtonText;
                    template.DrillInColumnList = columnReceiver;
                    template.DrillInItems = itemArrayReceiver;
                }

                NodesWithoutDRStatusReport subDashboard2 = this.drillInControl_Detail.Content as NodesWithoutDRStatusReport;

                if (subDashboard2 != null)
                {
                    List<string[]> columnReceiver2;
                    object[] itemArrayReceiver2;

                    GetDataForPrintingListViewLinQ(subDashboard2.listView_Nodes, out columnReceiver2, out itemArrayReceiver2);

                    template.DrillInTitle = drillInControl_Detail.CloseButtonText;
                    template.DrillInColumnList = columnReceiver2;
                    template.DrillInItems = itemArrayReceiver2;
                }
            }

            return template;
        }

        #endregion

        #region - Auto Binding Parameters -

        /// <summary>
        /// On the first load, binds the widths of the summary grid and the drill-in control through
        /// MultiWidthConverter. The inputs are the scroll viewer's and the toolbar's actual widths,
        /// and grid_Toolbar is passed as the converter parameter. The first query runs after these
        /// bindings are set.
        /// </summary>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.isFirstLoad)
            {
                this.isFirstLoad = false;

                #region multi-binding (scrollViewer_Portlet.ActualWidth VS. Grid_Toolbar.Width)

                MultiBinding binding_Toolbar_VS_ScrollView = new MultiBinding();
                binding_Toolbar_VS_ScrollView.Converter = new MultiWidthConverter();
                binding_Toolbar_VS_ScrollView.ConverterParameter = this.grid_Toolbar;

                Binding first = new Binding();
                first.ElementName = "scrollViewer_Portlet";
                first.Path = new PropertyPath("ActualWidth");

                binding_Toolbar_VS_ScrollView.Bindings.Add(first);

                Binding second = new Binding();
                second.ElementName = "grid_Toolbar";
                second.Path = new PropertyPath("ActualWidth");

                binding_Toolbar_VS_ScrollView.Bindings.Add(second);

                // The same MultiBinding instance serves as the width source for both targets.
                this.grid_Summary.SetBinding(FrameworkElement.WidthProperty, binding_Toolbar_VS_ScrollView);
                this.drillInControl_Detail.SetBinding(FrameworkElement.WidthProperty, binding_Toolbar_VS_ScrollView);

                #endregion

                UpdateView();
            }
        }

        #endregion

        #region - Dashboard Action-

        /// <summary>
        /// Manual refresh reruns the query with the current filters.
        /// </summary>
        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Runs a new query on each text change of the date range combo box, each on its own
        /// worker.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        #endregion

        #region - DrillIn Action-

        /// <summary>
        /// Hides the drill-in, gives its row back its automatic height and un-offsets the pie
        /// slices. The portlet returns to Normal unless it is maximized.
        /// </summary>
        private void drillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            this.drillInControl_Detail.Visibility = System.Windows.Visibility.Collapsed;
            this.rowDefinition_DrillIn.Height = GridLength.Auto;

            //Clear Point when 'de-Drillin'
            foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
            {
                // The break right after Remove is needed: going on with the foreach over a
                // collection just changed would throw. Only the first Offset parameter of each
                // point is removed.
                foreach (ChartParameter chartParam in dp.ChartParameters)
                {
                    if (chartParam.Type == ChartParameterType.Offset)
                    {
                        dp.ChartParameters.Remove(chartParam);
                        break;
                    }
                }
            }

            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
                portlet.PortletStatus = PortletStatus.Normal;
        }

        /// <summary>
        /// Shows the drill-in row and gives it and the summary row equal star heights before the
        /// hit test, so the panel opens even when the click misses every slice. When a slice is
        /// hit, only that slice is offset, and the drill-in for its status is built with the slice
        /// value as the node count in the title.
        /// </summary>
        private void xamChart_PieChart_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.drillInControl_Detail.Visibility = System.Windows.Visibility.Visible;
            this.rowDefinition_DrillIn.Height = new GridLength(1, GridUnitType.Star);

            this.rowDefinition_Summary.Height = new GridLength(1, GridUnitType.Star);

            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
                portlet.PortletStatus = PortletStatus.PreMaximized;

            HitTestArgs hitArgs = this.xamChart_PieChart.HitTest(e);
            DataPoint dp = hitArgs.SelectedObject as DataPoint;

            if (dp != null)
            {
                // Clear All
                foreach (DataPoint item in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter chartParam in item.ChartParameters)
                    {
                        if (chartParam.Type == ChartParameterType.Offset)
                        {
                            item.ChartParameters.Remove(chartParam);
                            break;
                        }
                    }
                }

                // Offsets are first cleared from every point, so only the clicked slice carries an
                // Offset parameter.
                dp.ChartParameters.Add(ChartParameterType.Offset, true);

                DR_NodeDRStatus status = dp.ExtraParameters as DR_NodeDRStatus;
                if (status != null)
                {
                    switch (status.Status)
                    {
                        case DR_Status.Yes:
                            UpdateView_DRNodes(dp.Value);
                            break;
                        case DR_Status.No:
                            UpdateView_NonDRNodes(dp.Value);
                            break;
                    }
                }
            }
        }

        #endregion

        #region - Data Service -

        /// <summary>
        /// Snapshot of the query inputs taken on the UI thread, because DoWork runs on a pool
        /// thread and cannot read this control's dependency properties.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }

        /// <summary>
        /// Returns early until the control is initialized or while reloads are disabled. Otherwise
        /// it closes any open drill-in, since that drill-in reflects the old filters, and starts a
        /// background query.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            // close Drill-in if visable
            if (this.drillInControl_Detail.IsVisible)
            {
                this.drillInControl_Detail.Visibility = System.Windows.Visibility.Collapsed;
                this.rowDefinition_DrillIn.Height = GridLength.Auto;

                //Clear Point when 'de-Drillin'
                foreach (DataPoint dp in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter chartParam in dp.ChartParameters)
                    {
                        if (chartParam.Type == ChartParameterType.Offset)
                        {
                            dp.ChartParameters.Remove(chartParam);
                            break;
                        }
                    }
                }

            }

            // Each call creates a new worker, so overlapping calls run side by side. Each
            // completion clears and refills the chart, so the last one to finish decides what is
            // shown.
            System.ComponentModel.BackgroundWorker bkWorker = new BackgroundWorker();
            bkWorker.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                // Invoke is used because the Parent portlet can only be reached on the UI thread;
                // it marks the portlet busy before the service call starts.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }

                }));

                BkWorkerParam param = (BkWorkerParam)e.Argument;
                // The service call runs on the worker thread; an exception here reaches the
                // completed handler as e.Error.
                e.Result = ServiceManager.ASDB.DR_GetNodeStatus(param.dateRange, param.filter, param.BranchParameters);
            });

            // The worker is started from the UI thread, so this handler runs there and can touch
            // the chart directly.
            bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // Clear Chart
                this.xamChart_PieChart.Series[0].DataPoints.Clear();

                // On error or cancellation the chart stays empty, while the legend and Tag keep
                // the values from the previous successful load.
                if (e.Error == null && e.Cancelled == false)
                {
                    DR_NodeDRStatus[] datalist = e.Result as DR_NodeDRStatus[];

                    if (datalist != null)
                    {
                        // One data point per returned item; ExtraParameters keeps the item so a
                        // slice click can tell which status it stands for.
                        foreach (DR_NodeDRStatus item in datalist)
                        {
                            DataPoint dp = new DataPoint();
                            switch (item.Status)
                            {
                                case DR_Status.Yes:
                                    dp.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithDRStatus;
                                    dp.Fill = Brushes.Purple;
                                    dp.ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_ToolTip_WithDRStatus, item.Count);
                                    dp.Value = item.Count;
                                    dp.ExtraParameters = item;
                                    break;
                                case DR_Status.No:
                                    dp.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithoutDRStatus;
                                    dp.Fill = Brushes.PowderBlue;
                                    dp.ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_ToolTip_WithoutDRStatus, item.Count);
                                    dp.Value = item.Count;
                                    dp.ExtraParameters = item;
                                    break;
                            }

                            this.xamChart_PieChart.Series[0].DataPoints.Add(dp);
                        }

                        this.itemsControl_PieChartLegend.ItemsSource = null;

                        // The legend totals add up every item per status, for example Yes items
                        // with counts 5 and 3 give drCount 8.
                        int drCount = 0;
                        int nonDrCount = 0;

                        if (datalist != null && datalist.Length > 0)
                        {
                            drCount = datalist.Where(item => item.Status == DR_Status.Yes).Sum(item => item.Count);
                            nonDrCount = datalist.Where(item => item.Status == DR_Status.No).Sum(item => item.Count);
                        }

                        // The legend always lists both statuses, with a count of zero where no
                        // nodes match.
                        this.itemsControl_PieChartLegend.ItemsSource = new[]
                        {
                            new
                            {
                                FillColor = Brushes.Purple,
                                Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithDRStatus,
                                Count = drCount,
                                ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_ToolTip_WithDRStatus, drCount)
                            },
                            new
                            {
                                FillColor = Brushes.PowderBlue,
                                Text = ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_WithoutDRStatus,
                                Count = nonDrCount,
                                ToolTip = string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_Legend_ToolTip_WithoutDRStatus, nonDrCount)
                            }
                        };

                        DP.RemoveZeroPieChartDataPoints(this.xamChart_PieChart);

                        // For Exporting CSV
                        this.xamChart_PieChart.Tag = datalist;
                    }
                }

                // The busy flag is cleared whether or not the query succeeded.
                Portlet p = this.Parent as Portlet;
                if (p != null)
                {
                    p.IsLongWorkInProgressing = false;
                }
            });

            // The filter values are read here, before RunWorkerAsync, and the service gets a
            // one-element array holding the selected branch.
            BkWorkerParam workerParam = new BkWorkerParam();
            workerParam.dateRange = this.DateRange;
            workerParam.filter = this.NodeFilter;
            workerParam.BranchParameters = new BranchParameter[] { this.BranchParameter };
            bkWorker.RunWorkerAsync(workerParam);
        }

        /// <summary>
        /// Builds the with-DR drill-in from the same branch, date range and filter as the chart.
        /// The clicked slice's value is formatted into the title. Does nothing before Loaded.
        /// </summary>
        private void UpdateView_DRNodes(double value)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            NodesWithDRStatusReport dashboard = new NodesWithDRStatusReport(new BranchParameter[] { this.BranchParameter });
            dashboard.Portlet = (Portlet)this.Parent;
            dashboard.DateRange = this.DateRange;
            dashboard.NodeFilter = this.NodeFilter;
            string title = String.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_NodesWithDRStatus, value);
            this.drillInControl_Detail.CloseButtonText = title;
            this.drillInControl_Detail.TitleToolTip = title;
            this.drillInControl_Detail.Content = dashboard;
        }

        /// <summary>
        /// Mirror of UpdateView_DRNodes for the nodes without DR status.
        /// </summary>
        private void UpdateView_NonDRNodes(double value)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            NodesWithoutDRStatusReport dashboard = new NodesWithoutDRStatusReport(new BranchParameter[] { this.BranchParameter });
            dashboard.Portlet = (Portlet)this.Parent;
            dashboard.DateRange = this.DateRange;
            dashboard.NodeFilter = this.NodeFilter;
            string title = String.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodesDRStatusReport_NodesWithoutDRStatus, value);
            this.drillInControl_Detail.CloseButtonText = title;
            this.drillInControl_Detail.TitleToolTip = title;
            this.drillInControl_Detail.Content = dashboard;
        }

        #region - Export CSV & Print Html Template -

        /// <summary>
        /// Returns one pair per GridView column: the header cast to string and the cell binding
        /// path from AlterNativeRowColoredListView. It needs the list's View to be a GridView.
        /// </summary>
        private List<string[]> GetListViewColumnList(ListView listView)
        {
            List<string[]> columnList = new List<string[]>();
            GridView gridView = listView.View as GridView;

            foreach (GridViewColumn gc in gridView.Columns)
            {
                columnList.Add(new string[] { (string)gc.Header, AlterNativeRowColoredListView.GetCellBindingPath(gc) });
            }

            return columnList;
        }

        /// <summary>
        /// Copies the rows into an array so the print template gets the row objects as shown in the
        /// list at this moment, in view order.
        /// </summary>
        private void GetDataForPrintingListViewLinQ(ListView listView, out List<string[]> columnListReceiver, out object[] itemArrayReceiver)
        {
            columnListReceiver = GetListViewColumnList(listView);

            object[] array = new object[listView.Items.Count];
            listView.Items.CopyTo(array, 0);
            itemArrayReceiver = array;
        }

        /// <summary>
        /// Writes a header row of escaped column headers, then one row per list item, with values
        /// separated by commas.
        /// </summary>
        private void WriteListViewLinQToCSV(StreamWriter writer, ListView listView)
        {
            string delimiter = ",";

            List<string[]> columnList = GetListViewColumnList(listView);

            int i = 0;

            //Write Header
            foreach (string[] column in columnList)
            {
                if (i != 0)
                {
                    writer.Write(delimiter);
                }

                writer.Write(CSVGenerator.EscapeToCSV(column[0]));

                i++;
            }

            writer.WriteLine();

            //Write Rows
            object[] array = new object[listView.Items.Count];
            listView.Items.CopyTo(array, 0);

            foreach (object data in array)
            {
                i = 0;
                foreach (string[] column in columnList)
                {
                    if (i != 0)
                    {
                        writer.Write(delimiter);
                    }

                    // Each cell is read by reflection, using the binding path as a property name
                    // on the row object. For example, a path "NodeName" reads data.NodeName, so
                    // the path must name a public property of the row type.
                    string strValue = CSVGenerator.EscapeToCSV(data.GetType().GetProperty(column[1]).GetValue(data, null));

                    writer.Write(strValue);

                    i++;
                }

                writer.WriteLine();
            }

            writer.Flush();

        }
        #endregion

        #endregion

        #region IPortlet Members

        /// <summary>
        /// Explicit implementation; the filter-box handlers call it through an IPortlet cast.
        /// </summary>
        void IPortlet.Refresh()
        {
            this.UpdateView();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Builds a new NodeFilter on every read from the group box, the name pattern and the tier,
        /// so callers get a snapshot of the current filters.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                NodeFilter filter = new NodeFilter();

                filter.Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter;
                filter.NamePattern = this.NodeNamePattern;
                filter.Tier = this.NodeTier;

                return filter;
            }
        }
        #endregion
    }
}
