/*
 * Edits the TopCount report parameter through a combo box: SetParameters loads the stored value or
 * its default into the text, GetParameters writes the trimmed text back as an integer, and
 * VerifyParameters checks the value already in the list.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public partial class TopCountCollector : UserControl, ICollectorControl
    {
        public TopCountCollector()
        {
            InitializeComponent();
        }

        public void SetParameters(IParamList paramList)
        {
            comboBox_TopCount.Text = paramList.GetValue(ReportParameters.TopCount, ReportParameterDefaultValues.TopCount);
        }

        public void GetParameters(IParamList paramList)
        {
            // Converted with 0 passed as the default, and 0 lies below the lower bound, so such
            // text is rejected later.
            int topCount = DataConversion.StringToInt(comboBox_TopCount.Text.Trim(), 0);
            paramList.Add(ReportParameters.TopCount, topCount.ToString());
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            int lowCount = 1;
            int highCount = 999;
            // Reads paramList rather than the combo, so GetParameters must run first; bounds are
            // inclusive, so 1 and 999 pass while 0 and 1000 show the range message and return the
            // combo for focus.
            int count = DataConversion.StringToInt(paramList.GetValue(ReportParameters.TopCount, ReportParameterDefaultValues.TopCount), 0);
            if (count < lowCount || count > highCount)
            {
                string message = string.Format(Resource.WPFDashboard.EmailScheduling_TopCountOutOfRange, lowCount, highCount);
                MessageBox.Show(ownerForMessage, message, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                controlToFocus = comboBox_TopCount;
                return false;
            }

            controlToFocus = null;
            return true;
        }

        private void comboBox_TopCount_TextChanged(object eventSender, TextChangedEventArgs eventArgs)
        {
            ComboBoxTextChangedHandler.Handle(this, eventSender as ComboBox);
        }
    }
}
