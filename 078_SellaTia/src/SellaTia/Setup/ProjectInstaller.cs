using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SellaTia.Setup
{
    /// <summary>
    /// Installs this program as the service of the configured application (its name, display
    /// name, description and dependencies come from <see cref="App"/>).
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
            processInstaller.Account = ServiceAccount.LocalSystem;

            ServiceInstaller serviceInstaller = new ServiceInstaller();
            serviceInstaller.ServiceName = App.ServiceName;
            serviceInstaller.DisplayName = App.ServiceDescription;
            serviceInstaller.Description = App.ServiceComment;
            serviceInstaller.ServicesDependedOn = App.ServicesDependedOn;
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }
    }
}
