/*
 * Summary page for the branch configuration path. It shows discovered site, server and port
 * details with a success or failure image, and on Next it may finish the branch setup. Update
 * fills the page on construction and again through ForceUpdate, so the page reflects whatever
 * GlobalConfiguration and the discovery and configuration singletons hold at those moments. GoNext
 * acts only when a branch is installed without a central: it writes both configuration files, then
 * runs the branch mode before the wizard may advance.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using BranchCFG;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlBranchSummary.xaml
    /// </summary>
    public partial class CtrlBranchSummary : Interfaces.IInstallConfigWizard
    {
        public CtrlBranchSummary()
        {
            InitializeComponent();

            this.Update();
        }

        public string GetDescription()
        {
            return ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_Summary;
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
        /// When the condition is false, Next is allowed without any work.
        /// </summary>
        public bool GoNext()
        {
            if (GlobalConfiguration.IsCentralInstalled == false && GlobalConfiguration.IsBranchInstalled)
            {
                //Mouse wait cursor.
                var oldCursor = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.Wait;

                // A config file that fails to write, or a nonzero BranchMode result, blocks going next.
                if (!CentralConfiguration.WriteConfigFile() || !CentralConfiguration.WriteSiteConfigFileForBranchSite()
                    || CptInstaller.BranchMode() != 0)
                {
                    // The cursor is restored on both exits, so a refused Next does not leave the
                    // wait cursor showing.
                    Mouse.OverrideCursor = oldCursor;
                    return false;
                }

                Mouse.OverrideCursor = oldCursor;                       //Roll back to the previous mouse cursor.
            }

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
            this.Update();
        }

        /// <summary>
        /// Picks one of two displays depending on whether the branch product is already installed.
        /// </summary>
        private void Update()
        {
            if (GlobalConfiguration.IsBranchInstalled)
            {
                var ipAddress = string.Empty;
                var centralSiteName = ConfigurationDiscovery.Current.Product.GetProductInstalledSiteName("Pellara Central Management Server");
                var branchSiteName = ConfigurationDiscovery.Current.Product.GetProductInstalledSiteName("Pellara Central Protection Manager");

                // A null or empty site name is replaced by the localized None text. The test below
                // then treats a missing site the same as one whose name equals that text.
                if (string.IsNullOrEmpty(centralSiteName))
                {
                    centralSiteName = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.None;
                }

                if (string.IsNullOrEmpty(branchSiteName))
                {
                    branchSiteName = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.None;
                }

                // Details and the success image appear only when both names differ from the None
                // text, compared case-insensitively in the current culture. If either name is
                // missing, only the failure image is set, and the text blocks keep whatever they
                // held before.
                if (!(centralSiteName.Equals(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.None,
                    StringComparison.CurrentCultureIgnoreCase)) &&
                    !(branchSiteName.Equals(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.None,
                    StringComparison.CurrentCultureIgnoreCase)))
                {
                    txtBlockBranchSiteName.Text = branchSiteName;
                    txtBlockCentralSiteName.Text = centralSiteName;
                    txtBlockCentralServerName.Text = ConfigurationDiscovery.Current.Product.GetComputerName();
                    txtBlockCentralServerPort.Text = ConfigurationDiscovery.Current.Product.GetProductInstalledPort("CentralManagementServer").ToString();
                    txtBlockBranchServiceHostName.Text = Helper.GetCentralComputer();
                    txtBlockBranchServicePort.Text = CentralConfiguration.Current.ServicePort.ToString();
                    imgSummaryStatus.Source = Helper.GetImageFromResourcString(UriString.SUMMARYSUCCESSPATH);
                }
                else
                {
                    imgSummaryStatus.Source = Helper.GetImageFromResourcString(UriString.SUMMARYFALSEPATH);
                }
               
            }
            else
            {
                // Without an installed branch, BranchMode's result decides the status: 0 counts as
                // success and any other value as failure.
                int branchmode = CptInstaller.BranchMode();

                if (branchmode == 0)
                {
                    string centralIP = CentralConfiguration.Current.VMIPAddress;
                    int port = CentralConfiguration.Current.ServicePort;
                
                    string introText = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_Summary;
                    // The intro resource is formatted with the IP address as argument 0 and the
                    // service port as argument 1.
                    lblIntro.Content = String.Format(introText, centralIP, port);
                    imgSummaryStatus.Source = Helper.GetImageFromResourcString(UriString.SUMMARYSUCCESSPATH);
                }
                else
                {
                    imgSummaryStatus.Source = Helper.GetImageFromResourcString(UriString.SUMMARYFALSEPATH);
                }
            }
        }
    }
}
