/*
 * Holds facts about a farm: installed language display names, the content database version for
 * each site, and the farm build. It reads them from an ExportEnvironment.xml file in a target
 * directory, or gathers them from the local farm through the SharePoint object model. Load prefers
 * the file and falls back to the local farm when the file is absent. Save always re-reads the
 * local farm before writing, so the file reflects this machine rather than anything loaded
 * earlier. Three private nested classes each own one XML section and fill the outer instance's
 * fields, and lookups fall back to fixed defaults when data is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12
{
    public class DLEnvironmentInfo
    {
        private string m_envXmlPath = null;
        private string m_build = null;
        /// <summary>
        /// Both maps stay null until Load or Save assigns them, and the lookup methods treat null
        /// as "no data" and return their defaults.
        /// </summary>
        private Dictionary<int, string> m_lcidToDispName = null;
        private Dictionary<Guid, long> m_siteIdToDBVersion = null;
        /// <summary>
        /// Shared by both static path properties, so their first-time registry reads are serialized
        /// against each other.
        /// </summary>
        private static object _lock = new Object();
        private static string m_localStsadmBinPath = null;
        private static string m_localWebServerExtensionPath = null;

        public static string LocalStsadmBinPath
        {
            get
            {
                // The first check skips the lock once the path is cached, and the second check
                // inside the lock stops two racing first callers from both reading the registry;
                // the value is kept for the life of the process.
                if (DLEnvironmentInfo.m_localStsadmBinPath == null)
                {
                    lock (DLEnvironmentInfo._lock)
                    {
                        if (DLEnvironmentInfo.m_localStsadmBinPath == null)
                        {
                            // If the key exists but has no Location value, the empty default makes
                            // the combined result the relative path bin\stsadm.exe.
                            string installPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\15.0",
        	                                                             @"Location", "").ToString();
                            DLEnvironmentInfo.m_localStsadmBinPath = System.IO.Path.Combine(installPath, @"bin\stsadm.exe");
                        }
                    }
                }
                return DLEnvironmentInfo.m_localStsadmBinPath;
            }
        }

        public static string LocalWebServerExtensionPath
        {
            get
            {
                if (DLEnvironmentInfo.m_localWebServerExtensionPath == null)
                {
                    lock (DLEnvironmentInfo._lock)
                    {
                        if (DLEnvironmentInfo.m_localWebServerExtensionPath == null)
                        {
                            // Reads the same registry value as LocalStsadmBinPath, so that path
                            // always equals this one plus bin\stsadm.exe.
                            DLEnvironmentInfo.m_localWebServerExtensionPath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\15.0",
        	                                                             @"Location", "").ToString();
                        }
                    }
                }
                return DLEnvironmentInfo.m_localWebServerExtensionPath;
            }
        }

        public DLEnvironmentInfo(string targetDir)
        {
            // Only builds the path; nothing touches the file until Load or Save is called.
            this.m_envXmlPath = System.IO.Path.Combine(targetDir, "ExportEnvironment.xml");
        }

        public void Load()
        {
            try
            {
                if (System.IO.File.Exists(this.m_envXmlPath))
                {
                    XmlDocument doc = new XmlDocument();
                    // DocumentElement is used without checking its name, so any root element is
                    // accepted as long as it has the three expected child sections.
                    doc.Load(this.m_envXmlPath);
                    this.m_lcidToDispName = LanguageNode.Deserialize(doc);
                    this.m_siteIdToDBVersion = DatabaseVersionNode.Deserialize(doc);
                    OtherInfoNode.Deserialize(doc, this);
                }
                else
                {
                    // Also used when the file is absent, so on a machine without the export file
                    // the lookups answer with local farm data.
                    this.LoadLocalFarmEnvironment();
                    DLLog.Warning("Not found enviroment info file. Trye load from local farm");
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed. Sections parsed before the failure keep their
                // new values, later ones keep their old values, and unloaded lookups return
                // defaults.
                DLLog.Warning("Load environment info failed. Exception Type: {0} Message: {1} Stack Trace: {2}", ex.GetType(), ex.Message, ex.StackTrace);
            }
        }

        private void LoadLocalFarmEnvironment()
        {
            this.m_lcidToDispName = LanguageNode.LoadFromLocalFarm();
            this.m_siteIdToDBVersion = DatabaseVersionNode.LoadFromLocalFarm();
            OtherInfoNode.LoadFromLocalFarm(this);
        }

        public void Save()
        {
            try
            {
                // Save always gathers fresh local farm data, replacing whatever Load put in the
                // fields.
                this.LoadLocalFarmEnvironment();
                // The writer is opened only after the farm data is gathered, so a farm failure
                // leaves any existing file untouched.
                using (XmlTextWriter xtw = new XmlTextWriter(this.m_envXmlPath, System.Text.Encoding.UTF8))
                {
                    xtw.Formatting = Formatting.Indented;
                    xtw.Indentation = 4;
                    xtw.WriteStartDocument();
                    xtw.WriteStartElement("EnvirontmentInfo");
                    LanguageNode.Serialize(xtw, this.m_lcidToDispName);
                    DatabaseVersionNode.Serialize(xtw, this.m_siteIdToDBVersion);
                    OtherInfoNode.Serialize(xtw, this);
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                    xtw.Flush();
                    xtw.Close();
                }
            }
            catch (Exception ex)
            {
                DLLog.Warning("Save environment info failed. Exception Type: {0} Message: {1} Stack Trace: {2}", ex.GetType(), ex.Message, ex.StackTrace);
            }
        }

        public string Build
        {
            // Falls back to the fixed default when no build was loaded or when the file's Build
            // attribute was empty; Save then writes that default back out.
            get { return String.IsNullOrEmpty(this.m_build) ? "12.0.0.4518" : this.m_build; }
        }

        public string Version
        {
            // A fixed value, never read from the file or the farm.
            get { return "12.0.10.0"; }
        }

        public string GetLanguageDisplayName(int lcid)
        {
            // If the map is missing or lacks the LCID, for example 1033 when only 1041 was loaded,
            // the name comes from CommonUtil instead.
            if ((this.m_lcidToDispName != null) && (this.m_lcidToDispName.ContainsKey(lcid)))
            {
                return this.m_lcidToDispName[lcid];
            }
            return SPSO12.CommonUtil.GetLanguageDisplayName(lcid);
        }

        public long GetDatabaseVersion(Guid siteId)
        {
            if ((this.m_siteIdToDBVersion != null) && (this.m_siteIdToDBVersion.ContainsKey(siteId)))
            {
                return this.m_siteIdToDBVersion[siteId];
            }
            // Fixed default, returned for a site not in the map or when no map was loaded.
            return 19863L;
        }

        /// <summary>
        /// Reads and writes an InstalledLanguages element that holds one Language element per LCID,
        /// with LCID and DisplayName attributes.
        /// </summary>
        private class LanguageNode
        {
            private const string InstalledLanguages = "InstalledLanguages";
            private const string Language = "Language";
            private const string LCID = "LCID";
            private const string DisplayName = "DisplayName";

            public static void Serialize(XmlTextWriter xtw, Dictionary<int, string> dictLng)
            {
                xtw.WriteStartElement(InstalledLanguages);
                foreach (KeyValuePair<int, string> kvp in dictLng)
                {
                    xtw.WriteStartElement(Language);
                    xtw.WriteAttributeString(LCID, kvp.Key.ToString());
                    xtw.WriteAttributeString(DisplayName, kvp.Value);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
            }

            public static Dictionary<int, string> LoadFromLocalFarm()
            {
                Dictionary<int, string> dict = new Dictionary<int, string>();
                foreach (SPLanguage install in SPRegionalSettings.GlobalInstalledLanguages)
                {
                    dict.Add(install.LCID, install.DisplayName);
                }
                return dict;
            }

            public static Dictionary<int, string> Deserialize(XmlDocument xmlDoc)
            {
                Dictionary<int, string> dict = new Dictionary<int, string>();
                // The indexer returns the first child element with this name, or null. A missing
                // section then fails in the foreach, and Load catches that.
                XmlNode installedLanguagesNode = xmlDoc.DocumentElement[InstalledLanguages];
                foreach (XmlNode lngNode in installedLanguagesNode.ChildNodes)
                {
                    // A missing or non-numeric LCID attribute throws, and so does a duplicate LCID
                    // in the Add below; either one aborts the whole section.
                    int lcid = int.Parse(lngNode.Attributes[LCID].Value);
                    string displayName = lngNode.Attributes[DisplayName].Value;
                    dict.Add(lcid, displayName);
                }
                return dict;
            }
        }

        private class DatabaseVersionNode
        {
            private const string DatabaseVersions = "DatabaseVersions";
            private const string Version = "Version";
            private const string SiteId = "SiteId";
            private const string DatabaseVersion = "DatabaseVersion";

            public static void Serialize(XmlTextWriter xtw, Dictionary<Guid, long> dictDBVer)
            {
                xtw.WriteStartElement(DatabaseVersions);
                foreach (KeyValuePair<Guid, long> kvp in dictDBVer)
                {
                    xtw.WriteStartElement(Version);
                    xtw.WriteAttributeString(SiteId, kvp.Key.ToString());
                    // Written in invariant culture so the number has no group separators for
                    // long.Parse to reject.
                    xtw.WriteAttributeString(DatabaseVersion, kvp.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
            }

            public static Dictionary<Guid, long> LoadFromLocalFarm()
            {
                Dictionary<Guid, long> dict = new Dictionary<Guid, long>();

                foreach (SPWebApplication webApp in SPWebService.ContentService.WebApplications)
                {
                    foreach (SPContentDatabase db in webApp.ContentDatabases)
                    {
                        // Sites in databases that are not Online get no entry, so lookups for them
                        // return the default version.
                        if (db.Status == SPObjectStatus.Online)
                        {
                            for (int i = 0; i < db.Sites.Count; i++)
                            {
                                // Each SPSite is disposed right after its ID is read, so only one
                                // is open at a time.
                                using (SPSite site = db.Sites[i])
                                {
                                    // Every site in a database records that database's version;
                                    // seeing the same site ID twice would throw and abandon the
                                    // whole load.
                                    dict.Add(site.ID, db.Version);
                                }
                            }
                        }
                    }
                }

                return dict;
            }

            public static Dictionary<Guid, long> Deserialize(XmlDocument xmlDoc)
            {
                Dictionary<Guid, long> dict = new Dictionary<Guid, long>();
                XmlNode dbVsNode = xmlDoc.DocumentElement[DatabaseVersions];
                foreach (XmlNode verNode in dbVsNode.ChildNodes)
                {
                    Guid siteId = new Guid(verNode.Attributes[SiteId].Value);
                    long dbVer = long.Parse(verNode.Attributes[DatabaseVersion].Value);
                    dict.Add(siteId, dbVer);
                }
                return dict;
            }
        }

        private class OtherInfoNode
        {
            private const string Others = "Others";
            private const string Build = "Build";

            public static void Serialize(XmlTextWriter xtw, DLEnvironmentInfo info)
            {
                xtw.WriteStartElement(Others);
                xtw.WriteAttributeString(Build, info.Build);
                xtw.WriteEndElement();
            }

            public static void LoadFromLocalFarm(DLEnvironmentInfo info)
            {
                // BuildVersion is a Version, so ToString gives the dotted form that the Build
                // property returns.
                info.m_build = SPFarm.Local.BuildVersion.ToString();
            }

            public static void Deserialize(XmlDocument xmlDoc, DLEnvironmentInfo info)
            {
                XmlNode others = xmlDoc.DocumentElement[Others];
                // Throws if the Others element or its Build attribute is missing; Load catches
                // this after the other two sections are already set.
                info.m_build = others.Attributes[Build].Value;
            }
        }
    }
}
