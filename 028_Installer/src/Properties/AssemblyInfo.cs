using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// The Burn engine's managed host creates the bootstrapper application named here.
[assembly: BootstrapperApplication(typeof(Installer.BLL.Business))]
