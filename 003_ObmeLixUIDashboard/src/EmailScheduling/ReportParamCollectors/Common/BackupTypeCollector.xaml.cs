/*
 * Edits the backup-type report parameter through the selector control: SetParameters reads the
 * stored value, or the default when absent, and converts it for the selector, while GetParameters
 * converts the selection back and adds it to the list.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public partial class BackupTypeCollector : UserControl, ICollectorControl
    {
        public BackupTypeCollector()
        {
            InitializeComponent();
        }

        public void SetParameters(IParamList paramList)
        {
            string value = paramList.GetValue(ReportParameters.BackupType, ReportParameterDefaultValues.BackupType);
            backupTypeSelector_BackupType.Value = BackupTypeUtility.ReportParameterValueToBackupType(value);
        }

        public void GetParameters(IParamList paramList)
        {
            paramList.Add(ReportParameters.BackupType, BackupTypeUtility.BackupTypeToReportParameterValue(backupTypeSelector_BackupType.Value));
        }

        /// <summary>
        /// Any selection is accepted, so verification always succeeds and requests no focus.
        /// </summary>
        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }
    }
}
