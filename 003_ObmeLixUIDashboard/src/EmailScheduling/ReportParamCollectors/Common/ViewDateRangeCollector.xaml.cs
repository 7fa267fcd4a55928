/*
 * Lets the user pick a view date range mode from ComboBox_ViewMode and carries it to and from the
 * report parameter list as the strings "0" to "4". SetParameters reads the stored value or its
 * default and selects the matching item, GetParameters writes the selected index back, and
 * VerifyParameters accepts any state.
 */
using System;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public partial class ViewDateRangeCollector : UserControl, ICollectorControl
    {
        public ViewDateRangeCollector()
        {
            InitializeComponent();
        }

        public void SetParameters(IParamList paramList)
        {
            string viewMode = paramList.GetValue(ReportParameters.ViewDateRange, ReportParameterDefaultValues.ViewDateRange);
            int viewModeAsInt = 0;
            // A value that is not an integer, such as "abc", falls back to mode 0.
            try
            {
                viewModeAsInt = Int32.Parse(viewMode);
            }
            catch
            {
                viewModeAsInt = 0;
            }
            // Only 0 to 4 select an item; any other number, e.g. 7, leaves the current selection
            // as it is.
            switch (viewModeAsInt)
            {
                case 0:
                    this.ComboBox_ViewMode.SelectedIndex = 0;
                    break;
                case 1:
                    this.ComboBox_ViewMode.SelectedIndex = 1;
                    break;
                case 2:
                    this.ComboBox_ViewMode.SelectedIndex = 2;
                    break;
                case 3:
                    this.ComboBox_ViewMode.SelectedIndex = 3;
                    break;
                case 4:
                    this.ComboBox_ViewMode.SelectedIndex = 4;
                    break;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            // Index 2 is written as "2"; with no selection (index -1) the default value is written
            // instead.
            switch (this.ComboBox_ViewMode.SelectedIndex)
            {
                case 0:
                    paramList.Add(ReportParameters.ViewDateRange, "0");
                    break;
                case 1:
                    paramList.Add(ReportParameters.ViewDateRange, "1");
                    break;
                case 2:
                    paramList.Add(ReportParameters.ViewDateRange, "2");
                    break;
                case 3:
                    paramList.Add(ReportParameters.ViewDateRange, "3");
                    break;
                case 4:
                    paramList.Add(ReportParameters.ViewDateRange, "4");
                    break;
                default:
                    paramList.Add(ReportParameters.ViewDateRange, ReportParameterDefaultValues.ViewDateRange);
                    break;
            }
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // Any selection is accepted, so there is no control to focus.
            controlToFocus = null;
            return true;
        }
    }
}
