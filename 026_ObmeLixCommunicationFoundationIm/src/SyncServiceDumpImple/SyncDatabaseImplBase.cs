/*
 * Base class for database dump-and-sync implementations. It holds the sync configuration and a
 * shared trace source, and opens SQL connections from the configured connection string. It checks
 * that every file listed in an embedded table config has been exported, and orders the exported
 * files with the priority tables first and the low-priority tables last. It also builds SELECT
 * statements that match a format file's column list to the server table, and clears a change flag
 * in the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;


namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public abstract class SyncDatabaseImplBase : ISyncDatabase
    {
        /// <summary>
        /// File names sent last by GetSyncFileList.
        /// </summary>
        protected static string[] lowTable = new string[] { 
                          "tbl_wcf_ipInfo.dat"};

        /// <summary>
        /// File names sent first by GetSyncFileList, in this array order.
        /// </summary>
        protected static string[] priorityTable = new string[] { 
                        "tbl_wcf_node.dat",
                        "tbl_wcf_swInfo.dat",
                        "tbl_wcf_volumeInfo.dat",
                        "tbl_wcf_diskInfo.dat" };

        /// <summary>
        /// Static, so it is created once by the first instance and named from that instance's
        /// InstallPath.
        /// </summary>
        protected static TraceSource logWriter;
        protected SyncConfiguration m_cfg = null;   //  Sync configuration
        protected string m_exportPath = null;       //  Exported file path
        protected IDBSchema m_dbschema = null;      //  Schema to dump
        protected int m_edgeHostID = -1;
        protected int m_branchid = -1;

        protected string m_prefixTableName = string.Empty;
        /// <summary>
        /// m_cfg is always null when a constructor starts, so cfg is always stored. On the first
        /// construction cfg must be non-null, because its InstallPath names the trace source.
        /// </summary>
        protected SyncDatabaseImplBase(SyncConfiguration cfg)
        {
            if (m_cfg == null)
            {
                m_cfg = cfg;
            }
            if (logWriter == null)
            {
                logWriter = new TraceSource( m_cfg.InstallPath + "\\log\\SyncBaselog.log");
            }
        }

        #region Interface implementation

             public abstract bool Sync();

             public abstract LinkedList<string> GetSyncFileList();
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns an already opened connection that the caller must close or dispose. Returns null
        /// only when no configuration is set.
        /// </summary>
        protected SqlConnection GetConn()
        {
            if (m_cfg == null)
            {
                return null;
            }
            SqlConnection conn = new SqlConnection(m_cfg.ConnectioinString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Returns null until every configured file exists. Otherwise unlisted files keep their
        /// directory order in the middle. Example result: node, swInfo, volumeInfo, diskInfo, then
        /// the other files, then ipInfo. Priority and low paths are added whether or not those
        /// files exist.
        /// </summary>
        protected LinkedList<string> GetSyncFileList(string configfile, string exportPath)
        {
            if (IsDumpFinished(configfile, exportPath)==false)
                return null;

            LinkedList<string> pathNameList = new LinkedList<string>();

            string[] fileList = Directory.GetFiles(exportPath);

            foreach (string name in fileList)
            {
                if (!IsInKeepList(lowTable, priorityTable,name))
                {
                    pathNameList.AddLast(name);
                }
            }

            // Walking the array backwards with AddFirst leaves the priority files at the head in
            // their array order.
            for (int i = priorityTable.Length; i > 0; i--)
            {
                pathNameList.AddFirst(exportPath + "\\" + priorityTable[i-1]);
            }

            foreach (string name in lowTable)
            {
                pathNameList.AddLast(exportPath + "\\" + name);
            }

            return pathNameList;
        }

        /// <summary>
        /// Only the FileName attribute of each Table element is checked, and aspathname.dat is
        /// exempt. A Table with no FileName checks the directory path itself, which File.Exists
        /// reports as false.
        /// </summary>
        protected bool IsDumpFinished(string configfile, string exportPath)
        {
            Stream file = Assembly.GetExecutingAssembly().GetManifestResourceStream(configfile);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            XmlNodeList TableList = doc.GetElementsByTagName("Table");
            foreach (XmlNode node in TableList)
            {
                XmlElement element = node as XmlElement;
                if (element != null)
                {
                    string fileName = "";
                    string tableName = "";
                    foreach (XmlAttribute attr in element.Attributes)
                    {
                        if (attr.Name == "FileName")
                        {
                            fileName = attr.Value;
                        }
                        else if (attr.Name == "Name")
                        {
                            tableName = attr.Value;
                        }
                    }
                    if (fileName.CompareTo("aspathname.dat") != 0 && !File.Exists(exportPath + "\\" + fileName))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lists each format-file column in order. A column the server table lacks becomes NULL
        /// under that name, and branchid becomes the literal m_edgeHostID when one is set. Example:
        /// columns a and branchid, with a missing and m_edgeHostID 7, give "SELECT NULL AS a, 7 AS
        /// [branchid]  FROM db.dbo.t". When m_edgeHostID is -1, branchid is selected as a real
        /// column.
        /// </summary>
        protected string GetQueryString(FormatFileInfo aff, string tableName, IDBSchema dbschema)
        {
            string ret = "SELECT ";
            bool first = true;

            TableSchema ts = dbschema.GetTableSchema(tableName);
            foreach (ColInfo col in aff.m_formatInfo.colList)
            {
                if (first)
                    first = false;
                else
                    ret += ",";

                if (!ts.IsContainsColumn(col.colServerName) && col.colServerName.CompareTo("branchid") != 0)
                {
                    ret += string.Format("NULL AS {0}", col.colServerName);
                }
                else if (col.colServerName.CompareTo("branchid") == 0 && m_edgeHostID != -1)
                {
                    ret += string.Format(" {0} AS [" + col.colServerName + "] ", m_edgeHostID);
                }
                else
                {
                    ret += "[" + col.colServerName + "]" ;
                }
            }

            ret += string.Format(" FROM {0}.dbo.{1}", m_cfg.DataBaseName, tableName);

            return ret;
        }

        #endregion

        #region Private Utils

        /// <summary>
        /// Matches the part after the last backslash exactly, using case-sensitive CompareTo,
        /// against both name lists.
        /// </summary>
        private bool IsInKeepList(string[] lowTable, string[] priorityTable, String fullName)
        {
            string shortName = fullName.Substring(fullName.LastIndexOf('\\') + 1);
            foreach (string low in lowTable)
            {
                if (low.CompareTo(shortName) == 0)
                {
                    return true;
                }
            }
            foreach (string priority in priorityTable)
            {
                if (priority.CompareTo(shortName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the Database subkey under the product base key in HKLM for writing and deletes the
        /// DBIsChanged value. A missing key or a missing value is ignored, because of the null
        /// check and the false argument.
        /// </summary>
        protected  void RemoveChangeDatabaseKey()
        {
            string szBaseRegKey = cstool.CstGetRegBaseString();
            string szRegPath = szBaseRegKey+ @"\" + "Database";

            string szValueName = "DBIsChanged";

            using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(szRegPath,true))
            {
                if (rKey != null)
                {
                    rKey.DeleteValue(szValueName, false); 
                }
            }

        }


        #endregion
    }
}
