/*
 * The view models and their account details write straight into static installer settings:
 * Settings.installer and InstallerCommonUI.Installer.installer. The tests therefore create view
 * models, discard them, and read those statics. Because the statics are shared between tests, each
 * test sets every value it reads.
 */
using System;
using System.IO;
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
			// Only the property setters matter here; the objects themselves are thrown away.
			new DSHostViewModel { LocalHost = false, HostAddress = "srv1" };
			new DSLocationViewModel { Path = @"C:\Prog\DS" };
			DSAccountViewModel account = new DSAccountViewModel();
			account.Details.Domain = "CORP";
			account.Details.User = "svc";

			Assert.False(Settings.installer.LocalHost);
			Assert.Equal("srv1", Settings.installer.HostAddress);
			Assert.Equal(@"C:\Prog\DS", Settings.installer.DSInstallFolder);
			// The install path is stored as the install folder, and also with a trailing backslash
			// as Def32bitPath.
			Assert.Equal(@"C:\Prog\DS\", Settings.installer.Def32bitPath);
			// Account details land in InstallerCommonUI.Installer.installer, not in
			// Settings.installer.
			Assert.Equal("CORP", InstallerCommonUI.Installer.installer.ServiceDomain);
			Assert.Equal("svc", InstallerCommonUI.Installer.installer.ServiceUser);
		}

		[Fact]
		public void InstallCommandIsBuiltFromTheSettings()
		{
			Settings.installer.DS64InstallerName = "SpotlightDiagnosticServerforOracle";
			new DSLocationViewModel { Path = @"C:\Prog\DS" };
			Settings.installer.ServiceName = "SpotlightDSforOracle";
			Settings.installer.ServiceDisplayName = "Spotlight DS";
			Settings.installer.ServiceDescription = "Diagnostics";
			DSAccountViewModel account = new DSAccountViewModel();
			account.Details.Domain = "CORP";
			account.Details.User = "svc";
			account.Details.Password = "pw";

			// The package is DS64InstallerName plus ".msi", looked up in the base directory.
			string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpotlightDiagnosticServerforOracle.msi");
			Assert.Equal("/i \"" + package + "\" /qn INSTALLDIR=\"C:\\Prog\\DS\" SERVICENAME=\"SpotlightDSforOracle\" SERVICEDISPLAYNAME=\"Spotlight DS\""
				+ " SERVICEDESCRIPTION=\"Diagnostics\" SERVICEUSER=\"CORP\\svc\" SERVICEPASSWORD=\"pw\"", new InstallingViewModel().InstallArguments());
		}

		[Fact]
		public void FailedInstallIsWrittenToTheOutputFile()
		{
			string output = Path.GetTempFileName();
			Settings.installer.ConfigOutputFile = output;
			Settings.installer.ProductVersion = "13.2";
			Settings.installer.ServicePassword = "pw";
			// InstallSuccess is set to true first, so the false read afterwards shows that Install
			// itself set it.
			Settings.installer.InstallSuccess = true;

			new InstallingViewModel().Install();   // there is no msiexec here

			Assert.False(InstallerCommonUI.Installer.installer.InstallSuccess);
			string[] lines = File.ReadAllLines(output);
			// The output file holds Name=Value lines, including the result and the product
			// version.
			Assert.Contains("InstallSuccess=False", lines);
			Assert.Contains("ProductVersion=13.2", lines);
			// The service password set above must not appear in any line.
			Assert.DoesNotContain(lines, l => l.Contains("pw"));
			File.Delete(output);
		}
	}
}
