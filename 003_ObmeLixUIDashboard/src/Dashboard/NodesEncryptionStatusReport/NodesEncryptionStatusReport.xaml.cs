/*
 * Shows a pie chart that splits node counts between NER_EncyptionStatus.WithEncryptedSessions and
 * WithoutEncryptedSessions over the last DateRange days, for one branch and a node filter built
 * from the group box, name pattern and tier. Filter changes, branch changes, the date combo and
 * the refresh image all lead to UpdateView. UpdateView copies the current settings on the UI
 * thread, runs ServiceManager.ASDB.NER_GetNodeEncryptionStatus on a BackgroundWorker, then
 * rebuilds the chart and legend and keeps the raw result array in the chart's Tag. Clicking a
 * slice fills drillInControl_Detail with a per-node report. CSV export, printing and email then
 * read both the Tag and the drill-in list view. Preferences are loaded when the control is
 * initialized and saved whenever PreferenceManager raises Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Ink;
using Infragistics.Windows;
using Infragistics.Windows.Chart;

using ObmeLix.UI.Dashboard.Resource;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Common.Controls;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport
{
    /// <summary>
    /// NodesEncryptionStatusReport.xaml 的交互逻辑
    /// </summary>
    public partial class NodesEncryptionStatusReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        #region private data
        /// <summary>
        /// Guards the one-time work in This_Loaded (width bindings and the first query), which must
        /// not run again if Loaded is raised more than once.
        /// </summary>
        private bool isFirstLoad = true;
        /// <summary>
        /// When true, UpdateView returns at once. ComboBox_Branch_SelectionChanged sets it while
        /// the group list is reloaded, so only the explicit UpdateView after the reload starts a
        /// query.
        /// </summary>
        private bool isUpdateViewDisabled = false;
        /// <summary>
        /// The worker most recently started by UpdateView. Its completion handler compares the
        /// sender with this field to tell whether its result is still the latest.
        /// </summary>
        private BackgroundWorker currentWorker;
        #endregion

        #region public
        /// <summary>
        /// gets the nodeFilter
        /// </summary>
        public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter NodeFilter
        {
            // A new transfer object is built on every read, so callers get a snapshot of the
            // current group, pattern and tier. Later edits to those controls do not change a
            // filter that was already handed out.
            get
            {
                // With the metadata defaults, NamePattern is "" and Tier is -1 until preferences
                // or the filter controls change them.
                var result = new ObmeLix.CommunicationFoundation.TransferObject.NodeFilter
                    {
                        Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                        NamePattern = NodeNamePattern,
                        Tier = NodeTier
                    };
                return result;
            }
        }

        /// <summary>
        /// gets or sets whether UpdateView should be disabled
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get
            {
                // Only the plain field is read. The flag is not a dependency property and raises
                // no change notification.
                return isUpdateViewDisabled;
            }
            set
            {
                isUpdateViewDisabled = value;
            }
        }

        /// <summary>
        /// gets or sets the value that represents all available node groups
        /// </summary>
        public IEnumerable<string> AllNodeGroups
        {
            get
            {
                // Passed straight through to the group filter control, which owns the list. This
                // control keeps no copy of its own.
                return this.NodeGroupBox_NodeGroupFilter.Groups;
            }
            set
            {
                this.NodeGroupBox_NodeGroupFilter.Groups = value;
            }
        }

        /// <summary>
        /// sets the node group filter
        /// </summary>
        /// <param name="isEnable"></param>
        /// <param name="group"></param>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            // Delegates to the group box; whether that raises SelectedGroupChanged, and so an
            // UpdateView, is up to NodeGroupBox.
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public NodesEncryptionStatusReport()
        {
            // The named elements used below exist only after InitializeComponent, so the
            // subscriptions must come after it.
            InitializeComponent();

            // Pattern and tier changes go through the explicitly implemented IPortlet.Refresh,
            // which in turn calls UpdateView.
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<NodeNamePatternBox.PatternChangedEventArgs>(nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<NodeTierBox.ValueChangedEventArgs>(nodeTierBox_NodeTier_ValueChanged);
            
            // A group selection change calls UpdateView directly. During a branch change this call
            // is made harmless by IsUpdateViewDisabled.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => { UpdateView(); };
            
        }//end ctor

        #region Dependency Properties

        /// <summary>
        /// Identified the DateRange dependency property.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange", typeof(int), typeof(NodesEncryptionStatusReport),
            new PropertyMetadata(7));

        /// <summary>
        /// Identified the NodeNamePattern dependency property.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(NodesEncryptionStatusReport),
            new PropertyMetadata(""));

        /// <summary>
        /// Identified the NodeTier dependency property.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(NodesEncryptionStatusReport),
            new PropertyMetadata(-1));

        /// <summary>
        /// Identified the BranchParameter dependency property.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
            DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(NodesEncryptionStatusReport),
                new PropertyMetadata(UIBranchParameter.DefaultValue));

        
        /// <summary>
        /// Is group filter enabled? identified the dependency property.
        /// </summary>
        public static readonly DependencyProperty IsGroupFilterEnabledProperty =
         DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(NodesEncryptionStatusReport),
         new PropertyMetadata(false));

        /// <summary>
        /// Selected Node group. identified the dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty =
        DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(NodesEncryptionStatusReport),
        new PropertyMetadata());

        /// <summary>
        /// Is group filter enabled
        /// </summary>
        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get
            {
                // base.GetValue returns the stored value or the metadata default of false.
                return (bool)base.GetValue(IsGroupFilterEnabledProperty);
            }
            set
            {
                this.SetValue(IsGroupFilterEnabledProperty, value);
            }
        }

        /// <summary>
        /// Selected Node group
        /// </summary>
        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get
            {
                // The metadata gives no default value, so this returns null until a value is set.
                return (string)base.GetValue(SelectedNodeGroupProperty);
            }
            set
            {
                this.SetValue(SelectedNodeGroupProperty, value);
            }
        }

        /// <summary>
        /// DateRange
        /// </summary>
        [PreferenceAttribute]
        public int DateRange
        {
            get
            {
                return (int)base.GetValue(DateRangeProperty);
            }
            set
            {
                // WPF bindings and styles write through SetValue and skip this setter.
                // PropertyChanged("DateRange") is therefore raised only when code assigns the CLR
                // property.
                this.SetValue(DateRangeProperty, value);
                this.OnPropertyChanged("DateRange");
            }
        }

        /// <summary>
        /// BranchParameter
        /// </summary>
        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get
            {
                // Returns whatever the dependency property holds, which starts as
                // UIBranchParameter.DefaultValue.
                return (UIBranchParameter)base.GetValue(BranchParameterProperty);
            }
            set
            {
                // The setter does not write BranchParameterProperty itself. It passes the value to
                // CentralModeUtil.SetBranchParameter together with ComboBox_Branch, and the getter
                // then reflects whatever ends up in the dependency property.
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            // Refresh is implemented explicitly, so it can only be called through an IPortlet
            // reference, hence the cast.
            IPortlet portlet = (IPortlet)this;
            portlet.Refresh();
        }
        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            // Same path as a pattern change: Refresh, then UpdateView, then a new background
            // query.
            IPortlet portlet = (IPortlet)this;
            portlet.Refresh();
        }

        /// <summary>
        /// NodeNamePattern
        /// </summary>
        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get
            {
                return (string)base.GetValue(NodeNamePatternProperty);
            }
            set
            {
                this.SetValue(NodeNamePatternProperty, value);
                // PropertyChanged fires only through this CLR setter, not when the dependency
                // property is set by binding.
                this.OnPropertyChanged("NodeNamePattern");
            }
        }

        /// <summary>
        /// NodeTier
        /// </summary>
        [PreferenceAttribute]
        public int NodeTier
        {
            get
            {
                return (int)base.GetValue(NodeTierProperty);
            }
            set
            {
                this.SetValue(NodeTierProperty, value);
                // The tier is read back by NodeFilter on its next access, so the new value takes
                // effect at the next query.
                this.OnPropertyChanged("NodeTier");
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// event : UI 數值已經改變
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// method : 發出PropertyChanged事件
        /// </summary>
        /// <param name="propertyName">property 的名稱</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first. If the last subscriber is removed between
            // the null check and the call, the invocation still uses a non-null delegate.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #endregion

        #region event handler
        private void This_Initialized(object sender, EventArgs e)
        {            
            // Preferences must be restored first, because the next line reads BranchParameter,
            // which may come from the saved settings.
            PreferUtil.InitPreference(this); //取出preference
            // The group list is loaded for the branch that is active when the control is
            // initialized.
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            //register preference saving event
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                // The lambda captures this control, so every Save raised by the PreferenceManager
                // instance writes this control's current preference values.
                PreferUtil.SavePreference(this);
            };
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The loop lets the user retry under a new name when the chosen file cannot be opened.
            // Every path that reaches the second try ends at the break, so at most one file is
            // written.
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "CSV File|*.csv";
            dialog.DefaultExt = "csv";
            dialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report204_NodesEncryptionStatus);
            while (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stream stream = null;
                try
                {
                    // OpenFile opens the chosen file for writing. If it throws, stream stays null
                    // and the user is asked whether to try again.
                    stream = dialog.OpenFile();
                }
                catch (Exception)
                {
                    MessageBoxResult MsgRet = MessageBox.Show(String.Format(WPFDashboard.SavaFile_ErrorMsg, dialog.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                    if (MessageBoxResult.OK == MsgRet)
                    {
                        // On OK the name gets a "-copy" suffix, for example "report.csv" becomes
                        // "report-copy.csv", and the dialog is shown again. On Cancel, stream
                        // stays null, nothing is written and the loop ends at the break.
                        dialog.FileName = dialog.FileName.Replace(".csv", "-copy.csv");
                        continue;
                    }
                }

                try
                {
                    if (stream != null)
                    {
                        StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
                        // The first CSV line holds the report title and the current local time in
                        // the "G" (general date and long time) format.
                        writer.WriteLine(String.Format("{0} - {1}", WPFDashboard.NodesEncryptionStatusReport_Title, DateTime.Now.ToString("G")));
                        // The second line holds the branch cell, the date range cell and the
                        // filter description, in that order. Only the branch text is passed
                        // through CSVGenerator.EscapeToCSV.
                        string BranchStr = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));
                        writer.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(BranchStr)));
                        writer.Write(WPFDashboard.Last + " " + DateRange.ToString() + " " + WPFDashboard.days + ",");
                        writer.WriteLine(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));
                        writer.Flush();

                        // The Tag holds the array that RunWorkerCompleted last stored. It is null
                        // before the first successful load, and then no status rows are written.
                        var arrayOfData = xamChart_PieChart.Tag as NER_NodeEncryptionStatus[];
                        if (arrayOfData != null)
                        {
                            foreach (var status in arrayOfData)
                            {
                                // Each status becomes a "label,count" row. Statuses other than the
                                // two known values are skipped.
                                switch (status.EncryptionStatus)
                                {
                                    case NER_EncyptionStatus.WithEncryptedSessions:
                                        writer.Write(WPFDashboard.NodesEncryptionStatusReport_Legend_WithEncryptedSessions);
                                        writer.Write(",");
                                        writer.Write(status.Count);
                                        writer.WriteLine();
                                        break;
                                    case NER_EncyptionStatus.WithoutEncryptedSessions:
                                        writer.Write(WPFDashboard.NodesEncryptionStatusReport_Legend_WithoutEncryptedSessions);
                                        writer.Write(",");
                                        writer.Write(status.Count);
                                        writer.WriteLine();
                                        break;
                                }
                            }
                            writer.Flush();
                        }

                        // The drill-in table is exported only while the detail panel is shown, and
                        // it comes after a blank line and the panel's title.
                        if (drillInControl_Detail.IsVisible)
                        {
                            // The content is one of the two drill-in report types, so at most one
                            // of these two `as` checks matches.
                            NodesWithEncryptedSessionsReport nodesWithEncryptedSessionsReport = drillInControl_Detail.Content as NodesWithEncryptedSessionsReport;
                            if (nodesWithEncryptedSessionsReport != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine(drillInControl_Detail.CloseButtonText);
                                WriteListViewLinQToCSV(writer, nodesWithEncryptedSessionsReport.listView_Nodes);
                            }
                            NodesWithoutEncryptedSessionsReport nodesWithoutEncryptedSessionsReport = drillInControl_Detail.Content as NodesWithoutEncryptedSessionsReport;
                            if (nodesWithoutEncryptedSessionsReport != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine(drillInControl_Detail.CloseButtonText);
                                WriteListViewLinQToCSV(writer, nodesWithoutEncryptedSessionsReport.listView_Nodes);
                            }
                        }
                    }
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
                break;
            }
        }

        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // false selects the print form of the image URL; see the forEmail argument in
            // BuildHtmlTemplate.
            var htmlControl = BuildHtmlTemplate(false);

            PrintUtil.Print(htmlControl.ToString());
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var htmlControl = BuildHtmlTemplate(true);

            // The attachment path has to match the file name that BuildHtmlTemplate just wrote the
            // chart image to, "\NodesEncryptionStatus.gif" under PrintUtil.RelativeTempPath.
            var dialog = new ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog
                {
                    Owner = System.Windows.Application.Current.MainWindow,
                    DefaultMailSubject = WPFDashboard.NodesEncryptionStatusReport_Title,
                    MailContent = htmlControl.ToString(),
                    MailAttachments =
                        {
                            PrintUtil.RelativeTempPath + @"\NodesEncryptionStatus.gif",
                        }
                };
            // Shown modally, so this method returns only after the dialog closes.
            dialog.ShowDialog();
        }

        private NodesEncryptionStatusPrintTemplate BuildHtmlTemplate(bool forEmail)
        {
            var chartName = @"\NodesEncryptionStatus.gif";

            // If the legend is taller than PrintUtil.DefaultChartHeight, the image is saved at the
            // default width and the legend height plus 5, so the legend is not cut off. For
            // example, a legend 320 high that exceeds the default gives an image 325 high.
            if (itemsControl_PieChartLegend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(chartName, grid_Summary, border_Summary, PrintUtil.DefaultChartWidth, itemsControl_PieChartLegend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(chartName, grid_Summary, border_Summary);
            }

            var htmlControl = new NodesEncryptionStatusPrintTemplate
                {
                    Title = WPFDashboard.NodesEncryptionStatusReport_Title,
                    Description = WPFDashboard.NodesEncryptionStatusReport_Description,
                    DateRange = this.DateRange,
                    NodeFilter = NodeFilter,
                    ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + chartName, !forEmail),
                    BranchName = CentralModeUtil.GetBranchName(this.BranchParameter),
                };

            // Drill-in data is added only while the detail panel is visible. Otherwise the
            // template keeps its default DrillIn values.
            if (drillInControl_Detail.IsVisible)
            {
                NodesWithEncryptedSessionsReport nodesWithEncryptedSessionsReport = drillInControl_Detail.Content as NodesWithEncryptedSessionsReport;
                if (nodesWithEncryptedSessionsReport != null)
                {
                    List<string[]> columnList;
                    object[] itemArray;
                    // Columns come from the list view's GridView and the rows are a copied
                    // snapshot of its Items.
                    GetDataForPrintingListViewLinQ(nodesWithEncryptedSessionsReport.listView_Nodes, out columnList, out itemArray);
                    htmlControl.DrillInTitle = this.drillInControl_Detail.CloseButtonText;
                    htmlControl.DrillInColumnList = columnList;
                    htmlControl.DrillInItems = itemArray;
                }
                NodesWithoutEncryptedSessionsReport nodesWithoutEncryptedSessionsReport = drillInControl_Detail.Content as NodesWithoutEncryptedSessionsReport;
                if (nodesWithoutEncryptedSessionsReport != null)
                {
                    List<string[]> columnList;
                    object[] itemArray;
                    GetDataForPrintingListViewLinQ(nodesWithoutEncryptedSessionsReport.listView_Nodes, out columnList, out itemArray);
                    htmlControl.DrillInTitle = this.drillInControl_Detail.CloseButtonText;
                    htmlControl.DrillInColumnList = columnList;
                    htmlControl.DrillInItems = itemArray;
                }
            }

            return htmlControl;
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // The work below happens only on the first Loaded event.
            if (isFirstLoad)//避免 This_Loaded event 被呼叫兩次
            {
                isFirstLoad = false;

                // grid_Summary and the drill-in panel share one MultiBinding. MultiWidthConverter
                // receives the ActualWidth of scrollViewer_Portlet and of grid_Toolbar, plus
                // grid_Toolbar as its parameter, so both widths are recomputed whenever either
                // source width changes.
                MultiBinding multiBinding = new MultiBinding();
                multiBinding.Converter = new MultiWidthConverter();
                multiBinding.ConverterParameter = this.grid_Toolbar;

                var widthBinding1 = new Binding { ElementName = "scrollViewer_Portlet", Path = new PropertyPath("ActualWidth") };
                multiBinding.Bindings.Add(widthBinding1);
                var widthBinding2 = new Binding { ElementName = "grid_Toolbar", Path = new PropertyPath("ActualWidth") };
                multiBinding.Bindings.Add(widthBinding2);

                this.grid_Summary.SetBinding(WidthProperty, multiBinding);
                this.drillInControl_Detail.SetBinding(WidthProperty, multiBinding);

                // The first query runs only once the control is loaded. UpdateView before
                // initialization returns early anyway.
                UpdateView();
            }
        }

        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        private void drillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            // Collapsing the panel and setting its row to Auto gives the summary row the space
            // back.
            drillInControl_Detail.Visibility = Visibility.Collapsed;
            rowDefinition_DrillIn.Height = GridLength.Auto;
            // Tag4 on a data point marks the slice that was drilled into. Removing it clears that
            // marker. The break leaves the inner loop right after Remove, so enumeration does not
            // continue over the changed collection.
            foreach (DataPoint point in this.xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (ChartParameter parameter in point.ChartParameters)
                {
                    if (parameter.Type == ChartParameterType.Tag4)
                    {
                        point.ChartParameters.Remove(parameter);
                        break;
                    }
                }
            }
            Portlet portlet = this.Parent as Portlet;
            // Portlet status is reset to Default only if the user has not maximized the portlet,
            // so a maximized portlet stays maximized.
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Default;
            }
        }

        private void xamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The detail panel opens on any click on the chart, even one that misses a slice. Both
            // rows get one star each, so the summary and drill-in areas split the height equally.
            drillInControl_Detail.Visibility = Visibility.Visible;
            rowDefinition_DrillIn.Height = new GridLength(1, GridUnitType.Star);
            rowDefinition_Summary.Height = new GridLength(1, GridUnitType.Star);
            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximized)
            {
                portlet.PortletStatus = PortletStatus.Expanded;
            }

            // The hit test maps the mouse position to a chart element. Only a DataPoint result
            // counts as a slice.
            HitTestArgs hitTestArgs = this.xamChart_PieChart.HitTest(e);

            DataPoint hitDataPoint = hitTestArgs.SelectedObject as DataPoint;
            if (hitDataPoint != null)
            {
                foreach (DataPoint point in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter parameter in point.ChartParameters)
                    {
                        if (parameter.Type == ChartParameterType.Tag4)
                        {
                            point.ChartParameters.Remove(parameter);
                            break;
                        }
                    }
                }
                // The old Tag4 marker is removed from every point first, so at most one slice
                // carries it after a click.
                hitDataPoint.ChartParameters.Add(ChartParameterType.Tag4, true);
            }


            if (hitDataPoint != null)
            {
                // ExtraParameters holds the status record stored when the point was built in
                // UpdateView. The slice Value is that record's Count, and it is used in the
                // drill-in title.
                var extraParameters = hitDataPoint.ExtraParameters as NER_NodeEncryptionStatus;
                if (extraParameters != null)
                {
                    switch (extraParameters.EncryptionStatus)
                    {
                        case NER_EncyptionStatus.WithEncryptedSessions:
                            UpdateView_EncryptedNodes(hitDataPoint.Value);
                            break;
                        case NER_EncyptionStatus.WithoutEncryptedSessions:
                            UpdateView_NonEncryptedNodes(hitDataPoint.Value);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion

        #region private method

        private void UpdateView()
        {
            // Returns before the XAML elements are ready, and while a branch change is reloading
            // groups.
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            // An open drill-in was built for the previous filters, so it is closed and the slice
            // marker removed, the same steps as drillInControl_Detail_Closing.
            if (drillInControl_Detail.IsVisible)
            {
                drillInControl_Detail.Visibility = Visibility.Collapsed;
                rowDefinition_DrillIn.Height = GridLength.Auto;
                foreach (DataPoint point in this.xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter parameter in point.ChartParameters)
                    {
                        if (parameter.Type == ChartParameterType.Tag4)
                        {
                            point.ChartParameters.Remove(parameter);
                            break;
                        }
                    }
                }
            }

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread. The busy flag is set through a synchronous
            // Dispatcher.Invoke, because the Portlet is a UI object, and it is set before the
            // service call starts.
            backgroundWorker.DoWork += (sender, e) =>
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal,
                    (Action)(() =>
                    {
                        Portlet portlet = this.Parent as Portlet;
                        if (portlet != null)
                        {
                            portlet.IsLongWorkInProgressing = true;
                        }
                    }));

                // Dependency properties cannot be read off the UI thread, so the query inputs
                // arrive pre-captured in a BkWorkerParam.
                var workerParam = (BkWorkerParam)e.Argument;
                // An exception thrown here does not escape. BackgroundWorker hands it to
                // RunWorkerCompleted as e.Error.
                e.Result = ServiceManager.ASDB.NER_GetNodeEncryptionStatus(workerParam.dateRange, workerParam.filter, workerParam.parameters);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // A worker that has been superseded by a later UpdateView returns without touching
                // the chart or the busy flag. The newer worker's completion resets the flag.
                if (sender != currentWorker)
                {
                    return;
                }
                // The chart is cleared before the error check, so an error, a cancellation or a
                // null result leaves an empty pie.
                this.xamChart_PieChart.Series[0].DataPoints.Clear();
                if (e.Error == null && !e.Cancelled)
                {
                    var result = e.Result as ObmeLix.CommunicationFoundation.TransferObject.NER_NodeEncryptionStatus[];
                    if (result != null)
                    {
                        foreach (var status in result)
                        {
                            DataPoint dataPoint = new DataPoint();
                            switch (status.EncryptionStatus)
                            {
                                case ObmeLix.CommunicationFoundation.TransferObject.NER_EncyptionStatus.WithEncryptedSessions:
                                    dataPoint.Label = WPFDashboard.NodesEncryptionStatusReport_Legend_WithEncryptedSessions;
                                    dataPoint.Fill = Brushes.Purple;
                                    dataPoint.ToolTip = string.Format(WPFDashboard.NodesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions, status.Count);
                                    dataPoint.Value = status.Count;
                                    dataPoint.ExtraParameters = status;
                                    break;
                                case ObmeLix.CommunicationFoundation.TransferObject.NER_EncyptionStatus.WithoutEncryptedSessions:
                                    dataPoint.Label = WPFDashboard.NodesEncryptionStatusReport_Legend_WithoutEncryptedSessions;
                                    dataPoint.Fill = Brushes.PowderBlue;
                                    dataPoint.ToolTip = string.Format(WPFDashboard.NodesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions, status.Count);
                                    dataPoint.Value = status.Count;
                                    dataPoint.ExtraParameters = status;
                                    break;
                                default:
                                    break;
                            }
                            // A point is added for every status in the result. Only the two known
                            // statuses get a label, fill, tooltip and value.
                            this.xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);
                        }

                        //update legend
                        this.itemsControl_PieChartLegend.ItemsSource = null;
                        // jobTypeBackupCount sums Count over the WithEncryptedSessions entries and
                        // jobTypeRestoreCount over the WithoutEncryptedSessions entries. For
                        // example, entries of 3 and 4 with encrypted sessions give 7.
                        int jobTypeBackupCount = 0;
                        int jobTypeRestoreCount = 0;
                        if (result != null && result.Length > 0)
                        {
                            jobTypeBackupCount = result.Where(item => item.EncryptionStatus == ObmeLix.CommunicationFoundation.TransferObject.NER_EncyptionStatus.WithEncryptedSessions).Sum(item => item.Count);
                            jobTypeRestoreCount = result.Where(item => item.EncryptionStatus == ObmeLix.CommunicationFoundation.TransferObject.NER_EncyptionStatus.WithoutEncryptedSessions).Sum(item => item.Count);
                        }

                        // The legend always lists both categories in a fixed order, with zero
                        // counts included. It is built from anonymous objects whose properties the
                        // legend template binds to.
                        this.itemsControl_PieChartLegend.ItemsSource = new[]
                        {
                            new
                            {
                                Color = Brushes.Purple,
                                Name = WPFDashboard.NodesEncryptionStatusReport_Legend_WithEncryptedSessions,
                                Count = jobTypeBackupCount,
                                ToolTip = string.Format(WPFDashboard.NodesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions, jobTypeBackupCount),
                            },
                            new
                            {
                                Color = Brushes.PowderBlue,
                                Name = WPFDashboard.NodesEncryptionStatusReport_Legend_WithoutEncryptedSessions,
                                Count = jobTypeRestoreCount,
                                ToolTip = string.Format(WPFDashboard.NodesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions, jobTypeRestoreCount),
                            }
                        };
                        //remove zero items
                        DP.RemoveZeroPieChartDataPoints(this.xamChart_PieChart);

                        // The raw array is kept on the chart so CSV export can rebuild the status
                        // rows without another query.
                        this.xamChart_PieChart.Tag = result;
                    }
                }
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };

            // Built on the UI thread, where the dependency properties behind DateRange, NodeFilter
            // and BranchParameter can be read. The UIBranchParameter is explicitly cast to the
            // transfer BranchParameter and sent as a one-element array.
            var param = new BkWorkerParam
                {
                    dateRange = this.DateRange,
                    filter = this.NodeFilter,
                    parameters = new ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] { (ObmeLix.CommunicationFoundation.TransferObject.BranchParameter)BranchParameter },
                };

            // Every call starts a separate worker. Only the most recently started one fills the
            // chart; results from earlier ones are ignored.
            currentWorker = backgroundWorker;
            backgroundWorker.RunWorkerAsync(param);
        }

        /// <summary>
        /// Carries the UI-thread snapshot into DoWork as the worker argument.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public ObmeLix.CommunicationFoundation.TransferObject.NodeFilter filter;
            public ObmeLix.CommunicationFoundation.TransferObject.BranchParameter[] parameters;
        }

        private void UpdateView_EncryptedNodes(double value)
        {
            // Does nothing before the control is loaded, because the report needs this.Parent cast
            // to Portlet.
            if (!this.IsLoaded)
            {
                return;
            }
            // A new report is created on every slice click, with the current branch, day range and
            // filter. It replaces any previous drill-in content.
            var nodesWithEncryptedSessionsReport = new NodesWithEncryptedSessionsReport(BranchParameter);
            nodesWithEncryptedSessionsReport.Portlet = (Portlet)this.Parent;
            nodesWithEncryptedSessionsReport.DateRange = DateRange;
            nodesWithEncryptedSessionsReport.NodeFilter = NodeFilter;
            // The title is formatted from the slice value, that is, the node count. CSV export and
            // printing reuse it as the drill-in heading.
            string closeButtonText = string.Format(WPFDashboard.NodesEncryptionStatusReport_NodesWithEncryptedSessions, value);
            this.drillInControl_Detail.CloseButtonText = closeButtonText;
            this.drillInControl_Detail.Content = nodesWithEncryptedSessionsReport;
        }

        private void UpdateView_NonEncryptedNodes(double value)
        {
            if (!this.IsLoaded)
            {
                return;
            }
            // Same as UpdateView_EncryptedNodes, but for the slice without encrypted sessions.
            var nodesWithoutEncryptedSessionsReport = new NodesWithoutEncryptedSessionsReport(BranchParameter);
            nodesWithoutEncryptedSessionsReport.Portlet = (Portlet)this.Parent;
            nodesWithoutEncryptedSessionsReport.DateRange = DateRange;
            nodesWithoutEncryptedSessionsReport.NodeFilter = NodeFilter;
            string closeButtonText = string.Format(WPFDashboard.NodesEncryptionStatusReport_NodesWithoutEncryptedSessions, value);
            this.drillInControl_Detail.CloseButtonText = closeButtonText;
            this.drillInControl_Detail.Content = nodesWithoutEncryptedSessionsReport;
        }

        private List<string[]> GetListViewColumnList(ListView listView)
        {
            List<string[]> ColumnList = new List<string[]>();
            // Precondition: the list view's View is a GridView and every column header is a
            // string.
            GridView grid = listView.View as GridView;
            foreach (GridViewColumn column in grid.Columns)
            {
                string[] columnPair = new string[2];
                columnPair[0] = (string)column.Header;
                // Each pair holds the header text and the cell binding path, which is later used
                // as a property name on each row item.
                columnPair[1] = AlterNativeRowColoredListView.GetCellBindingPath(column);
                ColumnList.Add(columnPair);
            }
            return ColumnList;
        }

        private void GetDataForPrintingListViewLinQ(ListView listView, out List<string[]> columnListReceiver, out object[] itemArrayReceiver)
        {
            columnListReceiver = GetListViewColumnList(listView);
            // The array is sized from Items.Count and filled by CopyTo, giving a snapshot of the
            // rows for the print template.
            object[] itemArray = new object[listView.Items.Count];
            listView.Items.CopyTo(itemArray, 0);
            itemArrayReceiver = itemArray;
        }

        private void WriteListViewLinQToCSV(StreamWriter writer, ListView listView)
        {
            string COLUMN_DELIMITER = ",";

            //Write Header
            List<string[]> ColumnList = GetListViewColumnList(listView);
            int ColumnCounter = 0;
            foreach (string[] column in ColumnList)
            {
                // The delimiter goes before every column except the first, so a row has no leading
                // or trailing comma.
                if (ColumnCounter != 0)
                {
                    writer.Write(COLUMN_DELIMITER);
                }
                writer.Write(CSVGenerator.EscapeToCSV(column[0]));
                ColumnCounter++;
            }
            writer.WriteLine();

            //write Data
            object[] itemArray = new object[listView.Items.Count];
            // Rows are copied out of Items first, the same way GetDataForPrintingListViewLinQ does
            // it.
            listView.Items.CopyTo(itemArray, 0);
            foreach (object item in itemArray)
            {
                ColumnCounter = 0;
                foreach (string[] column in ColumnList)
                {
                    if (ColumnCounter != 0)
                    {
                        writer.Write(COLUMN_DELIMITER);
                    }
                    // The binding path is used as a single property name on the item's runtime
                    // type through reflection, so it must name a public property of that type. The
                    // value is escaped for CSV.
                    var value = CSVGenerator.EscapeToCSV(item.GetType().GetProperty(column[1]).GetValue(item, null));
                    writer.Write(value);
                    ColumnCounter++;
                }
                writer.WriteLine();
            }
            writer.Flush();
        }
        #endregion

        #region IPortlet interface
        void ObmeLix.UIControl.IPortlet.Refresh()
        {
            // Every refresh request, whether from the pattern or tier handlers or the hosting
            // portlet, ends in UpdateView.
            this.UpdateView();
        }
        #endregion      

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while the combo is disabled, which is how
            // BranchNavigationEventDispatcher_BrachParameterSelectionChagned keeps its ItemsSource
            // swap from starting a query.
            if (this.IsLoaded && ComboBox_Branch.IsEnabled)
            {
                // Loading the groups for the new branch can raise SelectedGroupChanged. With
                // updates disabled, that UpdateView returns early and the single query comes from
                // the call below.
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
                this.IsUpdateViewDisabled = false;
                UpdateView();
            }
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // The subscription lasts while the control is loaded. The lambda gives the dispatcher
            // the combo's current ItemsSource.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);

            // Applies the branch list the dispatcher already holds, so the combo is filled without
            // waiting for the next change event.
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list leaves the combo's items and selection unchanged.
            if (branchParameters == null)
                return;
            // The items are replaced while the combo is disabled, so selection changes caused by
            // the swap are ignored. The combo is re-enabled before SelectedIndex = 0, so choosing
            // the first branch runs the full reload and query if the control is loaded.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }
    }//end class
}//end namespace
