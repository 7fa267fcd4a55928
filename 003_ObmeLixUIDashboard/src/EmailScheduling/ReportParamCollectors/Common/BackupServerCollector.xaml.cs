/*
 * Offers a single "all servers" choice for the backup server report parameter. The constructor
 * seeds the combo box with one item and selects it. SetParameters ignores incoming values,
 * GetParameters always writes the all-servers value, and VerifyParameters always accepts.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// BackupServerCollector.xaml 的交互逻辑
    /// </summary>
    public partial class BackupServerCollector : UserControl, ICollectorControl
    {
        public BackupServerCollector()
        {
            InitializeComponent();

            // The item pairs the stored parameter value with localized display text, and the combo
            // box shows that text through UIDataItem.ToString.
            UIDataItem uiAllServers = new UIDataItem(
                ReportParameterValues.AllServers,
                WPFDashboard.AllTheServers);
            comboBox_BackupServer.Items.Add(uiAllServers);
            comboBox_BackupServer.SelectedItem = uiAllServers;            
        }

        #region ICollectorControl Members

        public void SetParameters(IParamList paramList)
        {
        }

        public void GetParameters(IParamList paramList)
        {
            paramList.Add(
                ReportParameters.BackupServer,
                ReportParameterValues.AllServers);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }
        #endregion

    }
}
