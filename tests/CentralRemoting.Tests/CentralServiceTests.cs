/*
 * Checks a CentralService running under mono-service by calling it over remoting through the
 * shared Services fixture. Each test gets a fresh proxy from Connect and checks calls that need no
 * database, or that only have to come back with something other than Success. The branch tests
 * write a Config.xml, start a BranchService and then poll log files for the lines they expect.
 * xUnit creates the fixture once for the whole class, so every test shares one central process,
 * one port and one folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using ObmeLix.CentralDashboard.RemotingService;
using Xunit;

namespace CentralRemoting.Tests
{
    /// <summary>
    /// CentralService under mono-service, called over TCP through the zip sinks the way the branch
    /// side calls it. SQL Server is not to be had: the calls here need none, or fail over to it.
    /// </summary>
    public class CentralServiceTests : IClassFixture<Services>
    {
        /// <summary>
        /// One instance for the whole class, injected into each test object xUnit creates; it owns
        /// the running CentralService and the port it listens on.
        /// </summary>
        private readonly Services services;

        public CentralServiceTests(Services services)
        {
            this.services = services;
        }

        [Fact]
        public void RemotingConnectTestAnswersTrue()
        {
            // The proxy does nothing until this call, which then crosses TCP through the client
            // channel the fixture registered.
            Assert.True(services.Connect().RemotingConnectTest());
        }

        [Fact]
        public void CentralVersionIsTheInstalledProductVersion()
        {
            // ObmeLixNative.ini: Version=16.5.0, BuildNumber=6000 (asvctl's stand-in).
            CentralVersionInfo version = services.Connect().GetCentralVersion();
            // The three fields are compared as one array, so a mismatch shows all three numbers in
            // the failure message.
            Assert.Equal(new[] { 16, 5, 6000 }, new[] { version.MajorVersion, version.MinorVersion, version.BuildNumber });
        }

        [Fact]
        public void LicenceCallsAnswerUnlicensed()
        {
            RemotingWrapper central = services.Connect();
            // Only major and minor are set; every other field keeps its default.
            BranchVersionInfo version = new BranchVersionInfo { MajorVersion = 16, MinorVersion = 5 };
            // Each assertion only rules out Success, so any other result code passes, including
            // one produced because the central side could not reach its database.
            Assert.NotEqual(LicenseCheckResults.Success, central.CheckLicense("Branch01", LicCheckOperation.Register, ""));
            Assert.NotEqual(LicenseCheckResults.Success, central.CheckLicenseEx("Branch01", LicCheckOperation.FullSync, "", version));
            Assert.NotEqual(LicenseCheckResults.Success, central.UpdateLicense("Branch01", "Branch02"));
            Assert.NotEqual(LicenseCheckResults.Success, central.UpdateLicenseEx("Branch01", "Branch02", version));
            Assert.NotEqual(LicenseCheckResults.Success, central.RemoveLicense("Branch01"));
        }

        [Fact]
        public void BranchServiceLoadsItsConfigAndCallsTheCentralService()
        {
            string uuid = Guid.NewGuid().ToString();
            // Placeholders of BranchConfig: {0} takes the port, {1} the encrypted password and {2}
            // the encrypted UUID.
            File.WriteAllText(Path.Combine(services.Folder, "Config.xml"), string.Format(BranchConfig, services.Port,
                Common.Utilities.Security.Encrypt("secret"), Common.Utilities.Security.Encrypt(uuid)));
            // Kept in the fixture's branch field, so the fixture's Dispose kills this process.
            services.StartBranchService();

            // The UUID is new for each run, so finding it in the log shows that this run's
            // Config.xml was read; WaitFor gives up after about 60 seconds.
            Services.WaitFor(() => services.Log("BranchService").Contains("config.CentralManager.BranchUUID = " + uuid), "BranchService to load Config.xml");
            // This second wait reads the central service's log, showing that the branch's remoting
            // call arrived there.
            Services.WaitFor(() => services.Log("CentralService").Contains("Enter GetLastSyncID()"), "the branch's call to reach CentralService");
        }

        [Fact]
        public void BranchServiceLogsTheReasonOfAFailedSyncRound()
        {
            // Config.xml names a port out of range: the round fails and its log message keeps the reason.
            string folder = Path.Combine(services.Folder, "failing-branch");
            // A folder of its own gives this branch a separate Config.xml and log, so it does not
            // touch the fixture's folder.
            Services.CopyPrograms(folder);
            // 99999 is above 65535, the highest TCP port number.
            File.WriteAllText(Path.Combine(folder, "Config.xml"), string.Format(BranchConfig, 99999,
                Common.Utilities.Security.Encrypt("secret"), Common.Utilities.Security.Encrypt(Guid.NewGuid().ToString())));
            using (Process branch = Services.Start(folder, "BranchService"))
            {
                try
                {
                    // Log joins the name to the fixture's Folder, so this reads BranchService.log
                    // in the failing-branch subfolder.
                    Services.WaitFor(() => services.Log("failing-branch/BranchService").Contains("message = SyncError"), "the failed round's log message");
                    // The pattern needs a non-whitespace character after "SyncError ", so a
                    // message that ends at SyncError fails.
                    Assert.Matches(@"message = SyncError \S", services.Log("failing-branch/BranchService"));
                }
                finally
                {
                    // Killed in finally so a timeout leaves no process running; WaitForExit lets
                    // it end before the fixture deletes the folder.
                    branch.Kill();
                    branch.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Filled by string.Format. The template has no other braces, so only the three numbered
        /// placeholders are replaced.
        /// </summary>
        private const string BranchConfig = @"<Configuration>
  <ASDB><Timeout>5</Timeout></ASDB>
  <BranchSite><BranchOfficeID>Branch01</BranchOfficeID><Comments /><Contact /><Email /><Description /><Location /><SQLServerBCPFilePath /></BranchSite>
  <CentralManager><CentralAddress>127.0.0.1</CentralAddress><Password>{1}</Password><Port>{0}</Port><Protocol>tcp</Protocol><BranchUUID>{2}</BranchUUID></CentralManager>
  <Sync><SyncFlag>1</SyncFlag></Sync>
</Configuration>";
    }
}
