/*
 * Shows how much backup data each backup server handled, either as a pie of each server's share of
 * the total GB or as daily stacked columns per server. Any toolbar change, branch change or
 * refresh goes through UpdateView, which reads the current settings on the UI thread and starts a
 * delegate with BeginInvoke. That delegate marks the parent Portlet busy, queries
 * ServiceManager.ASDB and sends the result back through the Dispatcher to one of two lambdas that
 * rebuild series, legends and the chart's DataContext. CSV export, print and email then work from
 * that last drawn DataContext and legend rather than a new query. Preferences are loaded in
 * Initialized and written back on every PreferenceManager Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media.Effects;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using System.Data;
using System.IO;
using System.Windows.Input;
using System.Windows.Data;
using System.Collections;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.UIControl;
using static ObmeLix.UI.Dashboard.Common.Controls.NodeNamePatternBox;

using static ObmeLix.UI.Dashboard.Common.Controls.NodeTierBox;
using ChartType = Infragistics.Windows.Chart.ChartType;
using Legend = ObmeLix.UI.Dashboard.Util.Legend;
namespace ObmeLix.UI.Dashboard.Dashboard.WorkLoadReport
{
    /// <summary>
    /// WorkLoadReport.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class WorkLoadReport : UserControl,IPortlet
    {
        /// <summary>
        /// Number of days to report on, 7 by default; the column view caps it at 90 (see
        /// GetColumnChartDateRange) while the pie view uses it as set.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
                DependencyProperty.Register(
                        "DateRange",
                        typeof(int),
                        typeof(WorkLoadReport),
                        new PropertyMetadata(7));

        public static readonly DependencyProperty BackupMethodProperty =
                DependencyProperty.Register(
                        "BackupMethod",
                        typeof(BackupMethod),
                        typeof(WorkLoadReport),
                        new PropertyMetadata(BackupMethod.ALL));

        /// <summary>
        /// Picks both the query and the chart: Pie runs QueryWorkloadReport into the pie chart, and
        /// any other value runs QueryWorkloadDetailReport into the stacked column chart.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
                DependencyProperty.Register(
                        "ChartType",
                        typeof(ChartType),
                        typeof(WorkLoadReport),
                        new PropertyMetadata(ChartType.Pie));

        /// <summary>
        /// The default is the all-branches entry with Parameter -1. As a reference-type
        /// PropertyMetadata default, this one object is shared by every WorkLoadReport instance
        /// until one sets its own value.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty =
                DependencyProperty.Register(
                        "BranchParameter",
                        typeof(UIBranchParameter),
                        typeof(WorkLoadReport),
                        new PropertyMetadata(
                                new UIBranchParameter
                                {
                                    Name = WPFDashboard.BranchAll,
                                    Parameter = -1L,
                                    ParameterType = BranchParameterType.All
                                }
                        )
                );

        /// <summary>
        /// Signature of the work run off the UI thread. Every setting arrives as an argument
        /// because DependencyObject.GetValue checks thread access, so the worker could not read
        /// DateRange, ChartType and the rest itself.
        /// </summary>
        private delegate void BackgroundWork(int days, BackupMethod bkpMethod, NodeFilter filter, bool isPie, BranchParameter[] parameters);

        /// <summary>
        /// When true, UpdateView returns at once and nothing is queried or redrawn.
        /// </summary>
        public bool IsUpdateViewDisabled { get; set; }
        private string NodeNamePattern
        {
            get { return "*"; }
        }
        private int NodeTier
        {
            get { return -1; }
        }
        /// <summary>
        /// Passed unchanged to both workload queries.
        /// </summary>
        private NodeFilter NodeFilter
        {
            get
            {
                return NodeFilter.DefaultValue;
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
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        [PreferenceAttribute]
        public UIBranchParameter BranchParameter
        {
            get { return (UIBranchParameter)GetValue(BranchParameterProperty); }
            // The getter reads the dependency property, but the setter does not call SetValue; it
            // hands the value to the branch combo through CentralModeUtil.SetBranchParameter.
            set { CentralModeUtil.SetBranchParameter(ComboBox_Branch, value); }
        }

        /// <summary>
        /// Builds the display name that also serves as the key linking legends, series and tooltip
        /// entries. For server "SRV1" and branch "East" it gives "SRV1 (" + WPFDashboard.Branch +
        /// "East)", so two reports with the same server and branch map to the same key.
        /// </summary>
        private string GetServerNameWithBranchInfo(string serverName, string branchName)
        {
            return string.Format("{0} ({1}{2})", serverName, WPFDashboard.Branch, branchName);
        }

        /// <summary>
        /// Both filter boxes refresh through the IPortlet path, which ends in UpdateView.
        /// </summary>
        private void nodeNamePatternBox_NodeNamePattern_PatternChanged(object eventSender, PatternChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        private void nodeTierBox_NodeTier_ValueChanged(object eventSender, ValueChangedEventArgs eventArgs)
        {
            ((IPortlet)this).Refresh();
        }

        public WorkLoadReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before Loaded, so the stored preferences are in place before the first query. The
        /// Save handler is added each time this event fires and is never removed, and it keeps a
        /// reference to this control.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {

            PreferUtil.InitPreference(this);

            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                //save preferences
                PreferUtil.SavePreference(this);
            };
        }

        /// <summary>
        /// Loaded can fire more than once, for example when the control is moved in the tree. This
        /// flag limits the first query and the width binding to the first load.
        /// </summary>
        private bool isLoadedFirstTime = true;
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;

                // The chart grid width is recomputed by MultiWidthConverter, with the toolbar grid
                // as parameter, whenever the ActualWidth of the portal scroll viewer or the
                // toolbar changes.
                MultiBinding mb = new MultiBinding();
                mb.Converter = new MultiWidthConverter();
                mb.ConverterParameter = grid_ToolBar;
                Binding b1 = new Binding("ActualWidth");
                b1.Source = scrollViewer_Portal;
                mb.Bindings.Add(b1);
                Binding b2 = new Binding("ActualWidth");
                b2.Source = grid_ToolBar;
                mb.Bindings.Add(b2);

                grid_Chart.SetBinding(WidthProperty, mb);
            }
        }

        //Column chart only shows data within 90 days.But the pie chart shows all data within the data range.
        private int GetNormalizedDateRange()
        {
            // Example: with DateRange 180 the pie queries 180 days and the column view 90; with
            // DateRange 30 both query 30.
            if (ChartType != ChartType.Pie)
            {
                return GetColumnChartDateRange();
            }
            else
            {
                return DateRange;
            }
        }

        /// <summary>
        /// Same as Math.Min(DateRange, 90): 45 gives 45, 120 gives 90.
        /// </summary>
        private int GetColumnChartDateRange()
        {
            if (DateRange <= 90)
            {
                return DateRange;
            }

            return 90;
        }

        /// <summary>
        /// Builds two UI-thread redraw lambdas and a background delegate, then starts the delegate
        /// with the current settings. IsInitialized is false until InitializeComponent has
        /// finished, which covers events raised while the XAML is still loading.
        /// </summary>
        private void UpdateView()
        {
            if (!IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            // Pie values are fractions of the summed TotalGB. Example: servers with 30 GB and 10
            // GB total 40, are sorted to 30 then 10, and get values 0.75 and 0.25, with tooltip
            // text "30.000 GB, 75.00%" for the first.
            Action<WorkloadReport[]> updatePieView = workloadReps =>
            {
                //Legend
                xamChart_PieChart.Series[0].DataPoints.Clear();
                // Clearing the old legend first means an empty or all-zero result leaves no stale
                // entries behind.
                itemsControl_PieLegend.ItemsSource = null;
                Dictionary<string, Legend> dict = new Dictionary<string, Legend>();

                //Chart data
                double totalSize = workloadReps.Sum(item => item.TotalGB);
                // When every server reports 0 GB, or none are returned, no points are added, so
                // the percentages never divide by zero.
                if (totalSize > 0)
                {
                    var results = workloadReps.OrderByDescending(item => item.TotalGB);
                    for (int i = 0; i < results.Count(); i++)
                    {
                        var workload = results.ElementAt(i);

                        // The color comes from the rank in descending size together with the
                        // number of servers, so the largest server always gets the first color of
                        // the set.
                        Brush color = ColorUtil.GetDataPointColor(results.Count(), i);
                        double percent = workload.TotalGB / totalSize;
                        string tooltipContent = String.Format("{0:0.000} GB, {1:0.00%}", workload.TotalGB, percent);

                        DataPoint dataPoint = new DataPoint
                        {
                            Label = GetServerNameWithBranchInfo(workload.BackupServer, workload.BranchName),
                            Fill = color,
                            Value = percent
                        };
                        dataPoint.ToolTip = dataPoint.Label + " : " + tooltipContent;

                        xamChart_PieChart.Series[0].DataPoints.Add(dataPoint);
                        // Keyed by label, so if two reports share server and branch the later
                        // legend entry replaces the earlier one, while both pie slices stay.
                        dict[dataPoint.Label] =
                            new Legend
                            {
                                Fill = dataPoint.Fill,
                                Label = dataPoint.Label,
                                Value = tooltipContent,
                                ToolTip = (string)dataPoint.ToolTip
                            };
                    }
                }

                //Show Legend
                itemsControl_PieLegend.ItemsSource = dict.Values;

                // The pie stays visible for a non-empty result even when all values are zero and
                // it has no points. Storing the array in DataContext is what the CSV export reads
                // back later.
                xamChart_PieChart.Visibility = workloadReps.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
                xamChart_StackChart.Visibility = Visibility.Collapsed;
                xamChart_PieChart.DataContext = workloadReps;
            };

            // Rebuilds the stacked columns with one series per server and one point per date. Only
            // the first report's ReportByMachine is checked here. GetMachineAmountListDic then
            // uses that report's count and positions for all of them, so every report is expected
            // to list the same dates in the same order.
            Action<WorkloadDetailReport[]> updateColumnView = workloadDetailReps =>
             {
                 xamChart_StackChart.Series.Clear();
                 itemsControl_ColumnLegend.ItemsSource = null;

                 if (workloadDetailReps != null && workloadDetailReps.Length > 0 && workloadDetailReps[0].ReportByMachine != null &&
                     workloadDetailReps[0].ReportByMachine.Count > 0)
                 {
                     Dictionary<string, Legend> dict = new Dictionary<string, Legend>();
                     int index = 0;

                     string sName;
                     // The legend is ordered by each server's total GB, smallest first, and
                     // colored by that rank. Series are added later in array order but look up
                     // their fill in this dictionary by name, so a column's color follows size
                     // rank, not array position. Because this uses dict.Add, two reports with the
                     // same name throw ArgumentException.
                     foreach (var machine in workloadDetailReps.OrderBy(rp => rp.ReportByMachine.Sum(item => item.TotalGB)))
                     {
                         sName = GetServerNameWithBranchInfo(machine.BackupServer, machine.BranchName);
                         dict.Add(sName,
                                     new Legend
                                     {
                                         Fill = ColorUtil.GetDataPointColor(workloadDetailReps.Count(), index++),
                                         Label = sName,
                                         ToolTip = null,

                                     });
                     }

                     itemsControl_ColumnLegend.ItemsSource = dict.Values;

                     //dateAmountListDictionary Structure
                     //First Place:totalAmount.
                     //From second place the follow(Mechine Name,Amount)
                     Dictionary<string, IList> dateMachineAmountList = GetMachineAmountListDic(workloadDetailReps);

                     for (int i = 0; i < workloadDetailReps.Length; i++)
                     {
                         sName = GetServerNameWithBranchInfo(workloadDetailReps[i].BackupServer, workloadDetailReps[i].BranchName);
                         Series series = new Series
                         {
                             ChartType = Infragistics.Windows.Chart.ChartType.StackedColumn,
                             Fill = dict[sName].Fill,
                             Label = sName
                         };

                         // Each report item becomes a point labelled with its date's axis string,
                         // so the same date in different series stacks into one column.
                         foreach (var rp in workloadDetailReps[i].ReportByMachine)
                         {
                             // Rounding through a format string and back: 1.23456 becomes "1.235"
                             // and then 1.235. Both calls use the current culture, so the decimal
                             // separator round-trips.
                             DataPoint dp = new DataPoint
                             {
                                 Label = DateTimeUtil.ToAxisString(rp.Date),
                                 Value = double.Parse(String.Format("{0:0.000}", rp.TotalGB))
                             };
                             // Every series gets the same tooltip for a given date, listing the
                             // total and each server above 0.0001 GB for that day.
                             dp.ToolTip = GetColumnChartDataPointToolTipString(dateMachineAmountList, rp.Date, sName);
                             series.DataPoints.Add(dp);
                         }
                         xamChart_StackChart.Series.Add(series);
                     }
                 }

                 // Visibility and DataContext are set even when the guard above skipped drawing,
                 // so an empty result hides the chart and the CSV export sees the empty array.
                 xamChart_StackChart.Visibility =
                      workloadDetailReps.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
                 xamChart_PieChart.Visibility = Visibility.Collapsed;
                 xamChart_StackChart.DataContext = workloadDetailReps;
             };

            // Dispatcher.Invoke is synchronous, so the busy flag is set before the query starts
            // and the redraw is finished before the finally block clears the flag. The finally
            // runs even when a query throws. Since nothing calls EndInvoke, such an exception goes
            // no further than this delegate.
            BackgroundWork backgroundWork =
                     delegate(int days, BackupMethod bkpMethod, NodeFilter filter, bool isPie, BranchParameter[] parameters)
                     {
                         try
                         {
                             Dispatcher.Invoke(DispatcherPriority.Normal,
                                     new Action(() =>
                                     {
                                         (Parent as Portlet).IsLongWorkInProgressing = true;
                                     }));
                             if (isPie)
                             {
                                 var workloadReps = ServiceManager.ASDB.QueryWorkloadReport(
                                         days,
                                         bkpMethod,
                                         filter,
                                        parameters
                                         );


                                 Dispatcher.Invoke(DispatcherPriority.Normal,
                                         updatePieView, workloadReps);
                             }
                             else
                             {
                                 var workloadDetailReps = ServiceManager.ASDB.QueryWorkloadDetailReport(
                                         days,
                                         bkpMethod,
                                         filter,
                                        parameters
                                         );


                                 Dispatcher.Invoke(DispatcherPriority.Normal,
                                         updateColumnView, workloadDetailReps);
                             }


                         }
                         finally
                         {
                             Dispatcher.Invoke(DispatcherPriority.Normal,
                                     new Action(() =>
                                     {
                                         (Parent as Portlet).IsLongWorkInProgressing = false;
                                     }));
                         }
                     };
            // The arguments are evaluated here on the UI thread, so each run captures the settings
            // as they are at the time of the call. Runs are not queued, so overlapping queries
            // each redraw the chart when they return.
            backgroundWork.BeginInvoke(
                    GetNormalizedDateRange(),
                    BackupMethod,
                    NodeFilter,
                    ChartType == ChartType.Pie,
                    new BranchParameter[] { BranchParameter }, null, null
                    );
        }

        //For each date, the first item is the total value, followed by (machine name, amount) pairs.
        //The first branch is always added, so the list is initialized with it.
        private Dictionary<string, IList> GetMachineAmountListDic(WorkloadDetailReport[] workloadDetailReps)
        {
            // Example: dates D1 and D2, with report A giving 5 and 0 GB and report B giving 3 and
            // 2 GB. D1 maps to [8.0, "A…", 5.0, "B…", 3.0] and D2 to [2.0, "A…", 0.0, "B…", 2.0].
            // Report A's pair is kept even at 0, while later reports are added only above 0. Dates
            // that format to the same axis string share one entry, and the last of them overwrites
            // the others.
            int machineCount = workloadDetailReps[0].ReportByMachine.Count;
            Dictionary<string, IList> dateMachineAmountList = new Dictionary<string, IList>();
            for (int i = 0; i < machineCount; i++)
            {
                //Get the key
                string dateKey = DateTimeUtil.ToAxisString(workloadDetailReps[0].ReportByMachine[i].Date);
                dateMachineAmountList[dateKey] = new ArrayList();
                dateMachineAmountList[dateKey].Add(workloadDetailReps[0].ReportByMachine[i].TotalGB);
                dateMachineAmountList[dateKey].Add(GetServerNameWithBranchInfo(workloadDetailReps[0].BackupServer, workloadDetailReps[0].BranchName));
                dateMachineAmountList[dateKey].Add(workloadDetailReps[0].ReportByMachine[i].TotalGB);
                //The First branch has added to the list
                for (int j = 1; j < workloadDetailReps.Length; j++)
                {
                    // Element 0 holds the boxed running total. It is unboxed as double, added to,
                    // and boxed again on every pass.
                    dateMachineAmountList[dateKey][0] = (double)dateMachineAmountList[dateKey][0] + workloadDetailReps[j].ReportByMachine[i].TotalGB;
                    if (workloadDetailReps[j].ReportByMachine[i].TotalGB > 0.0)
                    {
                        //add machine name and Amount Pair to the List.
                        //we only get the data which size is greater than 0
                        dateMachineAmountList[dateKey].Add(GetServerNameWithBranchInfo(workloadDetailReps[j].BackupServer, workloadDetailReps[j].BranchName));
                        dateMachineAmountList[dateKey].Add(workloadDetailReps[j].ReportByMachine[i].TotalGB);
                    }
                }
            }
            return dateMachineAmountList;
        }

        #region Tool Tip
        private object GetColumnChartDataPointToolTip(Dictionary<string, IList> dateMachineAmountList, DateTime dateTime, string branchServerName)
        {
            IList val = dateMachineAmountList[DateTimeUtil.ToAxisString(dateTime)];
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Amount", typeof(string));
            dt.Columns.Add("Bold", typeof(string));
            dt.Rows.Add(new object[] { WPFDashboard.WorkLoadReport_Total, String.Format("{0:0.000} GB", val[0]) });
            for (int i = 1; i < val.Count; i = i + 2)
            {
                string boldSetting = "400";//Normal
                if (branchServerName.Equals(val[i]))
                {
                    boldSetting = "550";
                }
                dt.Rows.Add(new object[] { val[i] + ": ", String.Format("{0:0.000} GB", val[i + 1]), boldSetting });
            }
            return new ColumChartDataPointTooltip(dateTime, dt);
        }
        #endregion

        /// <summary>
        /// get the tooltip for column chart, include date, total amount
        /// and the specified server amount
        /// </summary>
        /// <param name="dateMachineAmountList"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private string GetColumnChartDataPointToolTipString(Dictionary<string, IList> dateMachineAmountList, DateTime dateTime, string branchServerName)
        {
            // Produces the date line, then the total, then a line for each server above 0.0001 GB.
            // With the D2 example above, A's 0.0 pair is dropped and only B's "2.000 GB" line
            // remains.
            IList val = dateMachineAmountList[DateTimeUtil.ToAxisString(dateTime)];
            string result = DateTimeUtil.ToToolTipString(dateTime) + "\n" + WPFDashboard.WorkLoadReport_Total + String.Format("{0:0.000} GB", val[0]);
            for (int i = 1; i < val.Count; i = i + 2)
            {
                if ((double)val[i + 1] > 0.0001)//must have value, so val[i+1] shoul be > 0.0001
                {
                    result += "\n" + val[i] + ": " + String.Format("{0:0.000} GB", val[i + 1]);
                }
            }
            return result;
        }

        #region Tool bar event handle
        /// <summary>
        /// Selection, text and check events fire while the XAML sets initial values. The IsLoaded
        /// check keeps those from starting queries before the first Loaded, which runs its own
        /// query.
        /// </summary>
        private void comboBox_BackupMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded)
            {
                UpdateView();
            }
        }

        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsLoaded)
            {
                UpdateView();
            }
        }

        private void radioButton_PieChart_Checked(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                UpdateView();
            }
        }

        private void radioButton_StackChart_Checked(object sender, RoutedEventArgs e)
        {
            if (IsLoaded)
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Exports the data last drawn for the current chart type. Nothing is written when the
        /// writer comes back null, or when ChartType is neither Pie nor Column, although UpdateView
        /// draws the column view for any type that is not Pie.
        /// </summary>
        private void Image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            using (StreamWriter writer = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report106_BackupServerLoadDistribution))
            {
                if (writer != null)
                {
                    if (ChartType == ChartType.Pie)
                    {
                        // The title line is stamped with the current time in the general "G"
                        // format of the current culture.
                        writer.WriteLine(WPFDashboard.WorkLoadTitleAggregate_CSV + DateTime.Now.ToString("G"));
                        string branchInfo = String.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter, false));
                        writer.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(branchInfo)));
                        // This prints DateRange as set, even though the column data was queried
                        // with at most 90 days.
                        writer.Write(WPFDashboard.Last + " " + DateRange.ToString() + " " + WPFDashboard.days + ",");
                        writer.WriteLine(WPFDashboard.BackupMethod + comboBox_BackupMethod.Text);
                        writer.Flush();

                        // The CSV comes from the data last drawn, not a new query. If nothing has
                        // loaded yet, only the header rows are written.
                        var workloadReps = (WorkloadReport[])xamChart_PieChart.DataContext ?? new WorkloadReport[0];
                        DataTable dt = new DataTable();
                        dt.Columns.Add(WPFDashboard.BranchColumnName);
                        dt.Columns.Add(WPFDashboard.WorkLoad_BackupServer_CSV);
                        dt.Columns.Add(WPFDashboard.WorkLoad_TotalGB_CSV);

                        foreach (WorkloadReport rp in workloadReps)
                        {
                            // The CSV rounds TotalGB to 2 decimals, while the chart tooltips show
                            // 3.
                            dt.Rows.Add(new object[] 
                            {
                                rp.BranchName,
                                rp.BackupServer,
                                Math.Round(rp.TotalGB, 2)
                            });
                        }
                        CSVGenerator.Save(writer, dt);
                    }
                    else if (ChartType == ChartType.Column)
                    {
                        writer.WriteLine(WPFDashboard.WorkLoadTitleDaily_CSV + DateTime.Now.ToString("G"));

                        string branchInfo = String.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter, false));
                        writer.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(branchInfo)));
                        writer.Write(WPFDashboard.Last + " " + DateRange.ToString() + " " + WPFDashboard.days + ",");
                        writer.WriteLine(WPFDashboard.BackupMethod + comboBox_BackupMethod.Text);
                        writer.Flush();

                        // One row is written per server and date, using the same detail arrays the
                        // stacked chart was drawn from.
                        var workloadDetailReps = (WorkloadDetailReport[])xamChart_StackChart.DataContext ?? new WorkloadDetailReport[0];
                        DataTable dt = new DataTable();
                        dt.Columns.Add(WPFDashboard.BranchColumnName);
                        dt.Columns.Add(WPFDashboard.WorkLoad_BackupServer_CSV);
                        dt.Columns.Add(WPFDashboard.WorkLoad_Date_CSV);
                        dt.Columns.Add(WPFDashboard.WorkLoad_ElapsedMinute_CSV);
                        dt.Columns.Add(WPFDashboard.WorkLoad_TotalGB_CSV);
                        dt.Columns.Add(WPFDashboard.WorkLoad_Throughput_CSV);

                        foreach (WorkloadDetailReport rp in workloadDetailReps)
                        {
                            foreach (var machine in rp.ReportByMachine)
                            {
                                dt.Rows.Add(new object[]
                                {
                                    rp.BranchName,
                                    rp.BackupServer, 
                                    machine.Date, 
                                    machine.ElapsedMinutes,
                                    Math.Round(machine.TotalGB, 2), 
                                    Math.Round(machine.Throughput, 2)
                                });
                            }
                        }
                        CSVGenerator.Save(writer, dt);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the enum into localized text for the print template; any value not listed falls
        /// back to the ALL text.
        /// </summary>
        private string GetBackupMethod(BackupMethod backupMethod)
        {
            switch (backupMethod)
            {
                case BackupMethod.ALL:
                    return WPFDashboard.BackupMethod_ALL;
                case BackupMethod.DIFF:
                    return WPFDashboard.BackupMethod_DIFF;
                case BackupMethod.INCR:
                    return WPFDashboard.BackupMethod_INCR;
                case BackupMethod.FULL:
                    return WPFDashboard.BackupMethod_FULL;
                default:
                    return WPFDashboard.BackupMethod_ALL;
            }
        }

        /// <summary>
        /// GetPrintString renders the chart image to a temp file before printing. Marking the event
        /// handled stops the click from going on to parent elements.
        /// </summary>
        private void Image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            PrintUtil.Print(GetPrintString(true));

            e.Handled = true;
        }

        /// <summary>
        /// Fills the print template from the parent Portlet and the current settings and writes a
        /// chart image file. When the legend fits in its scroll viewer, or the viewer or the items
        /// are missing, the image covers grid_Chart including the legend. Otherwise the legend
        /// would be cut off, so it goes into LegendDT as a table and the image covers only
        /// grid_XamChart.
        /// </summary>
        private string GetPrintString(bool isForPrint)
        {
            Portlet portlet = (Portlet)Parent;
            WorkLoadReportPrintTemplate printTemplate = new WorkLoadReportPrintTemplate();
            printTemplate.Title = portlet.Title;
            printTemplate.Description = portlet.Description;
            printTemplate.IsForPrint = isForPrint;

            printTemplate.DateRange = DateRange;
            printTemplate.BackupMethod = GetBackupMethod(BackupMethod);
            printTemplate.BranchName = CentralModeUtil.GetBranchName(BranchParameter, true);

            string fileName;
            ScrollViewer scrollViewer = null;
            System.Collections.IEnumerable source = null;
            if (ChartType == ChartType.Pie)
            {
                fileName = @"\WorkLoadPieReport.gif";
                scrollViewer = itemsControl_PieLegend.Template.FindName("PART_SV", itemsControl_PieLegend) as ScrollViewer;
                if (itemsControl_PieLegend.ItemsSource != null)
                {
                    source = itemsControl_PieLegend.ItemsSource;
                }
                // Only pie legends carry a value text (size and percent); column legends have a
                // null Value, which this flag keeps from being read.
                printTemplate.LegendHasValue = true;
            }
            else
            {
                fileName = @"\WorkLoadColumnReport.gif";
                scrollViewer = itemsControl_ColumnLegend.Template.FindName("PART_SV", itemsControl_ColumnLegend) as ScrollViewer;
                if (itemsControl_ColumnLegend.ItemsSource != null)
                {
                    source = itemsControl_ColumnLegend.ItemsSource;
                }
            }
            // ExtentHeight <= ViewportHeight means every legend entry is visible without
            // scrolling.
            if ((null == source) || (null == scrollViewer) || (scrollViewer.ExtentHeight <= scrollViewer.ViewportHeight))
            {
                //save summary info
                PrintUtil.SaveChartImageToFile(fileName, grid_Chart, border_Summary);
            }
            else
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Label", typeof(string));
                dt.Columns.Add("Fill", typeof(string));
                dt.Columns.Add("Value", typeof(string));
                foreach (var item in source)
                {
                    // Remove(1, 2) drops the alpha digits from a SolidColorBrush string:
                    // "#FF3366CC" becomes "#3366CC".
                    Legend legend = (Legend)item;
                    //List or Dictionary,we all can use the following two lines of code
                    dt.Rows.Add(new object[] { legend.Label, legend.Fill.ToString().Remove(1, 2), 
                        printTemplate.LegendHasValue ? legend.Value.ToString():string.Empty }
                        );
                }
                printTemplate.LegendDT = dt;
                //with legend
                PrintUtil.SaveChartImageToFile(fileName, grid_XamChart, border_Chart);
            }
            // The image path depends on isForPrint: true for printing and false for the email
            // body.
            printTemplate.imgURL = PrintUtil.RelativeTempPath + fileName;
            printTemplate.imgURL = PrintUtil.ResolveUrl(printTemplate.imgURL, isForPrint);
            return printTemplate.ToString();
        }

        private void Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// GetPrintString(false) also writes the chart image. The attachment is then that same
        /// file, resolved with true, so these file names must stay the same as the ones in
        /// GetPrintString.
        /// </summary>
        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string content = GetPrintString(false);

            SendEmailDialog dialog = new SendEmailDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.DefaultMailSubject = WPFDashboard.WorkLoadTitle;

            dialog.MailContent = content;
            if (ChartType == ChartType.Pie)
            {
                dialog.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\WorkLoadPieReport.gif", true));
            }
            else
            {
                dialog.MailAttachments.Add(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + "\\WorkLoadColumnReport.gif", true));
            }

            dialog.ShowDialog();
        }

        #endregion

        #region IPortlet Members

        /// <summary>
        /// Refresh from the portlet container, the filter boxes and the refresh button all end up
        /// in UpdateView.
        /// </summary>
        void IPortlet.Refresh()
        {
            UpdateView();
        }

        #endregion

        /// <summary>
        /// The branch handler below turns the combo off while it swaps ItemsSource, so any
        /// selection change from that swap is ignored. Only the change from setting SelectedIndex
        /// afterwards, while enabled, queries again.
        /// </summary>
        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded && ComboBox_Branch.IsEnabled)
                UpdateView();
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            // The handler is called once right away to fill the combo from the current branches.
            // The event is only held while the report is loaded.
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// A null array is ignored, which keeps the current list and selection.
        /// </summary>
        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            if (branchParameters == null)
                return;
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0; // All branches
        }
    }
}
