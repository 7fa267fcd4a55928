/*
 * Estimates how much tape and how much disk space a selected branch's backups need, draws both as
 * lines on a chart, and exports the same figures as CSV, printable HTML or email. UpdateView
 * fetches the retention days and last week's backup size on a BackgroundWorker, then fills the
 * text blocks and chart on the UI thread. The CSV, print and email handlers read those text blocks
 * back, so they show the result of the last finished update. Tape types and capacities come from
 * an XML file or a built-in table, cached in one static dictionary that feeds the tape combo box.
 * Preferences are loaded in Initialized, the first Loaded runs UpdateView, and later tape,
 * retention, branch or refresh events run it again only once the control is loaded.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.BranchNavigation;
using Infragistics.Windows.Chart;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.Converter;
using ObmeLix.UI.Dashboard.Collaboration.Mail;
using System.ComponentModel;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport
{
    /// <summary>
    /// Interaction logic for DedupePromotionReport.xaml
    /// </summary>
    public partial class DedupePromotionReport : UserControl, ObmeLix.UIControl.IPortlet
    {
        /// <summary>
        /// Carries the worker thread's results to RunWorkerCompleted through e.Result.
        /// </summary>
        private class UserEnvBackData
        {
            /// <summary>
            /// Retention in whole weeks, rounded up from days, so 10 days gives 2.
            /// </summary>
            public int Weeks;
            /// <summary>
            /// Backup size of the last week in GB.
            /// </summary>
            public double DataSize;
        }

        /// <summary>
        /// Lower bound for the displayed retention: a server retention of 2 weeks is shown and
        /// gridded as 4.
        /// </summary>
        const int DefaultRetentionWeeks = 4;

        // For Dedupe Promotion Report usage only
        const string defaultTapeType = "LTO3";
        /// <summary>
        /// Also the capacity of two rows in the built-in table, and the fallback capacity when no
        /// default tape item is found.
        /// </summary>
        const int defaultTapeCapacity = 400;

        /// <summary>
        /// Makes the first Loaded event do the first update and bind the chart width once, so a
        /// reload of the control does not repeat them.
        /// </summary>
        bool isLoadedFirstTime = true;
        /// <summary>
        /// Multiplier on the raw tape count in UpdateView: 5 weeks of 100 GB on 400 GB tapes gives
        /// 1.25 * 0.625 = 0.78, rounded up to 1 tape.
        /// </summary>
        float hwcr = (float)5 / 8;
        /// <summary>
        /// Share of one week's size added for each retention week after the first in the disk
        /// estimate: 100 GB over 5 weeks gives 100 + 4 * 100 / 15 = 126.67 GB.
        /// </summary>
        float ddcr = (float)1 / 15;
        /// <summary>
        /// One series object reused for the vertical retention marker; UpdateView removes and
        /// re-adds it so the chart never holds it twice.
        /// </summary>
        Series retentionLineSeries = new Series();

        /// <summary>
        /// One tape entry: the display name from getTapeTypeName and the capacity in GB.
        /// </summary>
        private class Tape
        {
            public string Type { get; set; }
            public int Capacity { get; set; }
        }

        /// <summary>
        /// Static, so every instance shares the table GetAllTapes builds the first time it runs,
        /// and the file is read at most once per process.
        /// </summary>
        private static Dictionary<ushort, Tape> supportedTapeType = null;
        
        // Cache the value from SelectionChanged - workaround for WPF bug:
        // --when manually changing the selected item inside SelectionChanged, 
        // --its value seems restored back to the previous one when SelectionChanged returns
        object selectedTapeItemForFirstTime = null;
        
        /// <summary>
        /// Default capacity in GB per tape type, tapeTypeCapacity[x, 0] is the TapeType value
        /// </summary>
        object[,] tapeTypeCapacity = new object[,] { 
            {EnumTapeType.LTO1, 100},
            {EnumTapeType.LTO2, 200},
            {EnumTapeType.LTO3, defaultTapeCapacity},
            {EnumTapeType.LTO4, 800},
            {EnumTapeType.LTO5, 1600},

            {EnumTapeType.AIT1, 25},
            {EnumTapeType.AIT2, 50},
            {EnumTapeType.AIT3, 100},
            {EnumTapeType.AIT4, 200},
            {EnumTapeType.AIT5, defaultTapeCapacity},

            {EnumTapeType.SAIT1, 500},
            {EnumTapeType.SAIT2, 800},

            {EnumTapeType.DLT2000, 10},
            {EnumTapeType.DLT4000, 20},
            {EnumTapeType.DLT7000, 35},
            {EnumTapeType.DLT8000, 40},
            {EnumTapeType.DLT8000NOCOMP, 40},
            {EnumTapeType.SDLT220, 110},
            {EnumTapeType.SDLT320, 160},
            {EnumTapeType.SDLT600, 300},
            {EnumTapeType.DLTS4, 800},
            {EnumTapeType.DLTV4, 160},
            {EnumTapeType.DLTVS80, 40},
            {EnumTapeType.DLTVS160, 80},

            {EnumTapeType.DDS1, 2},
            {EnumTapeType.DDS2, 4},
            {EnumTapeType.DDS3, 12},
            {EnumTapeType.DDS4, 20},

            {EnumTapeType.DAT72, 36},
            {EnumTapeType.DAT160, 80},
            {EnumTapeType.DAT320, 160},
        };

        #region =============================== Preference Properties ======================

        /// <summary>
        /// The default is used until a saved preference or the setter stores a value; the setter
        /// below only accepts values that match an item.
        /// </summary>
        public static readonly DependencyProperty TapeTypeProperty = DependencyProperty.Register("TapeType", typeof(UInt16), typeof(DedupePromotionReport), new PropertyMetadata((UInt16)68));
        /// <summary>
        /// Saved and restored through PreferUtil, like the other [Preference] properties.
        /// </summary>
        [Preference]
        public UInt16 TapeType
        {
            // Read back as a UInt16 because the property is registered with that type.
            get { return (UInt16)GetValue(TapeTypeProperty); }
            // A value with no matching combo item is ignored and the old value stays, so the combo
            // box must already hold its items when this runs.
            set
            {
                foreach (ComboBoxItem ri in comboBox_TapeType.Items)
                {
                    // The unboxing cast needs Tag to hold a ushort, which
                    // comboBox_TapeType_Initialized guarantees.
                    if ((UInt16)ri.Tag == value)
                    {
                        SetValue(TapeTypeProperty, value);
                    }
                }
            }
        }

        /// <summary>
        /// Desired retention in weeks; UpdateView uses it for the chart and tape math, while the
        /// text block shows the retention found on the server.
        /// </summary>
        public static readonly DependencyProperty RetentionWeeksProperty = DependencyProperty.Register("RetentionWeeks", typeof(int), typeof(DedupePromotionReport), new PropertyMetadata(5));
        [Preference]
        public int RetentionWeeks
        {
            get { return (int)GetValue(RetentionWeeksProperty); }
            set
            {
                SetValue(RetentionWeeksProperty, value);
            }
        }

        /// <summary>
        /// Defaults to the all-branches global parameter, with Parameter -1.
        /// </summary>
        public static readonly DependencyProperty BranchParameterProperty = DependencyProperty.Register("BranchParameter",
           typeof(UIBranchParameter),
           typeof(DedupePromotionReport),
           new PropertyMetadata(new UIBranchParameter()
           {
               Name = WPFDashboard.BranchAll,
               Parameter = -1,
               ParameterType = BranchParameterType.Global
           }));
        /// <summary>
        /// The getter reads the dependency property, but the setter never calls SetValue here and
        /// passes the value to the branch combo box helper instead.
        /// </summary>
        [Preference]
        public UIBranchParameter BranchParameter
        {
            get
            {
                return (UIBranchParameter)GetValue(BranchParameterProperty);
            }
            set
            {
                // Routes a restored preference to ComboBox_Branch rather than storing it directly.
                CentralModeUtil.SetBranchParameter(this.ComboBox_Branch, value);
            }
        }

        #endregion

        public DedupePromotionReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restores the [Preference] properties, then writes them back on every Save raised by the
        /// preference manager.
        /// </summary>
        private void dedupePromotion_Initialized(object sender, EventArgs e)
        {
            PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save += (s, ee) => PreferUtil.SavePreference(this);
        }

        /// <summary>
        /// The update runs before the width binding is set up, and both happen only on the first
        /// Loaded.
        /// </summary>
        private void dedupePromotion_Loaded(object sender, RoutedEventArgs e)
        {
            if (isLoadedFirstTime)
            {
                UpdateView();
                isLoadedFirstTime = false;

                // Binds the chart grid's width to the scroll viewer and toolbar widths through
                // MultiWidthConverter, with the toolbar grid as parameter, so the chart follows
                // resizing.
                MultiBinding mb = new MultiBinding();
                mb.Converter = new MultiWidthConverter();
                mb.ConverterParameter = this.grid_ToolBar;
                Binding b1 = new Binding("ActualWidth");
                b1.Source = this.scrollViewer_Portal;
                mb.Bindings.Add(b1);
                Binding b2 = new Binding("ActualWidth");
                b2.Source = this.grid_ToolBar;
                mb.Bindings.Add(b2);
                this.grid_Chart.SetBinding(WidthProperty, mb);
            }
        }

        /// <summary>
        /// While true, UpdateView returns at once and the display keeps its last values.
        /// </summary>
        public bool IsUpdateViewDisabled
        {
            get;
            set;
        }

        /// <summary>
        /// Recomputes every figure and rebuilds the chart; the server calls run on a worker thread
        /// and the results are applied when it completes.
        /// </summary>
        private void UpdateView()
        {
            // Skipped before initialization, since handlers can fire while the XAML is still being
            // built.
            if (!this.IsInitialized || IsUpdateViewDisabled)
            {
                return;
            }

            BackgroundWorker bkWorker = new BackgroundWorker();
            bkWorker.DoWork += (sender, e) =>
            {
                // The busy flag is set through a synchronous Dispatcher.Invoke because DoWork runs
                // off the UI thread and Parent belongs to the UI thread.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                {
                    Portlet portlet = this.Parent as Portlet;
                    if (portlet != null)
                    {
                        portlet.IsLongWorkInProgressing = true;
                    }
                }));

                // Days are rounded up to whole weeks: 10 days gives ceil(1.43) = 2.
                int weeks = (int)Math.Ceiling((double)ServiceManager.ASDB.GetWeeklyRetentionDays() / 7);
                // The branch array comes from RunWorkerAsync's argument, built on the UI thread,
                // so the worker never reads the dependency property.
                double dataSize = ServiceManager.ASDB.GetBackupSizeInGBLastWeek(e.Argument as BranchParameter[]);
                e.Result = new UserEnvBackData() { Weeks = weeks, DataSize = dataSize };
            };
            // Runs on the thread that started the worker, which lets it touch the controls
            // directly.
            bkWorker.RunWorkerCompleted += (sender, e) =>
            {
                // On an error or cancel nothing is redrawn, and the old figures stay on screen.
                if (e.Error == null && e.Cancelled == false)
                {
                    UserEnvBackData backData = e.Result as UserEnvBackData;
                    // Retention is at least DefaultRetentionWeeks: 2 weeks becomes 4, 6 stays 6.
                    int retentionweeks = backData.Weeks <= DefaultRetentionWeeks ? DefaultRetentionWeeks : backData.Weeks;
                    // The chart grid uses the server retention, not the desired one.
                    ChangeChartSceneGrid(retentionweeks);
                    double totalBackupDataSize = backData.DataSize;

                    textBlock_RetentionWeeks.Text = retentionweeks.ToString();

                    // From here on every figure uses the desired RetentionWeeks preference rather
                    // than the server value.
                    retentionweeks = RetentionWeeks;

                    // The x axis reaches past the retention by a fifth of it, at least 2 weeks: 5
                    // gives 7, 12 gives 14, 20 gives 24.
                    int chartScaleX = retentionweeks + ((retentionweeks / 5) < 2 ? 2 : (retentionweeks / 5));

                    textBlock_TotalSize.Text = String.Format("{0:0.##}", totalBackupDataSize);

                    // Total data over retention, divided by the capacity shown for the selected
                    // tape, times hwcr and rounded up; 5 weeks of 100 GB on 400 GB tapes gives 1.
                    int numberOfTapes = (int)Math.Ceiling((retentionweeks * totalBackupDataSize / int.Parse(textBlock_TapeCapacity.Text)) * hwcr);
                    // At least one tape is reported, even for zero data.
                    numberOfTapes = numberOfTapes < 1 ? 1 : numberOfTapes;
                    textBlock_NumberofTapes.Text = numberOfTapes.ToString();

                    // The chart must already hold two series from the XAML; both are cleared
                    // before the new points are added.
                    this.xamChart_DedupePromotion.Series[0].DataPoints.Clear();
                    this.xamChart_DedupePromotion.Series[1].DataPoints.Clear();

                    // The marker series may be absent on the first update, so it is removed only
                    // when present.
                    if (this.xamChart_DedupePromotion.Series.Contains(retentionLineSeries))
                    {
                        retentionLineSeries.DataPoints.Clear();
                        this.xamChart_DedupePromotion.Series.Remove(retentionLineSeries);
                    }

                    // Series 0 climbs from (0, 0) to (retention, retention * size) and then stays
                    // flat up to the axis end; 5 weeks of 100 GB reaches 500.
                    DataPoint p1 = new DataPoint();
                    p1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, 0);
                    p1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, 0);
                    this.xamChart_DedupePromotion.Series[0].DataPoints.Add(p1);

                    DataPoint p2 = new DataPoint();
                    p2.Marker = new Marker();
                    p2.Marker.MarkerSize = 3;
                    p2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, retentionweeks);
                    // Format and parse round the value to at most two decimals, using the same
                    // culture both ways.
                    p2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", retentionweeks * totalBackupDataSize)));
                    this.xamChart_DedupePromotion.Series[0].DataPoints.Add(p2);

                    DataPoint p3 = new DataPoint();
                    p3.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, chartScaleX);
                    p3.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", retentionweeks * totalBackupDataSize)));
                    this.xamChart_DedupePromotion.Series[0].DataPoints.Add(p3);

                    // Series 1 starts at (0, 0) and reaches one week's size at week 1.
                    DataPoint p4 = new DataPoint();
                    p4.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, 0);
                    p4.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, 0);
                    this.xamChart_DedupePromotion.Series[1].DataPoints.Add(p4);

                    DataPoint m1 = new DataPoint();
                    m1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, 1);
                    m1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", totalBackupDataSize)));
                    this.xamChart_DedupePromotion.Series[1].DataPoints.Add(m1);

                    // The first week counts in full and each later week adds ddcr of it: 5 weeks
                    // of 100 GB gives 126.67 GB.
                    double diskSpaceDeduped = totalBackupDataSize + ((double)(retentionweeks - 1) * totalBackupDataSize * ddcr);
                    textBlock_DiskSpaceDeduped.Text = String.Format("{0:0.##}", diskSpaceDeduped);

                    // From the retention week onward series 1 stays flat at the disk estimate up
                    // to chartScaleX.
                    DataPoint m2 = new DataPoint();
                    m2.Marker = new Marker();
                    m2.Marker.MarkerSize = 3;
                    m2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, retentionweeks);
                    m2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", diskSpaceDeduped)));
                    this.xamChart_DedupePromotion.Series[1].DataPoints.Add(m2);

                    DataPoint m3 = new DataPoint();
                    m3.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, chartScaleX);
                    m3.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", diskSpaceDeduped)));
                    this.xamChart_DedupePromotion.Series[1].DataPoints.Add(m3);

                    // Only the two data series go into the legend; the retention marker is left
                    // out.
                    List<Series> series = new List<Series>();
                    series.Add(this.xamChart_DedupePromotion.Series[0]);
                    series.Add(this.xamChart_DedupePromotion.Series[1]);
                    itemsControl_Legend.ItemsSource = series.ToArray();

                    // The marker is a vertical line at the retention week, from 1.5 times the tape
                    // total down to 0; 5 weeks of 100 GB draws it from 750.
                    retentionLineSeries.ChartType = ChartType.ScatterLine;
                    retentionLineSeries.Fill = Brushes.Blue;
                    retentionLineSeries.StrokeThickness = 1;
                    DataPoint lp1 = new DataPoint();
                    lp1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, retentionweeks);
                    lp1.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", (retentionweeks * totalBackupDataSize) * 1.5)));
                    retentionLineSeries.DataPoints.Add(lp1);
                    DataPoint lp2 = new DataPoint();
                    lp2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.IndexNo, retentionweeks);
                    lp2.ChartParameters.Add(ObmeLix.UI.Dashboard.Util.ChartParameters.YValue, double.Parse(String.Format("{0:0.##}", 0)));
                    retentionLineSeries.DataPoints.Add(lp2);

                    // Added after the legend is built, and after being removed above, so it sits
                    // in the chart exactly once.
                    this.xamChart_DedupePromotion.Series.Add(retentionLineSeries);
                }
                // Outside the success check, so the busy flag is cleared after errors and cancels
                // too.
                Portlet portlet = this.Parent as Portlet;
                if (portlet != null)
                {
                    portlet.IsLongWorkInProgressing = false;
                }
            };
            // The current branch is wrapped in a one-element array, which DoWork hands to the
            // backup size query.
            bkWorker.RunWorkerAsync(new BranchParameter[] { this.BranchParameter });
        }

        /// <summary>
        /// Changes grid size for chart scene
        /// </summary>
        /// <param name="retentionWeeks">Cycles of Backup</param>
        private void ChangeChartSceneGrid(int retentionWeeks)
        {

            // Star widths split the scene as (weeks - 1) to 2: 4 weeks gives 3:2, 10 weeks gives
            // 9:2.
            this.grid_ChartScene.ColumnDefinitions[0].Width = new GridLength(retentionWeeks + 1 - 2, GridUnitType.Star);
            this.grid_ChartScene.ColumnDefinitions[1].Width = new GridLength(2, GridUnitType.Star);
        }

        private void image_refresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateView();
        }
        /// <summary>
        /// Writes the figures from the text blocks as label,value CSV rows; nothing is written when
        /// no writer is returned.
        /// </summary>
        private void image_Save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            using (StreamWriter csvWriter = CSVGenerator.GetCSVStreamWriter(DefaultCSVNames.Report208_DedupePromotionReport))
            {
                if (null != csvWriter)
                {
                    csvWriter.WriteLine(String.Format("{0} - {1}", WPFDashboard.DedupePromotionReport_Title, DateTime.Now.ToString("G")));
                    csvWriter.WriteLine();
                    // The branch name is taken from the current BranchParameter, which may differ
                    // from the branch of the last finished update.
                    csvWriter.WriteLine(WPFDashboard.Branch + CentralModeUtil.GetBranchName(this.BranchParameter, false));
                    csvWriter.WriteLine();
                    csvWriter.WriteLine(CSVGenerator.EscapeToCSV(WPFDashboard.DedupePromotion_BkpDataInYourEnv));
                    // Weekly size and retention come from the text blocks, while the desired
                    // retention comes from the live property.
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_Weekly + "," + this.textBlock_TotalSize.Text + " " + WPFDashboard.DedupePromotion_GB);
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_RetentionPeriod + "," + this.textBlock_RetentionWeeks.Text + " " + WPFDashboard.DedupePromotion_Weeks);
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_DesRenPeriod + "," + this.RetentionWeeks + " " + WPFDashboard.DedupePromotion_Weeks);
                    csvWriter.WriteLine();
                    csvWriter.WriteLine(CSVGenerator.EscapeToCSV(WPFDashboard.DedupePromotion_DescWithHWCompress));
                    // comboBox_TapeType.Text is the display name from getTapeTypeName, not the
                    // key.
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_TapeType + "," + this.comboBox_TapeType.Text);
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_CapacityPerTape + "," + this.textBlock_TapeCapacity.Text + " " + WPFDashboard.DedupePromotion_GB);
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_NoOfTapes + "," + this.textBlock_NumberofTapes.Text);
                    csvWriter.WriteLine();
                    csvWriter.WriteLine(CSVGenerator.EscapeToCSV(WPFDashboard.DedupePromotion_DescWithDedupeEnabled));
                    csvWriter.WriteLine(WPFDashboard.DedupePromotion_TotalDiskSpaceRequired + "," + this.textBlock_DiskSpaceDeduped.Text + " " + WPFDashboard.DedupePromotion_GB);
                    csvWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Marks the click handled so it stops bubbling after the print.
        /// </summary>
        private void image_Print_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrintUtil.Print(this.CreateReport(true));
            e.Handled = true;
        }

        private void image_Email_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // MailContent runs CreateReport, which saves the chart image before ShowDialog, and
            // the attachment uses the same file name.
            new ObmeLix.UI.Dashboard.Collaboration.Mail.SendEmailDialog()
            {
                Owner = Application.Current.MainWindow,
                DefaultMailSubject = WPFDashboard.DedupePromotionReport_Title,
                MailContent = this.CreateReport(false),
                MailAttachments = 
                {
                    PrintUtil.RelativeTempPath + "\\" + "DedupePromotionReport" + ".gif"
                }
            }.ShowDialog();
        }

        /// <summary>
        /// Retrieve Report
        /// </summary>
        /// <returns></returns>
        private string CreateReport(bool isForPrint)
        {
            // The image is saved first so the HTML can reference it; print and email share this
            // file name, so each call overwrites it.
            string imageName = "\\" + "DedupePromotionReport" + ".gif";
            PrintUtil.SaveChartImageToFile(imageName, grid_DedupePromotionChart, border_DedupePromotionChart, -1, 500);

            // A direct cast, so unlike UpdateView this requires the parent to be a Portlet.
            Portlet portlet = (Portlet)this.Parent;

            DedupePromotionReportHtmlTemplate html = new DedupePromotionReportHtmlTemplate();
            html.IsPrint = isForPrint;
            html.Title = portlet.Title;
            html.Description = portlet.Description;

            // Three lines each for backup data and tape estimate and one for the dedupe estimate,
            // mirroring the CSV sections.
            List<string> backupDataLines = new List<string>();
            string weeklyLabel = WPFDashboard.DedupePromotion_Weekly + ":     " + this.textBlock_TotalSize.Text + " " + WPFDashboard.DedupePromotion_GB;
            string retentionLabel = WPFDashboard.DedupePromotion_RetentionPeriod + ":   " + this.textBlock_RetentionWeeks.Text + " " + WPFDashboard.DedupePromotion_Weeks;
            string desiredRetentionLabel = WPFDashboard.DedupePromotion_DesRenPeriod + ":     " + this.RetentionWeeks + " " + WPFDashboard.DedupePromotion_Weeks;
            backupDataLines.Add(weeklyLabel);
            backupDataLines.Add(retentionLabel);
            backupDataLines.Add(desiredRetentionLabel);
            html.BranchName = CentralModeUtil.GetBranchName(this.BranchParameter);
            html.BkpDataInYourEnvList = backupDataLines;

            List<string> hwCompressLines = new List<string>();
            string tapeTypeLabel = WPFDashboard.DedupePromotion_TapeType + ":    " + this.comboBox_TapeType.Text;
            string CapacityPerTapeLabel = WPFDashboard.DedupePromotion_CapacityPerTape + ":     " + this.textBlock_TapeCapacity.Text + " " + WPFDashboard.DedupePromotion_GB;
            string NoOfTapesLabel = WPFDashboard.DedupePromotion_NoOfTapes + ":    " + this.textBlock_NumberofTapes.Text;
            hwCompressLines.Add(tapeTypeLabel);
            hwCompressLines.Add(CapacityPerTapeLabel);
            hwCompressLines.Add(NoOfTapesLabel);
            html.DescWithHWCompressList = hwCompressLines;

            List<string> dedupeLines = new List<string>();
            string TotalDiskSpaceRequiredLabel = WPFDashboard.DedupePromotion_TotalDiskSpaceRequired + ":    " + this.textBlock_DiskSpaceDeduped.Text + " " + WPFDashboard.DedupePromotion_GB;
            dedupeLines.Add(TotalDiskSpaceRequiredLabel);
            html.DescWithDedupeEnabledList = dedupeLines;

            return html.ToString();
        }

        #region IPortlet Members

        /// <summary>
        /// The host's refresh does the same full recompute as the refresh button.
        /// </summary>
        void IPortlet.Refresh()
        {
            UpdateView();
        }

        #endregion

        /// <summary>
        /// Ignored until the control is loaded, since the initial selection set during
        /// initialization would otherwise start an update too early.
        /// </summary>
        private void comboBox_TapeType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.IsLoaded)
                return;
            // An empty AddedItems means the selection was cleared; the item cached by
            // SetSelectedCBI is put back before the update.
            if (e.AddedItems != null && selectedTapeItemForFirstTime != null && e.AddedItems.Count == 0)
            {
                // Workaround for WPF bug:
                // --when manually changing the selected item inside SelectionChanged, 
                // --its value seems restored back to the previous one when SelectionChanged returns
                this.comboBox_TapeType.SelectedItem = selectedTapeItemForFirstTime;
            }
            UpdateView();
            return;
        }

        //get all suported tape type from XML files
        //if failed, read information from the table in the front of this file
        private Dictionary<ushort, Tape> GetTapesCurrentUsed()
        {
            // Returns the shared table; if the first call throws, it is called once more and that
            // call's exception is not caught.
            try
            {
                return GetAllTapes();
            }
            catch
            {
                return GetAllTapes(); ;
            }
        }

        /// <summary>
        /// Selects the item with the largest capacity; with 400, 800 and 1600 GB items the 1600 GB
        /// one wins, and on a tie the earlier item stays.
        /// </summary>
        private void SetSelectedCBI()
        {
            if (this.comboBox_TapeType.HasItems)
            {
                ComboBoxItem cbi = (ComboBoxItem)this.comboBox_TapeType.Items[0];
                foreach (ComboBoxItem item in  (comboBox_TapeType.Items))
                {
                    if ((int)item.DataContext > (int)(cbi.DataContext)) cbi = item;
                }
                this.comboBox_TapeType.SelectedItem = cbi;
                //the selected item changed by code, we need to synch it for workaround when 
                if (selectedTapeItemForFirstTime == null)
                {
                    selectedTapeItemForFirstTime = cbi;
                }
            }
        }

        /// <summary>
        /// Looks up the entry whose display name equals defaultTapeType; when none matches the
        /// result is a default pair with key 0 and a null Value.
        /// </summary>
        private KeyValuePair<ushort, Tape> GetDefaultTapeItem()
        {
            Dictionary<ushort, Tape> allTapes = GetAllTapes();
            // SingleOrDefault expects at most one match, and the match depends on what
            // getTapeTypeName returns for each type.
            return allTapes.SingleOrDefault(item => defaultTapeType.Equals(item.Value.Type));
        }

        /// <summary>
        /// One item per table entry: Tag holds the ushort key, Content the display name and
        /// DataContext the capacity in GB.
        /// </summary>
        private void comboBox_TapeType_Initialized(object sender, EventArgs e)
        {
            Dictionary<ushort, Tape> tapes = GetTapesCurrentUsed();
            var etr = tapes.Keys.GetEnumerator();
            while (etr.MoveNext())
            {
                ushort i = etr.Current;
                ComboBoxItem tempCBI = new ComboBoxItem();
                tempCBI.Tag = i;
                tempCBI.Content = tapes[i].Type;
                tempCBI.DataContext = tapes[i].Capacity;
                this.comboBox_TapeType.Items.Add(tempCBI);
            }
            // The table can be empty when the XML file exists but holds no Tape elements; then one
            // default item is added.
            if (!this.comboBox_TapeType.HasItems)
            {
                KeyValuePair<ushort, Tape> kvp = GetDefaultTapeItem();
                ComboBoxItem tempCBI = new ComboBoxItem();
                tempCBI.Tag = kvp.Key;
                // With no match the key is 0 and the name and capacity fall back to the constants.
                tempCBI.Content = kvp.Value == null ? defaultTapeType : kvp.Value.Type;
                tempCBI.DataContext = kvp.Value == null ? defaultTapeCapacity : kvp.Value.Capacity;
                this.comboBox_TapeType.Items.Add(tempCBI);
            }
            // Runs after all items are added, so the largest capacity is picked among the full
            // set.
            SetSelectedCBI();
        }

        //Get all suported tape type from file of TapeInfo.xml
        //If read from file is failed, return static tapeTypeCapacity
        private Dictionary<ushort, Tape> GetAllTapes()
        {
            // Built only once; every later call returns the same dictionary, even an empty one.
            if (supportedTapeType == null)
            {
                supportedTapeType = new Dictionary<ushort, Tape>();
                bool isReadFromModule = false;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // A null resolver keeps the loader from fetching external resources the XML
                    // refers to.
                    doc.XmlResolver = null;
                    string strRegPath = ProcessUtil.GetPellaRaWorkingDirectory();
                    string strTapeInfoFile = System.IO.Path.Combine(strRegPath, "Dashboard\\DedupePromotionReport\\Dashboard_TapeInfo.xml");

                    // A missing file leaves isReadFromModule false, so the built-in table is used.
                    if (File.Exists(strTapeInfoFile))
                    {
                        doc.Load(strTapeInfoFile);
                        XmlNodeList nodes = doc.GetElementsByTagName("Tape");
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            // Each Tape element must hold three child elements in order: key, type
                            // name and capacity, each read through its first text node.
                            XmlNode node = nodes.Item(i);
                            XmlNode tapeKeyNode = node.FirstChild;

                            XmlNode tapeTypeNode = tapeKeyNode.NextSibling;

                            XmlNode tapeCapacityNode = tapeTypeNode.NextSibling;

                            String value = tapeKeyNode.FirstChild.Value.Trim();
                            // A 0x prefix is optional and case-insensitive: "0x1A" and "1A" both
                            // parse as hex 26.
                            if (value.ToLower().StartsWith("0x"))
                            {
                                value = value.Substring("0x".Length);
                            }

                            // The dictionary is keyed by the enum value of the type name, but the
                            // hex text still has to parse, since any exception ends the file read.
                            UInt16 typeKey = UInt16.Parse(value, System.Globalization.NumberStyles.HexNumber);

                            // Unknown names resolve to the fallback type, so several unknown
                            // entries share one key and the last one wins.
                            EnumTapeType typeNo = getTapeTypeNameByStrType(tapeTypeNode.FirstChild.Value);

                            supportedTapeType[(UInt16)typeNo] = new Tape()
                            {
                                Type = getTapeTypeName(typeNo),
                                Capacity = Int32.Parse(tapeCapacityNode.FirstChild.Value)
                            };
                        }
                        // Set only after every element parsed; an exception on any element leaves
                        // it false.
                        isReadFromModule = true;
                    }
                }
                catch
                {
                }
                // When the file read fails partway, entries already added stay and the built-in
                // table adds to them or overwrites those with the same key.
                if (!isReadFromModule)
                {
                    for (int i = 0; i < tapeTypeCapacity.GetLength(0); i++)
                    {
                        EnumTapeType type = (EnumTapeType)tapeTypeCapacity[i, 0];
                        int size = (int)tapeTypeCapacity[i, 1];
                        supportedTapeType[(UInt16)type] = new Tape()
                        {
                            Type = getTapeTypeName(type),
                            Capacity = size
                        };
                    }
                }
            }
            return supportedTapeType;
        }

        /// <summary>
        /// Matches the text against the enum's public field names, exactly and with case; no match
        /// gives the fallback type.
        /// </summary>
        private EnumTapeType getTapeTypeNameByStrType(string tapeType)
        {
            Type tempEnumTapeType = typeof(EnumTapeType);
            System.Reflection.FieldInfo[] fieldInfo = tempEnumTapeType.GetFields();
            foreach (System.Reflection.FieldInfo tempFieldInfo in fieldInfo)
            {
                if (tempFieldInfo.Name == tapeType)
                {
                    // The object argument is ignored for enum members, which are static fields.
                    return (EnumTapeType)tempFieldInfo.GetValue(tempFieldInfo);
                }
            }
            return EnumTapeType.LTO3;
        }

        /// <summary>
        /// Maps each type to its localized display name; both DLT8000 variants share one name, and
        /// unlisted values get the fallback name.
        /// </summary>
        private string getTapeTypeName(EnumTapeType type)
        {
            EnumTapeType hwType = type;
            switch (hwType)
            {
                case EnumTapeType.LTO1:
                    return WPFDashboard.DedupePromotion_LTO1;
                case EnumTapeType.LTO2:
                    return WPFDashboard.DedupePromotion_LTO2;
                case EnumTapeType.LTO3:
                    return WPFDashboard.DedupePromotion_LTO3;
                case EnumTapeType.LTO4:
                    return WPFDashboard.DedupePromotion_LTO4;
                case EnumTapeType.LTO5:
                    return WPFDashboard.DedupePromotion_LTO5;
                case EnumTapeType.AIT1:
                    return WPFDashboard.DedupePromotion_AIT1;
                case EnumTapeType.AIT2:
                    return WPFDashboard.DedupePromotion_AIT2;
                case EnumTapeType.AIT3:
                    return WPFDashboard.DedupePromotion_AIT3;
                case EnumTapeType.AIT4:
                    return WPFDashboard.DedupePromotion_AIT4;
                case EnumTapeType.AIT5:
                    return WPFDashboard.DedupePromotion_AIT5;
                case EnumTapeType.SAIT1:
                    return WPFDashboard.DedupePromotion_SAIT1;
                case EnumTapeType.SAIT2:
                    return WPFDashboard.DedupePromotion_SAIT2;
                case EnumTapeType.DLT2000:
                    return WPFDashboard.DedupePromotion_DLT2000;
                case EnumTapeType.DLT4000:
                    return WPFDashboard.DedupePromotion_DLT4000;
                case EnumTapeType.DLT7000:
                    return WPFDashboard.DedupePromotion_DLT7000;
                case EnumTapeType.DLT8000:
                case EnumTapeType.DLT8000NOCOMP:
                    return WPFDashboard.DedupePromotion_DLT8000;
                case EnumTapeType.SDLT220:
                    return WPFDashboard.DedupePromotion_SDLT220;
                case EnumTapeType.SDLT320:
                    return WPFDashboard.DedupePromotion_SDLT320;
                case EnumTapeType.SDLT600:
                    return WPFDashboard.DedupePromotion_SDLT600;
                case EnumTapeType.DLTS4:
                    return WPFDashboard.DedupePromotion_DLTS4;
                case EnumTapeType.DLTV4:
                    return WPFDashboard.DedupePromotion_DLTV4;
                case EnumTapeType.DLTVS80:
                    return WPFDashboard.DedupePromotion_DLTVS80;
                case EnumTapeType.DLTVS160:
                    return WPFDashboard.DedupePromotion_DLTVS160;
                case EnumTapeType.DDS1:
                    return WPFDashboard.DedupePromotion_DDS1;
                case EnumTapeType.DDS2:
                    return WPFDashboard.DedupePromotion_DDS2;
                case EnumTapeType.DDS3:
                    return WPFDashboard.DedupePromotion_DDS3;
                case EnumTapeType.DDS4:
                    return WPFDashboard.DedupePromotion_DDS4;
                case EnumTapeType.DAT72:
                    return WPFDashboard.DedupePromotion_DAT72;
                case EnumTapeType.DAT160:
                    return WPFDashboard.DedupePromotion_DAT160;
                case EnumTapeType.DAT320:
                    return WPFDashboard.DedupePromotion_DAT320;
                default:
                    return WPFDashboard.DedupePromotion_LTO3;
            }
        }

        /// <summary>
        /// Recomputes on every edit of the retention text once loaded.
        /// </summary>
        private void comboBox_RetentionWeeks_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.IsLoaded)
                return;
            UpdateView();
            return;
        }

        private void ComboBox_Branch_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Also skipped while the box is disabled, which happens while its items are swapped
            // below.
            if (!(this.IsLoaded && this.ComboBox_Branch.IsEnabled))
                return;

            UpdateView();
        }

        /// <summary>
        /// Subscribes to branch navigation changes, then applies the branch list that is current
        /// now, so the box is filled without waiting for an event.
        /// </summary>
        private void ComboBox_Branch_Initialized(object sender, EventArgs e)
        {
            BranchNavigationEventDispatcher.SubscribeWhileLoaded(this, BranchNavigationEventDispatcher_BrachParameterSelectionChagned, () => ComboBox_Branch.ItemsSource);
            BranchNavigationEventDispatcher_BrachParameterSelectionChagned(BranchNavigationEventDispatcher.branchParameters);
        }

        private void BranchNavigationEventDispatcher_BrachParameterSelectionChagned(UIBranchParameter[] branchParameters)
        {
            // A null list leaves the box and its selection as they were.
            if (branchParameters == null)
            {
                return;
            }

            // Disabled during the ItemsSource swap so the interim selection changes do not start
            // updates; selecting index 0 after re-enabling starts at most one.
            ComboBox_Branch.IsEnabled = false;
            ComboBox_Branch.ItemsSource = branchParameters;
            ComboBox_Branch.IsEnabled = true;
            ComboBox_Branch.SelectedIndex = 0;
        }
    }
}
