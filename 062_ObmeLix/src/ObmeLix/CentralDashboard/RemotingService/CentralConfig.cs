using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// What the central server decides for this branch (sync time in UTC, retries) and when the branch
    /// last synchronized, kept in CentralConfig.xml beside Config.xml (BranchCFG shows the sync times:
    /// a LastFullSyncTime of "0" means a full sync is running).
    /// </summary>
    public class CentralConfig
    {
        public static string fileFullPath = Path.Combine(Path.GetDirectoryName(ClientConfig.fileFullPath), "CentralConfig.xml");

        public BranchConfiguration Synchronize { get; set; }

        /// <summary>
        /// Until the central server has been asked, the policy it gives a new branch applies: 02:00
        /// local time, retry every 5 minutes without limit.
        /// </summary>
        public static CentralConfig Load()
        {
            CentralConfig config = new CentralConfig();
            DateTime now = DateTime.Now;
            config.Synchronize = new BranchConfiguration();
            config.Synchronize.SyncTime = new DateTime(now.Year, now.Month, now.Day, 2, 0, 0).ToUniversalTime();
            config.Synchronize.MaxRetryCount = -1;
            config.Synchronize.RetryInterval = 5;

            XmlDocument xmlDoc = LoadDocument();
            XmlNode node = xmlDoc.SelectSingleNode("//Configuration/Synchronize");
            if (node != null)
            {
                config.Synchronize.SyncTime = DateTime.Parse(node["SyncTime"].InnerText, DateTimeFormatInfo.InvariantInfo);
                config.Synchronize.MaxRetryCount = int.Parse(node["MaxRetryCount"].InnerText);
                config.Synchronize.RetryInterval = int.Parse(node["RetryInterval"].InnerText);
            }
            return config;
        }

        public void Save()
        {
            Update("Synchronize", "SyncTime", Synchronize.SyncTime.ToString("G", DateTimeFormatInfo.InvariantInfo),
                   "Synchronize", "MaxRetryCount", Synchronize.MaxRetryCount.ToString(),
                   "Synchronize", "RetryInterval", Synchronize.RetryInterval.ToString());
        }

        public static void UpdateLastFullSyncTime(string time)
        {
            Update("Sync", "LastFullSyncTime", time);
        }

        public static void UpdateLastIncrementalSyncTime(string time)
        {
            Update("Sync", "LastIncrementalSyncTime", time);
        }

        private static XmlDocument LoadDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(fileFullPath))
            {
                ServerConfig.LoadConfigFileWithRetry(xmlDoc, fileFullPath);
            }
            else
            {
                xmlDoc.AppendChild(xmlDoc.CreateElement("Configuration"));
            }
            return xmlDoc;
        }

        // Sets (section, name, value) triples under Configuration, creating what is missing.
        private static void Update(params string[] values)
        {
            XmlDocument xmlDoc = LoadDocument();
            for (int i = 0; i + 2 < values.Length; i += 3)
            {
                XmlElement section = xmlDoc.DocumentElement[values[i]] ?? (XmlElement)xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement(values[i]));
                XmlElement element = section[values[i + 1]] ?? (XmlElement)section.AppendChild(xmlDoc.CreateElement(values[i + 1]));
                element.InnerText = values[i + 2];
            }
            ServerConfig.SaveConfigFileWithRetry(xmlDoc, fileFullPath);
        }
    }
}
