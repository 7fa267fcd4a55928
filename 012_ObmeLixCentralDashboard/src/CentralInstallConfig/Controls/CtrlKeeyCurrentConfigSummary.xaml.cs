/*
 * A wizard page that only displays a summary. It takes no input and writes nothing to the
 * configuration, and every navigation check succeeds, so the user can always move past it.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    using System.Windows.Controls;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
    using Installation = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation;

    /// <summary>
    /// Interaction logic for CtrlKeeyCurrentConfigSummary.xaml
    /// </summary>
    public partial class CtrlKeeyCurrentConfigSummary : UserControl, IInstallConfigWizard
    {
        public CtrlKeeyCurrentConfigSummary()
        {
            InitializeComponent();
        }

        #region IInstallConfigWizard members
        public string GetDescription()
        {
            return Installation.WizardDesc_KeepCurConfigSummary;
        }

        public bool InputsValid()
        {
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

        }

        /// <summary>
        /// Returning false means this page is never skipped and always appears in the wizard
        /// sequence.
        /// </summary>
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
