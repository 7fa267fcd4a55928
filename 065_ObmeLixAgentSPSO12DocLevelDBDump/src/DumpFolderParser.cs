/*
 * Reads a database-level backup folder. Its spbrtoc.xml lists backup history entries in order, and
 * each entry names a subdirectory whose spbackup.xml describes a tree of backed-up objects.
 * DumpFolderParser loads these lazily through BrtocXml and BackupXml. It walks every entry to map
 * each content database Id to its last full dump path, plus any differential dump path listed
 * after that full one, and exposes the pair through GetDBDumpFilePath. CatalogRootNode returns the
 * object tree of the first full backup that has a spbackup.xml, with content database nodes
 * flagged restorable when the map knows their Id. BackupNode wraps one SPBackupObject element and
 * classifies it by its backup-restore class name, and nothing is written back to disk.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO; 
using System.Collections.Specialized;
using ObmeLix.Agent.SPSO.Common;

namespace ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore
{
    /// <summary>
    /// Dump folder information for database level backup and restore
    /// </summary>
	public class DumpFolderParser
	{
        /// <summary>
        /// Table-of-contents file read from the root of the dump folder; it lists the backup
        /// history entries in order.
        /// </summary>
        private const string BrtoXmlFileName  = "spbrtoc.xml";
        /// <summary>
        /// Per-backup description file expected inside each history entry's subdirectory.
        /// </summary>
        private const string BackupXmlFileName = "spbackup.xml";
        /// <summary>
        /// Root folder passed in by the caller; every file path here is built by combining it with
        /// relative names.
        /// </summary>
        private string m_dumpFolder;
        /// <summary>
        /// Set on first use of the BrtocXml property and reused, so one BrtocXml instance serves
        /// the whole parser.
        /// </summary>
        private BrtocXml m_brtoXml;
        /// <summary>
        /// Cached result of GenerateCatalog; stays null until CatalogRootNode is first read
        /// successfully.
        /// </summary>
        private BackupNode m_catalogRootNode;
        /// <summary>
        /// Maps content database Guid to ContentDBBackupInfo; filled once by
        /// ExtractBackupedContDBInfo.
        /// </summary>
        private HybridDictionary m_backupedContDBInfo;
        
        /// <summary>
        /// Only stores the folder; no file is touched here, so a missing or malformed folder
        /// surfaces as an exception from the first property read or GetDBDumpFilePath call.
        /// </summary>
        public DumpFolderParser( string dumpFolder )
        {
            m_dumpFolder = dumpFolder;
        }
        /// <summary>
        /// Get full and differential database dump file path of a content database
        /// </summary>
        /// <param name="id">Content database ID</param>
        /// <param name="fullDump">Full dump file path </param>
        /// <param name="diffDump">Differential dump file path, may be empty</param>
        /// <returns>ture if found, false if not</returns>
        public bool GetDBDumpFilePath(Guid id, ref string fullDump, ref string diffDump)
        {
            // The first lookup triggers a pass over every history entry and its spbackup.xml in
            // the folder.
            if (BackupedContDBInfo.Contains(id))
            {
                ContentDBBackupInfo contDBInfo = BackupedContDBInfo[id] as ContentDBBackupInfo;

                // fullDump can come back null when only differential entries were found for this
                // Id. diffDump is null when the last full entry in spbrtoc.xml order is not
                // followed by a differential one.
                fullDump = contDBInfo.FullDumpPath;
                diffDump = contDBInfo.DiffDumpPath;
                return true;
            }
            else
            {
                // Both ref arguments are left exactly as the caller passed them.
                return false;
            }
        }

        public BackupNode CatalogRootNode
        {
            get
            {
                // Built on first read and cached; if GenerateCatalog throws, the field stays null
                // and the next read tries again.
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
                if ( m_brtoXml == null )
                {
                    // Only the path is fixed here; the file itself is loaded by
                    // BrtocXml.BackupObjects on first enumeration.
                    m_brtoXml = new BrtocXml(Path.Combine(m_dumpFolder,BrtoXmlFileName));
                }
                return m_brtoXml; 
            }
        }
        
        /// <summary>
        /// Returns null when the entry's directory has no spbackup.xml, which both callers treat as
        /// an entry to skip. A new BackupXml is made on every call, so two calls for the same
        /// directory give separate in-memory trees.
        /// </summary>
        private BackupXml GetBackupXml( string backupDirName )
        {
            // Resulting path is the dump folder, then the entry's directory name, then
            // spbackup.xml.
            string backupXmlFile = Path.Combine(m_dumpFolder, backupDirName);
            backupXmlFile = Path.Combine(backupXmlFile,BackupXmlFileName);
            
            if ( !File.Exists(backupXmlFile) ) 
            {
                return null;
            }

            return new BackupXml(backupXmlFile);
        }
        
        /// <summary>
        /// Picks the catalog tree: the first Full entry in spbrtoc.xml order whose spbackup.xml
        /// exists wins, and later entries are never examined for the tree.
        /// </summary>
        private BackupNode GenerateCatalog()
        {
            foreach ( BackupHistoryObject historyObj in BrtocXml.BackupObjects )
            {
                // Differential entries never supply the catalog tree.
                if ( historyObj.BackupMethod == BackupMethodType.Full )
                {
                    BackupXml backupXml = GetBackupXml(historyObj.BackupDirName);
				    if ( backupXml != null )
				    {
                        // Enumerating ContentDBNodes loads this spbackup.xml and walks its tree.
                        foreach ( BackupNode contBackupNode in backupXml.ContentDBNodes )
                        {
                            // The first access to BackupedContDBInfo here runs
                            // ExtractBackupedContDBInfo, which reads every entry through its own
                            // BackupXml instances, so the flags set below do not feed back into
                            // that map.
                            if (BackupedContDBInfo.Contains(contBackupNode.Id))
                            {
                                // Sets the flag on the in-memory XML node only; nodes whose Id is
                                // absent from the map keep whatever SPCanRestore value the file
                                // had.
                                contBackupNode.CanRestore = true;
                            }
                        }
                        // Returns after the first usable full backup, ending the loop.
                        return backupXml.RootBackupNode;
				    }
                }
            }

            // Reached when spbrtoc.xml lists no Full entry, or none of the Full entries'
            // directories holds a spbackup.xml.
            throw new DLException("DB level backup dump is invalid"); 
        }
                        
        /// <summary>
        /// Lazily filled map; the first read costs a scan of the whole dump folder.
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
        /// Builds a map from content database Id to its dump paths by walking every history entry
        /// in spbrtoc.xml order. For the same Id, a later entry overwrites the path an earlier
        /// entry of the same method set, and a full entry clears an earlier differential path.
        /// </summary>
        private void ExtractBackupedContDBInfo()
        {
            // Assigned before the scan; if the scan throws, the partly filled map stays and later
            // reads return it without rescanning.
            m_backupedContDBInfo = new HybridDictionary();

            foreach ( BackupHistoryObject historyObj in BrtocXml.BackupObjects  )
            {
                // Entries whose directory lacks spbackup.xml are skipped silently, leaving earlier
                // paths for their databases in place.
                BackupXml backupXml = GetBackupXml(historyObj.BackupDirName);
				if ( backupXml != null )
				{
                    foreach ( BackupNode contBackupNode in backupXml.ContentDBNodes )
                    {
                        // Reads SPCanRestore straight from the file; a content database marked
                        // False in a backup contributes nothing from that entry.
                        if (contBackupNode.CanRestore)
                        {
                            ContentDBBackupInfo contDBInfo;

                            // One info object per Id is shared across entries, so each entry
                            // updates the same record.
                            if (m_backupedContDBInfo.Contains(contBackupNode.Id))
                            {
                                contDBInfo = m_backupedContDBInfo[contBackupNode.Id] as ContentDBBackupInfo;
                            }
                            else
                            {
                                contDBInfo = new ContentDBBackupInfo();
                                m_backupedContDBInfo.Add(contBackupNode.Id, contDBInfo);
                            }

                            // For example, dump folder D, directory spbr0001 and dump file name
                            // 0000001A.bak combine to D\spbr0001\0000001A.bak.
                            string dumpFilePath = Path.Combine(m_dumpFolder, historyObj.BackupDirName);
                            dumpFilePath = Path.Combine(dumpFilePath, contBackupNode.DBDumpFileName);

                            // Worked trace for one Id over entries Full A, Differential B, Full C,
                            // Differential D: after A full=A and diff=null; after B diff=B; after
                            // C full=C and diff=null; after D diff=D, so the result pairs C with
                            // D.
                            if (historyObj.BackupMethod == BackupMethodType.Full)
                            {
                                contDBInfo.FullDumpPath = dumpFilePath;
                                contDBInfo.DiffDumpPath = null;
                            }
                            else if (historyObj.BackupMethod == BackupMethodType.Differential)
                            {
                                contDBInfo.DiffDumpPath = dumpFilePath;
                            }
                            else
                            {
                                // Any other BackupMethodType value aborts the whole scan;
                                // BackupMethod itself already throws for text that Enum.Parse
                                // cannot match.
                                throw new Exception("Invalid backup method type");
                            }
                        }
                    }
				}
            }
        }
    }

    /// <summary>
    /// Mutable pair of dump paths for one content database, filled in step by step by
    /// ExtractBackupedContDBInfo.
    /// </summary>
    internal class ContentDBBackupInfo
    {
        private string m_fullDumpFilePath;
        private string m_diffDumpFilePath;

        /// <summary>
        /// Sets both paths at once; the parser itself uses the empty constructor and the setters.
        /// </summary>
        public ContentDBBackupInfo(string fullDumpPath, string diffDumpPath)
        {
            m_fullDumpFilePath = fullDumpPath;
            m_diffDumpFilePath = diffDumpPath;
        }

        public ContentDBBackupInfo()
        { }

        public string FullDumpPath
        {
            get
            {
                return m_fullDumpFilePath;
            }
            set
            {
                m_fullDumpFilePath = value;
            }
        }

        public string DiffDumpPath
        {
            get
            {
                return m_diffDumpFilePath;
            }
            set
            {
                m_diffDumpFilePath = value;
            }
        }

    }

    /// <summary>
    /// Wraps one spbackup.xml: the document is loaded when RootBackupNode is first read, and
    /// ContentDBNodes flattens the tree into the content database nodes it holds.
    /// </summary>
    internal class BackupXml
    {
        const string SPParameter = "SPParameter";
        const string Key = "Key";
        
        private string m_xmlPath;
		private BackupNode m_rootBackupNode;
		private List<BackupNode> m_contDBNodes;
		
        /// <summary>
        /// Stores the path only; a missing or malformed file fails on first property access, not
        /// here.
        /// </summary>
        public BackupXml(string xmlPath)
        {
            m_xmlPath = xmlPath;
        }
		
		public BackupNode RootBackupNode
		{
			get
			{
			    if ( m_rootBackupNode == null )
			    {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(m_xmlPath);                
                    // Uses the first SPBackupNode element under the document root; the BackupNode
                    // constructor then picks that element's SPBackupObject child.
                    m_rootBackupNode = new BackupNode(doc.DocumentElement["SPBackupNode"]);
				}
				return m_rootBackupNode;

			}
		}

        /// <summary>
        /// Fills the list once by walking from the root, and returns the same list on later reads.
        /// </summary>
        public IEnumerable<BackupNode> ContentDBNodes
        {
            get
            {
                if (m_contDBNodes == null)
                {
                    // The list is created before the walk because GetContDBNodes appends to this
                    // field rather than returning a list.
                    m_contDBNodes = new List<BackupNode>();
                    GetContDBNodes(RootBackupNode);
                }
                return m_contDBNodes;
            }
        }

		/// <summary>
		/// Depth-first walk in document order. A content database node is collected and not
		/// descended into; any other node, including ones typed Invalid, is searched further.
		/// </summary>
		private void GetContDBNodes( BackupNode parentNode )
        {
            foreach ( BackupNode childNode in parentNode.ChildNodes )
            {
				if (childNode.NodeType == DBLevelBackupObjType.ContentDB)
                {
					m_contDBNodes.Add(childNode);
                }
                else 
                {
                    GetContDBNodes(childNode);
                }
            }
        }

    }
    /// <summary>
    /// Backup node information for database level backup
    /// </summary>
    public class BackupNode
    {
        /// <summary>
        /// The SPBackupObject element of this node; its parent is the SPBackupNode element, which
        /// is where ChildNodes and HasChild look.
        /// </summary>
        private XmlNode m_backupObjNode;
        /// <summary>
        /// Built on first ChildNodes read and kept; copies made with the BackupNode(BackupNode)
        /// constructor share this same list.
        /// </summary>
        private List<BackupNode> m_childNodes;
        /// <summary>
        /// Maps the class-name part of SPBackupRestoreClass to a category; lookups are exact and
        /// case-sensitive, and a name missing from it makes NodeType return Invalid.
        /// </summary>
        private static Dictionary<string, DBLevelBackupObjType> DictObjType = new Dictionary<string, DBLevelBackupObjType>();
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so every name added below must be unique or the
        /// type fails to initialise on first use.
        /// </summary>
        static BackupNode()
        {
            DictObjType.Add("Microsoft.SharePoint.Administration.SPFarm",DBLevelBackupObjType.Farm);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPConfigurationDatabase",DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWebService",DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWebApplication",DBLevelBackupObjType.Application);
            // The only entry mapped to ContentDB, so it alone decides which nodes GetContDBNodes
            // collects and which ids reach the dump-path map.
            DictObjType.Add("Microsoft.SharePoint.Administration.SPContentDatabase",DBLevelBackupObjType.ContentDB);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPAdministrationWebApplication",DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Administration.SharedResourceProvider",DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.Office.Server.Administration.SharedDatabase",DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileApplication",DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Administration.SessionStateSharedApplication",DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchSharedApplication",DBLevelBackupObjType.Application);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchSharedDatabase",DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchService",DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchService",DBLevelBackupObjType.Service);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchServiceInstance",DBLevelBackupObjType.ServiceInstance);
            DictObjType.Add("Microsoft.SharePoint.Search.Administration.SPSearchDatabase",DBLevelBackupObjType.DB);
            DictObjType.Add("Microsoft.SharePoint.Portal.Administration.SsoDatabase", DBLevelBackupObjType.DB);
            // From here on every listed class maps to O14Reserved, so such nodes are neither
            // content databases nor Invalid.
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.DataConnectionFileCollection", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.ExemptUserAgent", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.ExemptUserAgentCollection", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.FormTemplateCollection", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.FormsService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.InfoPath.Server.Administration.FormsServiceBackup", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.SecureStoreService.Server.SecureStoreService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.SecureStoreService.Server.SecureStoreServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.SecureStoreService.Server.SecureStoreServiceDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.BRAdminComponent", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchAdminDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchGathererDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchPropertyStoreDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsStagerDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsWarehouseDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsWebService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Visio.Server.Administration.VisioGraphicsService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Visio.Server.Administration.VisioGraphicsServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Web.Environment.Moss.ConversionService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Web.Environment.Moss.ConversionServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Word.Server.Service.QueueDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Word.Server.Service.WordService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Word.Server.Service.WordServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPAuditLogTrimmingJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPChangeLogJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPDeadSiteDeleteJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPDiagnosticsService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPDiskQuotaWarningJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPImmediateAlertsJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPRecycleBinCleanupJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPSiteInventoryCollectionJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPSolutionDailyResourceUsageJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPSolutionResourceUsageLogJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPSolutionResourceUsageUpdateJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPUsageAnalysisJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPUsageSettings", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWorkflowAutoCleanJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPWorkflowFailOverJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.BusinessData.SharedService.BdcService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.BusinessData.SharedService.BdcServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.BusinessData.SharedService.BdcServiceDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Publishing.Internal.PropogateVariationPageJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Publishing.Internal.UnpublishJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.MetadataWebService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.MetadataWebServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.MetadataWebServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.MetadataWebServiceDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.MetadataWebServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.BusinessData.SharedService.BdcServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.BusinessData.SharedService.BdcServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Access.Server.MossHost.AccessServerWebService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Access.Server.MossHost.AccessServerWebServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPIisWebServiceEndpoint", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.StateService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.StateServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.StateDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Publishing.Internal.CreateVariationPageJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPUpgradeWorkItemJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.ContentTypeSync.Internal.SubscriberTimerJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Publishing.Internal.CreateVariationHierarchiesJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Administration.SPSiteDeletionJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Publishing.Internal.CreateVariationSiteJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.SharePoint.Taxonomy.UpdateHiddenListJobDefinition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Word.Server.Service.WordServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Word.Server.Service.WordServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.StateServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.StateServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.BRIndexPartition", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.BRQueryComponent", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.BRCrawlComponent", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Excel.Server.MossHost.ExcelServerWebService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Excel.Server.MossHost.ExcelServerWebServiceApplication", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.SecureStoreService.Server.SecureStoreServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.SecureStoreService.Server.SecureStoreServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchWebServiceManagerServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Search.Administration.SearchServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.WebAnalytics.Administration.WebAnalyticsServiceApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileService", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.ProfileDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.SynchronizationDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.SocialDatabase", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileApplication+LanguageSynchronizationJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.ILMProfileSynchronizationJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.UserProfiles.UserProfileChangeJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.UserProfiles.UserProfileImportJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.UserProfiles.UserProfileChangeCleanupJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.UserProfiles.MySiteEmailJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Audience.AudienceCompilationJob", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileServiceProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.Administration.UserProfileApplicationProxy", DBLevelBackupObjType.O14Reserved);
            DictObjType.Add("Microsoft.Office.Server.SocialData.SocialRatingSyncJob", DBLevelBackupObjType.O14Reserved);
        }

		/// <summary>
		/// Expects an SPBackupNode element and keeps only its first SPBackupObject child; if there
		/// is none, the field is null and every property read then throws NullReferenceException.
		/// </summary>
		internal BackupNode( XmlNode node )
		{
            m_backupObjNode = node["SPBackupObject"];
		}
		
		/// <summary>
		/// Shallow copy: both instances point at the same XML element and the same child list, so
		/// setting CanRestore through one is seen through the other.
		/// </summary>
		internal BackupNode ( BackupNode rhs )
		{
            m_backupObjNode = rhs.m_backupObjNode;
            m_childNodes = rhs.m_childNodes;
		}
        /// <summary>
        /// Node name
        /// </summary>
        public string Name
        {
            get
            {
                // Throws NullReferenceException when the element has no Name attribute.
                return m_backupObjNode.Attributes["Name"].Value;
            }
        }
        /// <summary>
        /// Guid id
        /// </summary>
        public Guid Id
        {
            get
            {
                // The text of SPId goes to the Guid constructor, so malformed text raises
                // FormatException; the value is parsed again on every read.
                string strGuid = m_backupObjNode["SPId"].InnerXml;
                return new Guid(strGuid);
            }
        }
        /// <summary>
        /// Can this backup node be restored
        /// </summary>
        public bool CanRestore
        {
            get
            {
                string strTrueFalse = m_backupObjNode["SPCanRestore"].InnerXml;
                // Boolean.Parse accepts True or False in any letter case and throws
                // FormatException otherwise.
                return Boolean.Parse(strTrueFalse);
            }
            set
            {
                // Writes True or False into the loaded document only, leaving the file on disk
                // unchanged; Boolean.Parse reads this text back.
                m_backupObjNode["SPCanRestore"].InnerXml = value.ToString();
            }
        }
        public bool HasChild
        {
            get
            {
                // Counts every child of the enclosing SPBackupNode, including this SPBackupObject
                // itself and any non-element nodes. More than one child means at least one other
                // node exists, not necessarily a child SPBackupNode.
                return m_backupObjNode.ParentNode.ChildNodes.Count > 1;
            }
        }
        /// <summary>
        /// Child nodes
        /// </summary>
        public List<BackupNode> ChildNodes
        {
            get
            {
                if (m_childNodes == null)
                {
                    m_childNodes = new List<BackupNode>();
                    // remove empty node
                    foreach (XmlNode node in m_backupObjNode.ParentNode.ChildNodes)
                    {
                        // Keeps only SPBackupNode elements, which skips this node's own
                        // SPBackupObject and any comments or text between elements.
                        if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals("SPBackupNode"))
                        {
                            m_childNodes.Add(new BackupNode(node));
                        }
                    }
                }
                return m_childNodes;
            }
        }
        /// <summary>
        /// Type of node
        /// </summary>
        public DBLevelBackupObjType NodeType
        {
            // Recomputed on every read; a missing SPBackupRestoreClass element throws before the
            // try and is not turned into Invalid.
            get
            {
                // format is SPClass,file
                string strType = m_backupObjNode["SPBackupRestoreClass"].InnerXml;
                try
                {
                    // Text is taken up to the first comma:
                    // "Microsoft.SharePoint.Administration.SPContentDatabase, more text" yields
                    // the SPContentDatabase key and ContentDB. Without a comma, IndexOf gives -1,
                    // Substring throws, and the catch returns Invalid.
                    int position = strType.IndexOf(',');
                    string strClass = strType.Substring(0,position);
                    // A class name not in DictObjType throws KeyNotFoundException, which the catch
                    // also turns into Invalid.
                    return DictObjType[strClass];
                }catch( Exception )
                {
                    DLLog.Warning("Get Node Type failed when parse spbackup.xml. strType: {0}",strType);
                    // Failures are logged as warnings and reported as Invalid rather than thrown,
                    // so one unknown object does not stop a tree walk.
                    return DBLevelBackupObjType.Invalid;
                }
            }    
        }

        /// <summary>
        /// Looks up the dump file name for this node in its SPParameters list;
        /// ExtractBackupedContDBInfo joins it to the entry's directory.
        /// </summary>
        internal string DBDumpFileName
        {
            get
            {
                // For a node named Content1, the search text is Content1.dat.
                String dataFileName = Name + ".dat";
                XmlNode spParaNode = m_backupObjNode["SPParameters"];
                // Requires an SPParameters element. Each child is expected to carry a Key
                // attribute, and the first child whose key contains the search text wins.
                foreach ( XmlNode node in spParaNode.ChildNodes )
                {
                    XmlAttribute keyAttrib = node.Attributes["Key"];
                    // String.Contains is an ordinal, case-sensitive substring test, so the key
                    // need not equal the search text.
                    if ( keyAttrib.Value.Contains(dataFileName) )
                    {
                        // Returns the element's text content, which becomes the last part of the
                        // dump path.
                        return node.InnerText;
                    }
                }
                // Thrown when no parameter key matches; this aborts ExtractBackupedContDBInfo for
                // the whole folder.
                throw new DLException("Not found database dump file");
            }
        }
    }

    /// <summary>
    /// Wraps one child of the spbrtoc.xml root; each property reads its element again on every
    /// access.
    /// </summary>
    internal class BackupHistoryObject
    {
        public BackupHistoryObject ( XmlNode node )
        {
            m_xmlNode = node;
        }
        //get the backup method
        public BackupMethodType BackupMethod
        {
            get
            {
                string strMethod = m_xmlNode["SPBackupMethod"].InnerXml;
                // Parsing ignores case, so full and FULL both give Full; unrecognised text makes
                // Enum.Parse throw ArgumentException.
                return (BackupMethodType)Enum.Parse(typeof(BackupMethodType),strMethod,true);
            }
        }
        //directory name that contains real dump file
        public string BackupDirName
        {
            get
            {
                // Relative directory name that DumpFolderParser combines with the dump folder
                // path.
                return m_xmlNode["SPDirectoryName"].InnerXml;
            }
        }   
        private XmlNode m_xmlNode;

    }

    /// <summary>
    /// Reads spbrtoc.xml on first enumeration of BackupObjects and keeps the history entries in
    /// document order.
    /// </summary>
    internal class BrtocXml
    {
        public BrtocXml ( string xmlPath )
        {
            m_xmlPath = xmlPath;
        }
        
        public IEnumerable<BackupHistoryObject> BackupObjects
        {
            get
            {
                if (m_backupObjList == null)
                {
                    // The list is set before loading; if Load throws, the empty list stays cached
                    // and later reads return no entries.
                    m_backupObjList = new List<BackupHistoryObject>();

                    XmlDocument doc = new XmlDocument();
                    doc.Load(m_xmlPath);
                    // Every child node of the root becomes a history entry, in document order,
                    // which ExtractBackupedContDBInfo relies on for its overwrite order.
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {
                        BackupHistoryObject historyObject = new BackupHistoryObject(node);
                        m_backupObjList.Add(historyObject);
                    }
                }
                return m_backupObjList;
            }
        }
        private string m_xmlPath;
        private List<BackupHistoryObject> m_backupObjList;
    }
}
