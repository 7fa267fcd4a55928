/*
 * Welcome step of the branch install wizard, plugged in through IInstallConfigWizard: it shows a
 * localized description, accepts input and lets the wizard move forward every time, and never asks
 * to be skipped.
 */
using System.Windows.Controls;
using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ALROREN.CentralManager.CentralInstallConfig.Resources;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// CtrlBranchWelcome.xaml 的交互逻辑
    /// </summary>
    public partial class CtrlBranchWelcome : UserControl,IInstallConfigWizard
    {
        public CtrlBranchWelcome()
        {
            this.InitializeComponent();
        }

        #region IInstallConfigWizard Members

        public string GetDescription()
        {
            return Installation.BranchInstall_StepDesc_Welcome;
        }

        public bool InputsValid()
        {
            // The step has no inputs to check, so validation always passes.
            return true;
        }

        public bool CanGoNext()
        {
            return true;
        }

        public bool GoNext()
        {
            return true;
        }

        public void GoPrev()
        {
            // Leaving backwards through this step resets the shared
            // GlobalConfiguration.IsRemoveEdgeConfig flag to false.
            GlobalConfiguration.IsRemoveEdgeConfig = false;
        }

        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {
        }
        #endregion
    }
}
