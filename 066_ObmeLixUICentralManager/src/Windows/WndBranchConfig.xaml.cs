/*
 * A dialog that edits one branch site's sync time, maximum retry count and retry interval. The
 * constructor copies the branch item's values into a BranchSetting, Loaded puts them into the
 * controls, and OK validates the controls back into that setting. If anything changed, a
 * BackgroundWorker saves the setting and writes an event-log entry. Afterwards the saved values
 * are copied onto the branch item and the window closes with DialogResult true. If nothing
 * changed, the window just closes.
 */
using ObmeLix.UI.CentralManager.Util;
using System;
using System.Windows;
using ObmeLix.CommunicationFoundation.Client;
using BranchSetting = ObmeLix.CommunicationFoundation.TransferObject.BranchSetting;

namespace ObmeLix.UI.CentralManager.Windows
{
    /// <summary>
    /// WndBranchConfig.xaml 的交互逻辑
    /// </summary>
    public partial class WndBranchConfig : Window
    {
        WindowHelpHandler windowHelpHandler;
        /// <summary>
        /// The branch item being edited; it gets the new values only after a successful save.
        /// </summary>
        UIBranchSiteItem _branchSite;
        /// <summary>
        /// Working copy that Validate fills from the controls and the worker sends to the service.
        /// </summary>
        BranchSetting _setting;
        /// <summary>
        /// True while a save is running, so further OK clicks are ignored.
        /// </summary>
        bool _saving;
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(WndBranchConfig));
        public string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set { SetValue(BranchNameProperty, value); }
        }
        public WndBranchConfig(UIBranchSiteItem bs)
        {
            if (bs == null) throw new ArgumentNullException();
            _branchSite = bs;
            BranchName = bs.Name;
            // Takes the date from SyncDate and the time of day from SyncTime, so both come from
            // the branch item.
            _setting = new BranchSetting { SyncTime = new DateTime(bs.SyncDate.Year, bs.SyncDate.Month, bs.SyncDate.Day, bs.SyncTime.Hour, bs.SyncTime.Minute, bs.SyncTime.Second), MaxRetryCount = bs.MaxRetryCount, RetryInterval = bs.RetryInterval };
            InitializeComponent();
            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_BranchConfig);
        }

        /// <summary>
        /// Copies the controls into _setting. A checked box means unlimited retries; otherwise the
        /// count must be 0–100 and the interval 1–60. The sync time keeps the branch's date and
        /// seconds and takes hour and minute from the picker. On failure the bad field is focused
        /// and false is returned, even if an earlier value was already written.
        /// </summary>
        private bool Validate()
        {
            if (CheckBox_RetryTimes.IsChecked ?? false)
                _setting.MaxRetryCount = Configuration.UnlimitedRetryTimes;
            else if (CheckInt(0, 100, TextBoxEx_Retry.Text, Resource.WPFCentralManager.WndBranchConfig_InvalidRetry))
                _setting.MaxRetryCount = int.Parse(TextBoxEx_Retry.Text);
            else
            {
                TextBoxEx_Retry.Focus();
                return false;
            }
            if (CheckInt(1, 60, TextBoxEx_Interval.Text, Resource.WPFCentralManager.WndBranchConfig_InvalidInterval))
                _setting.RetryInterval = int.Parse(TextBoxEx_Interval.Text);
            else
            {
                TextBoxEx_Interval.Focus();
                return false;
            }
            _setting.SyncTime = new DateTime(_branchSite.SyncDate.Year, _branchSite.SyncDate.Month, _branchSite.SyncDate.Day, timePicker_StartTime.Value.Hour, timePicker_StartTime.Value.Minute, _branchSite.SyncTime.Second);
            return true;
        }

        /// <summary>
        /// Bounds are inclusive: with 0–100, "100" passes while "150" or "abc" fails. The message
        /// is formatted with min as {0} and max as {1}.
        /// </summary>
        private bool CheckInt(int min, int max, string target, string message)
        {
            int i = 0;
            if (int.TryParse(target, out i) && i <= max && i >= min)
                return true;
            System.Windows.MessageBox.Show(string.Format(message, min, max), Resource.WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            if (_setting == null || _saving) return;
            if (!Validate()) return;
            // Only hour and minute of the sync time are compared, because Validate takes the date
            // and seconds from the branch item anyway.
            if (_setting.MaxRetryCount == _branchSite.MaxRetryCount && _setting.RetryInterval == _branchSite.RetryInterval && _setting.SyncTime.Hour == _branchSite.SyncTime.Hour && _setting.SyncTime.Minute == _branchSite.SyncTime.Minute)
            {
                Close();
                return;
            }

            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (s, ex) =>
            {
                var entry = (UIBranchSettingEntry)ex.Argument;
                ServiceManager.ASDB.SaveBranchSetting(entry.BranchID, entry.Setting);
                ServiceManager.ASDB.AddEventLogIntoDB(-1, CommunicationFoundation.TransferObject.LogSeverity.Message, string.Format(Resource.WPFCentralManager.LogMsg_BranchConfigChanged, entry.BranchName));
            };
            worker.RunWorkerCompleted += (s, ex) =>
            {
                // Cleared before the result check, so after an error the user can press OK again.
                _saving = false;
                if (!ErrorReporter.CheckWorkerResult(ex)) return;
                _branchSite.SyncTime = _setting.SyncTime;
                _branchSite.MaxRetryCount = _setting.MaxRetryCount;
                _branchSite.RetryInterval = _setting.RetryInterval;
                var converter = new Converters.BranchConfigItemConverter();
                // Even after a successful save, a warning is shown when the branch's current
                // status fails the converter's check.
                if (!converter.IsValidBranchStatus(_branchSite.Status))
                    MessageBox.Show(Resource.WPFCentralManager.BranchConfig_InvalidStatusWarning, Resource.WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);

                DialogResult = true;
                Close();
            };
            _saving = true;
            worker.RunWorkerAsync(new UIBranchSettingEntry { BranchID = _branchSite.ID, BranchName = BranchName, Setting = _setting });
        }

        private void button_Help_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            windowHelpHandler.ShowHelp();
        }

        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the controls from the working copy; with unlimited retries the count text box
            // is left as it is and the checkbox hides it.
            timePicker_StartTime.Value = _setting.SyncTime;
            if (_setting.MaxRetryCount == Configuration.UnlimitedRetryTimes)
                CheckBox_RetryTimes.IsChecked = true;
            else
            {
                CheckBox_RetryTimes.IsChecked = false;
                TextBoxEx_Retry.Text = _setting.MaxRetryCount.ToString();
            }
            TextBoxEx_Interval.Text = _setting.RetryInterval.ToString();
        }

        private void CheckBox_RetryTimes_Checked(object sender, RoutedEventArgs e)
        {
            TextBoxEx_Retry.Visibility = Visibility.Hidden;
        }

        private void CheckBox_RetryTimes_Unchecked(object sender, RoutedEventArgs e)
        {
            TextBoxEx_Retry.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Carries branch ID, name and setting to the save worker as one argument.
    /// </summary>
    class UIBranchSettingEntry
    {
        public long BranchID { get; set; }
        public string BranchName { get; set; }
        public BranchSetting Setting { get; set; }
    }
}
