/*
 * Reports, for each kind of server application, how many client nodes are protected, have not been
 * backed up within NotBackupDays days, or have no agent. It shows these counts either as a
 * multi-series column chart with a drill-in detail pane or as a separate table view, and ChartType
 * decides which: Column means chart, Line means table. The branch combo box, node group box, name
 * pattern, tier and days all feed UpdateView, which fetches statistics on a BackgroundWorker and
 * then rebuilds the legend list and a DataTable bound to the four chart series. Clicking a column
 * records the application kind and status, builds a new detail report inside the drill-in control
 * and docks the host portlet. CSV export, e-mail and print all read the same current view state.
 * IsUpdateViewDisabled is a shared flag that stops UpdateView from running while groups reload or
 * while a fetch is in flight.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Converter;
using System.Windows.Threading;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using System.ComponentModel;
using ObmeLix.UI.Dashboard.Common.Controls;
using System.IO;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ChartType = Infragistics.Windows.Chart.ChartType;

namespace ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport
{
    /// <summary>
    /// Interaction logic for SoftwareInstalledOnClientNodeReport.xaml
    /// </summary>
    public partial class SoftwareInstalledOnClientNodeReport : UserControl, INotifyPropertyChanged, UIControl.IPortlet, UIControl.IDashboardFilter
    {
        #region Property

        /// <summary>
        /// Serves as the view-mode switch as well as the chart type. Column (the default) selects
        /// the chart view, and Line, set by the table radio button, selects the table view.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty
            = DependencyProperty.Register("ChartType", typeof(ChartType), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(ChartType.Column));

        /// <summary>
        /// Defaults to 7. The value goes to the statistics service, the detail and table reports,
        /// the CSV header and the printed report data.
        /// </summary>
        public static readonly DependencyProperty NotBackupDaysProperty
            = DependencyProperty.Register("NotBackupDays", typeof(int), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(7));

        /// <summary>
        /// Defaults to an empty pattern. It is read into NodeFilter.NamePattern each time
        /// NodeFilter is built.
        /// </summary>
        public static readonly DependencyProperty NodeNamePatternProperty
            = DependencyProperty.Register("NodeNamePattern", typeof(string), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Defaults to -1. It is copied into NodeFilter.Tier each time NodeFilter is built.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty
            = DependencyProperty.Register("NodeTier", typeof(int), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(-1));

        /// <summary>
        /// Branch View Parameter
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty
            = DependencyProperty.Register("BranchParameter", typeof(UIBranchParameter),
                typeof(SoftwareInstalledOnClientNodeReport), new PropertyMetadata(UIBranchParameter.DefaultValue));

        /// <summary>
        /// Saved and restored as a preference through IsGroupFilterEnabledProperty, which defaults
        /// to false.
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.Preference]
        public bool IsGroupFilterEnabled
        {
            get { return (bool)this.GetValue(SoftwareInstalledOnClientNodeReport.IsGroupFilterEnabledProperty); }
            set { this.SetValue(SoftwareInstalledOnClientNodeReport.IsGroupFilterEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsGroupFilterEnabledProperty
                = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(false));

        
        /// <summary>
        /// Saved and restored as a preference through SelectedNodeGroupProperty, which defaults to
        /// null.
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.Preference]
        public string SelectedNodeGroup
        {
            get { return (string)this.GetValue(SoftwareInstalledOnClientNodeReport.SelectedNodeGroupProperty); }
            set { this.SetValue(SoftwareInstalledOnClientNodeReport.SelectedNodeGroupProperty, value); }
        }
        public static readonly DependencyProperty SelectedNodeGroupProperty
                = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(SoftwareInstalledOnClientNodeReport),
                new PropertyMetadata(null));
        
        /// <summary>
        /// Holds no state of its own: both accessors pass straight through to the node group box's
        /// Groups.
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
        /// Forwards to the node group box, which owns the filter that NodeFilter later reads back
        /// as GroupFilter.
        /// </summary>
        public void SetNodeGroupFilter(bool isEnable, string group)
        {
            NodeGroupBox_NodeGroupFilter.SetGroupFilter(isEnable, group);
        }

        #endregion

        /// <summary>
        /// Detail report currently hosted in the drill-in control. It is null until the first
        /// column click, is replaced by each RefreshSubWin call, and is read by CSV export and
        /// CreateReport.
        /// </summary>
        private SoftwareInstalledOnClientNodeDetailReport subWin;
        /// <summary>
        /// Lets the view setup in UserControl_Loaded run only once, since Loaded can fire again.
        /// Only the chart branch clears it, so in table mode every Loaded calls UpdateTableView
        /// again.
        /// </summary>
        private bool isLoadedFirstTime = true;


        /// <summary>
        /// Application kind of the last clicked column, passed to the detail report as AppType. A
        /// click whose label matches no known application leaves the previous value in place.
        /// </summary>
        private SoftwareCategory atype = SoftwareCategory.SQLServer;
        /// <summary>
        /// Status of the series that was last clicked (protected, not backed up, or no agent),
        /// passed to the detail report as StatisticType.
        /// </summary>
        private SoftwareStatisticType appStatisticTypeClicked = SoftwareStatisticType.Protected;

        /// <summary>
        /// Data point that currently carries a highlight Marker. RemoveStackBack clears its marker
        /// before another point is marked or the drill-in pane is hidden.
        /// </summary>
        private DataPoint markedDP;
        /// <summary>
        /// Table-view control. UpdateTableView creates it on first use and adds it to grid_Table,
        /// and it is kept and reused after that.
        /// </summary>
        private SoftwareInstalledOnClientNodeTableReport softwareInstallationDetailsTable;

        /// <summary>
        /// The table filter defaults are set before InitializeComponent, so saved preferences
        /// loaded later in the Initialized handler can overwrite them. The three subscriptions
        /// route pattern, tier and group changes into a refresh.
        /// </summary>
        public SoftwareInstalledOnClientNodeReport()
        {
            this.InitializeTableViewDefaultPreference();
            this.InitializeComponent();
            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += this.nodeNamePatternBox_NodeNamePattern_PatternChanged;
            this.nodeTierBox_NodeTier.ValueChanged += this.nodeTierBox_NodeTier_ValueChanged;
            // A group change calls UpdateView directly. UpdateView itself turns to the table path
            // when ChartType is Line and returns early while IsUpdateViewDisabled is set.
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => UpdateView();
        }

        /// <summary>
        /// Copies saved values onto the Preference-marked properties, then loads node groups for
        /// the restored branch. It also hooks the preference manager's Save event, so this
        /// control's preferences are written each time that event is raised.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            ObmeLix.UI.Dashboard.Util.PreferUtil.InitPreference(this);
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            ObmeLix.UI.Dashboard.Util.PreferenceManager.getInstance().Save += (s, ee) =>
            {
                ObmeLix.UI.Dashboard.Util.PreferUtil.SavePreference(this);
            };

        }
        /// <summary>
        /// On the first load, shows the view that ChartType selects and starts a data load. On
        /// every load, it keeps the host portlet docked while the drill-in pane is open.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            if (isLoadedFirstTime)
            {
                if (ChartType == ChartType.Column)
                {
                    grid_softInstChart.Visibility = Visibility.Visible;
                    grid_Table.Visibility = Visibility.Collapsed;
                    // UpdateView runs before the width binding and the legend are set up. The
                    // fetch is asynchronous, so the chart is filled only after this handler
                    // returns.
                    UpdateView();
                    isLoadedFirstTime = false;

                    // Sizes grid_Chart from the portal scroll viewer's width and the toolbar's
                    // width through MultiWidthConverter, with the toolbar passed as the parameter.
                    // The width is recomputed whenever either ActualWidth changes.
                    MultiBinding mb = new MultiBinding();
                    mb.Converter = new MultiWidthConverter();
                    mb.ConverterParameter = this.Grid_ToolBar;

                    Binding panelWidth = new Binding("ActualWidth");
                    panelWidth.Source = this.ScrollViewer_Portal;

                    mb.Bindings.Add(panelWidth);
                    Binding gridWidth = new Binding("ActualWidth");
                    gridWidth.Source = this.Grid_ToolBar;
                    mb.Bindings.Add(gridWidth);
                    this.grid_Chart.SetBinding(Grid.WidthProperty, mb);
                    // Fills the fixed color key. This happens only on the first chart-mode load.
                    SetupLegend();
                }
                else
                {
                    grid_softInstChart.Visibility = Visibility.Collapsed;
                    RemoveStackBack();
                    DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
                    UpdateTableView();
                }
            }

            // Only a Portlet parent is handled here. A portlet that is not maximized is docked
            // again if the drill-in pane is still visible, for example after the control has been
            // re-parented.
            if (this.Parent is UIControl.Portlet)
            {
                UIControl.Portlet parent = this.Parent as UIControl.Portlet;
                if (null != this.DrillInControl_SoftInstallationDetail && this.DrillInControl_SoftInstallationDetail.IsVisible
                    && parent.PortletStatus != UIControl.PortletStatus.Maximized)
                {
                    parent.PortletStatus = UIControl.PortletStatus.Docked;
                }
            }
        }

        #region Public Property

        /// <summary>
        /// Setting through this property raises PropertyChanged in addition to storing the
        /// dependency value. A value set on NotBackupDaysProperty directly, such as through a
        /// binding, does not pass through this setter. ChartType, NodeNamePattern and NodeTier
        /// follow the same pattern.
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.Preference]
        public int NotBackupDays
        {
            get { return (int)this.GetValue(SoftwareInstalledOnClientNodeReport.NotBackupDaysProperty); }
            set
            {
                this.SetValue(SoftwareInstalledOnClientNodeReport.NotBackupDaysProperty, value);
                OnPropertyChanged("NotBackupDays");
            }
        }

        /// <summary>
        /// The setter never writes BranchParameterProperty itself. It hands the value to
        /// CentralModeUtil.SetBranchParameter together with the branch combo box, while the getter
        /// reads the dependency property.
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.Preference]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)this.GetValue(SoftwareInstalledOnClientNodeReport.BranchParameterProperty); }
            set { ObmeLix.UI.Dashboard.Util.CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value); }
        }

        [ObmeLix.UI.Dashboard.Util.Preference]
        public ChartType ChartType
        {
            get { return (ChartType)this.GetValue(SoftwareInstalledOnClientNodeReport.ChartTypeProperty); }
            set
            {
                this.SetValue(SoftwareInstalledOnClientNodeReport.ChartTypeProperty, value);
                OnPropertyChanged("ChartType");
            }
        }

        [ObmeLix.UI.Dashboard.Util.Preference]
        public string NodeNamePattern
        {
            get { return (string)this.GetValue(SoftwareInstalledOnClientNodeReport.NodeNamePatternProperty); }
            set
            {
                this.SetValue(SoftwareInstalledOnClientNodeReport.NodeNamePatternProperty, value);
                OnPropertyChanged("NodeNamePattern");
            }
        }

        [ObmeLix.UI.Dashboard.Util.Preference]
        public int NodeTier
        {
            get { return (int)this.GetValue(SoftwareInstalledOnClientNodeReport.NodeTierProperty); }
            set
            {
                this.SetValue(SoftwareInstalledOnClientNodeReport.NodeTierProperty, value);
                OnPropertyChanged("NodeTier");
            }
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe that lands
        /// between the check and the call cannot make the invoke fail.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler host = this.PropertyChanged;
            if (null != host)
                host.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Drilldown Table Filter
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.PreferenceAttribute]
        public int FilterShowApp
        {
            // The four Filter* properties keep the table view's filter state on this control,
            // where the preference system saves it. They exist even before any table view is
            // created, and CreateTableView copies them into the table and tracks its changes
            // afterwards.
            get;
            set;
        }

        /// <summary>
        /// Drilldown Table Filter
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.PreferenceAttribute]
        public int FilterShowAppType
        {
            get;
            set;
        }

        /// <summary>
        /// Drilldown Table Filter
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.PreferenceAttribute]
        public bool FilterShowHistory
        {
            get;
            set;
        }

        /// <summary>
        /// Drilldown Table Filter
        /// </summary>
        [ObmeLix.UI.Dashboard.Util.PreferenceAttribute]
        public bool FilterShowProtected
        {
            get;
            set;
        }

        /// <summary>
        /// Initialization the default preference
        /// </summary>
        private void InitializeTableViewDefaultPreference()
        {
            // Starts each mirror at the default registered on the table report's dependency
            // property, so a new install begins with the same filters that a new table would have.
            // The casts require those properties to be registered as int and bool.
            this.FilterShowApp = (int)SoftwareInstalledOnClientNodeTableReport.FilterShowAppProperty.DefaultMetadata.DefaultValue;
            this.FilterShowAppType = (int)SoftwareInstalledOnClientNodeTableReport.FilterShowAppTypeProperty.DefaultMetadata.DefaultValue;
            this.FilterShowHistory = (bool)SoftwareInstalledOnClientNodeTableReport.FilterShowHistoryProperty.DefaultMetadata.DefaultValue;
            this.FilterShowProtected = (bool)SoftwareInstalledOnClientNodeTableReport.FilterShowProtectedProperty.DefaultMetadata.DefaultValue;
        }

        /// <summary>
        /// Create table view, used when "Table View" is selected
        /// </summary>
        private void CreateTableView()
        {
            // The parent is passed with an as-cast, so the table receives null when this control
            // is not hosted directly in a Portlet.
            this.softwareInstallationDetailsTable = new SoftwareInstalledOnClientNodeTableReport(this.Parent as UIControl.Portlet);
            //Set Preference
            this.softwareInstallationDetailsTable.FilterShowApp = this.FilterShowApp;
            // The saved filter values are pushed into the table before the change listeners below
            // are attached, so these first assignments are not echoed back.
            this.softwareInstallationDetailsTable.FilterShowAppType = this.FilterShowAppType;
            this.softwareInstallationDetailsTable.FilterShowHistory = this.FilterShowHistory;
            this.softwareInstallationDetailsTable.FilterShowProtected = this.FilterShowProtected;

            // The four value-changed listeners copy each filter edit the user makes in the table
            // back into the matching property here. That keeps the preference up to date for the
            // next save.
            System.ComponentModel.DependencyPropertyDescriptor dpd = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                SoftwareInstalledOnClientNodeTableReport.FilterShowAppProperty, typeof(SoftwareInstalledOnClientNodeTableReport));
            dpd.AddValueChanged(this.softwareInstallationDetailsTable, (sender, e) =>
                {
                    this.FilterShowApp = this.softwareInstallationDetailsTable.FilterShowApp;
                });

            System.ComponentModel.DependencyPropertyDescriptor dpd2 = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                SoftwareInstalledOnClientNodeTableReport.FilterShowAppTypeProperty, typeof(SoftwareInstalledOnClientNodeTableReport));
            dpd2.AddValueChanged(this.softwareInstallationDetailsTable, (sender, e) =>
            {
                this.FilterShowAppType = this.softwareInstallationDetailsTable.FilterShowAppType;
            });

            System.ComponentModel.DependencyPropertyDescriptor dpd3 = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                SoftwareInstalledOnClientNodeTableReport.FilterShowHistoryProperty, typeof(SoftwareInstalledOnClientNodeTableReport));
            dpd3.AddValueChanged(this.softwareInstallationDetailsTable, (sender, e) =>
            {
                this.FilterShowHistory = this.softwareInstallationDetailsTable.FilterShowHistory;
            });

            System.ComponentModel.DependencyPropertyDescriptor dpd4 = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                SoftwareInstalledOnClientNodeTableReport.FilterShowProtectedProperty, typeof(SoftwareInstalledOnClientNodeTableReport));
            dpd4.AddValueChanged(this.softwareInstallationDetailsTable, (sender, e) =>
            {
                this.FilterShowProtected = this.softwareInstallationDetailsTable.FilterShowProtected;
            });

        }

        /// <summary>
        /// Turns a left click on a chart column into a drill-in. It finds the clicked point,
        /// highlights it, works out the status and application from the series name and point
        /// label, and then shows a new detail report.
        /// </summary>
        private void XamChart_SoftInstallationColumnChart_LeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                HitTestArgs hitTestArgs = XamChart_SoftInstallationColumnChart.HitTest(e);
                // A click on anything other than a DataPoint (axis, background, legend) returns
                // without marking the event handled.
                DataPoint dp = hitTestArgs.SelectedObject as DataPoint;
                if (dp == null)
                {
                    return;
                }

                // Clears the marker on the previously clicked point first, so only one column is
                // highlighted at a time.
                RemoveStackBack();

                //To highlight the current DataPoint so set the Marker
                dp.Marker = new Marker();
                //The markedDP uses to set back the marker back if user choose another sessaion.
                markedDP = dp;

                // The status is taken from the series name. Any series not named stack_Protected
                // or stack_NotBackup, the install series included, falls through to NoAgent.
                if ((dp.Parent as Series).Name == "stack_Protected")
                {
                    appStatisticTypeClicked = SoftwareStatisticType.Protected;
                }
                else if ((dp.Parent as Series).Name == "stack_NotBackup")
                {
                    appStatisticTypeClicked = SoftwareStatisticType.NotBackup;
                }
                else
                {
                    appStatisticTypeClicked = SoftwareStatisticType.NoAgent;
                }

                // The point label is compared against each AppStatus label in turn. A label that
                // matches none of them leaves atype at its previous value.
                if (dp.Label == Util.AppStatus.SQLServerLabel)
                {
                    atype = SoftwareCategory.SQLServer;
                }
                else if (dp.Label == Util.AppStatus.ExchangeLabel)
                {
                    atype = SoftwareCategory.Exchange;
                }
                else if (dp.Label == Util.AppStatus.SharePointLabel)
                {
                    atype = SoftwareCategory.SharePoint;
                }
                else if (dp.Label == Util.AppStatus.OracleLabel)
                {
                    atype = SoftwareCategory.Oracle;
                }
                else if (dp.Label == Util.AppStatus.IBMInformixLabel)
                {
                    atype = SoftwareCategory.IBMInformix;
                }
                else if (dp.Label == Util.AppStatus.SybaseLabel)
                {
                    atype = SoftwareCategory.Sybase;
                }
                else if (dp.Label == Util.AppStatus.IBMLotusLabel)
                {
                    atype = SoftwareCategory.IBMLotus;
                }
                else if (dp.Label == Util.AppStatus.EvteToLabel)
                {
                    atype = SoftwareCategory.EvteTo;
                }
                else if (dp.Label == Util.AppStatus.HyperVLabel)
                {
                    atype = SoftwareCategory.HyperV;
                }

                // A new detail report is created on every click, using the atype and status worked
                // out above together with the current branch, days and node filter.
                this.RefreshSubWin();
                DrillInControl_SoftInstallationDetail.Visibility = Visibility.Visible;
               
                // The close button shows the point's tooltip text, as built by CompositeToolTip. A
                // point with no tooltip gives an empty caption.
                this.DrillInControl_SoftInstallationDetail.CloseButtonText = dp.ToolTip == null ? "" : dp.ToolTip.ToString();
                // Docks a portlet that is not maximized, so the drill-in pane has room.
                // DrillInControl_SoftInstallationDetail_Closing minimizes it again.
                if (this.Parent is UIControl.Portlet)
                {
                    UIControl.Portlet parent = this.Parent as UIControl.Portlet;

                    if (parent.PortletStatus != UIControl.PortletStatus.Maximized)
                    {
                        parent.PortletStatus = UIControl.PortletStatus.Docked;
                    }
                }
                // Marked handled so that the click does not keep routing to parent elements after
                // the drill-in is opened.
                e.Handled = true;
              
            }
        }

        /// <summary>
        /// Undoes a column click: removes the highlight, hides the pane and minimizes a portlet
        /// that is not maximized. The detail report stays in the pane's Content.
        /// </summary>
        private void DrillInControl_SoftInstallationDetail_Closing(object sender, RoutedEventArgs e)
        {
            RemoveStackBack();
            DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
            if (this.Parent is UIControl.Portlet)
            {
                UIControl.Portlet parent = this.Parent as UIControl.Portlet;

                if (parent.PortletStatus != UIControl.PortletStatus.Maximized)
                {
                    parent.PortletStatus = UIControl.PortletStatus.Minimized;
                }
            }
        }

        /// <summary>
        /// While the drill-in pane is visible its row takes a star share of the height, splitting
        /// the space evenly with the summary row, which is reset to one star in either case.
        /// Otherwise the drill-in row is Auto.
        /// </summary>
        private void DrillInControl_SoftInstallationDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_SoftInstallationDetail.IsVisible)
            {
                DrillInControlRowDefinition.Height = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                DrillInControlRowDefinition.Height = GridLength.Auto;
            }
            SummaryReportRowDefinition.Height = new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// The hover handlers are attached to every data point in UpdateView. Leaving a point
        /// restores the arrow cursor and entering one shows a hand, signalling that it can be
        /// clicked.
        /// </summary>
        private void dp_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void dp_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Switches to chart mode by setting ChartType to Column. Before the control is loaded only
        /// the mode is recorded, and UserControl_Loaded does the first display.
        /// </summary>
        private void RadioButton_Pie_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = ChartType.Column;
            if (this.IsLoaded)
            {
                grid_softInstChart.Visibility = Visibility.Visible;
                grid_Table.Visibility = Visibility.Collapsed;

                UpdateView();
            }
        }

        /// <summary>
        /// Switches to table mode by setting ChartType to Line. Once loaded, it closes any
        /// drill-in, minimizes a portlet that is not maximized and loads the table.
        /// </summary>
        private void RadioButton_Table_Checked(object sender, RoutedEventArgs e)
        {
            this.ChartType = ChartType.Line;
            if (this.IsLoaded)
            {
                grid_softInstChart.Visibility = Visibility.Collapsed;
                RemoveStackBack();
                DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
                UIControl.Portlet parent = this.Parent as UIControl.Portlet;
                if (parent.PortletStatus != UIControl.PortletStatus.Maximized)
                {
                    parent.PortletStatus = UIControl.PortletStatus.Minimized;
                }

                UpdateTableView();
            }
        }
        /// <summary>
        /// Throws away the current detail report and resets the second row of grid_Chart to Auto,
        /// then reloads the chart once the control is loaded.
        /// </summary>
        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (null != DrillInControl_SoftInstallationDetail && DrillInControl_SoftInstallationDetail.Content != null)
            {
                DrillInControl_SoftInstallationDetail.Content = null;
                RemoveStackBack();
                DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
                this.grid_Chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.IsLoaded)
            {
                UpdateView();
            }
        }
        /// <summary>
        /// Ignored before load and while the combo box is disabled. The branch dispatcher handler
        /// disables the combo box while it swaps ItemsSource, so those selection changes are
        /// skipped here.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.IsLoaded || !this.ComboBox_Branch.IsEnabled)
                return;

            // The flag is held while groups reload, so any group-change event raised by LoadGroups
            // does not start a fetch. One UpdateView then runs for the new branch.
            this.IsUpdateViewDisabled = true;
            this.NodeGroupBox_NodeGroupFilter.LoadGroups(this.BranchParameter);
            this.IsUpdateViewDisabled = false;

            this.UpdateView();
        }

        /// <summary>
        /// Subscribes to branch-list changes only while the control is loaded, and passes the combo
        /// box's ItemsSource as a getter. It then applies the branch list already held by the
        /// dispatcher straight away.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null branch list leaves the combo box unchanged.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
            {
                return;
            }
            // The combo box is disabled while ItemsSource is replaced, so
            // ComboBox_Branch_SelectionChanged ignores that change. The combo box is enabled again
            // before SelectedIndex is set, so that selection change does reload groups and data.
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            //Do not delete the SelectedIndex = 0 beacuse the first data of combox would be not item
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        #region Pattern & Tier

        /// <summary>
        /// Pattern and tier edits go through IPortlet.Refresh, which behaves like the refresh
        /// button: it discards any drill-in and reloads whichever view is showing.
        /// </summary>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((UIControl.IPortlet)this).Refresh();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((UIControl.IPortlet)this).Refresh();
        }

        #endregion

        /// <summary>
        /// Also called from IPortlet.Refresh with null sender and args, so it must not use either
        /// of them. The view to reload is chosen by whether grid_Table is visible, not by
        /// ChartType.
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An open drill-in is discarded, not refreshed. Its Content is cleared, the highlight
            // is removed and the second chart row goes back to Auto.
            if (null != DrillInControl_SoftInstallationDetail && DrillInControl_SoftInstallationDetail.Content != null)
            {
                DrillInControl_SoftInstallationDetail.Content = null;
                RemoveStackBack();
                DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
                this.grid_Chart.RowDefinitions[1].Height = GridLength.Auto;
            }
            if (this.grid_Table.IsVisible)
            {
                UpdateTableView();
            }
            else
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Opens a mail dialog over the main window. CreateReport writes the chart image into
        /// PrintUtil.RelativeTempPath under this gif name while building the body, and the
        /// attachment path is resolved from that same relative path.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog window = new SendEmailDialog();
            window.Owner = Application.Current.MainWindow;
            window.DefaultMailSubject = ObmeLix.UI.Dashboard.Resource.WPFDashboard.InstalledSoftwareReport_Title;
            string tempGifName = "\\SoftwareInstalledOnClientNodeReport.gif";
            window.MailContent = CreateReport(false, tempGifName);
            window.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\SoftwareInstalledOnClientNodeReport.gif", true));
            window.ShowDialog();
        }

        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A null writer skips the whole export. The file starts with a title line stamped with
            // the current time in the "G" format, followed by a line holding the branch, the day
            // count and the node filter text.
            using (StreamWriter fs = CSVGenerator.GetCSVStreamWriter(ObmeLix.UI.Dashboard.Resource.WPFDashboard.InstalledSoftwareReport_Title))
            {
                if (null != fs)
                {
                    fs.WriteLine(string.Format(ObmeLix.UI.Dashboard.Resource.WPFDashboard.InstalledSoftwareReport_CSV, DateTime.Now.ToString("G")));
                    fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch + " " + this.BranchParameter.Name + ",");
                    fs.Write(" " + this.NotBackupDays.ToString() + " "
                        + ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_DaysSinceLastProtected + ",");
                    fs.WriteLine(DashboardFilterUtil.GetNodeFilterString(this.NodeFilter));
                    fs.Flush();

                    //Save chart, drillin table&vm table
                    if (ChartType == ChartType.Column)
                    {
                        // The legend list is null until a fetch has completed, and only the header
                        // row is written in that case.
                        List<ObmeLix.UI.Dashboard.Util.AppStatus> aList
                            = (List<ObmeLix.UI.Dashboard.Util.AppStatus>)ItemsControl_Legend.ItemsSource;

                        DataTable dt = new DataTable();
                        dt.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_AppName, typeof(string));
                        dt.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ProtectedCount, typeof(string));
                        dt.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NotBackupCount, typeof(string));
                        dt.Columns.Add(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NoAgentCount, typeof(string));

                        if (aList != null)
                        {
                            foreach (ObmeLix.UI.Dashboard.Util.AppStatus app in aList)
                            {
                                // Skips the heading row, which UpdateView marks by placing the
                                // Header_Protected caption in ProtectCount. The install count is
                                // not exported.
                                if (app.ProtectCount != ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Protected)
                                {
                                    dt.Rows.Add(new object[] { app.Label, app.ProtectCount, app.NotBackupCount, app.NoAgentCount });
                                }
                            }
                        }
                        Util.CSVGenerator.Save(fs, dt);
                        // Drill-in data is exported only while the pane is visible. The VM view
                        // writes the EvteTo detail table, and the application view writes either
                        // grouped history or the node application table.
                        if (null != subWin && DrillInControl_SoftInstallationDetail.IsVisible)
                        {
                            if (null != subWin.NodeNameTable)
                                Util.CSVGenerator.Save(fs, subWin.NodeNameTable);
                            // In the VM view the EvteTo detail table is written under a branch and
                            // node heading, and nothing is written when that table is null.
                            if (subWin.IsVMShowing)
                            {
                                if (null != subWin.EvteToDetailTable)
                                {
                                    fs.WriteLine();
                                    fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName + ": " +
                                       subWin.SelectedBranchNode.BranchName + " ");
                                    fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName + ": " +
                                        subWin.SelectedBranchNode.NodeName);
                                    fs.Flush();
                                    Util.CSVGenerator.Save(fs, subWin.EvteToDetailTable);
                                }
                            }
                            else if(null != subWin.NodeAppsTable)
                            {
                                fs.WriteLine();
                                fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName + ": " +
                                       subWin.SelectedBranchNode.BranchName + " ");
                                fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName + ": " +
                                    subWin.SelectedBranchNode.NodeName);
                                fs.WriteLine();
                                fs.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Application + subWin.AppFilter);
                                fs.Flush();
                                if (subWin.ShowAppHistory)
                                {
                                    fs.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_ShowInstallHistory);
                                    fs.Flush();
                                }
                                fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_AppStatus + ": " + subWin.AppStatusFilter);
                                fs.WriteLine("");
                                fs.Flush();
                                // When install history is shown, the grouped data is written with
                                // its columns in the order of the list view's GridView headers, as
                                // they appear on screen.
                                if (subWin.ShowAppHistory)
                                {
                                    List<string> dtOrder = new List<string>();
                                    GridView gv =
                                        subWin.ListView_Applications.View as GridView;
                                    foreach (GridViewColumn gvc in gv.Columns)
                                    {
                                        dtOrder.Add(gvc.Header.ToString());
                                    }
                                    Util.CSVGenerator.Save(fs, dtOrder.ToArray(), subWin.GroupData);
                                }
                                else
                                {
                                    Util.CSVGenerator.Save(fs, subWin.NodeAppsTable);
                                }
                            }
                        }
                    }
                    else if (null != this.softwareInstallationDetailsTable
                        && this.softwareInstallationDetailsTable.IsVisible
                        && this.softwareInstallationDetailsTable.NodeAppsTable != null)
                    {
                        fs.WriteLine();
                        fs.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Application + softwareInstallationDetailsTable.AppFilter);
                        fs.Flush();
                        if (this.softwareInstallationDetailsTable.ShowAppHistory)
                        {
                            fs.WriteLine(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_ShowInstallHistory);
                            fs.Flush();
                        }
                        fs.Write(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_AppStatus + ": " 
                            + softwareInstallationDetailsTable.AppStatusFilter);
                        fs.WriteLine("");
                        fs.Flush();
                        Util.CSVGenerator.Save(fs, this.softwareInstallationDetailsTable.NodeAppsTable);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the list view's GridView column headers in display order. The list view must
        /// use a GridView, or the loop fails on a null view.
        /// </summary>
        private IList<string> GetDrillinOrderedDTColumnNames(ListView lv)
        {
            IList<string> DataOrder = new List<string>();
            GridView gv = lv.View as GridView;
            foreach (GridViewColumn gvc in gv.Columns)
            {
                DataOrder.Add(gvc.Header.ToString());
            }
            return DataOrder;
        }

        /// <summary>
        /// Copies a table's schema, then copies its rows in the list view's current sort order
        /// through DataTable.Select with no filter and lv.SortString. Finally it renames the
        /// columns using columnMap, so a map entry from "A" to "B" leaves column "A" named "B".
        /// Every map key must be an existing column name.
        /// </summary>
        private DataTable NormalizeDrillinTable(DataTable origDT,
            UIControl.AlterNativeRowColoredListView lv, Dictionary<string, string> columnMap)
        {
            DataTable dt = origDT.Clone();
            foreach (DataRow row in origDT.Select(null, lv.SortString)) 
            {
                DataRow newRow = dt.NewRow();
                foreach (DataColumn col in dt.Columns)
                    newRow[col] = row[col.ColumnName];
                dt.Rows.Add(newRow);
            }
            foreach (string srcColName in columnMap.Keys)
            {
                dt.Columns[srcColName].ColumnName = columnMap[srcColName];
            }
            return dt;
        }

        /// <summary>
        /// Builds the report in print mode, using the same temporary gif name as e-mail, and sends
        /// it to PrintUtil.Print.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string tempGifName = "\\SoftwareInstalledOnClientNodeReport.gif";

            PrintUtil.Print(this.CreateReport(true, tempGifName));
            e.Handled = true;
        }

        /// <summary>
        /// Parent is cast directly to Portlet, so this needs the control to be hosted directly in
        /// one. The method fills a report template and a data object from the current view. In
        /// chart mode it also writes the chart image to a temporary file as a side effect.
        /// </summary>
        private string CreateReport(bool isPrint, string tempGifName)
        {
            UIControl.Portlet portlet = (UIControl.Portlet)this.Parent;

            SoftwareInstalledOnClientNodeReportTemplate template = new SoftwareInstalledOnClientNodeReportTemplate();
            template.Title = portlet.Title;
            template.Description = portlet.Description;
            Util.SoftwareInstalledOnClientNodeReportData data = new Util.SoftwareInstalledOnClientNodeReportData();
            data.BranchName = BranchParameter.Name;
            data.NotBackupDays = this.NotBackupDays;
            data.NodeFilter = this.NodeFilter;
            data.IsVMShowing = false;
            if (this.ChartType == ChartType.Column)
            {
                template.PieView = true;
                data.PieView = true;

                // The image name is joined to RelativeTempPath by plain concatenation, so it must
                // begin with a backslash.
                if (!tempGifName.StartsWith("\\"))
                    tempGifName = "\\" + tempGifName;

                // A legend taller than the default chart height would be cut off in the image, so
                // the image height follows the legend plus 5. For example, a legend 420 high that
                // exceeds DefaultChartHeight gives an image DefaultChartWidth wide and 425 high.
                if (this.border_Legend.ActualHeight > PrintUtil.DefaultChartHeight)
                {
                    PrintUtil.SaveChartImageToFile(
                    tempGifName, grid_softInstChart, this.border_Summary, PrintUtil.DefaultChartWidth, this.border_Legend.ActualHeight + 5);
                }
                else
                {
                    PrintUtil.SaveChartImageToFile(
                        tempGifName, grid_softInstChart, this.border_Summary);
                }
                template.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + tempGifName, isPrint);

                // Drill-in data is added only when the pane has content and is visible, and only
                // when the detail report has both a selected branch node and node info.
                if (null != DrillInControl_SoftInstallationDetail.Content && DrillInControl_SoftInstallationDetail.Visibility == Visibility.Visible)
                {
                    SoftwareInstalledOnClientNodeDetailReport key = subWin;
                    if (key.SelectedBranchNode != null && key.SelectNodeInfo != null)
                    {
                        data.DrillInTitle = ObmeLix.UI.Dashboard.Resource.WPFDashboard.BranchColumnName + ": " +
                            key.SelectedBranchNode.BranchName + " " + ObmeLix.UI.Dashboard.Resource.WPFDashboard.NodeName + ": " +
                            key.SelectedBranchNode.NodeName;
                        // For the VM view this clone is replaced below by EvteToDetailTable.
                        data.DrillInData = key.SelectNodeInfo.Clone();
                        data.DrillInNodeNames = key.NodeNames.ToArray();
                        data.IsVMShowing = key.IsVMShowing;

                        // In the VM view the column order comes from the lvVMwares headers. In the
                        // application view it comes from the ListView_Applications headers,
                        // together with the filter settings.
                        if (key.IsVMShowing)
                        {
                            List<string> dataOrder = new List<string>();
                            GridView gv =
                                key.lvVMwares.View as GridView;
                            foreach (GridViewColumn gvc in gv.Columns)
                            {
                                dataOrder.Add(gvc.Header.ToString());
                            }
                            data.DrillInDataOrder = dataOrder.ToArray();
                            data.DrillInData = key.EvteToDetailTable;
                        }
                        else
                        {
                            data.AppFilter = key.AppFilter;
                            data.ShowAppHistory = key.ShowAppHistory;
                            data.AppStatusFilter = key.AppStatusFilter;
                            List<string> dataOrder = new List<string>();
                            GridView gv =
                                key.ListView_Applications.View as GridView;
                            foreach (GridViewColumn gvc in gv.Columns)
                            {
                                dataOrder.Add(gvc.Header.ToString());
                            }
                            data.DrillInDataOrder = dataOrder.ToArray();

                            // With install history on, the grouped data is used and DrillInData
                            // keeps the cloned node info. Otherwise the node application table
                            // replaces that clone.
                            if (key.ShowAppHistory)
                            {
                                data.DrillInGroupData = key.GroupData;
                            }
                            else
                            {
                                data.DrillInData = key.NodeAppsTable;
                            }
                        }

                    }
                }
            }
            else
            {
                template.PieView = false;
                data.PieView = false;
                // Table mode includes table data only while the table view is visible. It has no
                // drill-in title and no node names.
                if (null != this.softwareInstallationDetailsTable && this.softwareInstallationDetailsTable.IsVisible)
                {
                    SoftwareInstalledOnClientNodeTableReport table = this.softwareInstallationDetailsTable;

                    if (null != table)
                    {
                        data.DrillInTitle = string.Empty;
                        data.DrillInNodeNames = null;
                        data.AppFilter = table.AppFilter;
                        data.ShowAppHistory = table.ShowAppHistory;
                        data.AppStatusFilter = table.AppStatusFilter;
                        List<string> dataOrder = new List<string>();
                        GridView gv =
                            table.ListView_Applications.View as GridView;
                        foreach (GridViewColumn gvc in gv.Columns)
                        {
                            dataOrder.Add(gvc.Header.ToString());
                        }
                        data.DrillInDataOrder = dataOrder.ToArray();
                        data.DrillInData = table.NodeAppsTable;
                    }
                }
            }
            // The data object goes in as the template's DataContext, and the template's string
            // form is what print and e-mail use.
            template.DataContext = data;
            return template.ToString();
        }
        /// <summary>
        /// Builds a fixed four-entry color key (green, blue, red, gray) for
        /// ItemsControl_LegendColors. This is separate from ItemsControl_Legend, which holds the
        /// fetched counts.
        /// </summary>
        private void SetupLegend()
        {
            List<ObmeLix.UI.Dashboard.Util.AppStatus> aList = new List<ObmeLix.UI.Dashboard.Util.AppStatus>();

            Util.AppStatus app = new ObmeLix.UI.Dashboard.Util.AppStatus();
            app.Fill = new SolidColorBrush(Colors.Green);
            app.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ProtectedCount;
            app.ToolTip = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ProtectedCount;
            aList.Add(app);

            app = new ObmeLix.UI.Dashboard.Util.AppStatus();
            app.Fill = new SolidColorBrush(Colors.Blue);
            app.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NotBackupCount;
            app.ToolTip = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NotBackupCount;
            aList.Add(app);

            app = new ObmeLix.UI.Dashboard.Util.AppStatus();
            app.Fill = new SolidColorBrush(Colors.Red);
            app.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NoAgentCount;
            app.ToolTip = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NoAgentCount;
            aList.Add(app);

            app = new ObmeLix.UI.Dashboard.Util.AppStatus();
            app.Fill = new SolidColorBrush(Colors.Gray);
            app.Label = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ESXServer;
            app.ToolTip = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ESXServer;
            aList.Add(app);

            ItemsControl_LegendColors.ItemsSource = aList;
        }

        /// <summary>
        /// ClearValue removes the locally set Marker, so the point falls back to its series style.
        /// markedDP is not reset, so calling this a second time does nothing new.
        /// </summary>
        private void RemoveStackBack()
        {

            //clear the effect of hightlight 
            if (markedDP != null)
                markedDP.ClearValue(DataPoint.MarkerProperty);

        }
        /// <summary>
        /// Creates a new detail report every time and drops the old one. The new report takes the
        /// current application kind, status, branch, days and a fresh NodeFilter, and becomes the
        /// drill-in content.
        /// </summary>
        private void RefreshSubWin()
        {
            subWin
                = new SoftwareInstalledOnClientNodeDetailReport(this.Parent as UIControl.Portlet);
            subWin.AppType = atype;
            subWin.StatisticType = this.appStatisticTypeClicked;
            subWin.BranchParam = this.BranchParameter;
            subWin.NotBackupDays = this.NotBackupDays;
            subWin.NodeFilter = this.NodeFilter;
            this.DrillInControl_SoftInstallationDetail.Content = subWin;
        }

        /// <summary>
        /// Creates the table view and adds it to grid_Table only on first use. After that it pushes
        /// the current branch, node filter and days into the table and asks it to reload.
        /// </summary>
        private void UpdateTableView()
        {
            if (null == this.softwareInstallationDetailsTable)
            {
                this.CreateTableView();
                this.grid_Table.Children.Add(this.softwareInstallationDetailsTable);
            }
            if (this.grid_Table.Visibility != Visibility.Visible)
            {
                this.grid_Table.Visibility = Visibility.Visible;
            }

            this.softwareInstallationDetailsTable.BranchParam = this.BranchParameter;
            this.softwareInstallationDetailsTable.NodeFilter = this.NodeFilter;
            this.softwareInstallationDetailsTable.NotBackupDays = this.NotBackupDays;
            this.softwareInstallationDetailsTable.UpdateView();
        }

        /// <summary>
        /// Reloads chart statistics. It returns at once if the control is not initialized, if
        /// updates are disabled or if the chart does not exist yet. In table mode it hands over to
        /// UpdateTableView instead.
        /// </summary>
        private void UpdateView()
        {
            if (!(this.IsInitialized && this.IsUpdateViewDisabled == false))
            {
                return;
            }

            if (null == this.XamChart_SoftInstallationColumnChart)
            {
                return;
            }

            // Both grids are collapsed first, and UpdateTableView then makes grid_Table visible
            // again.
            if (this.ChartType == ChartType.Line)
            {
                this.grid_softInstChart.Visibility = Visibility.Collapsed;
                this.grid_Table.Visibility = Visibility.Collapsed;
                this.UpdateTableView();
                return;
            }

            // An open drill-in is hidden before the fetch, so it is not showing figures from the
            // old filters.
            if (this.DrillInControl_SoftInstallationDetail.IsVisible == true)
            {
                this.DrillInControl_SoftInstallationDetail.Visibility = Visibility.Hidden;
                this.RemoveStackBack();
            }

            // The filter, days and branch are read here on the UI thread, because dependency
            // properties cannot be read from the worker thread that uses them.
            NodeFilter filter = this.NodeFilter;
            int days = this.NotBackupDays;
            BranchParameter param = this.BranchParameter;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                // Dispatcher.Invoke blocks the worker until the portlet's busy flag is set on the
                // UI thread.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    UIControl.Portlet parent = this.Parent as UIControl.Portlet;
                    if (parent != null)
                    {
                        parent.IsLongWorkInProgressing = true;
                    }
                }));
                // Set on the worker thread and cleared in the completed handler. Every UpdateView
                // call made in between returns at once, so filter changes during a fetch are
                // dropped, not queued.
                this.IsUpdateViewDisabled = true;
                var result = ObmeLix.CommunicationFoundation.Client.ServiceManager.ASDB.GetSoftwareInstallationStatistics(
                    filter, days, new BranchParameter[] { param });
                e.Result = result;
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // On an error or a cancellation the chart and legend are left unchanged. The busy
                // flag and IsUpdateViewDisabled are still reset below.
                if (null == e.Error && !e.Cancelled)
                {
                    this.ItemsControl_Legend.ItemsSource = null;
                    var stat = e.Result as ObmeLix.CommunicationFoundation.TransferObject.SoftwareReportStatistics;
                    this.XamChart_SoftInstallationColumnChart.Series[0].DataPoints.Clear();

                    List<ObmeLix.UI.Dashboard.Util.AppStatus> aList = new List<ObmeLix.UI.Dashboard.Util.AppStatus>();

                    // The first list entry is a heading row holding column captions. Its
                    // ProtectCount equals Header_Protected, which is how the CSV export and the
                    // chart table recognize and skip it.
                    ObmeLix.UI.Dashboard.Util.AppStatus headerRow = new ObmeLix.UI.Dashboard.Util.AppStatus(
                             ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ApplicationName,
                             ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Protected,
                             ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Protected,
                             ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NotBackup,
                             ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NoAgent);
                    aList.Add(headerRow);

                    // The AppStatus arguments are label, install, protect, not-backup and no-agent
                    // counts, as strings. Hyper-V has its no-agent count fixed at "0", and EvteTo
                    // carries only an install count.
                    ObmeLix.UI.Dashboard.Util.AppStatus app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.SQLServerLabel,
                        "0", stat.SQLServerProtectCount.ToString(), stat.SQLServerNotBackupCount.ToString(), stat.SQLServerNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SQLServerToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.ExchangeLabel,
                        "0", stat.ExchangeProtectCount.ToString(), stat.ExchangeNotBackupCount.ToString(), stat.ExchangeNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.ExchangeToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.SharePointLabel,
                        "0", stat.SharePointProtectCount.ToString(), stat.SharePointNotBackupCount.ToString(), stat.SharePointNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SharePointToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.OracleLabel,
                        "0", stat.OracleProtectCount.ToString(), stat.OracleNotBackupCount.ToString(), stat.OracleNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.OracleToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.IBMInformixLabel,
                        "0", stat.IBMInformixProtectCount.ToString(), stat.IBMInformixNotBackupCount.ToString(), stat.IBMInformixNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.IBMInformixToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.SybaseLabel,
                        "0", stat.SybaseProtectCount.ToString(), stat.SybaseNotBackupCount.ToString(), stat.SybaseNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SybaseToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.IBMLotusLabel,
                        "0", stat.IBMLotusProtectCount.ToString(), stat.IBMLotusNotBackupCount.ToString(), stat.IBMLotusNoAgentCount.ToString());
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.IBMLotusToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.EvteToLabel,
                        stat.EvteToInstallCount.ToString(), ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable,
                        ObmeLix.UI.Dashboard.Resource.WPFDashboard.NotAvailable, "0");
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.EvteToToolTip;
                    aList.Add(app);

                    app = new ObmeLix.UI.Dashboard.Util.AppStatus(ObmeLix.UI.Dashboard.Util.AppStatus.HyperVLabel,
                        "0", stat.HyperVProtectCount.ToString(), stat.HyperVNotBackupCount.ToString(), "0");
                    app.ToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.HyperVToolTip;
                    aList.Add(app);

                    this.ItemsControl_Legend.ItemsSource = aList;

                    // The count columns are int, so the string counts in the legend list are
                    // parsed before they are added.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ApplicationName", typeof(string));
                    dt.Columns.Add("InstallCount", typeof(int));
                    dt.Columns.Add("ProtectedCount", typeof(int));
                    dt.Columns.Add("NotBackupCount", typeof(int));
                    dt.Columns.Add("NoAgentCount", typeof(int));

                    // Rows whose ProtectCount is the Header_Protected text are the heading row and
                    // are skipped. The EvteTo row holds NotAvailable text in its protect and
                    // not-backup fields, and int.Parse would throw on those. So EvteTo gets its
                    // own row shape: a EvteToInstallCount of 4 gives (label, 4, 0, 0, 0), and
                    // every other application gets 0 in InstallCount.
                    foreach (ObmeLix.UI.Dashboard.Util.AppStatus app1 in aList) 
                    {
                        if (app1.ProtectCount != ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_Protected)
                        {
                            if (app1.Label == ObmeLix.UI.Dashboard.Util.AppStatus.EvteToLabel)
                                dt.Rows.Add(new object[]{app1.Label,int.Parse(app1.InstallCount),
                                    "0","0","0"});
                            else
                            dt.Rows.Add(new object[]{app1.Label,0,int.Parse(app1.ProtectCount),int.Parse(app1.NotBackupCount),
                                    int.Parse(app1.NoAgentCount)});
                        }
                    }
                    
                    // Chart updates go through Dispatcher.Invoke. A BackgroundWorker started from
                    // the UI thread raises RunWorkerCompleted on that thread, so this runs inline.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                    // All four series are bound to the same table.
                    this.XamChart_SoftInstallationColumnChart.Series[0].DataSource = dt;

                    this.XamChart_SoftInstallationColumnChart.Series[1].DataSource = dt;
                    this.XamChart_SoftInstallationColumnChart.Series[2].DataSource = dt;
                    this.XamChart_SoftInstallationColumnChart.Series[3].DataSource = dt;

                    // Tracks the largest value across all four series, and each point gets its
                    // tooltip and hover-cursor handlers along the way.
                    int maxY = 0;

                    foreach (DataPoint dp in this.XamChart_SoftInstallationColumnChart.Series[0].DataPoints)
                    {
                        if (dp.Value > maxY)
                            maxY = (int)dp.Value;
                        dp.ToolTip = CompositeToolTip(dp, CountType.Install);
                        dp.MouseEnter += dp_MouseEnter;
                        dp.MouseLeave += dp_MouseLeave;
                    }
                    foreach (DataPoint dp in this.XamChart_SoftInstallationColumnChart.Series[1].DataPoints)
                    {
                        if (dp.Value > maxY)
                            maxY = (int)dp.Value;
                        dp.ToolTip = CompositeToolTip(dp, CountType.Protected);
                        dp.MouseEnter += dp_MouseEnter;
                        dp.MouseLeave += dp_MouseLeave;
                    }
                    foreach (DataPoint dp in this.XamChart_SoftInstallationColumnChart.Series[2].DataPoints)
                    {
                        if (dp.Value > maxY)
                            maxY = (int)dp.Value;
                        dp.ToolTip = CompositeToolTip(dp, CountType.NotBackup);
                        dp.MouseEnter += dp_MouseEnter;
                        dp.MouseLeave += dp_MouseLeave;
                    }
                    foreach (DataPoint dp in this.XamChart_SoftInstallationColumnChart.Series[3].DataPoints)
                    {
                        if (dp.Value > maxY)
                            maxY = (int)dp.Value;
                        dp.ToolTip = CompositeToolTip(dp, CountType.NoAgent);
                        dp.MouseEnter += dp_MouseEnter;
                        dp.MouseLeave += dp_MouseLeave;
                    }

                    // When the largest value is between 1 and 10 the Y axis steps by 1, so small
                    // counts sit on whole-number ticks. For example, a maximum of 6 gives Unit 1,
                    // while a maximum of 25 or all-zero data gives Unit 0.
                    if (maxY <= 10 && maxY >= 1)
                    {
                        AxisY.Unit = 1;
                    }
                    else
                    {
                        AxisY.Unit = 0;
                    }

                    // A drill-in that is visible when the fetch completes is rebuilt, so it picks
                    // up the current filters.
                    if (this.DrillInControl_SoftInstallationDetail.IsVisible == true)
                    {
                        this.RefreshSubWin();
                    }
                    }));
                }

                // Runs whether or not the fetch succeeded. It clears the portlet's busy indicator
                // and lets later UpdateView calls run again.
                UIControl.Portlet parentp = this.Parent as UIControl.Portlet;
                if (parentp != null)
                {
                    parentp.IsLongWorkInProgressing = false; ;
                }
                this.IsUpdateViewDisabled = false;
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs each time the chart binds data. If the first series has points, their tooltips are
        /// set with the Protected caption.
        /// </summary>
        private void XamChart_SoftInstallationColumnChart_DataBind(object sender, DataBindEventArgs e)
        {
            if (null != this.XamChart_SoftInstallationColumnChart.Series[0].DataPoints &&
               0 < this.XamChart_SoftInstallationColumnChart.Series[0].DataPoints.Count)
            {
                foreach (DataPoint dp in this.XamChart_SoftInstallationColumnChart.Series[0].DataPoints)
                {
                    dp.ToolTip = CompositeToolTip(dp, CountType.Protected);
                }
            }
        }
        /// <summary>
        /// Builds "&lt;application tooltip&gt; &lt;count caption&gt; : &lt;value&gt;". For example,
        /// a point valued 5 in the Protected series gives the application's tooltip, the
        /// ProtectedCount header and ": 5". A label that matches no application gives an empty
        /// application part.
        /// </summary>
        private string CompositeToolTip(DataPoint dp, CountType ct)
        {
            string countType = string.Empty;
            switch (ct)
            {
                case CountType.Install:
                    countType = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_InstallCount;
                    break;
                case CountType.Protected:
                    countType = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_ProtectedCount;
                    break;
                case CountType.NotBackup:
                    countType = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NotBackupCount;
                    break;
                case CountType.NoAgent:
                    countType = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Header_NoAgentCount;
                    break;
            }

            string appToolTip = "";
            if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.SQLServerLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SQLServerToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.ExchangeLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.ExchangeToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.SharePointLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SharePointToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.OracleLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.OracleToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.IBMInformixLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.IBMInformixToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.SybaseLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.SybaseToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.IBMLotusLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.IBMLotusToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.HyperVLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.HyperVToolTip;
            }
            else if (dp.Label == ObmeLix.UI.Dashboard.Util.AppStatus.EvteToLabel)
            {
                appToolTip = ObmeLix.UI.Dashboard.Util.AppStatus.EvteToToolTip;
            }
            return appToolTip + " " + countType + " : " + dp.Value;
        }
        /// <summary>
        /// The explicit interface member lets the portlet host trigger the same reload as the
        /// refresh button. It passes null arguments, which Refresh_MouseLeftButtonDown does not
        /// use.
        /// </summary>
        void UIControl.IPortlet.Refresh()
        {
            this.Refresh_MouseLeftButtonDown(null, null);
        }

        /// <summary>
        /// While true, UpdateView returns immediately. ComboBox_Branch_SelectionChanged sets it
        /// around group loading, and UpdateView sets it for the length of a fetch.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new NodeFilter on every read, built from the group box's current filter, the
        /// name pattern and the tier. Each caller therefore gets its own snapshot, which must be
        /// taken on the UI thread.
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
