/*
 * Edits the forecast report parameter through a single range-limited text box. Loading writes the
 * stored value, or the default, into the box; gathering stores the trimmed text; verifying parses
 * the stored value as an unsigned integer and checks it against the box's own minimum and maximum.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// ForecastCollector.xaml 的交互逻辑
    /// </summary>
    public partial class ForecastCollector : UserControl, ICollectorControl
    {
        public ForecastCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            this.TextBox_Range.Text = paramList.GetValue(Util.ReportParameters.Forecast, Util.ReportParameterDefaultValues.Forecast);
        }

        public void GetParameters(IParamList paramList)
        {
            paramList.Add(Util.ReportParameters.Forecast, this.TextBox_Range.Text.Trim());
        }

        /// <summary>
        /// Checks the value already in the list, not the text box, so it should run after
        /// GetParameters has written the box's text into that list.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            uint min = this.TextBox_Range.MinUintValue;
            uint max = this.TextBox_Range.MaxUintValue;
            string s = paramList.GetValue(Util.ReportParameters.Forecast, Util.ReportParameterDefaultValues.Forecast);
            bool bOK = false;
            uint n;
            // Empty text, a negative number like "-5" or a value above uint.MaxValue fails here;
            // with bounds 1 and 365, "400" parses but is then rejected by the range test below.
            bOK = uint.TryParse(s, out n);
            if (bOK)
            {
                if (n < min || n > max)
                {
                    bOK = false;//out of range
                }
            }
            if (!bOK)
            {
                // The same message covers both a value that does not parse and one out of range,
                // and shows the allowed min and max.
                string message = string.Format(Resource.WPFDashboard.EmailScheduling_ForecastOutOfRange, min, max);
                MessageBox.Show(ownerForMessage, message, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                controlToFocus = this.TextBox_Range;
                return false;
            }

            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
