/*
 * Maps the report-type parameter to and from a pair of radio buttons, pie chart or table, as one
 * collector control. SetParameters reads the stored value into the buttons, GetParameters writes
 * the checked button back under the same key, and VerifyParameters has nothing to reject.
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
    /// Interaction logic for BarTableReportTypeSelector.xaml
    /// </summary>
    public partial class BarTableReportTypeSelector : UserControl, ICollectorControl
    {
        public BarTableReportTypeSelector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            string reportType = paramList.GetValue(ReportParameters.ReportType, ReportParameterDefaultValues.ReportType);

            // Both sides are upper-cased so the match ignores case, and a value that matches
            // neither leaves both buttons as they were.
            if (reportType.ToUpper() == ReportParameterValues.PieChart.ToUpper())
            {
                this.radioButton_PieChart.IsChecked = true;
            }
            else if (reportType.ToUpper() == ReportParameterValues.Table.ToUpper())
            {
                this.radioButton_Table.IsChecked = true;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            // Stays empty if neither button is checked, so an empty value is written under the
            // key.
            string reportType = "";

            // IsChecked is a nullable bool, so comparing it with true treats null as unchecked.
            if (this.radioButton_PieChart.IsChecked == true)
            {
                reportType = ReportParameterValues.PieChart;
            }
            else if (this.radioButton_Table.IsChecked == true)
            {
                reportType = ReportParameterValues.Table;
            }

            paramList.Add(ReportParameters.ReportType, reportType);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
