/*
 * Maps the list-drill-in-data parameter onto a Yes/No pair of radio buttons and back.
 * SetParameters clears both buttons and then checks the one whose value matches. GetParameters
 * turns the checked button into ReportParameterValues.Yes or No, or into an empty string when
 * neither is checked. VerifyParameters accepts any state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// The interaction logic for ListDrillInDataCollector.xaml
    /// </summary>
    public partial class ListDrillInDataCollector : UserControl, ICollectorControl
    {
        public ListDrillInDataCollector()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #region ICollectorControl 成员

        public void SetParameters(IParamList paramList)
        {
            // Both buttons are cleared first, so a choice from an earlier call cannot stay checked
            // when the new value matches neither option.
            radioButton_ListDrillInDataYes.IsChecked = false;
            radioButton_ListDrillInDataNo.IsChecked = false;

            string drillindata = paramList.GetValue(ReportParameters.ListDrillInData, ReportParameterDefaultValues.ListDrillInData);
            // Comparing upper-cased strings makes the match ignore letter case; a value equal to
            // neither option leaves both buttons unchecked.
            if (drillindata.ToUpper() == ReportParameterValues.Yes.ToUpper())
            {
                radioButton_ListDrillInDataYes.IsChecked = true;
            }
            else if (drillindata.ToUpper() == ReportParameterValues.No.ToUpper())
            {
                radioButton_ListDrillInDataNo.IsChecked = true;
            }
        }

        public void GetParameters(IParamList paramList)
        {
            string drillindata = string.Empty;
            // IsChecked is a nullable bool, so comparing it with true treats null and false alike.
            if (radioButton_ListDrillInDataYes.IsChecked == true)
            {
                drillindata = ReportParameterValues.Yes;
            }
            else if (radioButton_ListDrillInDataNo.IsChecked == true)
            {
                drillindata = ReportParameterValues.No;
            }
            paramList.Add(ReportParameters.ListDrillInData, drillindata);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
