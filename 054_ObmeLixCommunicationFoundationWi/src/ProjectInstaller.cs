/*
 * Registers the service for installation as an automatically started service under the LocalSystem
 * account.
 */
using System.ComponentModel;

namespace ObmeLix.CommunicationFoundation.WindowsService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
