/*
 * A WPF user control that shows central-service log entries one page at a time, fetched from
 * ServiceManager.ASDB on a BackgroundWorker. One LogFilter, built in the constructor, holds the
 * paging, severity, branch and sort state. Each handler changes it and then either calls
 * UpdateLogs directly or sends the pagination bar back to its first page. UpdateLogs passes the
 * filter to the worker, and on completion it sets the total, the list source and the scroll
 * position. Save exports the rows currently listed to CSV, and Delete clears all logs on the
 * server after the user confirms.
 */
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.CentralManager.Converters;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.UIControl;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ObmeLix.UI.CentralManager.Controls
{
    /// <summary>
    /// LogVew.xaml 的交互逻辑
    /// </summary>
    public partial class LogVew : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty BranchSitesProperty = DependencyProperty.Register("BranchSites", typeof(CMCollection<UIBranchSiteItem>), typeof(LogVew));
        /// <summary>
        /// Severity shown by default is ErrorWarning; the value is read into the filter at
        /// construction and again on each severity combo change.
        /// </summary>
        public static readonly DependencyProperty SeverityFilterProperty = DependencyProperty.Register("SeverityFilter", typeof(Severitys), typeof(LogVew), new PropertyMetadata(Severitys.ErrorWarning));
        /// <summary>
        /// Page size, default 50; it sets both the requested row count and the arithmetic that maps
        /// a page number to a start row.
        /// </summary>
        public static readonly DependencyProperty CountPageProperty = DependencyProperty.Register("CountPage", typeof(int), typeof(LogVew), new PropertyMetadata(50));
        /// <summary>
        /// Binds two-way by default so the branch combo can write the chosen branch back; the
        /// default means all branches.
        /// </summary>
        public static readonly DependencyProperty BranchFilterProperty = DependencyProperty.Register("BranchFilter", typeof(long), typeof(LogVew), new FrameworkPropertyMetadata(Configuration.AllBranchSiteID, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// The single query object shared by every handler and handed to the worker as its
        /// argument.
        /// </summary>
        LogFilter _filter;
        /// <summary>
        /// Set when TargetUpdated moves the branch combo itself, so the SelectionChanged it causes
        /// is skipped instead of starting a reload.
        /// </summary>
        bool _isAutoRefreshUpdated;
        public CMCollection<UIBranchSiteItem> BranchSites
        {
            get { return (CMCollection<UIBranchSiteItem>)GetValue(BranchSitesProperty); }
            set { SetValue(BranchSitesProperty, value); }
        }
        public LogSeverity SeverityFilter
        {
            // The stored Severitys value is converted to LogSeverity through its underlying enum
            // value.
            get { return (LogSeverity)(Severitys)GetValue(SeverityFilterProperty); }
            // The property holds Severitys, the type of the combo box tags it is bound to.
            set { SetValue(SeverityFilterProperty, (Severitys)value); }
        }
        public int CountPage
        {
            get { return (int)GetValue(CountPageProperty); }
            set { SetValue(CountPageProperty, value); }
        }
        public long BranchFilter
        {
            get { return (long)GetValue(BranchFilterProperty); }
            set { SetValue(BranchFilterProperty, value); }
        }
        public LogVew()
        {
            InitializeComponent();
            // Count and Severity are read from the dependency properties here, once; later changes
            // reach the filter only through the page-change and severity handlers.
            // BranchSelectionID "-1" with SelectionType All is the same pair the branch handler
            // uses for the all-branches case.
            _filter = new LogFilter
            {
                Paging = new PagingInfo
                {
                    StartNumber = 1,
                    Count = CountPage
                },
                Filter = new CommunicationFoundation.TransferObject.LogFilterItem
                {
                    SelectionType = BranchParameterType.All,
                    BranchSelectionID = (-1L).ToString(),
                    Severity = SeverityFilter
                },
                SortInfo = new LogSortInfo
                {
                    SortColumn = LogSortColumn.DateTime,
                    IsASC = false
                }
            };
        }

        /// <summary>
        /// Asks for confirmation, then clears the logs on the server off the UI thread.
        /// </summary>
        private void Button_Delete_Click(object sender, RoutedEventArgs e)
        {
            var messageResult = System.Windows.MessageBox.Show(WPFCentralManager.Message_ClearLogs, WPFCentralManager.MessageBox_CaptionConfirm, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (messageResult != MessageBoxResult.Yes) return;

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (s, ex) =>
            {
                ServiceManager.ASDB.ClearCentralServiceLogs();
            };
            worker.RunWorkerCompleted += (s, ex) =>
            {
                // If the worker failed, the list and paging stay as they were.
                if (!ErrorReporter.CheckWorkerResult(ex)) return;

                // After a successful clear the view is emptied locally and no new query is sent.
                PaginationBar_Logs.Total = 0;
                if (_filter != null) _filter.Paging.StartNumber = 1;
                ListView_Logs.ItemsSource = null;
                Helper.AdjustListViewColumnHeaderWidth(ListView_Logs);
            };
            worker.RunWorkerAsync();
        }
        private void Button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            UpdateLogs();
        }
        /// <summary>
        /// Text for the current filter severity, used in the CSV header; null when no filter
        /// exists, and any value outside the five handled cases throws.
        /// </summary>
        private string SeverityDescription
        {
            get
            {
                if (_filter == null) return null;
                switch ((Severitys)_filter.Filter.Severity)
                {
                    case Severitys.All:
                        return WPFCentralManager.String_All;
                    case Severitys.Message:
                        return WPFCentralManager.Severity_Message;
                    case Severitys.Warning:
                        return WPFCentralManager.Severity_Warning;
                    case Severitys.Error:
                        return WPFCentralManager.Severity_Error;
                    case Severitys.ErrorWarning:
                        return WPFCentralManager.Severity_ErrorWarning;
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        /// <summary>
        /// Per-row label for the three log levels; any other value throws, which would abort a CSV
        /// export.
        /// </summary>
        string SeverityToString(LogSeverity severity)
        {
            switch (severity)
            {
                case LogSeverity.Message:
                    return WPFCentralManager.Severity_Message;
                case LogSeverity.Warning:
                    return WPFCentralManager.Severity_Warning;
                case LogSeverity.Error:
                    return WPFCentralManager.Severity_Error;
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Writes a header with branch and severity, then one row per entry currently bound to the
        /// list, so only the page on screen is exported.
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            if (!IsLoaded || _filter == null) return;

            var exporter = new CSVExporter();
            exporter.FileName = string.Format(WPFCentralManager.CSVExporter_LogFileName, ComboBox_BranchFilter.Text);
            exporter.Title = WPFCentralManager.CSVExporter_LogTitle;
            exporter.AddRow();
            // Looks up the name of the selected branch; when no item matches, for example the
            // all-branches ID, the "all" label is used instead.
            var branchName = (from bs in BranchSites where bs.ID == BranchFilter select bs.Name).FirstOrDefault();
            if (string.IsNullOrEmpty(branchName)) branchName = WPFCentralManager.String_All;
            exporter.AddRow(WPFCentralManager.BranchSite_Header + " " + branchName);
            exporter.AddRow(WPFCentralManager.Filter_Severity + " " + SeverityDescription);
            exporter.AddRow();
            exporter.AddRow(new[] { WPFCentralManager.Header_Severity, WPFCentralManager.Header_BranchName, WPFCentralManager.Header_Time, WPFCentralManager.Header_Message });
            var logs = ListView_Logs.ItemsSource as MessageLog[];
            if (logs != null)
            {
                var formatter = new TimeFormatter();
                foreach (var log in logs)
                    exporter.AddRow(new[] { SeverityToString(log.Severity), log.BranchName, formatter.Convert(log.DateTime, null, null, null).ToString(), log.Message });
            }
            exporter.Save();
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateLogs();
        }

        /// <summary>
        /// Turns the chosen page into a start row: page 3 with CountPage 50 gives 1 + 2 × 50 = 101,
        /// a page of 0 or less gives 1, and the last page is requested with StartNumber -1.
        /// </summary>
        private void PaginationBar_Logs_PageChanged(object sender, PaginationEventArgs e)
        {
            if (!IsLoaded || _filter == null) return;

            _filter.Paging.Count = CountPage;
            if (e.IsLastPage)
                _filter.Paging.StartNumber = -1;
            else
            {
                _filter.Paging.StartNumber = 1;
                if (e.Page > 0)
                    _filter.Paging.StartNumber += (e.Page - 1) * CountPage;
            }
            UpdateLogs();
        }

        /// <summary>
        /// Runs the query off the UI thread and applies the result on completion. Each call starts
        /// its own worker.
        /// </summary>
        void UpdateLogs()
        {
            // Skipped until InitializeComponent has run, since the completion step uses the named
            // controls.
            if (!IsInitialized) return;

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                // The worker gets the filter as its argument; a null argument leaves Result null,
                // and the completion step then changes nothing.
                var filter = e.Argument as LogFilter;
                if (filter != null)
                {
                    e.Result = ServiceManager.ASDB.GetCentralServiceLogs(filter);
                }
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (!ErrorReporter.CheckWorkerResult(e)) return;
                var rst = e.Result as LogSearchResult;
                if (rst != null)
                {
                    PaginationBar_Logs.Total = (int)rst.TotalCount;
                    if (_filter != null)
                        _filter.Paging.StartNumber = (PaginationBar_Logs.CurrentPage - 1) * CountPage + 1;
                    ListView_Logs.ItemsSource = rst.Logs;
                    Helper.AdjustListViewColumnHeaderWidth(ListView_Logs);
                    ScrollToTop();
                }
            };
            worker.RunWorkerAsync(_filter);
        }

        /// <summary>
        /// Only the Severity, BranchName and DateTime headers change the sort; other headers are
        /// ignored. A recognised click stores the direction and returns to the first page.
        /// </summary>
        private void ListView_Logs_ColumnHeaderClicked(object sender, ColumnHeaderClickedArgs e)
        {
            var changed = false;
            if (e.SortName == "Severity")
            {
                changed = true;
                _filter.SortInfo.SortColumn = LogSortColumn.Severity;
            }
            if (e.SortName == "BranchName")
            {
                changed = true;
                _filter.SortInfo.SortColumn = LogSortColumn.BranchSite;
            }
            if (e.SortName == "DateTime")
            {
                changed = true;
                _filter.SortInfo.SortColumn = LogSortColumn.DateTime;
            }
            if (changed)
            {
                _filter.SortInfo.IsASC = e.IsASC;
                PaginationBar_Logs.PerformGoFirstPage();
            }
        }

        /// <summary>
        /// SeverityFilter has already been updated through the combo binding, so it is copied into
        /// the filter and paging restarts at page one.
        /// </summary>
        private void ComboBox_Severity_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsLoaded || _filter == null) return;
            _filter.Filter.Severity = SeverityFilter;
            PaginationBar_Logs.PerformGoFirstPage();
        }

        /// <summary>
        /// Runs when the binding pushes a new value into the branch combo. An all-branches value
        /// (-1) with the first item not selected forces index 0 and sets the skip flag. A branch ID
        /// missing from BranchSites also forces index 0, but without the flag, so that change does
        /// reload.
        /// </summary>
        private void ComboBox_BranchFilter_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (BranchSites == null || !ComboBox_BranchFilter.HasItems) return;
            if (BranchFilter == -1 && ComboBox_BranchFilter.SelectedIndex != 0)
            {
                _isAutoRefreshUpdated = true;
                ComboBox_BranchFilter.SelectedIndex = 0;
                return;
            }

            var branchExist = (from bs in BranchSites where bs.ID == BranchFilter select bs).Count() > 0;
            if (!branchExist)
                ComboBox_BranchFilter.SelectedIndex = 0;
        }

        private void ComboBox_BranchFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_isAutoRefreshUpdated)
            {
                _isAutoRefreshUpdated = false;
                return;
            }

            // A SelectedIndex of -1 means nothing is selected, so the filter is left untouched.
            if (!IsLoaded || _filter == null || ComboBox_BranchFilter.SelectedIndex == -1) return;
            // A specific branch becomes a Selection filter carrying its ID as text; the
            // all-branches ID restores the All/-1 pair set in the constructor.
            if (BranchFilter != Configuration.AllBranchSiteID)
            {
                _filter.Filter.SelectionType = BranchParameterType.Selection;
                _filter.Filter.BranchSelectionID = BranchFilter.ToString();
            }
            else
            {
                _filter.Filter.SelectionType = BranchParameterType.All;
                _filter.Filter.BranchSelectionID = (-1L).ToString();
            }
            PaginationBar_Logs.PerformGoFirstPage();
        }

        /// <summary>
        /// Column widths are recomputed each time the list becomes visible again.
        /// </summary>
        private void ListView_Logs_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ListView_Logs.Visibility == Visibility.Visible)
                Helper.AdjustListViewColumnHeaderWidth(ListView_Logs);
        }

        void ScrollToTop()
        {
            // Scrolling to the first item only when items exist avoids indexing into an empty
            // collection.
            if (ListView_Logs.HasItems)
                ListView_Logs.ScrollIntoView(ListView_Logs.Items[0]);
        }
    }
}
