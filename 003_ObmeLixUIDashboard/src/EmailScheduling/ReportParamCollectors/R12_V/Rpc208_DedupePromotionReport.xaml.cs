/*
 * Parameter collector for report 208, with three editable combo boxes for tape cost, tape capacity
 * and dedupe saving rate. SetParameters fills the boxes from the list, using defaults for missing
 * keys. GetParameters builds a new list from the trimmed box text. VerifyParameters checks the
 * values in the list it is given, in a fixed order. It stops at the first bad value, shows a
 * message and names the box to focus.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    /// <summary>
    /// Interaction logic for Rpc208_DedupePromotionReport.xaml
    /// </summary>
    public partial class Rpc208_DedupePromotionReport : UserControl, IReportParamCollector
    {
        public Rpc208_DedupePromotionReport()
        {
            InitializeComponent();
        }

        #region IReportParaCollector Members

        /// <summary>
        /// Fixed report number that identifies this collector.
        /// </summary>
        int IReportParamCollector.ReportId { get { return 208; } }

        string IReportParamCollector.ReportName
        {
            get
            {
                return WPFDashboard.DedupePromotionReport_Title;
            }
        }
        string IReportParamCollector.ReportDescription
        {
            get
            {
                return WPFDashboard.DedupePromotionReport_Desc; ;
            }
        }

        UIElement IReportParamCollector.View
        {
            get
            {
                return this;
            }
        }

        void IReportParamCollector.SetParameters(IParamList paramList)
        {
            // Sets Text directly, so values not in the drop-down items still appear.
            comboBox_TapeCost.Text = paramList.GetValue(ReportParameters.TapeCost, ReportParameterDefaultValues.TapeCost);
            comboBox_TapeCapacity.Text = paramList.GetValue(ReportParameters.TapeCapacity, ReportParameterDefaultValues.TapeCapacity);
            comboBox_DedupeSaving.Text = paramList.GetValue(ReportParameters.DedupeSavingRate, ReportParameterDefaultValues.DedupeSavingRate);
        }

        IParamList IReportParamCollector.GetParameters()
        {
            // Each call returns a new list, so callers never share one instance.
            IParamList paramList = ParamStringFactory.CreateParamList();

            // Trimming lets " 5 " be stored as "5", which later parses as an int.
            paramList.Add(ReportParameters.TapeCost, this.comboBox_TapeCost.Text.Trim());
            paramList.Add(ReportParameters.TapeCapacity, this.comboBox_TapeCapacity.Text.Trim());
            paramList.Add(ReportParameters.DedupeSavingRate, this.comboBox_DedupeSaving.Text.Trim());

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            int intMinValue = 0;
            int intMaxValue = 0;
            string strMessage = "";

            // TapeCost
            intMinValue = 0;
            int intValue;
            // Checks the passed list rather than the combo boxes, and a missing key falls back to
            // the default. The value must be a whole number of at least 0, so "1.5" fails parsing
            // and "-1" fails the range check.
            if (!int.TryParse(paramList.GetValue(ReportParameters.TapeCost, ReportParameterDefaultValues.TapeCost), out intValue) || intValue < intMinValue)
            {
                strMessage = string.Format(WPFDashboard.EmailScheduling_TapCostOutOfRange, intMinValue);
                MessageBox.Show(ownerForMessage, strMessage, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                controlToFocus = this.comboBox_TapeCost;
                return false;
            }


            // TapeCapacity
            intMinValue = 0;
            int intValue1;
            // Same rule as the tape cost: a whole number of at least 0.
            if (!int.TryParse(paramList.GetValue(ReportParameters.TapeCapacity, ReportParameterDefaultValues.TapeCapacity), out intValue1) || intValue1 < intMinValue)
            {
                strMessage = string.Format(WPFDashboard.EmailScheduling_TapCapacityOutOfRange, intMinValue);
                MessageBox.Show(ownerForMessage, strMessage, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                controlToFocus = this.comboBox_TapeCapacity;
                return false;
            }


            // DedupeSavingRate
            intMinValue = 0;
            intMaxValue = 99;
            int intValue2;
            // The rate must be a whole number from 0 to 99 inclusive, so 99 passes and 100 is
            // rejected.
            if (!int.TryParse(paramList.GetValue(ReportParameters.DedupeSavingRate, ReportParameterDefaultValues.DedupeSavingRate), out intValue2) || intValue2 < intMinValue || intValue2 > intMaxValue)
            {
                // The message is formatted with both bounds, the minimum and the maximum.
                strMessage = string.Format(WPFDashboard.EmailScheduling_DedupeSavingRateOutOfRange, intMinValue, intMaxValue);
                MessageBox.Show(ownerForMessage, strMessage, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                controlToFocus = this.comboBox_DedupeSaving;
                return false;
            }

            // Reached only when all three checks pass.
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
