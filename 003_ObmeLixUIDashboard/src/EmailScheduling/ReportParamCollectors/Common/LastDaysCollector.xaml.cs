/*
 * Edits the "last days" report parameter through an editable combo box. SetParameters fills the
 * box from the list or from the default value. GetParameters parses the box text back into the
 * list. VerifyParameters then checks the value held in the list, not the box text, so
 * GetParameters must run first for the user's edits to be checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// LastDaysCollector.xaml 的交互逻辑
    /// </summary>
    public partial class LastDaysCollector : UserControl, ICollectorControl
    {
        public LastDaysCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            comboBox_LastDays.Text = paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays);
        }

        public void GetParameters(IParamList paramList)
        {
            // The text is trimmed before parsing, and the parsed int is written back with
            // ToString, so input " 30 " is stored as "30".
            int lastDays = DataConversion.StringToInt(comboBox_LastDays.Text.Trim(), 0);
            paramList.Add(ReportParameters.LastDays, lastDays.ToString());
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            const int minLastDays = 1;
            const int maxLastDays = 999;

            int lastDays = DataConversion.StringToInt(
                paramList.GetValue(ReportParameters.LastDays, ReportParameterDefaultValues.LastDays), 0);
            // Only 1 through 999 inclusive pass. For example, 0 or 1000 shows the formatted
            // warning, points focus at the combo box and returns false.
            if (lastDays < minLastDays || lastDays > maxLastDays)
            {
                string msg = string.Format(Resource.WPFDashboard.EmailScheduling_LastDaysOutOfRange, minLastDays, maxLastDays);
                MessageBox.Show(ownerForMessage, msg, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
                controlToFocus = this.comboBox_LastDays;
                return false;
            }

            controlToFocus = null;
            return true;
        }
        #endregion

        private void comboBox_LastDays_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            ComboBoxTextChangedHandler.Handle(this, eventSender as ComboBox);
        }
    }
}
