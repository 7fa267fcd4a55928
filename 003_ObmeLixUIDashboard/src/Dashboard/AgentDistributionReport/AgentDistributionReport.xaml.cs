/*
 * Shows how agents are spread across major.minor versions as a pie chart with a legend, filtered
 * by agent name, branch, node group, node name pattern and node tier. Filter controls and combo
 * boxes call Refresh, which runs UpdateView only once the control is loaded. UpdateView queries on
 * a BackgroundWorker, merges the result, fills the chart and legend, and keeps the merged array in
 * the chart's Tag. Clicking a slice explodes it and opens a drill-in list for that version. The
 * Tag array and the drill-in list feed the CSV export and the print/email report built by
 * CreateReport.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Util;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UIControl;
using Common.Utilities;

namespace ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport
{
    public partial class AgentDistributionReport : UserControl, INotifyPropertyChanged, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// The default "%" stands for all agents. The "All" combo item carries the same tag, and
        /// the export and report print the all-agents label instead of "%".
        /// </summary>
        public static readonly DependencyProperty AgentNameProperty = DependencyProperty.Register("AgentName", typeof(string), typeof(AgentDistributionReport), new PropertyMetadata("%"));
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(AgentDistributionReport), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(AgentDistributionReport), new PropertyMetadata());
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(AgentDistributionReport), new PropertyMetadata(""));
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(AgentDistributionReport), new PropertyMetadata(-1));
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter), typeof(AgentDistributionReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// Loaded can be raised more than once. This flag makes the first load run the initial
        /// query and set up the chart width binding only once.
        /// </summary>
        private bool _isFirstTimeLoaded = true;

        public AgentDistributionReport()
        {
            InitializeComponent();

            // Each filter box change goes through Refresh. Refresh does nothing until IsLoaded, so
            // changes raised during initialization do not start queries.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += delegate(object sender, RoutedEventArgs e) { this.Refresh(); };
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += delegate(object sender, Common.Controls.NodeNamePatternBox.PatternChangedEventArgs e) { this.Refresh(); };
            this.nodeTierBox_NodeTier.ValueChanged += delegate(object sender, Common.Controls.NodeTierBox.ValueChangedEventArgs e) { this.Refresh(); };
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // The lambda hands the dispatcher the combo's current items source while the control
            // is loaded.
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);

            // Applies the branch parameters already known, so the combo is filled now rather than
            // only on the next dispatcher event.
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // Swapping ItemsSource raises SelectionChanged. While the combo is disabled,
            // ComboBox_Branch_SelectionChanged ignores those events because its guard requires
            // IsEnabled.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;

            // Selecting after re-enabling raises one SelectionChanged that passes the guard. That
            // reloads node groups and agent names for the first branch.
            ComboBox_Branch.SelectedIndex = 0; //must, otherwise it does not popup UI
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ComboBox_AgentName may not exist or be initialized yet while InitializeComponent is
            // still running. The IsEnabled check skips the changes raised during the ItemsSource
            // swap.
            if (this.ComboBox_AgentName != null && this.ComboBox_AgentName.IsInitialized && this.ComboBox_Branch.IsEnabled && this.BranchParameter != null)
            {
                // While set, any Refresh raised by group changes inside LoadGroups makes
                // UpdateView return early, so reloading groups starts no query.
                this.IsUpdateViewDisabled = true;

                NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

                this.IsUpdateViewDisabled = false;

                // Rebuilding the agent list selects index 0 with the combo enabled, which leads to
                // the single data reload for the new branch.
                ComboBox_AgentName_Initialized(null, null);
            }
        }

        /// <summary>
        /// The setter does not write the dependency property directly; it passes the value to
        /// CentralModeUtil together with the branch combo. The getter returns whatever the
        /// dependency property currently holds.
        /// </summary>
        [Util.PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            set
            {
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// PropertyChanged is raised only when the value is set through this wrapper. WPF bindings
        /// that write AgentNameProperty directly skip the setter.
        /// </summary>
        [Util.PreferenceAttribute]
        public string AgentName
        {
            get
            {
                return (string)GetValue(AgentNameProperty);
            }
            set
            {
                SetValue(AgentNameProperty, value);
                this.OnPropertyChanged("AgentName");
            }
        }

        [Util.PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)GetValue(IsGroupFilterEnabledProperty); }
            set { SetValue(IsGroupFilterEnabledProperty, value); }
        }

        [Util.PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string)GetValue(SelectedNodeGroupProperty); }
            set { SetValue(SelectedNodeGroupProperty, value); }
        }

        [Util.PreferenceAttribute]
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

        [Util.PreferenceAttribute]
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
        /// A new NodeFilter is built on every read from the group box's current filter and the
        /// pattern and tier properties, so each caller gets a snapshot.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }

        #region implement INotifyPropertyChanged
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Preferences are restored before groups are loaded, so LoadGroups uses the restored
        /// BranchParameter. Properties marked PreferenceAttribute are written back whenever the
        /// preference manager raises Save.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load runs the query here because Refresh calls made before loading were
            // ignored.
            if (this._isFirstTimeLoaded == true)
            {
                this.UpdateView();
                this._isFirstTimeLoaded = false;

                #region binding width for chart grid
                // The chart grid width is recomputed from the scroll viewer's and toolbar's
                // ActualWidth whenever either changes. The toolbar itself is passed to the
                // converter as parameter.
                MultiBinding mBinding = new MultiBinding();
                mBinding.Converter = new Converter.MultiWidthConverter();
                mBinding.ConverterParameter = this.grid_ToolBar;

                Binding mBinding1 = new Binding();
                mBinding1.ElementName = "scrollViewer_Portal";
                mBinding1.Path = new System.Windows.PropertyPath("ActualWidth");
                mBinding.Bindings.Add(mBinding1);

                Binding mBinding2 = new Binding();
                mBinding2.ElementName = "grid_ToolBar";
                mBinding2.Path = new System.Windows.PropertyPath("ActualWidth");
                mBinding.Bindings.Add(mBinding2);

                this.grid_AgentDistributionPieChart.SetBinding(WidthProperty, mBinding);
                #endregion binding width for chart grid
            }

            Portlet portlet = this.Parent as Portlet;
            // When the control is reloaded with the drill-in still open, the portlet is put back
            // into Restore, the same state the slice click sets, unless it is in Edit.
            if (portlet != null && this.drillInControl_AgentDetail != null && this.drillInControl_AgentDetail.IsVisible && portlet.PortletStatus != PortletStatus.Edit)
            {
                portlet.PortletStatus = PortletStatus.Restore;
            }
        }

        /// <summary>
        /// Clears the explode flag on every slice of the first series. At most one DoExplode
        /// parameter is removed per point, and break leaves the inner loop right after Remove, so
        /// enumeration does not continue over the changed collection.
        /// </summary>
        private void Unexploded()
        {
            foreach (Infragistics.Windows.Chart.DataPoint sliceToolTip in this.xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (ChartParameter p in sliceToolTip.ChartParameters)
                {
                    if (p.Type == ChartParameterType.DoExplode)
                    {
                        sliceToolTip.ChartParameters.Remove(p);
                        break;
                    }
                }
            }
        }

        private void UpdateView()
        {
            // Returns without querying before initialization, and while IsUpdateViewDisabled is
            // set during group reloads.
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // New results replace the chart, so an open drill-in is closed and the slice explode
            // is cleared to keep them from showing an older selection.
            if (this.drillInControl_AgentDetail.IsVisible)
            {
                this.drillInControl_AgentDetail.Visibility = Visibility.Collapsed;
                this.rowDefinition_DrillInControl.Height = GridLength.Auto;
                this.Unexploded();
            }

            BackgroundWorker worker = new BackgroundWorker();
            // DoWork runs on a pool thread. The progress flag on the portlet is set through a
            // synchronous Dispatcher.Invoke because UI objects belong to the UI thread.
            worker.DoWork += new DoWorkEventHandler((object sender, DoWorkEventArgs e) =>
            {
                #region start progress
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() =>
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                }));
                #endregion start progress

                // The filters arrive as a value captured on the UI thread before the worker
                // starts. Reading dependency properties from this thread would throw.
                AgentDistributionParams p1 = (AgentDistributionParams)e.Argument;

                e.Result = ServiceManager.ASDB.GetAgentDistribution(AgentDistributionUtil.StringToAgentType(p1.AgentName), p1.NodeFilter, p1.BranchParameters);
            });

            // RunWorkerCompleted runs on the UI thread when the worker was started from it. If the
            // query failed or was cancelled, the old chart stays and only the progress flag is
            // cleared.
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object sender, RunWorkerCompletedEventArgs e) =>
            {
                if (e.Error == null && e.Cancelled == false)
                {
                    AgentDistribution[] dataPoints = e.Result as AgentDistribution[];

                    // On success the chart, Tag and legend are cleared first. An empty or null
                    // result therefore leaves an empty chart and a null Tag, and the CSV export
                    // then writes no data rows.
                    this.xamChart_PieChart.Series[0].DataPoints.Clear();
                    this.xamChart_PieChart.Tag = null;
                    this.itemsControl_Legend.ItemsSource = null;

                    if (dataPoints != null && dataPoints.Length > 0)
                    {
                        AgentDistribution[] list = AgentDistributionUtil.MergeAgentDistribution(dataPoints);

                        // The pool is sized by the merged entry count, and each slice takes the
                        // next color in order.
                        var colorPool = new AgentDistributionUtil.ColorPool(list.Length);

                        int total = list.Sum(item => item.Count);

                        foreach (var item in list)
                        {
                            var dp = new DataPoint();
                            // The label must stay "major.minor" with integer parts, because the
                            // click handler splits it at '.' and parses both halves. The label
                            // "0.0" is shown as the undetected-version text.
                            string version = string.Format("{0}.{1}", item.MajorVersion, item.MinorVersion);
                            dp.Label = version;
                            dp.Fill = colorPool.GetNext();
                            // Value is the slice's share of the total. For example, counts 30 and
                            // 10 give a total of 40, so the values are 0.75 and 0.25.
                            // ExtraParameters keeps the raw count for the legend and the drill-in
                            // title.
                            dp.Value = item.Count / (double)total;
                            dp.ExtraParameters = item.Count;
                            dp.ToolTip = string.Format(Resource.WPFDashboard.AgentDistribution_Legend_ToolTip, item.Count, AgentDistributionUtil.GetVersion(item));

                            this.xamChart_PieChart.Series[0].DataPoints.Add(dp);
                        }

                        // The merged array is kept in Tag so the CSV export writes the merged
                        // counts rather than reading the chart points.
                        this.xamChart_PieChart.Tag = list;

                        // One legend entry per data point, reusing its fill, tooltip and count,
                        // with the version text built from the label.
                        this.itemsControl_Legend.ItemsSource = from dp in this.xamChart_PieChart.Series[0].DataPoints
                                                               select new
                                                               {
                                                                   Color = dp.Fill,
                                                                   Text = string.Format(Resource.WPFDashboard.AgentDistribution_Legend_VersionDescription, dp.Label == "0.0" ? Resource.WPFDashboard.AgentDistributionReport_UndetectedVersion : dp.Label),
                                                                   ExtraParameters = dp.ExtraParameters,
                                                                   ToolTip = dp.ToolTip
                                                               };
                        DP.RemoveZeroPieChartDataPoints(this.xamChart_PieChart);
                    }
                }

                #region end progress
                // Runs on success and on failure, so the portlet's progress state is always
                // cleared.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
                #endregion end progress
            });

            // Captured here on the UI thread and passed to RunWorkerAsync, so DoWork never touches
            // dependency properties.
            AgentDistributionParams p = new AgentDistributionParams
            {
                AgentName = this.AgentName,
                NodeFilter = this.NodeFilter,
                BranchParameters = new BranchParameter[] { this.BranchParameter }
            };

            worker.RunWorkerAsync(p);
        }

        /// <summary>
        /// Carries the filters a query needs. UpdateView and the slice click each build one from
        /// the current state.
        /// </summary>
        public struct AgentDistributionParams
        {
            public string AgentName;
            public NodeFilter NodeFilter;
            public BranchParameter[] BranchParameters;
        }

        private void XamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click that hits anything other than a data point returns without changing the
            // explode state or the drill-in.
            HitTestArgs args = this.xamChart_PieChart.HitTest(e);

            DataPoint item = args.SelectedObject as DataPoint;
            if (item == null)
            {
                return;
            }

            // Clearing first keeps only the clicked slice exploded.
            this.Unexploded();
            item.ChartParameters.Add(ChartParameterType.DoExplode, true);

            // Without a Portlet parent the slice stays exploded but no drill-in opens.
            Portlet portlet = this.Parent as Portlet;
            if (portlet == null)
            {
                return;
            }

            if (portlet.PortletStatus != PortletStatus.Edit)
            {
                portlet.PortletStatus = PortletStatus.Restore;
            }

            // For example, a label of "5.2" gives major 5 and minor 2, and "0.0" is the undetected
            // version.
            string[] mv = item.Label.Split('.');
            int majorVersion = int.Parse(mv[0]);
            int minorVersion = int.Parse(mv[1]);

            AgentDistributionParams p;
            p.AgentName = this.AgentName;
            p.NodeFilter = this.NodeFilter;
            p.BranchParameters = new BranchParameter[] { this.BranchParameter };

            // The drill-in gets a fresh snapshot of the same filters the chart used, plus the
            // clicked version.
            AgentDistributionDrillin drillIn = new AgentDistributionDrillin(portlet, p, majorVersion, minorVersion);
            this.drillInControl_AgentDetail.Content = drillIn;
            this.drillInControl_AgentDetail.CloseButtonText = string.Format(Resource.WPFDashboard.AgentDistribution_Drillin_Title, item.Label == "0.0" ? Resource.WPFDashboard.AgentDistributionReport_UndetectedVersion : item.Label, item.ExtraParameters);
            this.drillInControl_AgentDetail.Visibility = Visibility.Visible;

            // Marks the click handled so it does not bubble to parent handlers.
            e.Handled = true;
        }

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Refresh();
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "CSV File|*.csv";
            sfd.DefaultExt = "csv";
            sfd.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report209_AgentDistributionReport);
            // The dialog is shown again after each failed open. A cancelled dialog ends the loop
            // without writing anything.
            while (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stream stream = null;
                try
                {
                    stream = sfd.OpenFile();
                    // The finally block still runs on this break, and the file is written there.
                    break;
                }
                catch (Exception exx)
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show(string.Format(Resource.WPFDashboard.SavaFile_ErrorMsg, sfd.FileName), Resource.WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Hand);

                    if (result == MessageBoxResult.OK)
                    {
                        // Retries under a new name. For example, "report.csv" becomes
                        // "report-copy.csv", and the dialog reopens with it.
                        sfd.FileName = sfd.FileName.Replace(".csv", "-copy.csv");
                    }
                    else
                    {
                        break;
                    }
                }
                finally
                {
                    // Writing happens only when OpenFile succeeded. The using disposes the stream;
                    // the StreamWriter is only flushed.
                    if (stream != null)
                    {
                        using (stream)
                        {
                            // The writer buffers text. Each section is flushed before the next so
                            // that output written straight to the stream by CSVGenerator.Save
                            // lands after it.
                            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);

                            // First line: report title with the current time in the culture's
                            // general "G" format.
                            string s1 = string.Format("{0} - {1}", Resource.WPFDashboard.AgentDistribution_Title, DateTime.Now.ToString("G"));
                            writer.WriteLine(CSVGenerator.EscapeToCSV(s1));

                            string s2 = string.Format("{0} {1}", Resource.WPFDashboard.AgentDistribution_AgentNameFilterLabel, (this.AgentName == "%" ? Resource.WPFDashboard.AgentDistribution_AllAgentName : this.AgentName));

                            string s3 = string.Format("{0} {1}", Resource.WPFDashboard.Branch, CentralModeUtil.GetBranchName(this.BranchParameter, false));
                            // Second line: branch, agent filter ("%" shown as all agents) and the
                            // node filter text.
                            writer.WriteLine(string.Format("{0},{1},{2}", CSVGenerator.EscapeToCSV(s3), CSVGenerator.EscapeToCSV(s2), Util.DashboardFilterUtil.GetNodeFilterString(this.NodeFilter)));

                            writer.Flush();

                            var data = this.xamChart_PieChart.Tag as AgentDistribution[];
                            if (data != null)
                            {
                                // A blank line, then a Version,Count header and one row per merged
                                // entry from the chart's Tag.
                                writer.WriteLine();

                                writer.Write(CSVGenerator.EscapeToCSV(Resource.WPFDashboard.Version));
                                writer.Write(",");
                                writer.Write(CSVGenerator.EscapeToCSV(Resource.WPFDashboard.Count));
                                writer.WriteLine();

                                foreach (var item in data)
                                {
                                    writer.Write(CSVGenerator.EscapeToCSV(AgentDistributionUtil.GetVersion(item)));
                                    writer.Write(",");
                                    writer.Write(CSVGenerator.EscapeToCSV(item.Count));
                                    writer.WriteLine();
                                }
                                writer.Flush();
                            }

                            // The drill-in section, with its title line and table, is written only
                            // while the drill-in is visible.
                            if (this.drillInControl_AgentDetail.IsVisible)
                            {
                                writer.WriteLine();
                                writer.WriteLine(CSVGenerator.EscapeToCSV(this.drillInControl_AgentDetail.CloseButtonText));
                                writer.Flush();

                                AgentDistributionDrillin drillInControl = this.drillInControl_AgentDetail.Content as AgentDistributionDrillin;
                                if (drillInControl != null)
                                {
                                    DataTable dt = new DataTable();
                                    // Copies the drill-in list view's rows into the table that is
                                    // then written directly to the stream.
                                    ListViewLinqUtil.GetDataTable(drillInControl.alterNativeRowColoredListView, ref dt);

                                    CSVGenerator.Save(stream, dt);
                                    writer.Flush();
                                }
                            }
                        }
                    }
                }
            }
        }

        private string CreateReport(bool isPrint, string tempGifName)
        {
            #region generate gif
            // Ensures a leading backslash. For example, "AgentDistribution.gif" becomes
            // "\AgentDistribution.gif", so appending it to RelativeTempPath forms the file path.
            if (!tempGifName.StartsWith("\\"))
                tempGifName = "\\" + tempGifName;


            // A legend taller than the default chart height would be clipped. The image then uses
            // the default width and the legend height plus 5.
            if (this.itemsControl_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
            {
                PrintUtil.SaveChartImageToFile(tempGifName,
                    this.grid_Summary,
                    this.border_Summary,
                    PrintUtil.DefaultChartWidth,
                    this.itemsControl_Legend.ActualHeight + 5);
            }
            else
            {
                PrintUtil.SaveChartImageToFile(tempGifName,
                    this.grid_Summary,
                    this.border_Summary);
            }

            #endregion generate gif

            AgentDistributionReportPrintTemplate p = new AgentDistributionReportPrintTemplate();
            p.Title = Resource.WPFDashboard.AgentDistribution_Title;
            p.Description = Resource.WPFDashboard.AgentDistribution_Description;
            p.AgentName = this.AgentName == "%" ? Resource.WPFDashboard.AgentDistribution_AllAgentName : this.AgentName;
            p.NodeFilter = this.NodeFilter;
            // isPrint is passed to ResolveUrl, so the image URL is resolved differently for
            // printing and for email.
            p.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint); ;
            p.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);

            // Drill-in details are added only while the drill-in is visible and holds an
            // AgentDistributionDrillin.
            if (this.drillInControl_AgentDetail.IsVisible)
            {
                AgentDistributionDrillin drillInControl = this.drillInControl_AgentDetail.Content as AgentDistributionDrillin;
                if (drillInControl != null)
                {
                    DataTable dt = new DataTable();
                    ListViewLinqUtil.GetDataTable(drillInControl.alterNativeRowColoredListView, ref dt);
                    p.VersionDescription = this.drillInControl_AgentDetail.CloseButtonText;
                    p.AgentDetails = dt;
                }
            }

            return p.ToString();
        }

        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string tempGifName = "\\AgentDistribution.gif";

            PrintUtil.Print(CreateReport(true, tempGifName));
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog emailDialog = new SendEmailDialog();
            emailDialog.Owner = Application.Current.MainWindow;
            emailDialog.DefaultMailSubject = Resource.WPFDashboard.AgentDistribution_Title;

            // The same temp image name is used as for printing. The image written by CreateReport
            // is attached from RelativeTempPath.
            string tempGifName = "\\AgentDistribution.gif";
            emailDialog.MailContent = CreateReport(false, tempGifName);
            emailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + tempGifName);

            emailDialog.ShowDialog();
        }

        /// <summary>
        /// Closing undoes what a slice click set up: hides the drill-in, clears the explode and
        /// returns the portlet to Maximize unless it is in Edit.
        /// </summary>
        private void drillInControl_AgentDetail_Closing(object sender, RoutedEventArgs e)
        {
            this.drillInControl_AgentDetail.Visibility = Visibility.Collapsed;
            this.rowDefinition_DrillInControl.Height = GridLength.Auto;
            this.Unexploded();

            Portlet portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Edit)
            {
                portlet.PortletStatus = PortletStatus.Maximize;
            }
        }

        private void drillInControl_AgentDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.drillInControl_AgentDetail.IsVisible)
            {
                // When shown, the chart and drill-in rows get equal star heights, so they split
                // the space in half.
                this.rowDefinition_DrillInControl.Height = this.rowDefinition_PieChart.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                // Collapsed content makes an Auto row take no height.
                this.rowDefinition_DrillInControl.Height = GridLength.Auto;
            }
        }

        private void ComboBox_AgentName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While ComboBox_AgentName_Initialized rebuilds the items the combo is disabled, so
            // clearing and refilling does not trigger refreshes.
            if (ComboBox_AgentName.IsInitialized && ComboBox_AgentName.IsEnabled)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Called at XAML initialization and again with null arguments after a branch change. Names
        /// are requested for the current branch with the default node filter, not the current one.
        /// </summary>
        private void ComboBox_AgentName_Initialized(object sender, EventArgs e)
        {
            try
            {
                // Disabled during the rebuild so the selection changes from Clear and Add are
                // ignored.
                this.ComboBox_AgentName.IsEnabled = false;
                this.ComboBox_AgentName.Items.Clear();

                AgentType types = ServiceManager.ASDB.GetAgentNameList(NodeFilter.DefaultValue, new BranchParameter[] { this.BranchParameter });

                string[] agentNames = AgentDistributionUtil.AgentTypesToStrings(types);

                List<string> sagentNames = new List<string>(agentNames);
                sagentNames.Sort();

                // The "All" entry always comes first, followed by the sorted agent names, and its
                // "%" tag matches the AgentName default.
                ComboBoxItem ALLItem = new ComboBoxItem();
                ALLItem.Content = Resource.WPFDashboard.AgentDistribution_AllAgentName;
                ALLItem.Tag = "%";
                this.ComboBox_AgentName.Items.Add(ALLItem);

                foreach (string s in sagentNames)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = s;
                    item.Tag = s;
                    this.ComboBox_AgentName.Items.Add(item);
                }

                this.ComboBox_AgentName.IsEnabled = true;
                // Selecting after re-enabling raises one SelectionChanged that passes the guard
                // and refreshes with all agents.
                this.ComboBox_AgentName.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                // On failure the error is logged and the combo stays disabled with whatever items
                // were added so far.
                ExceptionLogger.LogException(exception);
            }
        }

        #region interface IPortlet member
        /// <summary>
        /// Before the first load this does nothing. The initial query comes from This_Loaded.
        /// </summary>
        public void Refresh()
        {
            if (this.IsLoaded == true)
            {
                this.UpdateView();
            }
        }
        #endregion

        #region implement IDashboardFilter
        /// <summary>
        /// While true, UpdateView returns at once, so filter changes made in that time start no
        /// queries.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }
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
        /// Passes the state to the group box. Any refresh comes from the SelectedGroupChanged
        /// handler wired in the constructor, if the group box raises it.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion
    }
}
