/*
 * Shows a dashboard portlet with a pie chart of tape counts, split into tapes with and without
 * encrypted sessions, for a chosen branch and day range. The user can drill into either slice and
 * can save the report as CSV, print it or email it. The branch combo box, the date range text, the
 * refresh image and IPortlet.Refresh all lead to UpdateView. UpdateView fetches the counts on a
 * BackgroundWorker and rebuilds the chart and legend when the worker completes. The fetched array
 * is kept in the chart's Tag, and the drill-in panel's title and content hold the current detail
 * report. The CSV, print and email paths read both of these back, so they export whatever the last
 * successful query and the last slice click left there.
 */
namespace ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Infragistics.Windows.Chart;
    using ObmeLix.CommunicationFoundation.Client;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UIControl;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UI.Dashboard.Collaboration;
    using ObmeLix.UI.Dashboard.Collaboration.Mail;
    using System.IO;

    /// <summary>
    /// Interaction logic for TapesEncryptionStatusReport.xaml
    /// </summary>
    public partial class TapesEncryptionStatusReport : UserControl
        , INotifyPropertyChanged
        , IPortlet
    {
        /// <summary>
        /// When true, UpdateView returns at once, so no query runs and the chart keeps its current
        /// data until the flag is cleared and a refresh happens.
        /// </summary>
        private bool isUpdateViewDisabled = false;
        /// <summary>
        /// Number of days the query covers; a fresh control starts at 7 until a saved preference or
        /// the date range box sets another value.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(TapesEncryptionStatusReport), new PropertyMetadata(7));
        /// <summary>
        /// The default selects every branch, with parameter -1 and group-hierarchy type, until the
        /// combo box or a preference supplies another branch.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter", typeof(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter), typeof(TapesEncryptionStatusReport), new PropertyMetadata(new ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter() { Name = WPFDashboard.BranchAll, Parameter = -1, ParameterType = BranchParameterType.GroupHierarchy }));

        public TapesEncryptionStatusReport()
        {
            this.InitializeComponent();
        }

        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            // Subscribes for as long as the control stays loaded, so later branch list changes
            // reach the handler below, then fills the combo box right away from the dispatcher's
            // current branch list.
            ObmeLix.UI.Dashboard.BranchNavigation.BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => this.ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.BranchNavigationEventDispatcher.branchParameters);
        }

        /// <summary>
        /// Swaps the branch list and selects its first entry. The combo box is disabled during the
        /// swap so that SelectionChanged, which checks IsEnabled, does not query while ItemsSource
        /// is being replaced. Setting SelectedIndex after re-enabling it then triggers exactly one
        /// refresh, provided the control is loaded.
        /// </summary>
        void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter[] branchParameters)
        {
            this.ComboBox_Branch.IsEnabled = false;
            this.ComboBox_Branch.ItemsSource = branchParameters;
            this.ComboBox_Branch.IsEnabled = true;
            this.ComboBox_Branch.SelectedIndex = 0;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Before the control is loaded, This_Loaded does the first query, so selection changes
            // made while initializing cause no extra service call.
            if (this.IsLoaded && ComboBox_Branch.IsEnabled) UpdateView();
        }

        public bool IsUpdateViewDisabled
        {
            get
            {
                return this.isUpdateViewDisabled;
            }
            set
            {
                this.isUpdateViewDisabled = value;
            }
        }

        [Preference()]
        public ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter BranchParameter
        {
            get { return (ObmeLix.UI.Dashboard.BranchNavigation.UIBranchParameter)GetValue(BranchParameterProperty); }
            // The setter does not store the value in the dependency property. It passes the value
            // to CentralModeUtil with the combo box, and the getter then reads the dependency
            // property.
            set
            {
                CentralModeUtil.SetBranchParameter(ComboBox_Branch, value);
            }
        }

        /// <summary>
        /// Loaded can fire again each time the control re-enters the visual tree, so this flag
        /// limits the binding setup and the first query to one run.
        /// </summary>
        private bool isFirstLoad = true;
        [Preference()]
        public int DateRange
        {
            get { return (int)GetValue(DateRangeProperty); }
            // Raises PropertyChanged as well as setting the dependency property, so listeners that
            // watch INotifyPropertyChanged also see the new range.
            set
            {
                SetValue(DateRangeProperty, value);
                OnPropertyChanged("DateRange");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Loads saved preferences once the control is initialized. It also hooks the manager's
        /// Save event so that the current values are written back whenever preferences are saved.
        /// </summary>
        private void This_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
        }

        /// <summary>
        /// Asks for a target file and writes a CSV made of a title line, a branch and date-range
        /// line, one label,count row per known status, and the drill-in table if the panel is open.
        /// </summary>
        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.Filter = "CSV File|*.csv";
            saveDialog.DefaultExt = "csv";
            saveDialog.FileName = DefaultCSVNames.GetName(DefaultCSVNames.Report205_TapesEncryptionStatus);
            // The loop runs again only after a failed open that the user chose to retry. Every
            // other path reaches the break at the end.
            while (true)
            {
                // If the dialog is cancelled nothing is written and the loop ends.
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Stream sw = null;
                    try
                    {
                        sw = saveDialog.OpenFile();
                    }
                    catch (Exception)
                    {
                        // On OK the dialog is shown again with a new name. On Cancel, sw stays
                        // null and the check below ends the save.
                        MessageBoxResult result = MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, saveDialog.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
                        if (MessageBoxResult.OK == result)
                        {
                            // Appends -copy before the extension, for example report.csv becomes
                            // report-copy.csv. Replace changes every .csv in the path, not only
                            // the last one.
                            saveDialog.FileName = saveDialog.FileName.Replace(".csv", "-copy.csv");
                            continue;
                        }
                    }
                    if (sw == null) break;
                    // Disposing the writer also closes the stream the dialog opened.
                    using (StreamWriter writer = new StreamWriter(sw, System.Text.Encoding.UTF8))
                    {
                        writer.WriteLine(WPFDashboard.TapesEncryptionStatusReport_Title + " - " + DateTime.Now.ToString("G"));
                        // The branch text is escaped because a branch name could contain a comma.
                        // The day count text is built from fixed resources and written as it is.
                        string tempString = string.Format("{0} {1}", WPFDashboard.Branch, CentralModeUtil.GetBranchName(BranchParameter, false));
                        writer.Write(string.Format("{0},", CSVGenerator.EscapeToCSV(tempString)));
                        writer.Write(WPFDashboard.Last + " " + DateRange.ToString() + " " + WPFDashboard.days + ",");
                        writer.WriteLine();
                        writer.Flush();
                        // Reads the array that the last successful UpdateView stored in the
                        // chart's Tag. Before any query has finished, Tag is null and no status
                        // rows are written.
                        ENCR_TapeEncryptionStatus[] tapesByEncryptionStatus = this.xamChart_PieChart.Tag as ENCR_TapeEncryptionStatus[];
                        if (tapesByEncryptionStatus != null)
                        {
                            foreach (ENCR_TapeEncryptionStatus status in tapesByEncryptionStatus)
                            {
                                switch (status.EncryptionStatus)
                                {
                                    case ENCR_EncyptionStatus.TapesWithEncryptedSessions:
                                        writer.Write(WPFDashboard.TapesEncryptionStatusReport_Legend_WithEncryptedSessions);
                                        writer.Write(",");
                                        writer.Write(status.Count);
                                        writer.WriteLine();
                                        break;
                                    case ENCR_EncyptionStatus.TapesWithoutEncryptedSessions:
                                        writer.Write(WPFDashboard.TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions);
                                        writer.Write(",");
                                        writer.Write(status.Count);
                                        writer.WriteLine();
                                        break;
                                    // Statuses other than the two known ones produce no row.
                                    default:
                                        break;
                                }
                            }
                            writer.Flush();
                        }
                        // Only one detail report type can be the panel's content at a time, so at
                        // most one of the two blocks below writes a table.
                        if (this.drillInControl_Detail.IsVisible)
                        {
                            TapesWithEncryptedSessionsReport encryptedReport = this.drillInControl_Detail.Content as TapesWithEncryptedSessionsReport;
                            if (encryptedReport != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine(this.drillInControl_Detail.CloseButtonText);
                                WriteListViewLinQToCSV(writer, encryptedReport.listView_Tapes);
                            }
                            TapesWithoutEncryptedSessionsReport nonEncryptedReport = this.drillInControl_Detail.Content as TapesWithoutEncryptedSessionsReport;
                            if (nonEncryptedReport != null)
                            {
                                writer.WriteLine();
                                writer.WriteLine(this.drillInControl_Detail.CloseButtonText);
                                WriteListViewLinQToCSV(writer, nonEncryptedReport.listView_Tapes);
                            }
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Printing resolves the chart image URL for local use, while email resolves it for the
        /// mail body. See BuildHtmlTemplate.
        /// </summary>
        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TapesEncryptionStatusPrintTemplate html = BuildHtmlTemplate(false);
            PrintUtil.Print(html.ToString());
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TapesEncryptionStatusPrintTemplate html = BuildHtmlTemplate(true);
            SendEmailDialog sendEmailDialog = new SendEmailDialog();
            sendEmailDialog.Owner = Application.Current.MainWindow;
            sendEmailDialog.DefaultMailSubject = WPFDashboard.TapesEncryptionStatusReport_Title;
            sendEmailDialog.MailContent = html.ToString();
            // This path must match the file that BuildHtmlTemplate just wrote. The template has to
            // be built first so that the attachment exists when the dialog opens.
            sendEmailDialog.MailAttachments.Add(PrintUtil.RelativeTempPath + "\\TapesEncryptionStatus.gif");
            sendEmailDialog.ShowDialog();
        }

        /// <summary>
        /// Builds the HTML model from the live view: it saves the summary area as a GIF in the temp
        /// folder and copies title, description, range and branch. If the drill-in panel is open,
        /// it also adds the visible detail table's columns and items.
        /// </summary>
        private TapesEncryptionStatusPrintTemplate BuildHtmlTemplate(bool forEmail)
        {
            string relativeImageFilePath = "\\TapesEncryptionStatus.gif";
            // Overwrites the same GIF each time, so the image always shows the chart as it is at
            // the moment of printing or emailing.
            PrintUtil.SaveChartImageToFile(relativeImageFilePath, this.grid_Summary, this.border_Summary);
            TapesEncryptionStatusPrintTemplate html = new TapesEncryptionStatusPrintTemplate();
            html.Title = WPFDashboard.TapesEncryptionStatusReport_Title;
            html.Description = WPFDashboard.TapesEncryptionStatusReport_Description;
            html.DateRange = this.DateRange;
            // The second argument is the negation of forEmail, so print passes true and email
            // passes false.
            html.ImageUrl = PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + relativeImageFilePath, !forEmail);
            html.BranchName = CentralModeUtil.GetBranchName(BranchParameter);
            if (this.drillInControl_Detail.IsVisible)
            {
                TapesWithEncryptedSessionsReport encryptedReport = this.drillInControl_Detail.Content as TapesWithEncryptedSessionsReport;
                if (encryptedReport != null)
                {
                    List<string[]> columnList;
                    object[] itemArray;
                    GetDataForPrintingListViewLinQ(encryptedReport.listView_Tapes, out columnList, out itemArray);
                    html.DrillInTitle = this.drillInControl_Detail.CloseButtonText;
                    html.DrillInColumnList = columnList;
                    html.DrillInItems = itemArray;
                }
                TapesWithoutEncryptedSessionsReport nonEncryptedReport = this.drillInControl_Detail.Content as TapesWithoutEncryptedSessionsReport;
                if (nonEncryptedReport != null)
                {
                    List<string[]> columnList;
                    object[] itemArray;
                    GetDataForPrintingListViewLinQ(nonEncryptedReport.listView_Tapes, out columnList, out itemArray);
                    html.DrillInTitle = this.drillInControl_Detail.CloseButtonText;
                    html.DrillInColumnList = columnList;
                    html.DrillInItems = itemArray;
                }
            }
            return html;
        }

        private void image_Refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Each text change in the date range box starts a new query.
        /// </summary>
        private void comboBox_DateRange_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Opens the drill-in panel even before the hit test. Both rows get equal star heights so
        /// that the summary and the detail each take half of the space.
        /// </summary>
        private void xamChart_PieChart_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.drillInControl_Detail.Visibility = Visibility.Visible;
            this.rowDefinition_DrillIn.Height = new GridLength(1, GridUnitType.Star);
            this.rowDefinition_Summary.Height = new GridLength(1, GridUnitType.Star);
            var portlet = this.Parent as Portlet;
            // A maximized portlet keeps its size; otherwise it grows to Large2 so there is room
            // for the detail list.
            if (portlet.PortletStatus != PortletStatus.Maximize)
            {
                portlet.PortletStatus = PortletStatus.Large2;
            }

            // Only a hit on a slice changes the selection and the detail content; a click on empty
            // chart area just leaves the panel open.
            HitTestArgs hitTestResult = xamChart_PieChart.HitTest(e);
            DataPoint dataPoint = hitTestResult.SelectedObject as DataPoint;
            if (dataPoint != null)
            {
                // set Pie.IsSelected
                foreach (DataPoint dp in xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter param in dp.ChartParameters)
                    {
                        if (param.Type == ChartParameterType.IsSelected)
                        {
                            // Removes at most one IsSelected parameter per point, and the break
                            // stops enumerating that collection once it has changed.
                            dp.ChartParameters.Remove(param);
                            break;
                        }
                    }
                }
                // Marks only the clicked slice, so exactly one slice shows as selected.
                dataPoint.ChartParameters.Add(ChartParameterType.IsSelected, true);
                // update view
                ENCR_TapeEncryptionStatus status = dataPoint.ExtraParameters as ENCR_TapeEncryptionStatus;
                if (status != null)
                {
                    switch (status.EncryptionStatus)
                    {
                        case ENCR_EncyptionStatus.TapesWithEncryptedSessions:
                            UpdateView_EncryptedTapes(status.Count);
                            break;
                        case ENCR_EncyptionStatus.TapesWithoutEncryptedSessions:
                            UpdateView_NonEncryptedTapes(status.Count);
                            break;
                        default:
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Reverses a slice click: it collapses the panel, lets its row shrink to its content,
        /// clears slice selection and returns a non-maximized portlet to Normal size. The summary
        /// row keeps its star height.
        /// </summary>
        private void drillInControl_Detail_Closing(object sender, RoutedEventArgs e)
        {
            this.drillInControl_Detail.Visibility = Visibility.Collapsed;
            this.rowDefinition_DrillIn.Height = GridLength.Auto;
            foreach (DataPoint dp in xamChart_PieChart.Series[0].DataPoints)
            {
                foreach (ChartParameter param in dp.ChartParameters)
                {
                    if (param.Type == ChartParameterType.IsSelected)
                    {
                        dp.ChartParameters.Remove(param);
                        break;
                    }
                }
            }

            var portlet = this.Parent as Portlet;
            if (portlet.PortletStatus != PortletStatus.Maximize)
            {
                portlet.PortletStatus = PortletStatus.Normal;
            }
        }

        /// <summary>
        /// Runs the first query, and binds the widths of the summary grid and the drill-in panel to
        /// the portlet's scroll viewer and toolbar widths through MultiWidthConverter, with the
        /// toolbar grid passed as the converter parameter.
        /// </summary>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            if (isFirstLoad)
            {
                isFirstLoad = false;
                MultiBinding setWidthBinding = new MultiBinding();
                setWidthBinding.Converter = new Converter.MultiWidthConverter();
                setWidthBinding.ConverterParameter = this.grid_Toolbar;
                Binding GetWidthBinding1 = new Binding();
                GetWidthBinding1.ElementName = "scrollViewer_Portlet";
                GetWidthBinding1.Path = new PropertyPath("ActualWidth");
                setWidthBinding.Bindings.Add(GetWidthBinding1);
                Binding GetWidthBinding2 = new Binding();
                GetWidthBinding2.ElementName = "grid_Toolbar";
                GetWidthBinding2.Path = new PropertyPath("ActualWidth");
                setWidthBinding.Bindings.Add(GetWidthBinding2);
                this.grid_Summary.SetBinding(Grid.WidthProperty, setWidthBinding);
                this.drillInControl_Detail.SetBinding(UserControl.WidthProperty, setWidthBinding);
                // The first query happens here, because the combo box guard skips queries until
                // the control is loaded.
                UpdateView();
            }
        }

        /// <summary>
        /// Starts an asynchronous fetch of the encryption status counts for the current branch and
        /// day range, then rebuilds the chart and legend. It does nothing before initialization or
        /// while IsUpdateViewDisabled is set.
        /// </summary>
        private void UpdateView()
        {
            if (!this.IsInitialized || IsUpdateViewDisabled) return;
            // An open drill-in report belongs to the old query, so it is closed and slice
            // selection is cleared before new data arrives.
            if (this.drillInControl_Detail.IsVisible)
            {
                this.drillInControl_Detail.Visibility = Visibility.Collapsed;
                this.rowDefinition_DrillIn.Height = GridLength.Auto;
                // set Pie.IsSelected
                foreach (DataPoint dp in xamChart_PieChart.Series[0].DataPoints)
                {
                    foreach (ChartParameter param in dp.ChartParameters)
                    {
                        if (param.Type == ChartParameterType.IsSelected)
                        {
                            dp.ChartParameters.Remove(param);
                            break;
                        }
                    }
                }
            }

            // DoWork runs on a pool thread, so it must not touch UI elements or dependency
            // properties directly. RunWorkerCompleted returns to the UI thread when the worker is
            // started from it.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // Sets the portlet's busy flag through the dispatcher because this code runs off
                // the UI thread. The completion handler clears the flag again.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                }));
                // The query uses only the snapshot built before RunWorkerAsync, because DateRange
                // and BranchParameter are dependency properties and can only be read on the UI
                // thread.
                BkWorkerParam param = e.Argument as BkWorkerParam;
                e.Result = ServiceManager.ASDB.ENCR_GetTapesByEncryptionStatus(param.dateRange, param.filter, param.BranchParameters);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                ((IList<DataPoint>)this.xamChart_PieChart.Series[0].DataPoints).Clear();
                // The old points are cleared before this check, so on an error or cancel the chart
                // is left empty while Tag keeps the previous result.
                if (e.Error == null && !e.Cancelled)
                {
                    ENCR_TapeEncryptionStatus[] status = e.Result as ENCR_TapeEncryptionStatus[];
                    if (status != null)
                    {
                        // The total of all counts, used below to turn each count into a fraction.
                        // For example, 30 encrypted and 10 non-encrypted tapes give a sum of 40
                        // and slice values of 0.75 and 0.25.
                        double sum = status.Sum(item => item.Count);
                        foreach (ENCR_TapeEncryptionStatus item in status)
                        {
                            var chartDataPoint = new DataPoint
                            {
                            };
                            switch (item.EncryptionStatus)
                            {
                                case ENCR_EncyptionStatus.TapesWithEncryptedSessions:
                                    chartDataPoint.Label = WPFDashboard.TapesEncryptionStatusReport_Legend_WithEncryptedSessions;
                                    chartDataPoint.Fill = Brushes.Purple;
                                    chartDataPoint.ToolTip = string.Format(WPFDashboard.TapesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions, item.Count);
                                    // Count is divided by a double, so the result is a real
                                    // fraction rather than an integer quotient.
                                    chartDataPoint.Value = item.Count / sum;
                                    chartDataPoint.ExtraParameters = item;
                                    break;
                                case ENCR_EncyptionStatus.TapesWithoutEncryptedSessions:
                                    chartDataPoint.Label = WPFDashboard.TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions;
                                    chartDataPoint.Fill = Brushes.PowderBlue;
                                    chartDataPoint.ToolTip = string.Format(WPFDashboard.TapesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions, item.Count);
                                    chartDataPoint.Value = item.Count / sum;
                                    chartDataPoint.ExtraParameters = item;
                                    break;
                                // An entry with another status still adds a data point, left with
                                // no label, fill or value.
                                default:
                                    break;
                            }
                            ((IList<DataPoint>)this.xamChart_PieChart.Series[0].DataPoints).Add(chartDataPoint);
                        }
                        this.itemsControl_PieChartLegend.ItemsSource = null;
                        int encryptedTapesCount = 0;
                        int nonEncryptedTapesCount = 0;
                        // Sums per status, so duplicate entries for the same status add up. With
                        // no entries both counts stay 0.
                        if (status != null && status.Length > 0)
                        {
                            encryptedTapesCount = status.Where(item => item.EncryptionStatus == ENCR_EncyptionStatus.TapesWithEncryptedSessions).Sum(item => item.Count);
                            nonEncryptedTapesCount = status.Where(item => item.EncryptionStatus == ENCR_EncyptionStatus.TapesWithoutEncryptedSessions).Sum(item => item.Count);
                        }
                        // The legend always shows both categories, with their counts and tooltips,
                        // even when a count is 0.
                        itemsControl_PieChartLegend.ItemsSource =
                            new[] { 
                            new { ColorBrush = Brushes.Purple, LegendText = WPFDashboard.TapesEncryptionStatusReport_Legend_WithEncryptedSessions, Count=encryptedTapesCount, ToolTip=string.Format(WPFDashboard.TapesEncryptionStatusReport_Legend_ToolTip_WithEncryptedSessions, encryptedTapesCount)}, 
                            new { ColorBrush = Brushes.PowderBlue, LegendText = WPFDashboard.TapesEncryptionStatusReport_Legend_WithoutEncryptedSessions, Count=nonEncryptedTapesCount, ToolTip=string.Format(WPFDashboard.TapesEncryptionStatusReport_Legend_ToolTip_WithoutEncryptedSessions, nonEncryptedTapesCount)}
                            };

                        DP.RemoveZeroPieChartDataPoints(this.xamChart_PieChart);

                        // Stores the raw result for the CSV export. This only happens after a
                        // successful, non-null result.
                        this.xamChart_PieChart.Tag = status;
                    }
                }
                // Runs whether or not the query failed, so the busy state never stays set after
                // completion.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };
            // Built on the UI thread so the worker gets plain values. The branch filter always
            // holds the single branch selected in this control.
            BkWorkerParam arg = new BkWorkerParam
            {
                dateRange = this.DateRange,
                filter = NodeFilter.DefaultValue,
                BranchParameters = new BranchParameter[] { this.BranchParameter }
            };
            worker.RunWorkerAsync(arg);            
        }

        /// <summary>
        /// Fills the drill-in panel with a new detail report for tapes with encrypted sessions,
        /// using this control's branch, day range and default node filter. The slice count is shown
        /// in the panel title and its tooltip.
        /// </summary>
        private void UpdateView_EncryptedTapes(double value)
        {
            // A click that arrives while the control is not loaded leaves the panel content as it
            // was.
            if (!this.IsLoaded) return;
            TapesWithEncryptedSessionsReport report = new TapesWithEncryptedSessionsReport(new BranchParameter[] { this.BranchParameter });
            report.Portlet = (Portlet)this.Parent;
            report.DateRange = this.DateRange;
            report.NodeFilter = NodeFilter.DefaultValue;
            // The title shows the slice's count as a double, formatted by the resource string.
            string drillIntitle = string.Format(WPFDashboard.TapesEncryptionStatusReport_TapesWithEncryptedSessions, value);
            this.drillInControl_Detail.CloseButtonText = drillIntitle;
            this.drillInControl_Detail.TitleToolTip = drillIntitle;
            this.drillInControl_Detail.Content = report;
        }

        /// <summary>
        /// Same as the encrypted case, but with the report for tapes without encrypted sessions and
        /// its own title resource.
        /// </summary>
        private void UpdateView_NonEncryptedTapes(double value)
        {
            if (!this.IsLoaded) return;
            TapesWithoutEncryptedSessionsReport report = new TapesWithoutEncryptedSessionsReport(new BranchParameter[] { this.BranchParameter });
            report.Portlet = (Portlet)this.Parent;
            report.DateRange = this.DateRange;
            report.NodeFilter = NodeFilter.DefaultValue;
            string drillInTitle = string.Format(WPFDashboard.TapesEncryptionStatusReport_TapesWithoutEncryptedSessions, value);
            this.drillInControl_Detail.CloseButtonText = drillInTitle;
            this.drillInControl_Detail.TitleToolTip = drillInTitle;
            this.drillInControl_Detail.Content = report;
        }

        /// <summary>
        /// Returns one pair per grid column: the header text and the cell binding path. The header
        /// is cast to string, so each column header must be a string, and the list view must use a
        /// GridView.
        /// </summary>
        private List<string[]> GetListViewColumnList(ListView listView)
        {
            List<string[]> columnList = new List<string[]>();
            GridView gridView = listView.View as GridView;
            foreach (GridViewColumn column in gridView.Columns)
            {
                columnList.Add(new[] { (string)column.Header, AlterNativeRowColoredListView.GetCellBindingPath(column) });
            }
            return columnList;
        }

        /// <summary>
        /// Hands the column pairs and a snapshot of the list view's current items to the print
        /// template. Items are copied into an array so the template does not hold the live
        /// collection.
        /// </summary>
        private void GetDataForPrintingListViewLinQ(ListView listView, out List<string[]> columnListReceiver, out object[] itemArrayReceiver)
        {
            columnListReceiver = GetListViewColumnList(listView);

            object[] items = new object[listView.Items.Count];
            listView.Items.CopyTo(items, 0);
            itemArrayReceiver = items;
        }

        /// <summary>
        /// Writes a header row of escaped column titles, then one row per item. Each cell is read
        /// by reflection, so every binding path must name a public property declared directly on
        /// the item's type.
        /// </summary>
        private void WriteListViewLinQToCSV(StreamWriter writer, ListView listView)
        {
            string divider = ",";

            List<string[]> columnList = GetListViewColumnList(listView);

            int columnIndex = 0;
            foreach (string[] column in columnList)
            {
                // A comma is written before every column except the first, so no row ends with a
                // trailing separator.
                if (columnIndex != 0) writer.Write(divider);
                writer.Write(CSVGenerator.EscapeToCSV(column[0]));
                columnIndex++;
            }
            writer.WriteLine();

            // Copies the items first, so the rows follow the order the list view currently shows.
            object[] items = new object[listView.Items.Count];
            listView.Items.CopyTo(items, 0);
            foreach (object item in items)
            {
                columnIndex = 0;
                foreach (string[] column in columnList)
                {
                    if (columnIndex != 0) writer.Write(divider);
                    string print = CSVGenerator.EscapeToCSV(item.GetType().GetProperty(column[1]).GetValue(item, null));
                    writer.Write(print);
                    columnIndex++;
                }
                writer.WriteLine();
            }
            writer.Flush();
        }

        #region IPortlet Members

        /// <summary>
        /// Lets the hosting portlet trigger the same refresh as the refresh image.
        /// </summary>
        void IPortlet.Refresh()
        {
            UpdateView();
        }

        #endregion

        /// <summary>
        /// Holds the values the background query needs, read on the UI thread before the worker
        /// starts.
        /// </summary>
        private class BkWorkerParam
        {
            public int dateRange;
            public NodeFilter filter;
            public BranchParameter[] BranchParameters;
        }
    }
}
