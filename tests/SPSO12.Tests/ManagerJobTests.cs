/*
 * Runs the agent's jobs end to end through the manager that AgentHost creates. These cover the
 * environment check, browsing the farm and document-level trees, full backups and their catalogs,
 * restores of a whole farm, a web application and a content database, backup history XML, the
 * document-level catalog and failed granular restores. Most tests call EnsureFarm so that the one
 * web application, database, site, list, folder and file exist, and then back up into a new share.
 * Restore tests first delete the site and then check that it returns. Find picks a browse node by
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using ObmeLix.Agent.SPSO12;
using Xunit;

namespace SPSO12.Tests
{
    /// <summary>
    /// The agent's jobs as the native backup agent runs them: through the manager of the COM+
    /// component, over the stand-in farm.
    /// </summary>
    public class ManagerJobTests
    {
        [Fact]
        public void EnvironmentCheck_ReportsTheFarmBuildVersion()
        {
            int build = 0, major = 0, minor = 0, revision = 0;
            // The check fills in build, major, minor and revision; only major is checked, against
            // 12.
            Assert.True(AgentHost.Manager.CheckSPSO12Environment(ref build, ref major, ref minor, ref revision).IsSucceed);
            Assert.Equal(12, major);
        }

        [Fact]
        public void Browse_ShowsTheFarmTreeAndProperties()
        {
            AgentHost.EnsureFarm();
            ISPSO12BrowseManager browse = null;
            Assert.True(AgentHost.Manager.CreateSPSO12BrowseManager(ref browse).IsSucceed);
            // The farm is reloaded into the browse manager before any children are listed.
            Assert.True(browse.ReloadFarm().IsSucceed);

            // Farm -> content web service -> web application -> content database
            string path = "";
            ISPSO12BrowseNodeList nodes = null;
            // The empty id path lists what lies above the farm, and its first child is the farm
            // node.
            Assert.True(browse.GetChildrenList(AgentHost.Identifier(path), ref nodes).IsSucceed);
            Assert.Equal(SPSO12SPBackupRestoreObjectDetailType.Farm, nodes[0].Type);
            path = nodes[0].Id;
            foreach (SPSO12SPBackupRestoreObjectDetailType type in new[] { SPSO12SPBackupRestoreObjectDetailType.UserWebService, SPSO12SPBackupRestoreObjectDetailType.UserWebApplication, SPSO12SPBackupRestoreObjectDetailType.UserWebApplicationContentDatabase })
            {
                Assert.True(browse.GetChildrenList(AgentHost.Identifier(path), ref nodes).IsSucceed);
                ISPSO12BrowseNode node = Find(nodes, type);
                // Each step appends the chosen child's id after a backslash, so the path ends up
                // as the ids of the farm, the web service, the web application and the database.
                path += "\\" + node.Id;
            }
            Assert.Equal("WSS_Content", Find(nodes, SPSO12SPBackupRestoreObjectDetailType.UserWebApplicationContentDatabase).Name);

            // (a database's properties ask its SQL Server, which is not to be had here)
            ISPSO12BrowseNodePropertyList properties = null;
            // Cutting the path at its last backslash drops the database id and leaves the web
            // application. Its properties include the object's full path built from display names.
            Assert.True(browse.GetPropertyList(AgentHost.Identifier(path.Substring(0, path.LastIndexOf('\\'))), ref properties).IsSucceed);
            List<string> values = new List<string>();
            // Only string-valued properties are gathered, and values of any other kind are
            // skipped.
            for (int i = 0; i < properties.Count; i++)
                if (properties[i].Value.IsString)
                    values.Add(properties[i].Value.StringValue);
            Assert.Contains(@"Farm\Microsoft SharePoint Foundation Web Application\SharePoint - 80", values);
        }

        [Fact]
        public void DocLevelBrowse_GoesDownToTheFileVersions()
        {
            AgentHost.EnsureFarm();
            ISPSO12BrowseManager browse = null;
            AgentHost.Manager.CreateSPSO12BrowseManager(ref browse);
            // Document-level browsing starts from the content database id, not from a farm
            // identifier.
            string path = AgentHost.ContentDatabase.Id.ToString();
            // The levels are the site collection "/", the root web with an empty name, the list,
            // the folder and the file, each taken as the first child.
            string[] expected = { "/", "", "Shared Documents", "Reports", "q1.txt" };
            ISPSO12BrowseNodeList nodes = null;
            foreach (string name in expected)
            {
                Assert.True(browse.GetDocLevelChildrenList(path, ref nodes).IsSucceed);
                Assert.Equal(name, nodes[0].Name);
                path += "\\" + nodes[0].Id;
            }
            // Below the file are its two versions, from the two saves, and 2.0 is listed first.
            Assert.True(browse.GetDocLevelChildrenList(path, ref nodes).IsSucceed);
            Assert.Equal(2, nodes.Count);
            Assert.Equal(SPSO12SPBackupRestoreObjectDetailType.Version, nodes[0].Type);
            Assert.Equal("2.0", nodes[0].Name);
        }

        [Fact]
        public void FarmBackup_WritesThePackageAndItsHistory()
        {
            ISPSO12BackupCatalogManager catalog;
            string share = AgentHost.BackupFarm(out catalog);

            // Each BackupFarm call uses a new share, so the package folder is always the first
            // one, spbr0000.
            Assert.Equal("spbr0000", catalog.DirectoryName);
            Assert.True(File.Exists(Path.Combine(share, "spbrtoc.xml")));
            // The history sits at the share's root, and the package description sits inside the
            // package folder.
            Assert.True(File.Exists(Path.Combine(Path.Combine(share, "spbr0000"), "spbackup.xml")));
            // After a full backup the agent keeps the history in its home folder.
            Assert.True(File.Exists(Path.Combine(AgentHost.Home, "spbrtoc.xml")));
        }

        [Fact]
        public void BackupCatalog_ListsEveryObjectWithItsDumpFiles()
        {
            ISPSO12BackupCatalogManager catalog;
            AgentHost.BackupFarm(out catalog);

            ISPSO12CatalogNode db = null;
            // The loop keeps the last content database node it finds.
            for (int i = 0; i < catalog.CatalogNodeList.Count; i++)
                if (catalog.CatalogNodeList[i].ObjectDetailType == SPSO12SPBackupRestoreObjectDetailType.UserWebApplicationContentDatabase)
                    db = catalog.CatalogNodeList[i];
            // Catalog full paths join display names with backslashes, unlike the ids used in
            // browse identifiers.
            Assert.Equal(@"Farm\Microsoft SharePoint Foundation Web Application\SharePoint - 80\WSS_Content", db.FullPath);
            Assert.True(db.CanRestore);
            // the state file and the database dump
            Assert.Equal(2, db.CatalogData.CatalogRelatedFileList.Count);
        }

        [Fact]
        public void FarmRestore_BringsBackADeletedSite()
        {
            ISPSO12BackupCatalogManager catalog;
            string share = AgentHost.BackupFarm(out catalog);
            // Deleting the site after the backup gives the restore something to bring back.
            new SPSite(AgentHost.SiteId).Delete();

            Assert.True(AgentHost.Restore(catalog, @"Farm\Microsoft SharePoint Foundation Web Application\SharePoint - 80\WSS_Content", share));

            using (SPSite site = new SPSite(AgentHost.SiteId))
            {
                SPListItem file = site.RootWeb.Lists[AgentHost.ListId].Items[AgentHost.FileId];
                Assert.Equal("second", System.Text.Encoding.UTF8.GetString(file.File.OpenBinary()));
                // SPFile.Versions leaves out the current version, so the one remaining entry is
                // version 1.0 and the content is the second save.
                Assert.Equal(1, file.File.Versions.Count);
            }
        }

        [Fact]
        public void WebApplicationAndContentDatabaseRestore_FromTheirOwnBackups()
        {
            AgentHost.EnsureFarm();
            SPContentDatabase db = AgentHost.ContentDatabase;
            // The web application's id path below the farm is the content service id and then the
            // application id, each preceded by a backslash.
            string app = "\\" + SPWebService.ContentService.Id + "\\" + db.WebApplication.Id;
            string appPath = @"Farm\Microsoft SharePoint Foundation Web Application\SharePoint - 80";
            // The first round backs up and restores the web application. The second does the same
            // for the content database, using its own package and catalog path.
            foreach (string[] item in new[] { new[] { app, appPath }, new[] { app + "\\" + db.Id, appPath + "\\WSS_Content" } })
            {
                ISPSO12BackupCatalogManager catalog;
                string share = AgentHost.Backup(item[0], out catalog);
                new SPSite(AgentHost.SiteId).Delete();

                Assert.True(AgentHost.Restore(catalog, item[1], share));
                using (SPSite site = new SPSite(AgentHost.SiteId))
                    Assert.Equal("/", site.ServerRelativeUrl);
                // the configuration database is not in this package
                Assert.False(AgentHost.Restore(catalog, @"Farm\SharePoint_Config", share));
            }
        }

        [Fact]
        public void WebApplicationRestore_GivesAnotherZoneItsOwnHostHeaderAndPort()
        {
            AgentHost.EnsureFarm();
            string appPath = @"Farm\Microsoft SharePoint Foundation Web Application\SharePoint - 80";
            ISPSO12BackupCatalogManager catalog;
            string share = AgentHost.Backup("\\" + SPWebService.ContentService.Id + "\\" + AgentHost.ContentDatabase.WebApplication.Id, out catalog);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(AgentHost.CatalogXml(catalog));
            // The ParameterCollection that already holds a WHostHeader gets a second host header
            // and port for the Intranet zone.
            xml.SelectSingleNode("//ParameterCollection[WHostHeader]").InnerXml += "<WHostHeader><Data>intranet</Data><Zone>Intranet</Zone></WHostHeader><WHostHeaderPort><Data>8080</Data><Zone>Intranet</Zone></WHostHeaderPort>";

            SPBackupRestoreInformation restored = null;
            // The callback runs right after RunRestore has started. It captures the parameters of
            // the running restore's item at the application path while that restore is still
            // current.
            Assert.True(AgentHost.Restore(catalog, appPath, share, xml.OuterXml, () => restored = SPBackupRestoreConsole.FindItems(SPBackupRestoreConsole.CurrentlyRunning.Id, appPath)[0].Information));
            // The agent turns each zone entry into a parameter named from the header and the zone,
            // with "Port" appended for the port.
            Assert.Equal("intranet", restored.GetParameter("WHostHeaderIntranet"));
            Assert.Equal("8080", restored.GetParameter("WHostHeaderIntranetPort"));
        }

        [Fact]
        public void BackupHistoryXml_AddsQueriesRemovesSavesAndLoads()
        {
            IBackupHistoryXmlToolsMgr tools = null;
            Assert.True(AgentHost.Manager.CreateBackupHistoryXmlToolsMgr(ref tools).IsSucceed);
            IBackupHistoryXml history = null;
            tools.CreateBackupHistoryXml(ref history);
            // Deleting the history file first makes the counts below start from an empty history.
            history.DeleteHistoryFile();
            foreach (string method in new[] { "Full", "Differential", "Full" })
            {
                IBackupHistoryData data = null;
                tools.CreateBackupHistoryData(ref data);
                data.setBackupMethod(method);
                data.setBackupParam(Guid.NewGuid().ToString(), "", "2024-01-02 03:04:05", @"\\server\sessions");
                // The fifth argument is the physical path that the query at the end reads back.
                data.setDumpLocationParam(1, "pellara", "other", "share", @"D:\dump", "folder");
                history.AddBackupHistoryData(data);
            }
            IBackupHistoryDataList found = null;
            Assert.True(history.QueryByBackupMethod("Full", ref found).IsSucceed);
            // Two of the three entries added are Full.
            Assert.Equal(2, found.Count);
            string removedId = found[0].BackupID;
            Assert.True(history.RemoveItemByBackupId(removedId).IsSucceed);
            // The removal leaves one Full and one Differential, and this state is written to the
            // history file.
            Assert.True(history.SerializeXML().IsSucceed);

            IBackupHistoryXml loaded = null;
            tools.CreateBackupHistoryXml(ref loaded);
            // A new history object reads the saved file, so the checks below see only what was
            // persisted.
            Assert.True(loaded.DeserializeXML().IsSucceed);
            Assert.Equal(2, loaded.GetItemCount());
            Assert.True(loaded.QueryByBackupId(removedId, ref found).IsSucceed);
            // A query for the removed id succeeds but returns an empty list.
            Assert.Equal(0, found.Count);
            Assert.True(loaded.QueryByBackupMethod("Differential", ref found).IsSucceed);
            Assert.Equal(@"D:\dump", found[0].PhysicalPath);
        }

        [Fact]
        public void DocLevelCatalog_OfABackupWithoutContentDatabase_Finishes()
        {
            AgentHost.EnsureFarm();
            ISPSO12BrowseManager browse = null;
            AgentHost.Manager.CreateSPSO12BrowseManager(ref browse);
            Assert.True(browse.ReloadFarm().IsSucceed);
            ISPSO12BrowseNodeList nodes = null;
            browse.GetChildrenList(AgentHost.Identifier(""), ref nodes);
            string farm = nodes[0].Id;
            browse.GetChildrenList(AgentHost.Identifier(farm), ref nodes);
            // Only the configuration database is chosen for backup, so the backup holds no content
            // database.
            string config = farm + "\\" + Find(nodes, SPSO12SPBackupRestoreObjectDetailType.ConfigurationDatabase).Id;

            ISPSO12BackupOption option = null;
            AgentHost.Manager.CreateSPSO12BackupOption(AgentHost.Identifier(config), AgentHost.NewFolder("share"), SPSO12BackupMethod.FullBackup, 1, false, 5, false, false, ref option);
            ISPSO12BackupManager backup = null;
            Assert.True(AgentHost.Manager.CreateSPSO12BackupManager(option, ref backup).IsSucceed);
            try
            {
                // Backup information is generated, but no backup is run; the document-level
                // catalog works from that information alone.
                Assert.True(backup.GenerateBackupInformation().IsSucceed);
                ISPSO12DocLevelCatalogManager docCatalog = null;
                Assert.True(AgentHost.Manager.CreateSPSO12DocLevelCatalogManager(backup, ref docCatalog).IsSucceed);
                // Without a content database, document-level restore is reported as impossible,
                // yet building the catalog still has to finish.
                Assert.False(docCatalog.canDoDocLevelRestore());
                Assert.True(docCatalog.GenerateInitCatalog().IsSucceed);
                bool finished = false;
                // The completion check is polled at most 50 times, with no pause between calls.
                for (int i = 0; i < 50 && !finished; i++)
                    docCatalog.CheckinitCatalogfinish(out finished);
                Assert.True(finished);
                Assert.True(docCatalog.CatalogResult.IsSucceed);
            }
            finally
            {
                backup.RunDispose();
            }
        }

        [Fact]
        public void GranularRestore_WhoseDatabaseDumpIsMissing_EndsAsFailed()
        {
            AgentHost.EnsureFarm();
            string request =
                "<CatalogDataList><SPDocLevelCatalogData><Content>" +
                "<DBID>" + AgentHost.ContentDatabase.Id + "</DBID><SiteID>" + AgentHost.SiteId + "</SiteID>" +
                "<SiteAbsoutedURL>http://localhost/</SiteAbsoutedURL><Type>10</Type><ObjectId>" + AgentHost.FileId + "</ObjectId>" +
                "<Data><Property URLFullPath=\"/Shared Documents/Reports/q1.txt\" ListBasedType=\"1\" ListServerTemplate=\"101\" /></Data>" +
                "</Content></SPDocLevelCatalogData><SPDocLevelOptions>" +
                "<TempSQLInstance ServerName=\"127.0.0.1\" Authentication=\"1\" DataFileLocation=\"\" />" +
                "<IncludeVersion>1</IncludeVersion><IncludeSecurity>0</IncludeSecurity><UpdateVersion>1</UpdateVersion><UserInfoDateTime>0</UserInfoDateTime>" +
                "</SPDocLevelOptions></CatalogDataList>";
            IGranularRestoreManager restore = null;
            // the folder holds no backup, so the database dump cannot be restored
            Assert.True(AgentHost.Manager.CreateGranularRestoreManager(request, AgentHost.ContentDatabase.Id.ToString(), AgentHost.NewFolder("dump"), ref restore, 1).IsSucceed);
            try
            {
                Assert.True(restore.PrepareForRestore().IsSucceed);
                Assert.True(restore.RunRestore().IsSucceed);
                // The wait lasts at most 100 polls of 100 ms, which is 10 seconds.
                for (int i = 0; i < 100 && !restore.IsRestoreCompleted; i++)
                    Thread.Sleep(100);
                Assert.True(restore.IsRestoreCompleted);
                Assert.False(restore.RestoreResult);
            }
            finally
            {
                restore.RunDispose();
            }
        }

        [Fact]
        public void GranularRestore_RefusedForABadDatabaseId_LeavesBackupPossible()
        {
            IGranularRestoreManager restore = null;
            // The database name is passed where an id is expected, so creating the manager fails.
            Assert.False(AgentHost.Manager.CreateGranularRestoreManager("<CatalogDataList />", "WSS_Content", AgentHost.NewFolder("dump"), ref restore, 1).IsSucceed);

            // the agent still takes the next backup
            ISPSO12BackupCatalogManager catalog;
            // BackupFarm asserts every step, so the test passes only if a full backup still
            // succeeds after the refusal.
            AgentHost.BackupFarm(out catalog);
        }

        private static ISPSO12BrowseNode Find(ISPSO12BrowseNodeList nodes, SPSO12SPBackupRestoreObjectDetailType type)
        {
            // Returns the first node of the wanted type, since child lists can hold nodes of
            // several types.
            for (int i = 0; i < nodes.Count; i++)
                if (nodes[i].Type == type)
                    return nodes[i];
            // Failing with the type in the message shows which browse level lacked the expected
            // node.
            throw new Xunit.Sdk.XunitException("no " + type + " node");
        }
    }
}
