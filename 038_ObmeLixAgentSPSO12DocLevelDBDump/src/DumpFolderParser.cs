/*
 * Reads a SharePoint backup dump folder. spbrtoc.xml lists backup runs in order, and each run's
 * subdirectory holds an spbackup.xml describing a tree of backed-up objects. DumpFolderParser maps
 * content database ids to the full and diff dump file paths a restore needs. Separately, it builds
 * a display tree from the first full backup, flagging content databases that have a dump. The
 * helper classes wrap XML nodes and read values on demand; each file is loaded on first access and
 * cached, so later changes on disk are not seen.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore
{
	/// <summary>
	/// Parse bab dump folder
	/// </summary>
	public class DumpFolderParser
	{
		/// <summary>
		/// Table of contents at the top of the dump folder; each child of its document element is
		/// read as one backup run.
		/// </summary>
		private const string BrtoXmlFileName = "spbrtoc.xml";
		/// <summary>
		/// Per-run description file, found inside each run's subdirectory.
		/// </summary>
		private const string BackupXmlFileName = "spbackup.xml";

		private string m_dumpFolder;

		/// <summary>
		/// This field and the two below are filled lazily by their properties and then reused for
		/// the life of the instance.
		/// </summary>
		private BrtocXml m_brtoXml;

		private BackupNode m_catalogRootNode;

		/// <summary>
		/// Keys are content database Guids and values are ContentDBBackupInfo objects.
		/// </summary>
		private HybridDictionary m_backupedContDBInfo;

		public DumpFolderParser(string dumpFolder)
		{
			m_dumpFolder = dumpFolder;
		}

		/// <summary>
		/// Get full and diff dump file path
		/// </summary>
		/// <param name="id">DB Id</param>
		/// <param name="fullDump">full dump file</param>
		/// <param name="diffDump">diff dump file</param>
		/// <returns>true if found</returns>
		public bool GetDBDumpFilePath(Guid id, ref string fullDump, ref string diffDump)
		{
			// The first call triggers reading spbrtoc.xml and every run's spbackup.xml. The full
			// path may be null when the id appeared only in diff runs; the diff path is null when
			// no diff followed the last full.
			if (this.BackupedContDBInfo.Contains(id))
			{
				ContentDBBackupInfo backupInfo = this.BackupedContDBInfo[id] as ContentDBBackupInfo;
				fullDump = backupInfo.FullDumpPath;
				diffDump = backupInfo.DiffDumpPath;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Built on first read; throws DLException when no full run has an spbackup.xml.
		/// </summary>
		public BackupNode CatalogRootNode
		{
			get 
			{
				if (m_catalogRootNode == null)
				{
					m_catalogRootNode = GenerateCatalog();
				}
				return m_catalogRootNode; 
			}
		}

		private BrtocXml BrtocXml
		{
			get
			{
				if (m_brtoXml == null)
				{
					m_brtoXml = new BrtocXml(Path.Combine(m_dumpFolder, BrtoXmlFileName));
				}
				return m_brtoXml;
			}
		}

		/// <summary>
		/// Get tree catalog from dump
		/// </summary>
		/// <returns>tree catalog</returns>
		private BackupNode GenerateCatalog()
		{
			// The first full run in spbrtoc.xml order whose spbackup.xml exists supplies the tree;
			// later runs are ignored here.
			foreach (BackupHistoryObject historyObj in this.BrtocXml.BackupObjects)
			{
				if (historyObj.BackupMethod == BackupMethodType.Full)
				{
					BackupXml backupXml = GetBackupXml(historyObj.BackupDirName);
					if (backupXml != null)
					{
						foreach (BackupNode contDbBaseNode in backupXml.ContentDBNodes)
						{
							// BackupedContDBInfo reads the files through separate BackupXml
							// objects. Setting CanRestore here changes only this in-memory tree,
							// marking nodes that have a dump in any run.
							if (BackupedContDBInfo.Contains(contDbBaseNode.Id))
							{
								contDbBaseNode.CanRestore = true;
							}
						}

						return backupXml.RootBackupNode;
					}
				}
			}
			throw new DLException("DB level backup dump is invalid");
        }

		/// <summary>
		/// Returns null rather than throwing when a run's directory has no spbackup.xml, so both
		/// callers skip such runs.
		/// </summary>
		private BackupXml GetBackupXml(string backupDirName)
		{
			string fullPath = Path.Combine(m_dumpFolder, backupDirName);
			fullPath = Path.Combine(fullPath, BackupXmlFileName);
			if (!File.Exists(fullPath))
			{
				return null;
			}
			return new BackupXml(fullPath);
		}

		/// <summary>
		/// Get <Id, DumpPath> for which Node can be restored
		/// </summary>
		private HybridDictionary BackupedContDBInfo
		{
			get
			{
				if (m_backupedContDBInfo == null)
				{
					ExtractBackupedContDBInfo();
				}
                return m_backupedContDBInfo;
			}
		}

        /// <summary>
        /// Walks every backup in catalog order and keeps one entry per content database id. A later
        /// backup of the same method overwrites the earlier path, and a full backup clears any earlier
        /// diff path, so the last full and any diff listed after it win; a database seen only in
        /// diffs gets a null full path.
        /// </summary>
        private void ExtractBackupedContDBInfo()
        {
            m_backupedContDBInfo = new HybridDictionary();
            foreach (BackupHistoryObject historyObj in this.BrtocXml.BackupObjects)
            {
                BackupXml backupXml = GetBackupXml(historyObj.BackupDirName);
                if (backupXml != null)
                {
                    foreach (BackupNode contDB in backupXml.ContentDBNodes)
                    {                        
                        // Nodes marked not restorable in the file are left out, so
                        // GetDBDumpFilePath never finds their ids.
                        if (contDB.CanRestore)
                        {
                            ContentDBBackupInfo backupInfo;
                            if (m_backupedContDBInfo.Contains(contDB.Id))
                            {
                                backupInfo = m_backupedContDBInfo[contDB.Id] as ContentDBBackupInfo;
                            }
                            else
                            {
                                backupInfo = new ContentDBBackupInfo();
                                m_backupedContDBInfo.Add(contDB.Id, backupInfo);
                            }

                            // For dump folder D:\dump, directory run1 and dump file name f.bak,
                            // the path is D:\dump\run1\f.bak.
                            string bakDumpFile = Path.Combine(m_dumpFolder, historyObj.BackupDirName);
                            bakDumpFile = Path.Combine(bakDumpFile, contDB.DBDumpFileName);
                            if (historyObj.BackupMethod == BackupMethodType.Full)
                            {
                                backupInfo.FullDumpPath = bakDumpFile;
                                backupInfo.DiffDumpPath = null;
                            }
                            else if (historyObj.BackupMethod == BackupMethodType.Diff)
                            {
                                backupInfo.DiffDumpPath = bakDumpFile;
                            }
                            else
                            {
                                // Any method other than Full or Diff stops the whole scan with an
                                // exception.
                                throw new Exception("Invalid backup method type");
                            }                        
                        }
                    }
                }
            }
        }
	}

	/// <summary>
	/// Mutable pair of dump paths for one content database, filled in and overwritten as runs are
	/// scanned.
	/// </summary>
	class ContentDBBackupInfo
	{
		private string m_fullDumpFilePath;
		private string m_diffDumpFilePath;

		public ContentDBBackupInfo(string fullDumpPath, string diffDumpPath)
		{
			m_fullDumpFilePath = fullDumpPath;
			m_diffDumpFilePath = diffDumpPath;
		}

		public ContentDBBackupInfo()
		{
		}

		public string FullDumpPath
		{
			get { return m_fullDumpFilePath; }
			set { m_fullDumpFilePath = value; }
		}

		public string DiffDumpPath
		{
			get { return m_diffDumpFilePath; }
			set { m_diffDumpFilePath = value; }
		}
	}

	/// <summary>
	/// Lazy view over one spbackup.xml. The document is loaded on the first RootBackupNode access,
	/// and content database nodes are gathered once from that tree.
	/// </summary>
	class BackupXml
	{
		private const string SPParameter = "SPParameter";
		private const string Key = "Key";

		private string m_xmlPath;
		private BackupNode m_rootBackupNode;
		private List<BackupNode> m_contDBNodes;

		public BackupXml(string xmlPath)
		{
			m_xmlPath = xmlPath;
		}

		public BackupNode RootBackupNode
		{
			get
			{
				if (m_rootBackupNode == null)
				{
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(m_xmlPath);
					// The root wraps the first SPBackupNode child of the document element.
					m_rootBackupNode = new BackupNode(xmlDoc.DocumentElement["SPBackupNode"]);
				}
				return m_rootBackupNode;
			}
		}

		public IEnumerable<BackupNode> ContentDBNodes
		{
			get
			{
				if (m_contDBNodes == null)
				{
                    m_contDBNodes = new List<BackupNode>();
                    GetContDBNodes(this.RootBackupNode);
                }
                return m_contDBNodes;
			}
		}

		/// <summary>
		/// Depth-first walk in document order. Content database nodes are collected but not
		/// descended into, while every other node, Invalid ones included, is searched further.
		/// </summary>
		private void GetContDBNodes(BackupNode parentNode)
		{
			foreach (BackupNode backupNode in parentNode.ChildNodes)
			{
				if (backupNode.NodeType == DBLevelBackupObjType.ContentDB)
				{
					m_contDBNodes.Add(backupNode);
				}
				else 
				{
					GetContDBNodes(backupNode);
				}
			}   
		}
	}

    /// <summary>
    /// Wraps one SPBackupNode element. m_backupObjNode points at its SPBackupObject child, which
    /// holds the object's fields, and the child nodes are the SPBackupNode elements beside it.
    /// Properties read the XML each time, except ChildNodes, which is cached.
    /// </summary>
    public class BackupNode
    {
        internal BackupNode(XmlNode node)
        {
            m_backupObjNode = node["SPBackupObject"];
        }

        /// <summary>
        /// Shares, rather than copies, the XML node and the cached child list with rhs, so a change
        /// such as CanRestore shows in both.
        /// </summary>
        internal BackupNode(BackupNode rhs)
        {
            m_backupObjNode = rhs.m_backupObjNode;
            m_childNodes = rhs.m_childNodes;
        }

        public string Name
        {
            get
            {
                return m_backupObjNode.Attributes["Name"].Value;
            }
        }

        public Guid Id
        {
            get
            {
                // SPId text must be a Guid string; anything else makes the Guid constructor throw.
                string strId = m_backupObjNode["SPId"].InnerXml;
                return new Guid(strId);
            }
        }

        /// <summary>
        /// The text must parse as a Boolean. The setter writes True or False into the loaded
        /// document only, not into the file on disk.
        /// </summary>
        public bool CanRestore
        {
            get
            {
                string strCanRestore = m_backupObjNode["SPCanRestore"].InnerXml;
                return Boolean.Parse(strCanRestore);
            }
            set
            {
                m_backupObjNode["SPCanRestore"].InnerXml = value.ToString();
            }
        }

        public bool HasChild
        {
            get
            {
                // True when the SPBackupNode holds any node besides its SPBackupObject, not only
                // SPBackupNode children.
                return m_backupObjNode.ParentNode.ChildNodes.Count > 1;
            }
        }

        public List<BackupNode> ChildNodes
        {
            get
            {
                if (m_childNodes == null)
                {
                    m_childNodes = new List<BackupNode>();
                    // Children are found among the siblings of SPBackupObject: the element
                    // children of this SPBackupNode that are named SPBackupNode.
                    foreach (XmlNode childNode in m_backupObjNode.ParentNode.ChildNodes)
                    {
                        if (childNode.NodeType == XmlNodeType.Element && childNode.LocalName.Equals("SPBackupNode"))
                        {
                            m_childNodes.Add(new BackupNode(childNode));
                        }
                    }
                }
                return m_childNodes; 
            }
        }

        public DBLevelBackupObjType NodeType
        {
            get
            {
                // The class text is a type name followed by a comma and more text. Only the part
                // before the first comma is looked up, so the full SPContentDatabase name followed
                // by a comma maps to ContentDB.
                string strType = m_backupObjNode["SPBackupRestoreClass"].InnerXml;
                try
                {
                    int nIndex = strType.IndexOf(',');
                    string strTrimType = strType.Substring(0, nIndex);
                    return DictObjType[strTrimType];
                }
                catch (Exception)
                {
                    // A missing comma makes Substring throw and an unlisted type makes the lookup
                    // throw; both end here as Invalid with a warning.
                    DLLog.Warning("Get Node Type failed when parse spbackup.xml. strType: {0}", strType);
                    return DBLevelBackupObjType.Invalid;
                }
            }
        }

        /// <summary>
        /// Maps type names to node kinds. Several names share a kind, so NodeType cannot tell
        /// apart, for example, the configuration database and a search database.
        /// </summary>
        static BackupNode()
        {
            DictObjType = new Dictionary<string, DBLevelBackupObjType>();
            DictObjType.Add("Microsoft.SharePoint.Administration.SPFarm", DBLevelBackupObjType.Farm);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPConfigurationDatabase", DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWebService", DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWebApplication", DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPContentDatabase", DBLevelBackupObjType.ContentDB);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPAdministrationWebApplication", DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Administration.SharedResourceProvider", DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.Office.Server.Administration.SharedDatabase", DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileApplication", DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Administration.SessionStateSharedApplication", DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchSharedApplication", DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchSharedDatabase", DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchService", DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchService", DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchServiceInstance", DBLevelBackupObjType.ServiceInstance);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchDatabase", DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.SharePoint.Portal.Administration.SsoDatabase", DBLevelBackupObjType.DB);
        }

        internal string DBDumpFileName
        {
            get
            {
                // For a node named N, the wanted parameter is the one whose Key attribute contains
                // N.dat; its text is the dump file name inside the run directory.
                string dumpFileName = this.Name + ".dat";
                XmlNode xnSPParameters = m_backupObjNode["SPParameters"];
                XmlAttribute xaKey;
                foreach (XmlNode xnParameter in xnSPParameters.ChildNodes)
                {
                    xaKey = xnParameter.Attributes["Key"];
                    if (xaKey.Value.Contains(dumpFileName))
                    {
                        return xnParameter.InnerText;
                    }
                }
                // Thrown when no parameter key matches.
                throw new DLException("Not found database dump file");
            }
        }

        private XmlNode m_backupObjNode;
        private List<BackupNode> m_childNodes;

        private static Dictionary<string, DBLevelBackupObjType> DictObjType;
    }

    /// <summary>
    /// content within spbrtoc.xml
    /// <SPObjectHistory>
	///	    <SPBackupMethod>Full</SPBackupMethod>
	///	    <SPBackupStatus>Complete</SPBackupStatus>
	///	    <SPDirectoryName>11-20-2010 15-49-27</SPDirectoryName>
    /// </SPObjectHistory>
    /// </summary>
    class BackupHistoryObject
    {
        /// <summary>
        /// Wraps one child of the spbrtoc.xml document element.
        /// </summary>
        public BackupHistoryObject(XmlNode node)
        {
            m_xmlNode = node;
        }

        public BackupMethodType BackupMethod
        {
            get
            {
                string backupMethodStr = m_xmlNode["SPBackupMethod"].InnerXml;
                // Parsed case-insensitively into BackupMethodType; unknown text makes Enum.Parse
                // throw.
                return (BackupMethodType)Enum.Parse(typeof (BackupMethodType), backupMethodStr, true);
            }
        }

        public string BackupDirName
        {
            get
            {
                // Subdirectory name of this run, relative to the dump folder.
                return m_xmlNode["SPDirectoryName"].InnerXml;
            }
        }

        private XmlNode m_xmlNode;
    }

	/// <summary>
	/// Reads spbrtoc.xml once, on the first BackupObjects access.
	/// </summary>
	class BrtocXml
	{
		private string m_xmlPath;
		private List<BackupHistoryObject> m_backupObjList;
		
		public BrtocXml(string xmlPath)
		{
			m_xmlPath = xmlPath;
		}

		public IEnumerable<BackupHistoryObject> BackupObjects
		{
            get
            {
                if (m_backupObjList == null)
                {
                    m_backupObjList = new List<BackupHistoryObject>();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(m_xmlPath);
                    // Every child node of the document element becomes an entry, in document
                    // order, without any check of its name or status.
                    foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
                    {
                        BackupHistoryObject historyObj = new BackupHistoryObject(node);
                        m_backupObjList.Add(historyObj);
                    }
                }
                return m_backupObjList;
            }
		}
	}
}
