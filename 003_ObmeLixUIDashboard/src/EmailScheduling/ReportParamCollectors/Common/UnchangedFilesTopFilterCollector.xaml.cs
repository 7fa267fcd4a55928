/*
 * Maps the report's top filter parameter onto the selected index of topFilterBox_TopFilter and
 * back, storing the index itself as the parameter string; verification always succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for UnchangedFilesTopFilterCollector.xaml
    /// </summary>
    public partial class UnchangedFilesTopFilterCollector : UserControl, ICollectorControl
    {
        public UnchangedFilesTopFilterCollector()
        {
            InitializeComponent();
        }

        #region ICollectorControl

        public void SetParameters(IParamList paramList)
        {
            string topFilter = paramList.GetValue(ReportParameters.TopFilter,
                ReportParameterDefaultValues.TopFilter);

            // The stored string is converted to the index; the fallback passed is the default
            // string converted in the same way, with 0 if even that cannot be used.
            this.topFilterBox_TopFilter.SelectedIndex = DataConversion.StringToInt(topFilter,
                DataConversion.StringToInt(ReportParameterDefaultValues.TopFilter, 0));
        }

        public void GetParameters(IParamList paramList)
        {
            // Writes the raw index, so the order of the combo box items fixes what each stored
            // value means.
            paramList.Add(ReportParameters.TopFilter, this.topFilterBox_TopFilter.SelectedIndex.ToString());
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
