/*
 * Tests the configuration files the install tooling writes and reads back. Configuration is saved
 * through CentralConfiguration and BranchConfig into a temporary folder, then read by the
 * service-side loaders and by the tool itself. Other tests cover the full-sync dump against an
 * unreachable SQL Server and the embedded SQL scripts. CentralConfiguration.Current and
 * BranchConfig.Instance are shared objects, so each test points them at its own folder before
 * saving. The static fileFullPath of ServerConfig and ClientConfig must be set before Load. The
 * constructor creates a unique folder for each test and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BranchCFG;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.CentralDashboard.RemotingService;
using Xunit;

namespace CentralInstallConfig.Tests
{
    /// <summary>
    /// What the install, upgrade and migrate jobs leave behind for the services and for the next
    /// run of the tool, and the scripts and dumps they run. The jobs themselves (InstallationTool,
    /// BranchInstallationTool) hold WPF windows and cannot be loaded under Mono.
    /// </summary>
    public class InstallerFilesTests : IDisposable
    {
        /// <summary>
        /// xUnit makes an instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CentralInstallConfig." + Guid.NewGuid().ToString("N"));

        public InstallerFilesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CentralInstallSavesTheConfigurationCentralServiceLoads()
        {
            // Step 1 of the central install: CentralConfiguration.Save().
            CentralConfiguration central = CentralConfiguration.Current;
            // Pointing the shared configuration at this test's folder keeps the saved file inside
            // it.
            central.InstallationPath = folder;
            central.ServicePort = 18123;
            central.ServiceProtocol = "tcp";
            central.MaxConcurrentcount = 7;
            central.KeepFullSyncFile = true;
            central.SqlBCPFilePath = @"C:\SQL\Tools\";
            central.DBSetting.DBFilePath = @"C:\SQL\Data\";
            central.DBSetting.TimeOut = 45;
            Assert.True(central.Save());

            // ServerConfig loads from a static path, set here to the file just saved.
            ServerConfig.fileFullPath = central.CentralConfigFile;
            ServerConfig server = ServerConfig.Load();
            // DBFilePath is saved with a trailing backslash but read back without one, while
            // BCPFilePath keeps its backslash.
            Assert.Equal(new object[] { 18123, "tcp", 7, true, @"C:\SQL\Tools\", @"C:\SQL\Data", 45 },
                new object[] { server.CentralManager.Port, server.CentralManager.Protocol, server.SyncService.MaxConcurrentcount,
                    server.SyncService.KeepFullSyncFile, server.DB.BCPFilePath, server.DB.DBFilePath, server.DB.Timeout });

            // The next run (upgrade, migrate, uninstall) reads it back.
            central.ServicePort = 0;
            // Zeroing both values before Load proves they come from the file; the database name
            // asdb_central is read back too.
            central.DBSetting.TimeOut = 0;
            central.Load();
            Assert.Equal(new object[] { 18123, 45, "asdb_central" }, new object[] { central.ServicePort, central.DBSetting.TimeOut, central.DBSetting.DBName });
        }

        [Fact]
        public void BranchInstallSavesTheConfigurationBranchServiceLoads()
        {
            string uuid = Guid.NewGuid().ToString();
            BranchConfig branch = BranchConfig.Instance;
            branch.InstallPath = folder;
            // The branch side holds the timeout as the string "30", and ClientConfig reads it as
            // the number 30.
            branch.ASDB.Timeout = "30";
            branch.Branch.BranchOfficeID = "Branch01";
            branch.Central.CentralManager = "central01";
            branch.Central.Port = "18001";
            branch.Central.Protocol = "tcp";
            branch.Central.Password = "secret";
            branch.Central.BranchUUID = uuid;
            branch.Sync.SyncFlag = 1;
            branch.Migrated = false;
            branch.Save();

            ClientConfig.fileFullPath = branch.ConfigFilePath;
            ClientConfig service = ClientConfig.Load();
            // A sync flag of 1 reaches the service as IsExportFinished true.
            Assert.Equal(new object[] { "Branch01", "central01", 18001, "tcp", "secret", uuid, true, 30 },
                new object[] { service.BranchSetting.BranchName, service.CentralManager.Address, service.CentralManager.Port,
                    service.CentralManager.Protocol, service.CentralManager.Password, service.CentralManager.BranchUUID,
                    service.IsExportFinished, service.DB.Timeout });

            // /migrate marks the branch migrated; a failed /upgrade clears the sync flag.
            branch.Migrated = true;
            branch.Sync.SyncFlag = 0;
            branch.Save();
            // Password and UUID are cleared and the other two values flipped before Load, so the
            // expected secret, uuid, true and 0 can only come from the file.
            branch.Central.Password = branch.Central.BranchUUID = null;
            branch.Migrated = false;
            branch.Sync.SyncFlag = 1;
            branch.Load();
            Assert.Equal(new object[] { "secret", uuid, true, 0 }, new object[] { branch.Central.Password, branch.Central.BranchUUID, branch.Migrated, branch.Sync.SyncFlag });
            // The saved sync flag of 0 now reaches the service as IsExportFinished false.
            Assert.False(ClientConfig.Load().IsExportFinished);
        }

        [Fact]
        public void FullSyncDumpStopsAtTheFirstTableItCannotExport()
        {
            // Both installs dump the tables listed in Tables_ExportSql(E).xml into InitDBDumpFiles;
            // without a reachable SQL Server the first table fails and the dump reports it.
            string dump = Path.Combine(folder, "InitDBDumpFiles");
            foreach (TotalSynchronizer synchronizer in new TotalSynchronizer[] { new TotalSynchronizerSQL("", null), new TotalSynchronizerE("", null) })
            {
                SyncException error = Assert.Throws<SyncException>(() => synchronizer.Synchronize(
                    dump, "ObmeLix.CentralDashboard.CentralInstallConfig", false, "127.0.0.1,1", "sa", "x"));
                // Each must report ExportTableFailed with ashost as extra data, and the dump
                // folder must still exist after the failure.
                Assert.Equal(new object[] { SyncErrorCode.ExportTableFailed, "ashost" }, new object[] { error.ErrorCode, error.ExtraData });
                Assert.True(Directory.Exists(dump));
            }
        }

        [Fact]
        public void EveryScriptTheToolsRunIsInTheProgram()
        {
            Assembly program = typeof(CentralConfiguration).Assembly;
            foreach (string name in InstallationToolNames.Scripts)
            {
                Stream stream = program.GetManifestResourceStream("ObmeLix.CentralDashboard.CentralInstallConfig." + name);
                // The name is the failure message, so a failing run shows which script is missing.
                Assert.True(stream != null, name);
                // Only a GO standing alone between LF line breaks splits batches; the piece after
                // the last GO may be empty.
                string[] batches = new StreamReader(stream).ReadToEnd().Split(new[] { "\nGO\n" }, StringSplitOptions.None);
                // Some readers run every batch before a GO, so none may be empty.
                Assert.DoesNotContain(batches.Take(batches.Length - 1), b => b.Trim().Length == 0);
                // The per-branch script is formatted with the branch id, batch by batch.
                if (name == "CreateTables4Branch.sql")
                {
                    // Formatting each batch with "000" must use up every {0}. string.Format also
                    // throws on unescaped braces, so any other brace in the script must be
                    // doubled.
                    Assert.All(batches, b => Assert.DoesNotContain("{0}", string.Format(b, "000")));
                }
            }
        }

        /// <summary>
        /// Fourteen names: two central scripts, plus six each under the SQL_ and SQLE_ prefixes.
        /// </summary>
        private static class InstallationToolNames
        {
            // The names InstallationTool, BranchInstallationTool and Helper load.
            public static readonly string[] Scripts =
            {
                "CreateASDBCentral.sql", "CreateTables4Branch.sql",
                "SQL_Create_EventLog&Functions.sql", "SQL_Create_BranchLogTable.sql", "SQL_Delete_EventLog&Functions.sql", "SQL_Delete_BranchLogTable.sql",
                "SQL_Create_Trigger.sql", "SQL_Delete_Trigger.sql",
                "SQLE_Create_EventLog&Functions.sql", "SQLE_Create_BranchLogTable.sql", "SQLE_Delete_EventLog&Functions.sql", "SQLE_Delete_BranchLogTable.sql",
                "SQLE_Create_Trigger.sql", "SQLE_Delete_Trigger.sql",
            };
        }
    }
}
