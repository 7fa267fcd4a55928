using System.Configuration;
using System.ServiceProcess;
using System.ComponentModel;
using System.Security.Principal;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Lets installer tools find this class and run it.
    /// </summary>
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class CentralServiceInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ServiceProcess.ServiceInstaller si = new System.ServiceProcess.ServiceInstaller();
            System.ServiceProcess.ServiceProcessInstaller spi = new System.ServiceProcess.ServiceProcessInstaller();

            si.ServiceName = "CA_PellaRa_RemotingServer"; // required to put in the name of our service
            si.DisplayName = "ALROREN PellaRa Backup Central Remoting Server"; // is the name that OS displays to users
            si.Description = "Privde access from the Branch Office to the Central Office"; // is the description for our service
            si.StartType = System.ServiceProcess.ServiceStartMode.Automatic; // service will auto run after computer restart
            this.Installers.Add(si); // add the installer to the services running

            spi.Account = System.ServiceProcess.ServiceAccount.LocalSystem; // lets set the service as localsystem account
            spi.Username = null;
            spi.Password = null;
            this.Installers.Add(spi); // add the installer to the services running
        }

        public CentralServiceInstaller()
        {
            InitializeComponent();
        }
    }
}
