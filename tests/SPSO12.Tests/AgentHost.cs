using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using ObmeLix.Agent.SPSO12;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPSO12.Tests
{
    /// <summary>
    /// Does what the native backup agent does: sets the agent's registry settings (under Mono's
    /// registry, in a folder of the test run), creates the COM+ component and gets the manager.
    /// </summary>
    internal static class AgentHost
    {
        internal static readonly string Root = Path.Combine(Path.GetTempPath(), "SPSO12.Tests." + Guid.NewGuid().ToString("N"));
        private static ISPSO12Manager s_manager;

        internal static string Home { get { return Path.Combine(Root, "home"); } }

        internal static ISPSO12Manager Manager
        {
            get
            {
                lock (Root)
                {
                    if (s_manager == null)
                    {
                        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
                        Directory.CreateDirectory(Home);
                        const string prefix = @"SOFTWARE\EvbeRex\ALROREN PellaRa Backup";
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(prefix + @"\UniversalClientAgent\Options\2000\2100"))
                            key.SetValue("RegistryLocation", "SPS12Adp");
                        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(prefix + @"\SPS12Adp\Parameters"))
                        {
                            key.SetValue("Path", Home);
                            key.SetValue("Debug", 4);
                        }
                        SPSO12ServicedComponent component = new SPSO12ServicedComponent();
                        ISPSO12Manager manager = null;
                        Assert.True(component.CreateSPSO12Manager(ref manager).IsSucceed);
                        s_manager = manager;
                    }
                    return s_manager;
                }
            }
        }

        // The web application, content database and site the tests back up and browse; made once.
        internal static SPContentDatabase ContentDatabase;
        internal static Guid SiteId, ListId, FolderId, FileId;

        internal static void EnsureFarm()
        {
            Assert.NotNull(Manager);
            lock (Root)
            {
                if (ContentDatabase != null)
                    return;
                SPWebApplication app = SPWebService.ContentService.WebApplications.Add("SharePoint - 80", new Uri("http://localhost/"));
                ContentDatabase = app.ContentDatabases.Add("MSSQLSERVER", "WSS_Content", null, null, 0, 0, 0);
                SPSite site = app.Sites.Add("/", @"DOMAIN\owner", "owner@example.com");
                SiteId = site.ID;
                ListId = site.RootWeb.Lists.Add("Shared Documents", "", SPListTemplateType.DocumentLibrary);
                SPList list = site.RootWeb.Lists[ListId];
                list.EnableVersioning = true;
                SPFolder folder = list.RootFolder.SubFolders.Add("Reports");
                FolderId = folder.UniqueId;
                SPFile file = folder.Files.Add("q1.txt", Encoding.UTF8.GetBytes("first"));
                file.SaveBinary(Encoding.UTF8.GetBytes("second"));
                FileId = file.UniqueId;
            }
        }

        // The browse identifier of a farm object: the ids from the farm down, joined by backslashes.
        internal static ISPSO12FarmObjectIdentifier Identifier(string idPath)
        {
            ISPSO12FarmObjectIdentifier id = null;
            Assert.True(Manager.CreateFarmObjectIdentifier(idPath, true, ref id).IsSucceed);
            return id;
        }

        internal static string BackupFarm(out ISPSO12BackupCatalogManager catalog)
        {
            return Backup("", out catalog);
        }

        // A full backup of the farm, or of the object at the id path below it, into a new folder,
        // through the backup manager as the native agent runs it. Returns the folder; the catalog
        // of the backup comes back in catalog.
        internal static string Backup(string below, out ISPSO12BackupCatalogManager catalog)
        {
            EnsureFarm();
            ISPSO12BrowseManager browse = null;
            Manager.CreateSPSO12BrowseManager(ref browse);
            Assert.True(browse.ReloadFarm().IsSucceed);
            ISPSO12BrowseNodeList top = null;
            Assert.True(browse.GetChildrenList(Identifier(""), ref top).IsSucceed);

            string share = NewFolder("share");
            ISPSO12BackupOption option = null;
            Assert.True(Manager.CreateSPSO12BackupOption(Identifier(top[0].Id + below), share, SPSO12BackupMethod.FullBackup, 1, false, 5, false, false, ref option).IsSucceed);
            ISPSO12BackupManager backup = null;
            Assert.True(Manager.CreateSPSO12BackupManager(option, ref backup).IsSucceed);
            try
            {
                bool converted = false;
                Assert.True(backup.GenerateBackupInformation().IsSucceed);
                Assert.True(backup.PrepareForBackup(ref converted).IsSucceed);
                Assert.True(backup.CheckBackupPrerequisite().IsSucceed);
                Assert.True(backup.RunBackup().IsSucceed);
                for (int i = 0; i < 300 && !backup.IsBackupCompleted; i++)
                    Thread.Sleep(100);
                ISPSO12BackupRestoreStatus status = null;
                Assert.True(backup.GetBackupStatus(ref status).IsSucceed);
                Assert.True(backup.BackupResult);
                Assert.Equal(100, status.CompletedPercentage);
                Assert.True(backup.PostBackup().IsSucceed);
                catalog = null;
                Assert.True(Manager.CreateSPSO12BackupCatalogManager(backup, ref catalog).IsSucceed);
                Assert.True(catalog.GenerateCatalogInformation().IsSucceed);
                Assert.True(backup.CleanUpForBackup(true).IsSucceed);
            }
            finally
            {
                backup.RunDispose();
            }
            return share;
        }

        // Restores the catalog node at fullPath from the backup in share, as the native agent
        // does (with catalogXml, when given, as the agent's catalog; running is called once the
        // restore has started); false when RunRestore refuses it.
        internal static bool Restore(ISPSO12BackupCatalogManager catalog, string fullPath, string share, string catalogXml = null, Action running = null)
        {
            string objectId = null;
            for (int i = 0; i < catalog.CatalogNodeList.Count; i++)
                if (catalog.CatalogNodeList[i].FullPath == fullPath)
                    objectId = catalog.CatalogNodeList[i].ObjectId;
            ISPSO12RestoreCatalogManager restoreCatalog = null;
            Assert.True(Manager.CreateSPSO12RestoreCatalogManager(objectId, catalogXml ?? CatalogXml(catalog), false, ref restoreCatalog).IsSucceed);
            Assert.True(restoreCatalog.GenerateCatalogInformation().IsSucceed);
            ISPSO12RestoreOption option = null;
            Assert.True(Manager.CreateSPSO12RestoreOption(objectId, share, SPSO12RestoreMethod.OverwriteRestore, false, 5, false, @"DOMAIN\admin", "secret", false, false, ref option).IsSucceed);
            ISPSO12RestoreManager restore = null;
            Assert.True(Manager.CreateSPSO12RestoreManager(restoreCatalog, option, ref restore).IsSucceed);
            try
            {
                Assert.True(restore.PrepareForRestore().IsSucceed);
                if (!restore.RunRestore().IsSucceed)
                    return false;
                if (running != null)
                    running();
                for (int i = 0; i < 300 && !restore.IsRestoreCompleted; i++)
                    Thread.Sleep(100);
                Assert.True(restore.RestoreResult);
                Assert.True(restore.PostRestore().IsSucceed);
                Assert.True(restore.CleanUpForRestore(true).IsSucceed);
                return true;
            }
            finally
            {
                restore.RunDispose();
            }
        }

        // The catalog as the native agent hands it to the restore: every node's data in one list.
        internal static string CatalogXml(ISPSO12BackupCatalogManager catalog)
        {
            StringBuilder xml = new StringBuilder("<CatalogDataList>");
            for (int i = 0; i < catalog.CatalogNodeList.Count; i++)
            {
                string one = null;
                Assert.True(catalog.CatalogNodeList[i].CatalogData.SerializeXmlToString(ref one).IsSucceed);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(one);
                xml.Append(doc.DocumentElement.InnerXml);
            }
            return xml.Append("</CatalogDataList>").ToString();
        }

        internal static string NewFolder(string name)
        {
            // The agent's log must find its registry settings before any of its code runs.
            Assert.NotNull(Manager);
            string path = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(path);
            return path;
        }

    }
}
