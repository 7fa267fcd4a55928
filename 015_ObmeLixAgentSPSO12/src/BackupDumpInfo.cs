/*
 * Parses one XML segment into a read-only record of where a backup dump lives. The constructor
 * loads the text, reads each direct child of the Root element once and copies it into a field, and
 * the getters only hand those fields back. Nothing is checked beyond parsing, so later readers see
 * exactly what the segment held.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class BackupDumpInfo : IBackupDumpInfo
    {
        /// <summary>
        /// Names of the elements read under the top element; each must be a direct child of Root or
        /// the constructor throws.
        /// </summary>
        private const string ROOT = @"Root";
        private const string BACKUPID = @"BackupId";
        private const string OPTIONS = "fOptions";
        private const string PELLARAR = "BABServer";
        private const string LOCATION = "Location";
        private const string SHARENAME = "ShareName";
        private const string DUMPSERVERNAME = "DumpServerName";

        private string m_BackupID;
        private uint m_Options;
        private string m_PellaRaServer;
        private string m_Location;
        private string m_ShareName;
        private string m_DumpServerName;

        /// <summary>
        /// Expects a document whose top element is Root. A missing Root or a missing child makes
        /// SelectSingleNode return null, so the following InnerText access throws
        /// NullReferenceException and no object is built.
        /// </summary>
        public BackupDumpInfo(string xmlSegment)
        {
            SPSO12Log.Verbose("BackupDumpInfo(...) Entered");

            XmlDocument document = new XmlDocument();
            // Clearing the resolver stops the parser from fetching any external DTD or entity the
            // segment refers to.
            document.XmlResolver = null;
            document.LoadXml(xmlSegment);
            XmlNode node = document.SelectSingleNode(ROOT);
            XmlNode itemNode = node.SelectSingleNode(BACKUPID);

            m_BackupID = itemNode.InnerText;

            itemNode = node.SelectSingleNode(OPTIONS);
            // The options value is read as hexadecimal text, so "1A" becomes 26 and "ff" becomes
            // 255. Non-hex text throws FormatException, and a value above FFFFFFFF throws
            // OverflowException.
            m_Options = Convert.ToUInt32(itemNode.InnerText, 16);

            itemNode = node.SelectSingleNode(PELLARAR);
            m_PellaRaServer = itemNode.InnerText;

            itemNode = node.SelectSingleNode(LOCATION);
            m_Location = itemNode.InnerText;

            itemNode = node.SelectSingleNode(SHARENAME);
            m_ShareName = itemNode.InnerText;

            itemNode = node.SelectSingleNode(DUMPSERVERNAME);
            m_DumpServerName = itemNode.InnerText;

            SPSO12Log.Verbose("BackupDumpInfo(...) Exited");
        }

        public string BackupID
        {
            get
            {
                return m_BackupID;
            }
        }
        public uint Options
        {
            get
            {
                return m_Options;
            }
        }
        public string PellaRaServer
        {
            get
            {
                return m_PellaRaServer;
            }
        }
        public string DumpLocation
        {
            get
            {
                return m_Location;
            }
        }
        public string ShareName
        {
            get
            {
                return m_ShareName;
            }
        }
        public string DumpServerName
        {
            get
            {
                return m_DumpServerName;
            }
        }
    }
}
