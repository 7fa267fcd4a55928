/*
 * Maps the report view mode between its stored parameter value and the text of a combo box with
 * day and week entries. Loading turns a stored value into combo text, and reading turns the combo
 * text back into a value. Verification always passes.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for ViewModeCollector.xaml
    /// </summary>
    public partial class ViewModeCollector : UserControl, ICollectorControl
    {
        public ViewModeCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            // A missing key yields the default view mode.
            string viewMode = paramList.GetValue
            (
                ReportParameters.ViewMode,
                ReportParameterDefaultValues.ViewMode
            );

            // A value that is neither day nor week leaves the combo text as it was.
            if (ReportParameterValues.Day == viewMode)
            {
                this.ComboBox_ViewMode.Text = WPFDashboard.Utilization_DayMode;
            }
            else if (ReportParameterValues.Week == viewMode)
            {
                this.ComboBox_ViewMode.Text = WPFDashboard.Utilization_WeekMode;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            // Matching uses the displayed resource text. A stored week value shown as the week
            // label reads back as week, and any text that matches neither label falls through to
            // the default value.
            if (WPFDashboard.Utilization_DayMode == this.ComboBox_ViewMode.Text)
            {
                paramList.Add(ReportParameters.ViewMode, ReportParameterValues.Day);
            }
            else if (WPFDashboard.Utilization_WeekMode == this.ComboBox_ViewMode.Text)
            {
                paramList.Add(ReportParameters.ViewMode, ReportParameterValues.Week);
            }
            else
            {
                paramList.Add(ReportParameters.ViewMode, ReportParameterDefaultValues.ViewMode);
            }
        }

        public bool VerifyParameters
        (
            IParamList paramList, 
            Window ownerForMessage, 
            string titleForMessage, 
            out Control controlToFocus
        )
        {
            // Every combo state maps to some value, so there is nothing to reject and the check
            // always succeeds.
            controlToFocus = null;
            return true;
        }
        #endregion

    }
}
