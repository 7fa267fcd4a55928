/*
 * Report parameter control that lets the user pick one backup method from a fixed combo box. The
 * control reads its selection from a parameter list and writes it back under
 * Util.ReportParameters.BackupMethod.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public partial class BackupMethodCollector : UserControl, ICollectorControl
    {
        /// <summary>
        /// Shared by all instances; the array order sets the combo order, and each item's Data is
        /// the string stored in the parameter list.
        /// </summary>
        static UIDataItem[] dataItems = new UIDataItem[]{
            new UIDataItem(Util.ReportParameterValues.All,          Resource.WPFDashboard.BackupMethod_ALL),
			new UIDataItem(Util.ReportParameterValues.Full,         Resource.WPFDashboard.BackupMethod_FULL),
			new UIDataItem(Util.ReportParameterValues.Incremental,  Resource.WPFDashboard.BackupMethod_INCR),
			new UIDataItem(Util.ReportParameterValues.Differential, Resource.WPFDashboard.BackupMethod_DIFF)
		};

        public BackupMethodCollector()
        {
            InitializeComponent();

            foreach (UIDataItem item in dataItems)
            {
                this.comboBox_BackupMethod.Items.Add(item);
            }
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
            // Falls back to the default method when the list has no entry.
            String methodType = paramList.GetValue(Util.ReportParameters.BackupMethod, Util.ReportParameterDefaultValues.BackupMethod);
            foreach (UIDataItem item in dataItems)
            {
                // Both sides are strings, so == compares values. If nothing matches, the previous
                // selection stays; if several items matched, the last would win.
                if ((String)item.Data == methodType)
                {
                    this.comboBox_BackupMethod.SelectedItem = item;
                }
            }
        }

        public void GetParameters(IParamList paramList)
        {
            UIDataItem item = this.comboBox_BackupMethod.SelectedItem as UIDataItem;
            // Stores the selected item's Data string, not its display text.
            paramList.Add(Util.ReportParameters.BackupMethod, (String)item.Data);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
            controlToFocus = null;
            // Always valid, because the combo box offers only the predefined choices.
            return true;
        }

        #endregion
    }
}
