using Settings = DiagnosticServer.Install.Utilities.Installer;
using InstallerCommonUI.ViewModels;
using Xunit;

namespace RemainingParts.Tests
{
	// The wizard steps' logic. OracleDSInstallManager itself binds WPF views (WPF does not exist
	// under Mono), so only the steps it registers are run here.
	public class InstallerOracleDSTests
	{
		[Fact]
		public void StepsFillTheInstallSettings()
		{
			new DSHostViewModel { LocalHost = false, HostAddress = "srv1" };
			new DSLocationViewModel { Path = @"C:\Prog\DS" };
			DSAccountViewModel account = new DSAccountViewModel();
			account.Details.Domain = "CORP";
			account.Details.User = "svc";

			Assert.False(Settings.installer.LocalHost);
			Assert.Equal("srv1", Settings.installer.HostAddress);
			Assert.Equal(@"C:\Prog\DS", Settings.installer.DSInstallFolder);
			Assert.Equal(@"C:\Prog\DS\", Settings.installer.Def32bitPath);
			Assert.Equal("CORP", InstallerCommonUI.Installer.installer.ServiceDomain);
			Assert.Equal("svc", InstallerCommonUI.Installer.installer.ServiceUser);
		}
	}
}
