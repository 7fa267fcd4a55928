using DiagnosticServer.Install.Utilities;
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

			Assert.False(Installer.installer.LocalHost);
			Assert.Equal("srv1", Installer.installer.HostAddress);
			Assert.Equal(@"C:\Prog\DS", Installer.installer.DSInstallFolder);
			Assert.Equal(@"C:\Prog\DS\", Installer.installer.Def32bitPath);
			Assert.Equal("CORP", InstallerCommonUI.Installer.installer.ServiceDomain);
			Assert.Equal("svc", InstallerCommonUI.Installer.installer.ServiceUser);
		}
	}
}
