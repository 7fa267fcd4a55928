/*
 * Shows a dashboard banner that reports agents needing an upgrade and, while MaintenanceShownCount
 * is zero, a notice that maintenance is due. On initialization it handles preferences, uses the
 * saved prompt date to decide whether the full upgrade panel or only a short hint appears, and
 * starts collapsed. Each refresh queries the server on a background worker, and the completion
 * handler then shows or hides the parts. The upgrade, remind-later and hint actions all end with a
 * refresh, and the remind-later choice becomes the next prompt date.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using System.Windows.Media.Animation;
using ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    public partial class AgentUpgradePopup : UserControl
    {
        /// <summary>
        /// The default is today's date in ticks, taken when the type is initialized, so an unset
        /// preference means the prompt is due today.
        /// </summary>
        public static readonly DependencyProperty DateToPromptProperty = DependencyProperty.Register("DateToPrompt", typeof(long), typeof(AgentUpgradePopup), new PropertyMetadata(DateTime.Today.Ticks));

        [Preference()]
        public long DateToPrompt
        {
            get { return (long)GetValue(DateToPromptProperty); }
            set { SetValue(DateToPromptProperty, value); }
        }

        [Preference()]
        public int MaintenanceShownCount { get; set; }

        /// <summary>
        /// Must be assigned from outside for the report links to navigate; while it is null they do
        /// nothing.
        /// </summary>
        public MainReportsControl ReportControlParent = null;

        /// <summary>
        /// True means the next Show presents the full upgrade panel; Show clears it so later
        /// refreshes fall back to the short hint.
        /// </summary>
        private bool shouldUpgradeAgentDisplay = true;

        public AgentUpgradePopup()
        {
            InitializeComponent();

        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            run_GetMoreInfoHyperlink.Text = string.Format(Resource.WPFDashboard.AgentUpgrade_GetMoreInformation, Resource.WPFDashboard.AgentDistribution_Title);
            UpdateView();
        }

        private void This_Initialized(object sender, EventArgs e)
        {
            // Preferences are handled before DateToPrompt is read below, and the handler writes
            // them back whenever the preference manager raises Save.
            PreferUtil.InitPreference(this);
            PreferenceManager.getInstance().Save += (s, ee) =>
            {
                PreferUtil.SavePreference(this);
            };
            DateTime datePrompted = new DateTime(DateToPrompt);
            // Only a prompt date strictly after today suppresses the panel; a date of tomorrow
            // gives false, and today or any earlier date gives true.
            if (DateTime.Compare(datePrompted.Date, DateTime.Today.Date) > 0)
            {
                this.shouldUpgradeAgentDisplay = false;
            } else
            {
                this.shouldUpgradeAgentDisplay = true;
            }
            // The control stays hidden until a completed refresh decides to show it.
            Visibility = Visibility.Collapsed;
        }

        private void UpdateView()
        {
            // The server query runs off the UI thread, and RunWorkerCompleted is raised back on
            // the dispatcher thread that started the worker, so its handler can touch controls.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = ServiceManager.ASDB.GetCountOfNodesNeedUpgrated(ServiceManager.PrimaryServerName);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed, cancelled or empty query leaves the current visibility as it is and also
            // skips the maintenance check.
            if (e.Cancelled || e.Error != null || e.Result == null)
            {
                return;
            }
            int count = 0;
            // A result that is not a boxed int counts as zero agents, which collapses the banner.
            try
            {
                count = (int)e.Result;
            }
            catch
            {
                count = 0;
            }
            if (count > 0)
            {
                Show(count);
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }

            // The check runs only while the counter is zero, and the increment below stops later
            // refreshes from showing the notice again.
            if (MaintenanceShownCount == 0)
            {
                try
                {
                    var isMaintenanceDue = ServiceManager.ASDB.IsMaintenanceTimeDue();
                    if (isMaintenanceDue)
                    {
                        stackPanel_MaintenanceNotice.Visibility = Visibility.Visible;
                        this.Visibility = Visibility.Visible;
                        MaintenanceShownCount += 1;
                        // When agent content is also visible, a separator divides the two parts;
                        // otherwise the notice alone gets a bottom margin of 4.
                        if (textBlock_HintForOldAgent.Visibility == Visibility.Visible || stackPanel_AgentUpgrade.Visibility == Visibility.Visible)
                        {
                            this.separator.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            stackPanel_MaintenanceNotice.Margin = new Thickness(0, 0, 0, 4);
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        private void UpgradeButton_Click(object sender, RoutedEventArgs e)
        {
            // A failed launch is reported, and the count is queried again in either case.
            if (!ProcessUtil.LaunchAgentUpgrade())
            {
                MessageBox.Show(Resource.WPFDashboard.AgentUpgrade_FailedToLaunchAgentUpgrade);
            }
            UpdateView();
        }

        private void RemindLaterButton_Click(object sender, RoutedEventArgs e)
        {
            int daysToPost = 1;

            // Index 0 maps to 1 day, 1 to 7 and 2 to 14; any other index, including -1 when
            // nothing is selected, keeps the 1-day default. Choosing index 1 stores today plus 7
            // days, so initialization before that date shows only the hint.
            switch (TimeComboBox.SelectedIndex)
            {
                case 0:
                    daysToPost = 1;
                    break;

                case 1:
                    daysToPost = 7;
                    break;

                case 2:
                    daysToPost = 14;
                    break;
            }

            DateToPrompt = DateTime.Today.AddDays(daysToPost).Ticks;
            // Saved at once instead of waiting for the manager's Save event.
            PreferUtil.SavePreference(this);
            UpdateView();
        }

        private void GetMoreInfoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (ReportControlParent != null)
            {
                ReportControlParent.singleReportListBox.SelectedItem = ReportListFactory.FindReport(typeof(AgentDistributionReport.AgentDistributionReport));
            }
        }

        private void Show(int totalCount)
        {
            Visibility = Visibility.Visible;

            // The full panel appears once for each time the flag is true; clearing it here makes
            // the next refresh show only the hint text.
            if (shouldUpgradeAgentDisplay)
            {
                stackPanel_AgentUpgrade.Visibility = Visibility.Visible;
                textBlock_HintForOldAgent.Visibility = Visibility.Collapsed;
                shouldUpgradeAgentDisplay = false;
            }
            else
            {
                stackPanel_AgentUpgrade.Visibility = Visibility.Collapsed;
                textBlock_HintForOldAgent.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shrinks Height from the current rendered height to zero over 250 ms, then collapses the
        /// control when the storyboard completes.
        /// </summary>
        private void HideThisWithAnimate()
        {
            DoubleAnimation animationWidth = new DoubleAnimation();
            animationWidth.From = ActualHeight;
            animationWidth.To = 0;
            animationWidth.Duration = new Duration(TimeSpan.FromMilliseconds(250));
            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(animationWidth);
            Storyboard.SetTargetName(animationWidth, Name);
            Storyboard.SetTargetProperty(animationWidth, new PropertyPath(HeightProperty));
            storyboard.Begin(this);

            storyboard.Completed += new EventHandler(myStoryboard_Completed);
        }

        void myStoryboard_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        private bool CompareAgentDistributions(AgentDistribution one, AgentDistribution two)
        {
            // True when the first version is older, comparing major first and minor only on a tie:
            // 3.2 against 3.5 gives true, 4.0 against 3.9 gives false, and equal versions give
            // false.
            return (one.MajorVersion < two.MajorVersion) || (one.MajorVersion == two.MajorVersion && one.MinorVersion < two.MinorVersion);
        }

        private void hyperlink_HintForOldAgent_Click(object sender, RoutedEventArgs e)
        {
            // Setting the flag again before refreshing makes the next Show present the full
            // upgrade panel.
            this.shouldUpgradeAgentDisplay = true;
            this.UpdateView();
            if (ReportControlParent != null)
            {
                ReportControlParent.singleReportListBox.SelectedItem = ReportListFactory.FindReport(typeof(AgentDistributionReport.AgentDistributionReport));
            }
        }

        private void hyperlink_HintForMaintenance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The busy cursor covers the browser launch, and the finally block restores the
                // default cursor whether or not Process.Start throws.
                Mouse.OverrideCursor = Cursors.AppStarting;
                Process.Start("http://www.vendor.example/maintenance");
            }
            catch (Exception ex)
            {

            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
    }

}
