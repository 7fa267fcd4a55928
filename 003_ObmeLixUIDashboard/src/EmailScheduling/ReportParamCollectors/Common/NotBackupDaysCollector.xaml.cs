/*
 * Edits the not-backup-days count through an editable combo box and checks that it lies between 1
 * and 999. SetParameters copies the stored string straight into the box, and GetParameters turns
 * the box text into a number and stores it back. VerifyParameters reads the value from the
 * parameter list rather than from the box, so GetParameters has to fill the list first for the
 * check to see the user's entry.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    #region Using directives.
    #region System directives.
    using System.Windows;
    using System.Windows.Controls;

    using ObmeLix.UI.Dashboard.Common.ParamString;
    using ObmeLix.UI.Dashboard.Util;
    #endregion System directives.
    #endregion Using directives.

    /// <summary>
    ///  Interaction logic for NotBackupDaysCollector.xaml
    /// </summary>
    public partial class NotBackupDaysCollector : UserControl, ICollectorControl
    {
        #region Construction.

        public NotBackupDaysCollector()
        {
            InitializeComponent();
        }

        #endregion Construction.

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            this.comboBox_NotBackupDays.Text = paramList.GetValue(ReportParameters.NotBackupDays, ReportParameterDefaultValues.NotBackupDays);
        }

        public void GetParameters(IParamList paramList)
        {
            // Trimming and the round trip through int normalise the text, so an entry of " 7 " is
            // stored as "7".
            int notBackupDays = DataConversion.StringToInt(this.comboBox_NotBackupDays.Text.Trim(), 0);

            paramList.Add(ReportParameters.NotBackupDays, notBackupDays.ToString());
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            int MinNotBackupDays = 1;
            int MaxNotBackupDays = 999;

            // A result of 0 falls below the minimum of 1 and is rejected, and so is 1000. Any
            // value from 1 through 999 passes.
            int notBackupDays = DataConversion.StringToInt(paramList.GetValue(ReportParameters.NotBackupDays, ReportParameterDefaultValues.NotBackupDays), 0);

            if (notBackupDays < MinNotBackupDays || notBackupDays > MaxNotBackupDays)
            {
                string message = string.Format(Resource.WPFDashboard.EmailScheduling_LastDaysOutOfRange, MinNotBackupDays, MaxNotBackupDays);

                MessageBox.Show(ownerForMessage, message, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Warning);

                // Hands the combo box back to the caller so focus can move to the entry that
                // failed.
                controlToFocus = this.comboBox_NotBackupDays;
                return false;
            }

            controlToFocus = null;
            return true;
        }

        #endregion

        private void comboBox_NotBackupDays_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            ComboBoxTextChangedHandler.Handle(this, eventSender as ComboBox);
        }
    }
}
