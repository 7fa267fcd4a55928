/*
 * A WPF control that maps the chart-type report parameter to a Pie or a Column radio button and
 * back.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for ChartTypeCollector.xaml
    /// </summary>
    public partial class ChartTypeCollector : UserControl, ICollectorControl
    {
        public ChartTypeCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            string paramValue = paramList.GetValue(ReportParameters.ChartType, ReportParameterDefaultValues.ChartType);

            // Matches case-insensitively by upper-casing both sides, so "pie" selects Pie. A value
            // matching neither leaves the radio buttons as they were.
            if (paramValue.ToUpper() == ReportParameterValues.Pie.ToUpper())
            {
                this.radioButton_ChartTypePie.IsChecked = true;
            }
            else if (paramValue.ToUpper() == ReportParameterValues.Column.ToUpper())
            {
                this.radioButton_ChartTypeColumn.IsChecked = true;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            // When neither button is checked, an empty string is stored as the chart type.
            string paramValue = "";

            if (this.radioButton_ChartTypePie.IsChecked == true)
            {
                paramValue = ReportParameterValues.Pie;
            }
            else if (this.radioButton_ChartTypeColumn.IsChecked == true)
            {
                paramValue = ReportParameterValues.Column;
            }

            paramList.Add(ReportParameters.ChartType, paramValue);
        }

        /// <summary>
        /// Always accepts; there is nothing to range-check.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
