/*
 * The wizard's opening page. It has no input and its Loaded handler does nothing, so every
 * navigation check succeeds unconditionally.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
    using ObmeLix.CentralDashboard.Utilities;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
    using Installation = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation;

    /// <summary>
    /// Interaction logic for CtrlWelcome.xaml
    /// </summary>
    public partial class CtrlWelcome : UserControl, IInstallConfigWizard
    {
        public CtrlWelcome()
        {
            InitializeComponent();
        }

        #region IInstallConfigWizard members
        public string GetDescription()
        {
            return Installation.WizardDesc_Welcome;
        }

        public bool InputsValid()
        {
            return true;
        }

        public bool CanGoNext()
        {
            return true;
        }

        /// <summary>
        /// Returning true lets the wizard advance at once, since this page has no values to save.
        /// </summary>
        public bool GoNext()
        {
            return true;
        }

        public void GoPrev()
        {

        }

        /// <summary>
        /// Returning false keeps the welcome page in the sequence every time the wizard runs.
        /// </summary>
        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
