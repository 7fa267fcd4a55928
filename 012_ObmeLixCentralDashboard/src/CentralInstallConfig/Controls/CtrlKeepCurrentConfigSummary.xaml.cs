/*
 * Final page for the keep-current-configuration choice. It has no description text, never blocks
 * or skips navigation, and its GoNext simply succeeds, so MainWindow's Finish just closes the
 * window for that choice.
 */
using System.Windows.Controls;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlKeeyCurrentConfigSummary.xaml
    /// </summary>
    public partial class CtrlKeeyCurrentConfigSummary : Interfaces.IInstallConfigWizard
    {
        public CtrlKeeyCurrentConfigSummary()
        {
            InitializeComponent();
        }

        public string GetDescription()
        {
            return @"";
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

        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {
        }
    }
}
