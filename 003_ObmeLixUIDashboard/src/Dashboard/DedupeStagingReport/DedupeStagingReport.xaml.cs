/*
 * Shows a dashboard portlet that charts raw and compressed data sizes for each media device type
 * and lets the user drill into one type. UpdateView reads the date range, node filter and branch
 * on the UI thread. It then queries the service on a BackgroundWorker, sums the results per device
 * type for DedupeStagingChartDrawer, and keeps the raw result array in the chart's Tag. Clicking a
 * column opens a DedupeStagingDrillin in the drill-in panel, and CSV export, print and email read
 * both that Tag and the panel. The filter boxes, the branch combo box, the date box and refresh
 * all lead to UpdateView, which IsUpdateViewDisabled can suppress while groups reload.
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
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Data;
using System.ComponentModel;

using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;


namespace ObmeLix.UI.Dashboard.Dashboard.DedupeStagingReport
{
    /// <summary>
    /// DedupeStagingReport.xaml 的交互逻辑
    /// </summary>
    public partial class DedupeStagingReport : UserControl, IPortlet, IDashboardFilter
    {
        #region Fields

        // Patterns used to configure the DedupeStagingReport
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(DedupeStagingReport), new PropertyMetadata(7));
        /// <summary>
        /// An empty string is the default pattern; the value is read through NodeNamePattern and
        /// passed on inside NodeFilter.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(DedupeStagingReport), new PropertyMetadata(""));
        /// <summary>
        /// The default tier is -1; the value reaches the query and the export only through
        /// NodeFilter.Tier.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register("NodeTier", typeof(int), typeof(DedupeStagingReport), new PropertyMetadata(-1));
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(BranchNavigation.UIBranchParameter), typeof(DedupeStagingReport), new PropertyMetadata(BranchNavigation.UIBranchParameter.DefaultValue));       
        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof (bool), typeof (DedupeStagingReport), new PropertyMetadata (default (bool)));
        /// <summary>
        /// No change callback is registered, so setting this property by itself does not refresh
        /// the view; the group actually queried comes from
        /// NodeGroupBox_NodeGroupFilter.GroupFilter.
        /// </summary>
        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof (string), typeof (DedupeStagingReport), new PropertyMetadata ((PropertyChangedCallback) null));

        /// <summary>
        /// A single drawer is shared by every refresh; its LegendItemsSource is bound once to the
        /// pie legend in This_Initialized, and each Draw call reuses it.
        /// </summary>
        private DedupeStagingChartDrawer _drawer = new DedupeStagingChartDrawer();

        /// <summary>
        /// The leading backslash lets the name be appended directly to PrintUtil.RelativeTempPath;
        /// print and email both write to the same temp file, so each overwrites the previous image.
        /// </summary>
        private const string _SummaryImageFileName = "\\DedupeStagingSummary.gif";
        private const string _DetailImageFileName = "\\DedupeStagingDetail.gif";

        /// <summary>
        /// Guards This_Loaded so the initial query runs on the first Loaded event only and not each
        /// time the control is loaded again.
        /// </summary>
        private bool _isFirstTimeLoaded = true;

        #endregion


        #region Constructor

        public DedupeStagingReport()
        {
            InitializeComponent();

            // Each filter change triggers a new query. Events raised during InitializeComponent do
            // nothing, because UpdateView returns while IsInitialized is still false.
            nodeNamePatternBox_NodeNamePattern.PatternChanged += (sender, e) => UpdateView();
            nodeTierBox_NodeTier.ValueChanged += (sender, e) => UpdateView();
            NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => UpdateView ();
        }
        
        #endregion


        #region IDashboardFilter
        /// <summary>
        /// While true, UpdateView returns at once; ComboBox_Branch_SelectionChanged sets it around
        /// LoadGroups so group events do not start extra queries.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }

        public IEnumerable<string> AllNodeGroups
        {
            get { return NodeGroupBox_NodeGroupFilter.Groups; }
            set { NodeGroupBox_NodeGroupFilter.Groups = value; }
        }
        
        /// <summary>
        /// Forwards straight to the group box; whether this refreshes the view depends on the box
        /// raising SelectedGroupChanged, which calls UpdateView.
        /// </summary>
        public void SetNodeGroupFilter ( bool isEnable, string group )
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter ( isEnable, group );
        }


        [PreferenceAttribute]
        public bool IsGroupFilterEnabled
        {
            get { return (bool) GetValue ( IsGroupFilterEnabledProperty ); }
            set { SetValue ( IsGroupFilterEnabledProperty, value ); }
        }

        [PreferenceAttribute]
        public string SelectedNodeGroup
        {
            get { return (string) GetValue ( SelectedNodeGroupProperty ); }
            set { SetValue ( SelectedNodeGroupProperty, value ); }
        }

        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }


        [PreferenceAttribute]
        public string NodeNamePattern
        {
            get { return (string)GetValue(NodeNamePatternProperty); }
            set { SetValue(NodeNamePatternProperty, value); }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }

        [PreferenceAttribute]
        public BranchNavigation.UIBranchParameter BranchParameter
        {
            get { return (BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty); }
            // Unlike the other properties, the setter does not call SetValue; it passes the value
            // with ComboBox_Branch to CentralModeUtil.SetBranchParameter. The getter reads the
            // dependency property.
            set
            {
                Util.CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// A new NodeFilter is built on each read from the current group box state and the pattern
        /// and tier properties. UpdateView reads it on the UI thread and captures that copy for the
        /// worker.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = NodeNamePattern,
                    Tier = NodeTier
                };
            }
        }
        #endregion

        #region Event handlers

        // Invoked when the control is initialized.
        private void This_Initialized(object sender, EventArgs e)
        {
            // Preferences are initialised before the groups load, so LoadGroups uses the
            // BranchParameter in effect after initialisation.
            PreferUtil.InitPreference(this);
            NodeGroupBox_NodeGroupFilter.LoadGroups(BranchParameter);
            // The handler runs on every Save raised by the shared preference manager and writes
            // this control's preference-tagged properties.
            PreferenceManager.getInstance().Save += (s, ee) => { PreferUtil.SavePreference(this); };

            //scrollViewer_Portal
            MultiBinding mb = new MultiBinding();
            // grid_Content's width is recomputed by MultiWidthConverter whenever the scroll
            // viewer's or the toolbar's ActualWidth changes; the toolbar element is also passed as
            // the converter parameter.
            mb.Converter = new Converter.MultiWidthConverter();
            mb.ConverterParameter = grid_ToolBar;
            mb.Bindings.Add(new Binding()
            {
                ElementName = "scrollViewer_Portal",
                Path = new System.Windows.PropertyPath("ActualWidth")
            });
            mb.Bindings.Add(new Binding()
            {
                ElementName = "grid_ToolBar",
                Path = new System.Windows.PropertyPath("ActualWidth")
            });
            grid_Content.SetBinding(FrameworkElement.WidthProperty, mb);

            itemsControl_PieChartLegend.ItemsSource = _drawer.LegendItemsSource;            
        }

        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CSVExporter exporter = new CSVExporter();
            exporter.FileName = DefaultCSVNames.Report211_DataDistributionOnMediaReport;
            exporter.Title = WPFDashboard.DedupeStagingReport_Title;
            exporter.Filters.Add(DashboardFilterUtil.GetBranchNameString(BranchParameter.Name));
            exporter.Filters.Add(DashboardFilterUtil.GetLastDaysString(DateRange));
            exporter.Filters.AddRange(DashboardFilterUtil.GetNodeFilters(NodeFilter));


            // The chart Tag holds the last result array set by UpdateView. Before the first
            // successful query, or when the result was not an array, this is null and only the
            // filter lines are exported.
            DataDistributionOnMedia[] drawInfo = xamChart_StackColumnChart.Tag as DataDistributionOnMedia[];
            if ( drawInfo != null )
            {
                exporter.AddRow(WPFDashboard.DedupeStaging_DeviceType, WPFDashboard.DedupeStaging_CompressedGB, WPFDashboard.DedupeStaging_RawGB);
                foreach ( DataDistributionOnMedia result in drawInfo )
                {
                    // A zero compressed size with a nonzero raw size is reported as the raw size,
                    // as in the chart: raw 2048 KB with compressed 0 exports 2048 for both
                    // columns.
                    var compress = result.CompressedInKB == 0 && result.RawInKB != 0 ? result.RawInKB : result.CompressedInKB;
                    exporter.AddRow(
                        DataDistributionUtil.DeviceTypeToString ( result.DeviceType ),
                        DedupeStatusUtil.BackupSizeInKBToString ( compress ),
                        DedupeStatusUtil.BackupSizeInKBToString ( result.RawInKB )
                    );
                }
            }


            // Drill-in data is appended only while the panel is visible: a blank row, the device
            // type line, the server table, and then the selected server's device table if a server
            // is selected.
            if ( drillInControl_Detail.IsVisible )
            {
                DedupeStagingDrillin detail = drillInControl_Detail.Content as DedupeStagingDrillin;
                if ( detail != null )
                {
                    exporter.AddRow ();
                    exporter.AddRow ( string.Format ( WPFDashboard.DedupeStaging_DrillinDeviceType, DataDistributionUtil.DeviceTypeToString ( detail.DeviceType ) ) );
                    exporter.AddRow ( WPFDashboard.CSV_ServerNameList );
                    DataTable table = SimpleListViewUtil.GetDataTable(detail.ListView_ServerNames);
                    exporter.AddTable(table);

                    if ( detail.SelectedItem != null )
                    {
                        exporter.AddRow ();
                        exporter.AddRow ( string.Format ( @"{0} {1}", WPFDashboard.Branch, detail.SelectedItem.BranchName ) );
                        exporter.AddRow ( string.Format ( @"{0} {1}", WPFDashboard.Label_ServerName, detail.SelectedItem.NodeName ) );

                        DataTable detailTable = SimpleListViewUtil.GetDataTable(detail.ListView_Devices);
                        exporter.AddTable(detailTable);
                    }
                }                
            }

            // The CSV is written only after every row has been added, so all rows must be added
            // before this call.
            exporter.Save();
        }

        private string CreateReport(bool isPrint, string tempSummaryGifName, string tempDrillinGifName, out bool hasDrillInImage)
        {
            // The summary image is written to the temp file first so that the URL in the template
            // points at the current chart.
            PrintUtil.SaveChartImageToFile(tempSummaryGifName, grid_Summary, border_Summary);
            DedupeStagingPrintTemplate printTemplate = new DedupeStagingPrintTemplate
            {
                Title = WPFDashboard.DedupeStagingReport_Title,
                Description = WPFDashboard.DedupeStagingReport_Description,
                DateRange = DateRange,
                NodeFilter = NodeFilter,
                SummaryImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempSummaryGifName, isPrint),
                BranchName = CentralModeUtil.GetBranchName(BranchParameter)
            };

            // The out flag starts false on every call; the email handler attaches the detail image
            // only when it is true.
            hasDrillInImage = false;
            if ( drillInControl_Detail.IsVisible )
            {
                DedupeStagingDrillin detail = drillInControl_Detail.Content as DedupeStagingDrillin;
                if ( detail != null )
                {
                    printTemplate.DeviceType = string.Format ( WPFDashboard.DedupeStaging_DrillinDeviceType, DataDistributionUtil.DeviceTypeToString ( detail.DeviceType ) );	
                    printTemplate.Servers = SimpleListViewUtil.GetDataTable ( detail.ListView_ServerNames );
                    printTemplate.SelectedItem = detail.SelectedItem;
                    printTemplate.DeviceDetails = SimpleListViewUtil.GetDataTable ( detail.ListView_Devices );
                }
            }

            // The caller gets the filled template as a string and either prints it or uses it as
            // the mail body.
            return printTemplate.ToString();
        }

        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool hasDrillInImage;
            PrintUtil.Print(CreateReport(true, _SummaryImageFileName, _DetailImageFileName, out hasDrillInImage));
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool hasDrillInImage;
            Collaboration.Mail.SendEmailDialog sendEmailDialog = new Collaboration.Mail.SendEmailDialog();
            sendEmailDialog.Owner = Application.Current.MainWindow;
            sendEmailDialog.DefaultMailSubject = WPFDashboard.DedupeStagingReport_Title;
            // CreateReport must run before the attachments are added, because it writes the
            // summary image file that is attached next.
            sendEmailDialog.MailContent = CreateReport(false, _SummaryImageFileName, _DetailImageFileName, out hasDrillInImage);
            sendEmailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + _SummaryImageFileName);
            if ( hasDrillInImage )
            {
                sendEmailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + _DetailImageFileName);
            }
            
            sendEmailDialog.ShowDialog();
        }

        /// <summary>
        /// Runs the same query as a filter change, using the current date range, node filter and
        /// branch.
        /// </summary>
        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Each text change in the date box starts a new query.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        // Handles the closing of the drilled in report.
        private void drillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            drillInControl_Detail.Visibility = Visibility.Collapsed;
            // Returning the drill-in row to Auto lets the collapsed panel give its space back to
            // the summary chart.
            rowDefinition_DrillIn.Height = GridLength.Auto;

            // Removes the first AddText parameter from each data point; the break right after
            // Remove stops enumerating the modified collection.
            foreach ( var ser in xamChart_StackColumnChart.Series )
            {
                foreach ( var point in ser.DataPoints )
                {
                    foreach ( ChartParameter parameter in point.ChartParameters )
                    {
                        if ( parameter.Type == ChartParameterType.AddText )
                        {
                            point.ChartParameters.Remove ( parameter );
                            break;
                        }
                    }
                }
            }

            Portlet portlet = this.Parent as Portlet;
            // A maximized portlet stays maximized; any other state is set back to Normal, undoing
            // the Minimzed state set on drill-in.
            if ( portlet.PortletStatus != PortletStatus.Maximized )
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if ( _isFirstTimeLoaded )
            {
                UpdateView ();
                _isFirstTimeLoaded = false;
            }
        }

        #endregion

        #region Methods

        //Loads the summary report.
        private void UpdateView()
        {
            // This check stops queries during construction and during group reloads in
            // ComboBox_Branch_SelectionChanged.
            if ( !IsInitialized || IsUpdateViewDisabled )
                return;

            // Any open drill-in is closed first, because it was built for the old filters. Unlike
            // the close handler, this path does not restore the portlet status.
            if ( drillInControl_Detail.IsVisible )
            {
                // Close the Drill-in report. 
                drillInControl_Detail.Visibility = Visibility.Collapsed;
                rowDefinition_DrillIn.Height = GridLength.Auto;

                foreach ( var ser in xamChart_StackColumnChart.Series )
                {
                    foreach ( var point in ser.DataPoints )
                    {
                        foreach ( ChartParameter parameter in point.ChartParameters )
                        {
                            if ( parameter.Type == ChartParameterType.AddText )
                            {
                                point.ChartParameters.Remove ( parameter );
                                break;
                            }
                        }
                    }
                }
            }

            BackgroundWorker bw = new BackgroundWorker ();
            // Dependency properties can only be read on the UI thread, so the date range, filter
            // and branch are captured here, before the worker starts.
            int days = DateRange;
            NodeFilter filter = NodeFilter;
            BranchParameter[] bp = new BranchParameter[] { BranchParameter };

            bw.DoWork += ( sender, e ) =>
            {
                // The worker runs off the UI thread, so the busy flag on the parent portlet is set
                // through the Dispatcher.
                Dispatcher.Invoke (DispatcherPriority.Normal, (Action)(()=>
                {
                    Portlet portlet = this.Parent as Portlet;
                    if(portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                    
                }));

                // The call is made on the worker thread; any exception it throws reaches
                // RunWorkerCompleted as e.Error.
                e.Result = ServiceManager.ASDB.DataDistribution_QueryDataDistributionOnMediaStatus ( days, filter, bp );
            };
            bw.RunWorkerCompleted += ( sender, e ) =>
            {
                // On error or cancellation the chart and its Tag keep their previous contents, and
                // only the busy flag is cleared.
                if ( e.Error == null && !e.Cancelled )
                {
                    DataDistributionOnMedia[] results = e.Result as DataDistributionOnMedia[];

                    if ( results != null )
                    {
                        List<CommonDataDistribution> drawInfo = new List<CommonDataDistribution> ();
                        // The chart always gets one entry for each of these four device types in
                        // this order, even when the query returned no rows for a type; its sums
                        // are then 0.
                        foreach ( DeviceTypeOnMedia dt in new[]
                        {
                            DeviceTypeOnMedia.Dedupe, DeviceTypeOnMedia.Disk, DeviceTypeOnMedia.RPS, DeviceTypeOnMedia.FileSystem
                        } )
                        {
                            // The Where lambdas capture this local; Sum runs them at once, inside
                            // each iteration.
                            DeviceTypeOnMedia deviceType = dt;
                            CommonDataDistribution r = new CommonDataDistribution ();
                            r.Label = DataDistributionUtil.DeviceTypeToString ( deviceType );
                            r.RawInKB = results.Where ( result => result.DeviceType == deviceType ).Select ( result => result.RawInKB ).Sum ();
                            r.CompressedInKB = results.Where ( result => result.DeviceType == deviceType ).Select ( result => result.CompressedInKB ).Sum ();
                            // A zero compressed total with a nonzero raw total is shown as the raw
                            // total. For example, raw 500 and compressed 0 draw 500 for both.
                            if ( r.CompressedInKB == 0 && r.RawInKB != 0 )
                            {
                                r.CompressedInKB = r.RawInKB;
                            }
                            drawInfo.Add ( r );
                        }
                        // Series_MouseLeftButtonDown is passed in as the click handler for the
                        // drawn series, which is how a column opens the drill-in.
                        _drawer.Draw ( xamChart_StackColumnChart, drawInfo, Series_MouseLeftButtonDown );
                    }

                    // Tag is set even when results is null, so a later CSV export writes no data
                    // rows.
                    xamChart_StackColumnChart.Tag = results;
                }

                // The busy flag is cleared on success and on failure alike; this handler runs on
                // the UI thread, where RunWorkerAsync was called.
                Portlet portlet = this.Parent as Portlet;
                if ( portlet != null )
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };

            bw.RunWorkerAsync ();
        }

        // Sets up the drawing of the drilled in report.
        private void Series_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            drillInControl_Detail.Visibility = Visibility.Visible;

            // Star heights of 1 on both rows split the space evenly between summary and drill-in.
            rowDefinition_DrillIn.Height = new System.Windows.GridLength(1, GridUnitType.Star);
            rowDefinition_Summary.Height = new System.Windows.GridLength(1, GridUnitType.Star);

            Portlet portlet = this.Parent as Portlet;
            if ( portlet.PortletStatus != PortletStatus.Maximized )
            {
                portlet.PortletStatus = PortletStatus.Minimzed;
            }

            // The clicked data point is looked up by hit test; its Label is the device-type string
            // that UpdateView gave the column.
            HitTestArgs args = xamChart_StackColumnChart.HitTest ( e );
            DataPoint point = args.SelectedObject as DataPoint;
            if ( point == null ) return;

            Portlet parent = this.Parent as Portlet;
            if ( parent == null ) return;
            if ( parent.PortletStatus != PortletStatus.Maximized )
            {
                parent.PortletStatus = PortletStatus.Minimzed;
            }

            // A label that does not map to a device type falls back to FileSystemDevice.
            DeviceTypeOnMedia deviceType = DataDistributionUtil.DeviceTypeFromString ( point.Label, DeviceTypeOnMedia.FileSystemDevice );

            // The drill-in gets the current date range, filter and branch; it is not rebuilt when
            // they change, which is why UpdateView closes it.
            DedupeStagingDrillin detailReport = new DedupeStagingDrillin(parent, DateRange, NodeFilter, new BranchParameter[] {BranchParameter}, deviceType);
            drillInControl_Detail.Content = detailReport;
            drillInControl_Detail.CloseButtonText = string.Format ( WPFDashboard.DedupeStaging_DrillinDeviceType, point.Label );
            drillInControl_Detail.Visibility = Visibility.Visible;
            // Marking the event handled stops it from bubbling further after the drill-in has
            // opened.
            e.Handled = true;
        }

        void IPortlet.Refresh()
        {
            this.UpdateView();
        }

        private void ComboBox_Branch_SelectionChanged ( object sender, SelectionChangedEventArgs e )
        {
            // IsEnabled is false while
            // BranchNavigationEventDispatcher_BrachParameterSelectionChagned swaps the items, so
            // selection changes caused by that swap are ignored here.
            if ( IsLoaded && ComboBox_Branch.IsEnabled == true )
            {
                // Reloading groups can raise SelectedGroupChanged, which calls UpdateView.
                // Suppressing it here leaves a single query at the end, run with the reloaded
                // groups.
                IsUpdateViewDisabled = true;
                NodeGroupBox_NodeGroupFilter.LoadGroups( BranchParameter );
                IsUpdateViewDisabled = false;

                UpdateView();
            }
        }

        private void ComboBox_Branch_Initialized ( object sender, EventArgs e )
        {
            // Subscribes only while the control is loaded; the lambda gives the dispatcher access
            // to the combo box's current ItemsSource.
            BranchNavigation.BranchNavigationEventDispatcher.SubscribeWhileLoaded ( this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource );
            // Applies the dispatcher's current branch list at once, so the combo box is filled
            // before any branch event arrives.
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned ( BranchNavigation.BranchNavigationEventDispatcher.branchParameters );
        }

        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned ( BranchNavigation.UIBranchParameter[] branchParameters )
        {
            // A null list leaves the current items and selection as they are.
            if ( branchParameters == null )
                return;
            
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            // Selecting index 0 after IsEnabled is true again lets SelectionChanged reload groups
            // and query, if the selection actually changed and the control is loaded.
            ComboBox_Branch.SelectedIndex = 0;
        }
        #endregion

    }
}
