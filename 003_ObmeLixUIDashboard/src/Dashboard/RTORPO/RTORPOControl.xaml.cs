/*
 * Shows a portlet that counts backup nodes by where their data is kept (replication, disk, cloud,
 * onsite tape and offsite tape) as a column chart, and opens a per-node drill-in report when a
 * column is clicked. Filter changes from the combo boxes, the node filters or branch navigation
 * clear any open drill-in and call UpdateView. UpdateView reads the current filters on the UI
 * thread and hands them to a background delegate. That delegate queries ServiceManager.ASDB,
 * builds a five-row table and binds it to the chart through the Dispatcher. The same chart table,
 * and either the drill-in rows or a full per-node table, feed the CSV export, print and e-mail
 * actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.IO;
using System.Reflection;
using Infragistics.Windows.Chart;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Converter;
using System.Windows.Threading;

namespace ObmeLix.UI.Dashboard.Dashboard.RTORPO
{
    /// <summary>
    /// RTORPOControl.xaml 的交互逻辑
    /// </summary>
    public partial class RTORPOControl : UserControl, IPortlet, IDashboardFilter
    {
        /// <summary>
        /// The most recently built drill-in report. Each column click or refresh replaces it; CSV
        /// export and print read its rows while the drill-in is visible.
        /// </summary>
        private RTORPODetailReport subWin = null;
        /// <summary>
        /// Media type chosen from the label of the last clicked column. RefreshSubWin passes it to
        /// the detail report, and it keeps its previous value if a label matches no branch.
        /// </summary>
        private MediaType mtype;
        /// <summary>
        /// The chart column that currently carries a selection marker, so RemoveStackBack can clear
        /// it before another column is marked or the drill-in is closed.
        /// </summary>
        private DataPoint _markedDP = null;

        #region "properties"

        /// <summary>
        /// While true, UpdateView returns at once. ComboBox_Branch_SelectionChanged sets it around
        /// the group reload so that the group box's change event does not start a query with
        /// half-updated filters.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get; set;
        }


        /// <summary>
        /// The default "%" stands for all backup servers: the server list tags its first item with
        /// "%", and the export and print code shows AllTheServers for it.
        /// </summary>
        public static readonly DependencyProperty ServerNameProperty = DependencyProperty.Register(
            "ServerName", typeof(string), typeof(RTORPOControl), new PropertyMetadata("%"));

        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register(
            "DateRange", typeof(int), typeof(RTORPOControl), new PropertyMetadata(7));

        public static readonly DependencyProperty BackupMethodProperty = DependencyProperty.Register(
            "BackupMethod", typeof(BackupMethod), typeof(RTORPOControl), new PropertyMetadata(BackupMethod.FULL));

        public static readonly DependencyProperty NodeNamePatternProperty = DependencyProperty.Register(
            "NodeNamePattern", typeof(string), typeof(RTORPOControl), new PropertyMetadata(""));

        /// <summary>
        /// Defaults to -1, the value the node filter carries when no tier is chosen in the tier
        /// box.
        /// </summary>
        public static readonly DependencyProperty NodeTierProperty = DependencyProperty.Register(
            "NodeTier", typeof(int), typeof(RTORPOControl), new PropertyMetadata(-1));

        public static readonly DependencyProperty BranchParameterProperty 
            = DependencyProperty.Register("BranchParameter", typeof(UI.Dashboard.BranchNavigation.UIBranchParameter), typeof(RTORPOControl),
        new PropertyMetadata(BranchNavigation.UIBranchParameter.DefaultValue));

        public static readonly DependencyProperty IsGroupFilterEnabledProperty = DependencyProperty.Register("IsGroupFilterEnabled", typeof(bool), typeof(RTORPOControl),
        new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedNodeGroupProperty = DependencyProperty.Register("SelectedNodeGroup", typeof(string), typeof(RTORPOControl),
            new PropertyMetadata(null));


        /// <summary>
        /// The properties marked with PreferenceAttribute are the ones this control hands to
        /// PreferUtil, which loads them in RTORPOReport_Initialized and saves them whenever
        /// PreferenceManager raises Save.
        /// </summary>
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
            set { SetValue(NodeNamePatternProperty, value); }
        }

        [PreferenceAttribute]
        public int NodeTier
        {
            get { return (int)GetValue(NodeTierProperty); }
            set { SetValue(NodeTierProperty, value); }
        }

        [PreferenceAttribute]
        public string ServerName
        {
            get { return (string)GetValue(ServerNameProperty); }
            // A value is stored only if some item in the server combo box has a Tag equal to it.
            // Any other name, such as a saved server that is no longer listed, leaves the current
            // value unchanged.
            set
            {
                foreach (ComboBoxItem item in ComboBox_BackupServerName.Items)
                {
                    if ((string)item.Tag == value)
                    {
                        SetValue(ServerNameProperty, value);
                    }
                }
            }
        }

        [PreferenceAttribute]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        [PreferenceAttribute]
        public BackupMethod BackupMethod
        {
            get { return (BackupMethod)GetValue(BackupMethodProperty); }
            set { SetValue(BackupMethodProperty, value); }
        }

        [PreferenceAttribute]
        public UI.Dashboard.BranchNavigation.UIBranchParameter BranchParameter
        {
            get { return (UI.Dashboard.BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter does not write the dependency property. It passes the value to
            // CentralModeUtil.SetBranchParameter together with the branch combo box, while the
            // getter reads the dependency property.
            set
            {
                UI.Dashboard.Util.CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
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
        /// Forwards directly to the group box. Whether UpdateView follows depends on whether the
        /// box raises SelectedGroupChanged.
        /// </summary>
        public void SetNodeGroupFilter( bool isEnable, string group )
        {
            this.NodeGroupBox_NodeGroupFilter.SetGroupFilter( isEnable, group );
        }
        #endregion

        /// <summary>
        /// Pattern and tier changes go through IPortlet.Refresh, which closes the drill-in before
        /// requerying. A group change calls UpdateView directly, and UpdateView hides an open
        /// drill-in without clearing its content or marker.
        /// </summary>
        public RTORPOControl()
        {
            InitializeComponent();

            this.nodeNamePatternBox_NodeNamePattern.PatternChanged += new EventHandler<UI.Dashboard.Common.Controls.NodeNamePatternBox.PatternChangedEventArgs>(this.nodeNamePatternBox_NodeNamePattern_PatternChanged);
            this.nodeTierBox_NodeTier.ValueChanged += new EventHandler<UI.Dashboard.Common.Controls.NodeTierBox.ValueChangedEventArgs>(this.nodeTierBox_NodeTier_ValueChanged);
            this.NodeGroupBox_NodeGroupFilter.SelectedGroupChanged += (sender, e) => UpdateView();
        }

        void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, Common.Controls.NodeNamePatternBox.PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        void nodeTierBox_NodeTier_ValueChanged(object eventSender, Common.Controls.NodeTierBox.ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        #region "UI EventHandler"
        /// <summary>
        /// Preferences are loaded here, before the first Loaded, so the first UpdateView already
        /// uses the saved filters. Groups are then loaded for the restored branch.
        /// </summary>
        private void RTORPOReport_Initialized( object sender, EventArgs e )
        {
            Util.PreferUtil.InitPreference( this );
            this.NodeGroupBox_NodeGroupFilter.LoadGroups( BranchParameter );
            UI.Dashboard.Util.PreferenceManager.getInstance().Save += ( s, ee ) =>
            {
                Util.PreferUtil.SavePreference( this );
            };
        }

        /// <summary>
        /// Loaded can fire again when the control is re-added to the visual tree. This flag keeps
        /// the first query and the width binding to a single run.
        /// </summary>
        bool isLoadedFirstTime = true;
        private void RTORPOReport_Loaded( object sender, RoutedEventArgs e )
        {
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;

                // The chart grid's width is recomputed by MultiWidthConverter from the scroll
                // viewer's and the toolbar's ActualWidth, with the toolbar grid as converter
                // parameter, so it tracks both as they resize.
                MultiBinding multiBind = new MultiBinding();
                multiBind.Converter = new MultiWidthConverter();
                multiBind.ConverterParameter = Grid_ToolBar;
                Binding b1 = new Binding("ActualWidth");
                b1.Source = scrollViewer_Portal;
                multiBind.Bindings.Add(b1);
                Binding b2 = new Binding("ActualWidth");
                b2.Source = Grid_ToolBar;
                multiBind.Bindings.Add(b2);

                grid_Chart.SetBinding(Grid.WidthProperty, multiBind);
            }
            // Runs on every Loaded. If the drill-in was open when the control was reloaded, the
            // parent portlet is maximized again, unless it is showing its preference page.
            Portlet parent = this.Parent as Portlet;
            if (parent != null && DrillInControl_RTORPODetail != null
                && DrillInControl_RTORPODetail.IsVisible && parent.PortletStatus != PortletStatus.Preference)
            {
                parent.PortletStatus = PortletStatus.Maximized;
            }
        }
        #endregion

        #region "UI Properties Changed"
        /// <summary>
        /// Shared by the filter combo boxes: it drops the drill-in content, clears the column
        /// marker, hides the drill-in and shrinks its row to Auto, then requeries. The requery
        /// happens only once the control is loaded, so changes made during XAML setup do not start
        /// queries.
        /// </summary>
        private void SelectionChanged()
        {
            if (DrillInControl_RTORPODetail != null && DrillInControl_RTORPODetail.Content != null)
            {
                DrillInControl_RTORPODetail.Content = null;
                RemoveStackBack();
                DrillInControl_RTORPODetail.Visibility = Visibility.Collapsed;

                grid_Chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            if (this.IsLoaded)
            {
                UpdateView();
            }
        }

        private void ComboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            SelectionChanged();
        }

        private void ComboBox_BackupMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged();
        }

        private void ComboBox_BackupServerName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The IsEnabled check mutes the events raised while
            // ComboBox_BackupServerName_Initialized clears and refills the list with the box
            // disabled. Only its final SelectedIndex = 0, made after re-enabling, triggers a
            // refresh.
            if (ComboBox_BackupServerName.IsInitialized && ComboBox_BackupServerName.IsEnabled && this.IsLoaded)
            {
                SelectionChanged();
            }
        }
        #endregion

        #region "UI refresh"
        /// <summary>
        /// Signature of QueryRTORPORep, so the query can be started with the delegate's BeginInvoke
        /// on a thread-pool thread. No callback is passed and EndInvoke is not called.
        /// </summary>
        private delegate void QueryData(string bkpServerName
        , BackupMethod backupMethod
        , int days
        , NodeFilter filter
        , BranchParameter[] parameters );

        /// <summary>
        /// All filter values are read here on the UI thread and passed as arguments, because
        /// dependency properties and controls may only be read on their dispatcher thread. The
        /// background worker receives plain values.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || this.IsUpdateViewDisabled)
            {
                return;
            }

            // The drill-in is hidden but keeps its content, so QueryRTORPORep can rebuild it if it
            // is shown again by the time the result arrives.
            if (DrillInControl_RTORPODetail.IsVisible)
            {
                DrillInControl_RTORPODetail.Visibility = Visibility.Collapsed;
            }

            QueryData q = new QueryData(QueryRTORPORep);
            q.BeginInvoke(ServerName, BackupMethod, DateRange, this.NodeFilter, new BranchParameter[] { BranchParameter }, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. Every touch of the portlet or the chart is marshalled with
        /// Dispatcher.Invoke, and the finally block clears the busy flag even when the service call
        /// or table building throws.
        /// </summary>
        private void QueryRTORPORep( string bkpServerName
        , BackupMethod backupMethod
        , int days, NodeFilter filter, BranchParameter[] parameters )
        {
            try
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    Portlet p = this.Parent as Portlet;
                    p.IsLongWorkInProgressing = true;
                }));

                // A blocking service call, which is why it runs on the background thread rather
                // than in UpdateView.
                RTORPONodeStatistics stat = ServiceManager.ASDB.GetRTORPONodes(bkpServerName, backupMethod, days, filter, parameters);

                // BackupMediaName, NodeCount

                DataTable dt = new DataTable();
                // The column names BackupMediaName and NodeCount are the keys the CSV export
                // renames. The rows hold localized labels, which CompositeToolTip and the click
                // handler later match by text.
                dt.Columns.Add("BackupMediaName", typeof(string));
                dt.Columns.Add("NodeCount", typeof(int));
                DataRow dr = dt.NewRow();
                dr[0] = Resource.WPFDashboard.RTORPO_Replication;
                dr[1] = stat.Replication;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = Resource.WPFDashboard.BackupLocation_Disk;
                dr[1] = stat.Disk;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = Resource.WPFDashboard.BackupLocation_Cloud;
                dr[1] = stat.Cloud;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = Resource.WPFDashboard.BackupLocation_Onsite;
                dr[1] = stat.TapeOnsite;
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr[0] = Resource.WPFDashboard.BackupLocation_Offsite;
                dr[1] = stat.TapeOffsite;
                dt.Rows.Add(dr);

                // The table is assigned on the UI thread, and the chart creates its DataPoints
                // from it. The loop below then adds tooltips and hand-cursor handlers to each
                // point.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    XamChart_RtoRpoColumnChart.Series[0].DataSource = dt;
                    // Tracks the largest column value, truncated to int, to choose the Y axis
                    // step.
                    int i = 0;
                    foreach (DataPoint dp in this.XamChart_RtoRpoColumnChart.Series[0].DataPoints)
                    {
                        if (dp.Value > i)
                            i = (int)dp.Value;

                        dp.ToolTip = CompositeToolTip(dp);
                        dp.MouseEnter += new MouseEventHandler(dp_MouseEnter);
                        dp.MouseLeave += new MouseEventHandler(dp_MouseLeave);
                    }

                    // Small maxima get a fixed step of 1, so an axis whose maximum is 4 shows
                    // 0,1,2,3,4 instead of fractional ticks. For a maximum of 0 or above 10 the
                    // unit is set to 0; for example, a maximum of 25 takes the else branch.
                    if (i <= 10 && i >=1)
                    {
                        AxisY.Unit = 1.00;
                    }
                    else
                    {
                        AxisY.Unit = 0.00;
                    }

                    // If the drill-in is still visible when the data arrives, a new detail report
                    // is built with the current filters and the last clicked media type.
                    if (DrillInControl_RTORPODetail.IsVisible)
                    {
                        RefreshSubWin();
                    }
                }));
            }
            finally
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                {
                    Portlet p = this.Parent as Portlet;
                    p.IsLongWorkInProgressing = false;
                }));
            }
        }

        /// <summary>
        /// Maps each chart label, which is a BackupLocation_* text or RTORPO_Replication, to its
        /// RTORPO_* description and appends the value. For example, the Disk column with 3 nodes
        /// gets RTORPO_Disk + " : 3". A label matching none of them yields just " : 3".
        /// </summary>
        private string CompositeToolTip(DataPoint dp)
        {
            string tooltipStr = "";
            if (Resource.WPFDashboard.RTORPO_Replication.Equals(dp.Label))
            {
                tooltipStr = Resource.WPFDashboard.RTORPO_Replication;
            }
            else if (Resource.WPFDashboard.BackupLocation_Disk.Equals(dp.Label))
            {
                tooltipStr = Resource.WPFDashboard.RTORPO_Disk;
            }
            else if (Resource.WPFDashboard.BackupLocation_Cloud.Equals(dp.Label))
            {
                tooltipStr = Resource.WPFDashboard.RTORPO_Cloud;
            }
            else if (Resource.WPFDashboard.BackupLocation_Onsite.Equals(dp.Label))
            {
                tooltipStr = Resource.WPFDashboard.RTORPO_TapeOnsite;
            }
            else if (Resource.WPFDashboard.BackupLocation_Offsite.Equals(dp.Label))
            {
                tooltipStr = Resource.WPFDashboard.RTORPO_TapeOffsite;
            }
            tooltipStr = tooltipStr + " : " + dp.Value;
            return tooltipStr;
        }

        /// <summary>
        /// Together with dp_MouseEnter, shows a hand cursor only while the pointer is over a
        /// column, to signal that columns can be clicked for the drill-in.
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
        /// Tooltips are reapplied whenever the chart rebinds its points, since points created by a
        /// rebind do not carry the tooltips set in QueryRTORPORep.
        /// </summary>
        private void XamChart_RtoRpoColumnChart_DataBind(object sender, DataBindEventArgs e)
        {
            if (this.XamChart_RtoRpoColumnChart.Series[0].DataPoints != null &&
                this.XamChart_RtoRpoColumnChart.Series[0].DataPoints.Count > 0)
            {
                foreach (DataPoint dp in this.XamChart_RtoRpoColumnChart.Series[0].DataPoints)
                {
                    dp.ToolTip = CompositeToolTip(dp);
                }
            }
        }
     
        /// <summary>
        /// Clears the marker on the previously selected column. _markedDP is not reset, so calling
        /// this twice only clears an already cleared value.
        /// </summary>
        private void RemoveStackBack()
        {
            if (_markedDP != null)
            {
                _markedDP.ClearValue(DataPoint.MarkerProperty);
            }            
        }

        /// <summary>
        /// Hit-tests the click, and if it landed on a column, moves the marker to that column. The
        /// column's label then picks the media type for the drill-in.
        /// </summary>
        private void XamChart_RtoRpoColumnChart_LeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                HitTestArgs args = XamChart_RtoRpoColumnChart.HitTest(e);
                DataPoint dp = args.SelectedObject as DataPoint;
            
                if (dp == null)
                {
                    return;
                }
                // The old marker must be cleared before _markedDP is overwritten, or the earlier
                // column would stay marked.
                RemoveStackBack();

                Marker m = new Marker();
                dp.Marker = m;
                
                this._markedDP = dp;

                // 根据 label 设置参数，没有更好的办法
                
                if (dp.Label == Resource.WPFDashboard.BackupLocation_Disk
                    || dp.Label == Resource.WPFDashboard.RTORPO_Disk)
                {
                    mtype = MediaType.DISK;
                }
                else if (dp.Label == Resource.WPFDashboard.RTORPO_Replication)
                {
                    mtype = MediaType.REPLICATION;
                }
                else if (dp.Label == Resource.WPFDashboard.BackupLocation_Cloud
                    || dp.Label == Resource.WPFDashboard.RTORPO_Cloud)
                {
                    mtype = MediaType.CLOUD;
                }
                else if (dp.Label == Resource.WPFDashboard.BackupLocation_Onsite
                    || dp.Label == Resource.WPFDashboard.RTORPO_TapeOnsite)
                {
                    mtype = MediaType.TAPE_ONSITE;
                }
                else if (dp.Label == Resource.WPFDashboard.BackupLocation_Offsite
                    || dp.Label == Resource.WPFDashboard.RTORPO_TapeOffsite)
                {
                    mtype = MediaType.TAPE_OFFSITE;
                }

                // The detail report is built before the drill-in is made visible. The parent is
                // then maximized to give the drill-in room, except while the portlet shows its
                // preference page.
                RefreshSubWin();
                DrillInControl_RTORPODetail.Visibility = Visibility.Visible;
                Portlet parent = (Portlet)this.Parent;
                if (parent.PortletStatus != PortletStatus.Preference)
                {
                    parent.PortletStatus = PortletStatus.Maximized;
                }

                // Marks the click as handled so it does not bubble on to other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Always creates a fresh report from the current filters, branch and mtype. The drill-in
        /// never holds a report built for older filters, and subWin always points at the displayed
        /// one.
        /// </summary>
        private void RefreshSubWin()
        {
            subWin = new RTORPODetailReport(this.Parent as Portlet)
            {
                BkpServerName = ServerName,
                BkpMethod = BackupMethod,
                Days = DateRange,
                MediaType = mtype,
                NodeFilter = NodeFilter,
                Parameter = BranchParameter
            };
            DrillInControl_RTORPODetail.Content = subWin;
        }

        /// <summary>
        /// Closing the drill-in removes the marker and hides it. Unlike SelectionChanged, it keeps
        /// the content, and it returns the portlet to Normal size unless it is on its preference
        /// page.
        /// </summary>
        private void DrillInControl_RTORPODetail_Closing(object sender, RoutedEventArgs e)
        {
            RemoveStackBack();
            DrillInControl_RTORPODetail.Visibility = Visibility.Collapsed;
            Portlet parent = this.Parent as Portlet;
            if (parent.PortletStatus != PortletStatus.Preference)
            {
                parent.PortletStatus = PortletStatus.Normal;
            }
        }
        #endregion

        #region "Button Click"
        /// <summary>
        /// Writes a CSV with a title line, a line describing the filters, the summary table and
        /// then one detail section. The detail section is the drill-in rows when the drill-in is
        /// open, otherwise a per-node table fetched for all media types. Nothing is written if
        /// CSVGenerator returns no writer.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            using (StreamWriter sr = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report104_BackupDataLocation))
            {
                if (sr != null)
                {
                    sr.WriteLine(String.Format(Resource.WPFDashboard.RTORPOTitle_CSV, DateTime.Now.ToString("G")));
                    sr.Write(Resource.WPFDashboard.Branch + UI.Dashboard.Util.CentralModeUtil.GetBranchName(BranchParameter, false) + ",");
                    sr.Write(Resource.WPFDashboard.Last + " " + DateRange + " " + Resource.WPFDashboard.days + ",");
                    sr.Write(Resource.WPFDashboard.ServerName + (ServerName == "%" ? Resource.WPFDashboard.AllTheServers : ServerName) + ",");
                    sr.Write(Resource.WPFDashboard.BackupMethod + ComboBox_BackupMethod.Text + ",");
                    sr.WriteLine(UI.Dashboard.Util.DashboardFilterUtil.GetNodeFilterString(NodeFilter));
                    sr.Flush();

                    if (XamChart_RtoRpoColumnChart.Series[0].DataSource is DataTable)
                    {
                        // The chart's table is copied before its columns are renamed to localized
                        // headers, so the bound table keeps the BackupMediaName and NodeCount keys
                        // that later exports rely on.
                        DataTable dt = (XamChart_RtoRpoColumnChart.Series[0].DataSource as DataTable).Copy();
                        dt.Columns["BackupMediaName"].ColumnName = Resource.WPFDashboard.RTORPO_BackupDataLocation;
                        dt.Columns["NodeCount"].ColumnName = Resource.WPFDashboard.RTORPO_NodeCount;

                        Util.CSVGenerator.Save(sr, dt); // use headers
                    }

                    if (subWin != null && DrillInControl_RTORPODetail.IsVisible)
                    {
                        sr.WriteLine();
                        sr.WriteLine(string.Format(Resource.WPFDashboard.RTORPOTitleSpecLocation_CSV, subWin.MediaType));
                        sr.Flush();

                        if (this.subWin.RTORPONodesDetail != null)
                        {
                            // The headers of the list view's columns give the order of the
                            // exported columns, so the CSV matches what the drill-in shows.
                            IList<string> columnNames = new List<string>();
                            GridView gridView = (GridView)subWin.lv.View;
                            foreach (var item in gridView.Columns)
                            {
                                columnNames.Add(item.Header.ToString());
                            }

                            // Clone copies only the schema. Select with the list view's SortString
                            // returns rows in the order the user sorted them, and copying them
                            // into the new table fixes that order for export.
                            DataTable dt = this.subWin.RTORPONodesDetail.Clone();
                            DataRow[] drs = this.subWin.RTORPONodesDetail.Select(null, this.subWin.lv.SortString);
                            foreach (var dr in drs)
                            {
                                DataRow newRow = dt.NewRow();
                                foreach (DataColumn column in dt.Columns)
                                {
                                    newRow[column] = dr[column.ColumnName];
                                }
                                dt.Rows.Add(newRow);
                            }

                            // The column renames happen on the copy, leaving the detail report's
                            // own table with its original names.
                            dt.Columns["BranchName"].ColumnName = Resource.WPFDashboard.BranchColumnName;
                            dt.Columns["NodeName"].ColumnName = Resource.WPFDashboard.NodeName;
                            dt.Columns["Replication"].ColumnName = Resource.WPFDashboard.RTORPO_Replication;
                            dt.Columns["Disk"].ColumnName = Resource.WPFDashboard.RTORPO_Disk;
                            dt.Columns["Cloud"].ColumnName = Resource.WPFDashboard.RTORPO_Cloud;
                            dt.Columns["TapeOnsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOnsite;
                            dt.Columns["TapeOffsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOffsite;

                            CSVGenerator.Save(sr, dt.DefaultView, columnNames);
                        }
                    }

                    else
                    {
                        sr.WriteLine();
                        sr.WriteLine(string.Format(Resource.WPFDashboard.RTORPOTitleAllNodes_CSV));
                        sr.Flush();

                        // A synchronous service call on the UI thread that fetches every node with
                        // MediaType.ALL. The result is a fresh table, and the Copy before renaming
                        // leaves it unchanged.
                        DataTable backupDataLocationTotal = GetRTORPONodes();
                        if (backupDataLocationTotal != null)
                        {
                            backupDataLocationTotal = backupDataLocationTotal.Copy();
                            backupDataLocationTotal.Columns["BranchName"].ColumnName = Resource.WPFDashboard.BranchColumnName;
                            backupDataLocationTotal.Columns["NodeName"].ColumnName = Resource.WPFDashboard.NodeName;
                            backupDataLocationTotal.Columns["Replication"].ColumnName = Resource.WPFDashboard.RTORPO_Replication;
                            backupDataLocationTotal.Columns["Disk"].ColumnName = Resource.WPFDashboard.RTORPO_Disk;
                            backupDataLocationTotal.Columns["Cloud"].ColumnName = Resource.WPFDashboard.RTORPO_Cloud;
                            backupDataLocationTotal.Columns["TapeOnsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOnsite;
                            backupDataLocationTotal.Columns["TapeOffsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOffsite;

                            CSVGenerator.Save(sr, backupDataLocationTotal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns per-node counts into a yes/no grid: a count above 0 becomes "X" and anything else
        /// an empty string. For example, Disk = 2 and Cloud = 0 give "X" and "". With no ASDB
        /// service the table has its seven columns but no rows.
        /// </summary>
        private DataTable GetRTORPONodes()
        {
            RTORPONodeDetail[] nodes = new RTORPONodeDetail[0];

            if (ServiceManager.ASDB != null)
            {
                NodeFilter filter = this.NodeFilter;
                nodes = ServiceManager.ASDB.GetRTORPONodesDetail(ServerName, BackupMethod, DateRange, MediaType.ALL, filter, new BranchParameter[] { BranchParameter });
            }

            DataTable dt = new DataTable();
            dt.Columns.Add("BranchName", typeof(string));
            dt.Columns.Add("NodeName", typeof(string));
            dt.Columns.Add("Replication", typeof(string));
            dt.Columns.Add("Disk", typeof(string));
            dt.Columns.Add("Cloud", typeof(string));
            dt.Columns.Add("TapeOnsite", typeof(string));
            dt.Columns.Add("TapeOffsite", typeof(string));
            foreach (RTORPONodeDetail node in nodes)
            {
                DataRow dr = dt.NewRow();

                dr["BranchName"] = node.BranchName;
                dr["NodeName"] = node.NodeName;
                dr["Replication"] = node.Replication > 0 ? "X" : string.Empty;
                dr["Disk"] = node.Disk > 0 ? "X" : string.Empty;
                dr["Cloud"] = node.Cloud > 0 ? "X" : string.Empty;
                dr["TapeOnsite"] = node.TapeOnsite > 0 ? "X" : string.Empty;
                dr["TapeOffsite"] = node.TapeOffSite > 0 ? "X" : string.Empty;

                dt.Rows.Add(dr);
            }

            return dt;
        }

        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(GetPrintString(true));
            e.Handled = true;
        }

        /// <summary>
        /// Builds the report text shared by print (isForPrint true) and e-mail (false). It first
        /// writes the chart and summary image to RTORPOColumnChartReport.gif, which the e-mail
        /// handler then attaches.
        /// </summary>
        private string GetPrintString(bool isForPrint)
        {
            string imageFileName = @"\RTORPOColumnChartReport.gif";
            PrintUtil.SaveChartImageToFile(imageFileName, grid_RtoRpoColumnChart, border_Summary);

            // Walks up the logical parents until it reaches an element whose type is Portlet or a
            // base type of Portlet, so the template gets the hosting portlet's title and
            // description even when the control is nested.
            FrameworkElement fe = (FrameworkElement)this.Parent;
            while (!fe.GetType().IsAssignableFrom(typeof(Portlet)))
            {
                fe = (FrameworkElement)fe.Parent;
            }
            Portlet parent = (Portlet)fe;
            RTORPOReportPrintTemplate t = new RTORPOReportPrintTemplate();
            t.Title = parent.Title;
            t.Description = parent.Description;
            t.IsPrint = isForPrint;
            t.BackupServer = ServerName == "%" ? Resource.WPFDashboard.AllTheServers : ServerName;
            t.BackupMethod = ComboBox_BackupMethod.Text;
            t.DateRange = DateRange;
            t.NodeFilter = NodeFilter;
            t.BranchName = UI.Dashboard.Util.CentralModeUtil.GetBranchName(BranchParameter, true);
            // The summary table goes to the template with its original column names, unlike the
            // CSV path, which renames a copy.
            t.RTORPOStat = XamChart_RtoRpoColumnChart.Series[0].DataSource as DataTable;
            if (subWin != null && DrillInControl_RTORPODetail.IsVisible)
            {
                IList<string> columnNames = new List<string>();
                GridView gridView = (GridView)subWin.lv.View;
                foreach (var item in gridView.Columns)
                {
                    columnNames.Add(item.Header.ToString());
                }

                // Same sorted copy and column order as the CSV export, so the printed drill-in
                // matches the list view on screen.
                DataTable dt = subWin.RTORPONodesDetail.Clone();
                DataRow[] drs = subWin.RTORPONodesDetail.Select(null, subWin.lv.SortString);
                foreach (var dr in drs)
                {
                    DataRow newRow = dt.NewRow();
                    foreach (DataColumn column in dt.Columns)
                    {
                        newRow[column] = dr[column.ColumnName];
                    }
                    dt.Rows.Add(newRow);
                }

                dt.Columns["NodeName"].ColumnName = Resource.WPFDashboard.NodeName;
                dt.Columns["Replication"].ColumnName = Resource.WPFDashboard.RTORPO_Replication;
                dt.Columns["Disk"].ColumnName = Resource.WPFDashboard.RTORPO_Disk;
                dt.Columns["Cloud"].ColumnName = Resource.WPFDashboard.RTORPO_Cloud;
                dt.Columns["TapeOnsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOnsite;
                dt.Columns["TapeOffsite"].ColumnName = Resource.WPFDashboard.RTORPO_TapeOffsite;
                dt.Columns["BranchName"].ColumnName = Resource.WPFDashboard.BranchColumnName;
                t.DrillinDataSrc = dt;
                t.DrillinColumnSeq = columnNames.ToArray();
                t.DrillinTitle = string.Format(Resource.WPFDashboard.RTORPOTitleSpecLocation_CSV, subWin.MediaType);
            }

            return t.ToString();
        }

        /// <summary>
        /// Rebuilds the server list for the current branch. It runs when the combo box initializes
        /// and again after every branch change. It returns early when BranchParameter is null,
        /// which the code notes happens in the designer.
        /// </summary>
        private void ComboBox_BackupServerName_Initialized(object sender, EventArgs e)
        {
            if (BranchParameter == null)
            {
                return; // designer issue
            }

            try
            {
                // Disabling the box during the refill keeps
                // ComboBox_BackupServerName_SelectionChanged from refreshing on each Clear and
                // Add.
                ComboBox_BackupServerName.IsEnabled = false;
                ComboBox_BackupServerName.Items.Clear();
                string[] svrNames = ServiceManager.ASDB.GetCurrentDomainServers(Environment.MachineName, new CommunicationFoundation.TransferObject.BranchParameter[] { this.BranchParameter });

                // "%" is the all-servers value, so the item tagged with it is always first. Any
                // "%" entry returned by the service is skipped to avoid a duplicate, and names are
                // trimmed so the Tag can match a ServerName value.
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = Resource.WPFDashboard.AllTheServers;
                cbi.Tag = "%";
                ComboBox_BackupServerName.Items.Add(cbi);

                foreach (string svrName in svrNames)
                {
                    if (svrName != "%")
                    {
                        ComboBoxItem cbi2 = new ComboBoxItem();
                        cbi2.Tag = svrName.Trim();
                        cbi2.Content = svrName.Trim();
                        ComboBox_BackupServerName.Items.Add(cbi2);
                    }
                }
                ComboBox_BackupServerName.IsEnabled = true;
                // Selecting index 0 resets the filter to all servers after every rebuild. On any
                // exception the catch leaves the list as far as it got and the box disabled.
                ComboBox_BackupServerName.SelectedIndex = 0;
            }
            catch { }
        }

        /// <summary>
        /// Gives the drill-in row a star share of the height while visible and collapses it to Auto
        /// when hidden. The summary row keeps a star share either way.
        /// </summary>
        private void DrillInControl_RTORPODetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DrillInControl_RTORPODetail.IsVisible)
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
        /// Same teardown as SelectionChanged. It then calls UpdateView without the IsLoaded check,
        /// relying on UpdateView's own initialized and disabled checks.
        /// </summary>
        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DrillInControl_RTORPODetail != null && DrillInControl_RTORPODetail.Content != null)
            {
                DrillInControl_RTORPODetail.Content = null;
                RemoveStackBack();
                DrillInControl_RTORPODetail.Visibility = Visibility.Collapsed;
                grid_Chart.RowDefinitions[1].Height = GridLength.Auto;
            }

            UpdateView();
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SendEmailDialog sd = new SendEmailDialog();

            sd.Owner = Application.Current.MainWindow;
            sd.DefaultMailSubject = Resource.WPFDashboard.RTORPOTitle;
            sd.MailContent = GetPrintString(false);
            sd.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\RTORPOColumnChartReport.gif", true));

            sd.ShowDialog();
        }
        #endregion

        #region "IPortlet Methods"
        /// <summary>
        /// Passes null sender and args, which the refresh handler never reads.
        /// </summary>
        void IPortlet.Refresh()
        {
            this.Refresh_MouseLeftButtonDown(null, null);
        }
        #endregion

        /// <summary>
        /// Runs only for user-driven changes.
        /// BranchNavigationEventDispatcher_BrachParameterSelectionChagned disables the branch box
        /// while swapping its items, so this handler ignores that swap and reacts to the
        /// SelectedIndex = 0 that follows.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBox_BackupServerName != null && ComboBox_BackupServerName.IsInitialized 
                && ComboBox_Branch.IsEnabled )
            {
                this.IsUpdateViewDisabled = true;
                this.NodeGroupBox_NodeGroupFilter.LoadGroups( this.BranchParameter );
                this.IsUpdateViewDisabled = false;
                
                // The server list is rebuilt after the groups. Its final selection triggers the
                // refresh, once the control is loaded.
                this.ComboBox_BackupServerName_Initialized( null, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Subscribes to branch navigation for as long as the control is loaded, then applies the
        /// dispatcher's current branch list right away so the box is filled before the first event.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigation.BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            this.BranchNavigationEventDispatcher_BrachParameterSelectionChagned( BranchNavigation.BranchNavigationEventDispatcher.branchParameters );
        }

        /// <summary>
        /// A null list is ignored and the current branch list is kept. Otherwise the items are
        /// swapped with the box disabled, and selecting the first branch then starts the normal
        /// branch-change handling.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned( BranchNavigation.UIBranchParameter[] branchParameters )
        {
            if( branchParameters == null )
            {
                return; 
            }

            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a new NodeFilter on each read from the group box, name pattern and tier. Callers
        /// get the filter state at the moment they read it, and UpdateView reads it on the UI
        /// thread for that reason.
        /// </summary>
        public NodeFilter NodeFilter
        {
            get
            {
                return new NodeFilter()
                {
                    Group = this.NodeGroupBox_NodeGroupFilter.GroupFilter,
                    NamePattern = this.NodeNamePattern ,
                    Tier =this.NodeTier 
                };
            }
        }
    }
}
