/*
 * Tests the file-handling parts of the item-level and granular-restore jobs against backups and
 * folders made through AgentHost. The dump-folder parser reads a farm backup's history, and
 * catalog XML is written from the farm and read back item by item. Manifest post-processing trims
 * file versions, environment info is saved and loaded, and the log's start-up fallback is checked.
 * All tests share the one farm and manager that AgentHost builds once, and each writes its files
 * into new folders under AgentHost's root.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using ObmeLix.Agent.SPSO12;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;
using ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog;
using ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore;
using ObmeLix.Agent.SPSO12.DocLevel.Export;
using Xunit;

namespace SPSO12.Tests
{
    /// <summary>
    /// The logic of the item-level and granular-restore jobs that works on files (those jobs as a
    /// whole need SQL Server).
    /// </summary>
    public class FileLogicTests
    {
        [Fact]
        public void DumpFolderParser_FindsTheDatabaseDumpOfAFarmBackup()
        {
            ISPSO12BackupCatalogManager catalog;
            // A farm backup into a new share leaves a history with exactly one full backup and no
            // differential.
            string share = AgentHost.BackupFarm(out catalog);

            DumpFolderParser parser = new DumpFolderParser(share);
            string full = null, diff = null;
            // With only that full backup, the content database's full dump is found and diff stays
            // null.
            Assert.True(parser.GetDBDumpFilePath(AgentHost.ContentDatabase.Id, ref full, ref diff));
            Assert.True(File.Exists(full));
            Assert.Null(diff);
            // A random Guid matches no database in the package, so the lookup reports false.
            Assert.False(parser.GetDBDumpFilePath(Guid.NewGuid(), ref full, ref diff));
            Assert.Equal("Farm", parser.CatalogRootNode.Name);

            // A folder whose history holds no full backup is no usable dump.
            File.WriteAllText(Path.Combine(share, "spbrtoc.xml"), "<SPBackupRestoreHistory />");
            // Once the history is overwritten with an empty one, no full backup is left, and
            // reading the root node through a new parser throws DLException.
            Assert.Throws<DLException>(() => new DumpFolderParser(share).CatalogRootNode);
        }

        [Fact]
        public void DumpFolderParser_KeepsNoEarlierDiffWithALaterFullBackup()
        {
            ISPSO12BackupCatalogManager catalog;
            string share = AgentHost.BackupFarm(out catalog);
            XmlDocument toc = new XmlDocument();
            toc.Load(Path.Combine(share, "spbrtoc.xml"));
            // The first history entry is the farm backup just made, and its directory name is the
            // package folder that the clones below copy.
            XmlElement first = (XmlElement)toc.DocumentElement.SelectSingleNode("SPHistoryObject");
            string dirName = first["SPDirectoryName"].InnerText;
            // A differential and then a second full backup follow the first one, oldest first.
            foreach (string method in new[] { "Differential", "Full" })
            {
                // Each clone keeps every field of the first entry and changes only its method and
                // its folder, which is named after the method, for example the directory name
                // followed by "Differential".
                XmlElement next = (XmlElement)first.CloneNode(true);
                next["SPBackupMethod"].InnerText = method;
                next["SPDirectoryName"].InnerText = dirName + method;
                toc.DocumentElement.AppendChild(next);
                Directory.CreateDirectory(Path.Combine(share, dirName + method));
                // Copying spbackup.xml gives each new folder the same package description as the
                // first, so all three entries describe the same database.
                File.Copy(Path.Combine(share, dirName, "spbackup.xml"), Path.Combine(share, dirName + method, "spbackup.xml"));
            }
            toc.Save(Path.Combine(share, "spbrtoc.xml"));

            string full = null, diff = null;
            Assert.True(new DumpFolderParser(share).GetDBDumpFilePath(AgentHost.ContentDatabase.Id, ref full, ref diff));
            // The dump comes from the later full backup's folder; the differential precedes that
            // backup, so it is not returned as diff.
            Assert.StartsWith(Path.Combine(share, dirName + "Full"), full);
            Assert.Null(diff);
        }

        [Fact]
        public void CatalogXml_WrittenFromTheFarmIsReadBackForItemsAndVersions()
        {
            AgentHost.EnsureFarm();
            string dir = AgentHost.NewFolder("catalog");
            using (CtlRestoreDestFarmProvider provider = new CtlRestoreDestFarmProvider())
            {
                // The provider reads the live farm, and the content database is looked up by its
                // name.
                CtlDatabase db = provider.GetDatabase(null, "WSS_Content");
                // The serializer writes the database's catalog as XML files into dir, and each
                // item's file is named after its object id.
                new XmlSerializerProvider(dir, db.Id.ToString(), new ManualResetEvent(false)).Serialize(db, null);
            }

            // The file's entry names its folder as parent and keeps its URL relative to the site.
            CatalogInfoFromXml file = new CatalogInfoFromXml(dir + "\\" + AgentHost.FileId + ".xml");
            Assert.Equal(CatalogItemType.File, file.Type);
            Assert.Equal(AgentHost.FolderId.ToString(), file.ParentID);
            Assert.Equal("/Shared Documents/Reports/q1.txt", file.RelativeURL);

            // Version entries are named after the file id and the version label. Version 1.0 holds
            // "first", which is 5 bytes in UTF-8, hence Size 5.
            CatalogInfoFromXml version = new CatalogInfoFromXml(dir + "\\" + AgentHost.FileId + "_1.0.xml");
            Assert.Equal(CatalogItemType.FileVersion, version.Type);
            Assert.Equal(AgentHost.FileId.ToString(), version.ParentID);
            Assert.Equal(5UL, version.Size);
        }

        [Fact]
        public void ExportPostProcess_KeepsOnlyTheChosenFileVersions()
        {
            string two = WriteManifest();
            // Keeping 1.0 and 2.0 makes 2.0 the file's current version and leaves two entries
            // under Versions.
            ExportPostProcess.ProcessForRestoreFileVersions(two, "Docs/a.txt", new List<string> { "1.0", "2.0" });
            XmlDocument manifest = LoadManifest(two);
            XmlElement file = (XmlElement)manifest.DocumentElement.ChildNodes[0]["File"];
            Assert.Equal("2.0", file.GetAttribute("Version"));
            Assert.Equal(2, file["Versions"].ChildNodes.Count);
            // The list item is trimmed the same way, so its current Title becomes "two", the value
            // of version 2.0.
            XmlElement item = (XmlElement)manifest.DocumentElement.ChildNodes[1]["ListItem"];
            Assert.Equal("two", ((XmlElement)item["Fields"].FirstChild).GetAttribute("Value"));

            string one = WriteManifest();
            // Keeping a single version drops the Versions element altogether, and the file carries
            // that version's FileValue.
            ExportPostProcess.ProcessForRestoreFileVersions(one, "Docs/a.txt", new List<string> { "1.0" });
            file = (XmlElement)LoadManifest(one).DocumentElement.ChildNodes[0]["File"];
            Assert.Null(file["Versions"]);
            Assert.Equal("v1", file.GetAttribute("FileValue"));
        }

        [Fact]
        public void EnvironmentInfo_SavesTheFarmAndLoadsItBack()
        {
            AgentHost.EnsureFarm();
            string dir = AgentHost.NewFolder("env");
            // The version is 6000 when saved and 7000 afterwards, so a loaded 6000 can only have
            // come from the saved file.
            AgentHost.ContentDatabase.Version = 6000;
            new DLEnvironmentInfo(dir).Save();
            AgentHost.ContentDatabase.Version = 7000;

            DLEnvironmentInfo info = new DLEnvironmentInfo(dir);
            info.Load();
            // The database version is looked up by site id, through the content database that
            // holds the site.
            Assert.Equal(6000, info.GetDatabaseVersion(AgentHost.SiteId));
            Assert.Equal("12.0.0.0", info.Build);
            Assert.Equal(new CultureInfo(1033).DisplayName, info.GetLanguageDisplayName(1033));
        }

        [Fact]
        public void Log_StartsOnItsDefaultsWhenNeitherTheRegistryNorItsMarkerFileCanBeUsed()
        {
            // In a domain of its own, so the log reads its settings afresh: from an empty registry,
            // with a current folder in which no file can be made.
            string empty = AgentHost.NewFolder("registry"), registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), folder = Environment.CurrentDirectory;
            // The new domain reuses the current domain's setup, so it loads the same assemblies.
            AppDomain domain = AppDomain.CreateDomain("log", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The environment variable and the current folder belong to the process, so they
                // are set before the callback and restored in finally, even if the log throws.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", empty);
                Environment.CurrentDirectory = "/proc";
                // The test passes when logging returns without an exception crossing back from the
                // other domain.
                domain.DoCallBack(LogOnce);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
                Environment.CurrentDirectory = folder;
                AppDomain.Unload(domain);
            }
        }

        private static void LogOnce()
        {
            // This is the first use of SPSO12Log inside the new domain.
            SPSO12Log.Error("started");
        }

        /// <summary>
        /// Builds a manifest for Docs/a.txt that holds one SPFile and one SPListItem object, each
        /// with versions 1.0, 2.0 and 3.0 and 3.0 as current. The FileValue values v1 to v3 and the
        /// Titles one to three show which version's data is kept.
        /// </summary>
        private static string WriteManifest()
        {
            string dir = AgentHost.NewFolder("export");
            File.WriteAllText(Path.Combine(dir, "Manifest.xml"),
                "<SPObjects xmlns=\"urn:deployment-manifest-schema\">" +
                "<SPObject ObjectType=\"SPFile\" Url=\"/Docs/a.txt\"><File Url=\"Docs/a.txt\" Version=\"3.0\" FileValue=\"v3\"><Versions>" +
                "<File Version=\"1.0\" TimeCreated=\"t1\" TimeLastModified=\"m1\" Author=\"1\" ModifiedBy=\"1\" FileValue=\"v1\"><Properties /></File>" +
                "<File Version=\"2.0\" TimeCreated=\"t2\" TimeLastModified=\"m2\" Author=\"1\" ModifiedBy=\"1\" FileValue=\"v2\"><Properties /></File>" +
                "<File Version=\"3.0\" TimeCreated=\"t3\" TimeLastModified=\"m3\" Author=\"1\" ModifiedBy=\"1\" FileValue=\"v3\"><Properties /></File>" +
                "</Versions></File></SPObject>" +
                "<SPObject ObjectType=\"SPListItem\" Url=\"/Docs/a.txt\"><ListItem Version=\"3.0\"><Fields><Field Name=\"Title\" Value=\"three\" /></Fields><Versions>" +
                "<ListItem Version=\"1.0\"><Fields><Field Name=\"Title\" Value=\"one\" /></Fields></ListItem>" +
                "<ListItem Version=\"2.0\"><Fields><Field Name=\"Title\" Value=\"two\" /></Fields></ListItem>" +
                "<ListItem Version=\"3.0\"><Fields><Field Name=\"Title\" Value=\"three\" /></Fields></ListItem>" +
                "</Versions></ListItem></SPObject></SPObjects>");
            return dir;
        }

        private static XmlDocument LoadManifest(string dir)
        {
            XmlDocument doc = new XmlDocument();
            // Reads back the manifest that ProcessForRestoreFileVersions rewrote in place.
            doc.Load(Path.Combine(dir, "Manifest.xml"));
            return doc;
        }
    }
}
