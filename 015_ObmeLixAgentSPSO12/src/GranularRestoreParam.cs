/*
 * Turns an XML description of a granular restore into typed objects and validates them before the
 * restore runs. The constructor groups the catalog's Content entries by database id and then by
 * site URL, merging version entries of one file into one node. It then reads the temporary SQL
 * instance and the restore options, plus, when not restoring to the original location, the map
 * from source site collections to destination URLs. DestNode is not set by the constructor and has
 * to be assigned through its setter before the alternate-location checks that use it. CheckParam
 * takes the current database id, checks the sources against the original or alternate location,
 * tests the SQL connection and validates the option values. CheckSrcAndDstDetailTypeCompatibility
 * and GetDstSiteUrlForRestoreSource then compare source and destination kinds and choose the
 * destination site URL for each group of sources.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections.Specialized;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using System.Collections;
using ObmeLix.Agent.SPSO12.DocLevel.Export;


namespace ObmeLix.Agent.SPSO12 {
    /// <summary>
    /// Holds every restore parameter. The collections and options are filled once in the
    /// constructor, while DestNode, SqlConnInfo and SqlDataFileLocation can also be replaced later
    /// through their setters.
    /// </summary>
    class GranularRestoreParam
    {
        // --------------------------------------------------------------------------------------------------------------------------------
        private RestoreOptions m_options;
        /// <summary>
        /// Null until assigned through DestNode. On the alternate-location path, any group that is
        /// not a whole site collection needs it, and CheckRestoreToAltLocation throws while it is
        /// still null.
        /// </summary>
        private DestinationNode m_destinationNode;
        /// <summary>
        /// Built only when not restoring to the original location, and null otherwise. Within this
        /// class it is read only on the alternate-location path.
        /// </summary>
        private List<RestoreSiteInfo> m_restoreSites;
        private SqlConnInfo m_sqlConnInfo;
        /// <summary>
        /// Either empty or ending in a backslash, because LoadSqlConnInfo appends one to any
        /// non-empty value.
        /// </summary>
        private string m_sqlDataFileLocation;
        /// <summary>
        /// Maps each source database id, a boxed Guid, to a SourceInOneDB, which groups that
        /// database's sources by site URL. An empty map makes CheckParam fail at once.
        /// </summary>
        private ListDictionary m_IdToDBSource;
        /// <summary>
        /// Filled lazily on the first read of SPWebServerExt12Path.
        /// </summary>
        private string m_SPWebServerExt12Path = null;
        private bool m_isRestoreToOriginalLoc = false;

        // --------------------------------------------------------------------------------------------------------------------------------
        public GranularRestoreParam(string options , bool isRestoreToOriginalLocation)
        {
            // Set before any parsing, because LoadDocLevelOptions reads it to decide whether the
            // RestoreSiteCollections element is needed.
            m_isRestoreToOriginalLoc = isRestoreToOriginalLocation;

            XmlDocument restoreOptionList = new XmlDocument();
            // With no resolver, external DTDs and entities referenced from the options XML are not
            // fetched while loading.
            restoreOptionList.XmlResolver = null;
            restoreOptionList.LoadXml(options);

            // The document element may be CatalogDataList itself or may hold it as a direct child.
            // A deeper CatalogDataList is not searched for and ends in the exception below.
            XmlNode restoreOptionListNode = restoreOptionList.DocumentElement;
            if (!restoreOptionListNode.LocalName.Equals("CatalogDataList"))
            {
                restoreOptionListNode = restoreOptionListNode["CatalogDataList"];
            }

            if (null == restoreOptionListNode)
            {
                // The indexer returns null when no child element of that name exists, which is the
                // case caught here.
                throw new DLException("Not found node \"CatalogDataList\" in xml");
            }

            // Sources are loaded before the options. Either step throws on a missing required
            // element, so the constructor never returns a partly filled object.
            LoadSourceNodes(restoreOptionListNode);
            LoadDocLevelOptions(restoreOptionListNode);
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public void CheckParam(Guid curDBId)
        {
            // The checks run in a fixed order: empty source set, location checks, SQL
            // connectivity, then the option enums. The first failure throws and the later checks
            // are skipped.
            if (m_IdToDBSource.Count <= 0)
            {
                throw new SPSO12Exception(SPSO12MessageId.E15023001_DOC_LEVEL_OBJECT_NOT_FOUND, SPSO12LocalizedMessageCatalog.C15023001_DOC_LEVEL_OBJECT_NOT_FOUND);
            }

            // The alternate-location check covers sources from every database. The
            // original-location check looks only at the database named by curDBId, which must be
            // one of the loaded keys.
            if (!m_isRestoreToOriginalLoc)
            {
                CheckRestoreToAltLocation(curDBId);
            }
            else
            {
                CheckRestoreToOriginalLocation(curDBId);
            }

            // This opens a real connection, so CheckParam fails when the temporary instance is
            // unreachable even if the XML is correct.
            CheckSqlInstance();
            m_options.CheckParam();
        }

        //------------------------------------------------------------------------------------------
        public string GetWebVirtualDir(string siteFullUrl)
        {
            return null;
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public string SPWebServerExt12Path
        {
            get
            {
                // A null result from DLEnvironmentInfo is not cached, so the lookup is repeated on
                // the next read.
                if (m_SPWebServerExt12Path == null)
                {
                    m_SPWebServerExt12Path = DLEnvironmentInfo.LocalWebServerExtensionPath;
                }

                return m_SPWebServerExt12Path;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public ListDictionary DBIdToSource
        {
            get
            {
                return m_IdToDBSource;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public RestoreOptions Options
        {
            get
            {
                return m_options;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public DestinationNode DestNode
        {
            get
            {
                return m_destinationNode;
            }
            set
            {
                m_destinationNode = value;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public List<RestoreSiteInfo> RestoreSites
        {
            get
            {
                return m_restoreSites;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public SqlConnInfo SqlConnInfo
        {
            get
            {
                return m_sqlConnInfo;
            }
            set
            {
                m_sqlConnInfo = value;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public string SqlDataFileLocation
        {
            get
            {
                return m_sqlDataFileLocation;
            }
            set
            {
                m_sqlDataFileLocation = value;
            }
        }

        //------------------------------------------------------------------------------------------
        public bool RestoreToOriginalLocation
        {
            get
            {
                return m_isRestoreToOriginalLoc;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public string GetDstSiteUrlForRestoreSource(SourceInOneSite source)
        {
            // There are three cases. For the original location, it returns the source's own URL. A
            // group that is exactly one site-collection node gets its mapped destination URL. Any
            // other group goes under DestNode's site. For example, a source site with id S and a
            // RestoreSiteCollections entry with SourceSiteId S and DestSiteFullUrl D yields D.
            if (m_isRestoreToOriginalLoc)
            {
                return source.SiteFullUrl;
            }

            if (source.IsRestoreSiteCollection)    // metadata node
            {
                RestoreSiteInfo restoreSite = FindDestSiteForSourceNode(source.SiteId);
                // Relies on CheckParam having confirmed that a mapping exists for this site id,
                // since FindDestSiteForSourceNode returns null when none matches.
                return restoreSite.DestinationSiteFullUrl;
            }
            else    // document node
            {
                return DestNode.SiteFullUrl;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        // Internal class
        // --------------------------------------------------------------------------------------------------------------------------------
        internal class RestoreNode
        {
            /// <summary>
            /// These fields are shared by sources and destinations. The value -1 in a template or
            /// list-type field means the subclass constructor did not fill it for this kind of
            /// object.
            /// </summary>
            protected string m_siteFullUrl;
            protected string m_objectRelativeUrl;
            protected DLExportObjectType m_objectType;
            protected int m_rootWebTemplate = -1;
            protected int m_webTemplate = -1;
            protected ListBaseType m_listBaseType = (ListBaseType)(-1);
            protected ListTemplateType m_listTemplateType = (ListTemplateType)(-1);

            public string SiteFullUrl
            {
                get { return m_siteFullUrl; }
            }

            public string ObjectRelativeUrl
            {
                get { return m_objectRelativeUrl; }
            }

            public DLExportObjectType ObjectType
            {
                get { return m_objectType; }
            }

            public int WebTemplate
            {
                get { return m_webTemplate; }
            }

            public int RootWebTemplate
            {
                get { return m_rootWebTemplate; }
            }

            public ListBaseType ListBaseType
            {
                get { return m_listBaseType; }
            }

            public ListTemplateType ListTemplateType
            {
                get { return m_listTemplateType; }
            }

            /// <summary>
            /// True only when both list values were filled. For a DestinationNode that happens only
            /// in the list and list-item constructors. For a SourceNode it happens only for folder
            /// and document kinds.
            /// </summary>
            public bool IsListTypeValid()
            {
                return m_listBaseType != (ListBaseType)(-1)
                    && m_listTemplateType != (ListTemplateType)(-1);
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        internal class DestinationNode : RestoreNode
        {
            /// <summary>
            /// A web destination records its own template and the root web's template, which is
            /// what List and Web sources are compared against in CheckTypeCompatibility. Both list
            /// fields stay -1.
            /// </summary>
            public DestinationNode(SPSite site, SPWeb web)
            {
                m_siteFullUrl = site.Url;
                m_objectRelativeUrl = web.ServerRelativeUrl;
                m_webTemplate = web.WebTemplateId;
                m_rootWebTemplate = site.RootWeb.WebTemplateId;

                m_objectType = DLExportObjectType.Web;
            }

            /// <summary>
            /// A list destination records the list's base and template types and its parent web's
            /// template. The root web template stays -1, and the object URL is the list's root
            /// folder.
            /// </summary>
            public DestinationNode(SPSite site, SPList list)
            {
                m_siteFullUrl = site.Url;
                m_objectRelativeUrl = list.RootFolder.ServerRelativeUrl;
                m_listBaseType = (ListBaseType)list.BaseType;
                m_listTemplateType = (ListTemplateType)list.BaseTemplate;
                m_webTemplate = list.ParentWeb.WebTemplateId;

                m_objectType = DLExportObjectType.List;
            }

            /// <summary>
            /// A list-item destination counts as a Folder when the item is a folder and as a
            /// Document otherwise. Its URL joins the parent web URL and the item URL, and both
            /// template ints stay -1.
            /// </summary>
            public DestinationNode(SPSite site, SPListItem item)
            {
                m_siteFullUrl = site.Url;
                m_objectRelativeUrl = SPUrlUtility.CombineUrl(item.ParentList.ParentWebUrl, item.Url);
                m_listBaseType = (ListBaseType)item.ParentList.BaseType;
                m_listTemplateType = (ListTemplateType)item.ParentList.BaseTemplate;

                if (item.FileSystemObjectType == SPFileSystemObjectType.Folder)
                {
                    m_objectType = DLExportObjectType.Folder;
                }
                else
                {
                    m_objectType = DLExportObjectType.Document;
                }
            }
        }

        /// <summary>
        /// One catalog Content entry. The constructor validates the catalog type, maps it to an
        /// export kind and reads only the attributes that kind needs, so bad input surfaces as an
        /// exception while parsing.
        /// </summary>
        internal class SourceNode : RestoreNode
        {
            private Guid m_dbId;
            private Guid m_siteId;
            private Guid m_objectId;
            private CatalogItemType m_objCtlType;
            private List<string> m_versions = new List<string>();

            public SourceNode(XmlNode node)
            {
                // DBID, SiteID, SiteAbsoutedURL and Type are required child elements. A missing
                // one gives null from the indexer and the read fails. Text that is not a Guid
                // makes the Guid constructor throw a FormatException.
                m_dbId = new Guid(node["DBID"].InnerText);
                m_siteId = new Guid(node["SiteID"].InnerText);

                m_siteFullUrl = node["SiteAbsoutedURL"].InnerText;

                int type = Int32.Parse(node["Type"].InnerText);
                // The raw integer is checked with Enum.IsDefined before the cast, so a Type value
                // that is not a CatalogItemType member is rejected here rather than later.
                if(!Enum.IsDefined(typeof(CatalogItemType), type))
                {
                    throw new SPSO12InvalidParameterException("GranularRestoreOptions.SourceNode.Type", type.ToString());
                }

                m_objCtlType = (CatalogItemType)type;
                m_objectType = ToExportObjectType(m_objCtlType);
                

                // The XPath finds a Property element under any child element of the Content node,
                // and the first match in document order is used.
                XmlNode propertyNode = node.SelectSingleNode("*/Property");
                if (null == propertyNode)
                {
                    throw new DLException(string.Format("Not found property node in source node"));
                }

                m_objectRelativeUrl = propertyNode.Attributes["URLFullPath"].Value;
                // A file version takes its parent's id as its object id, so every version entry of
                // one file shares an id. SourceInOneSite.Add uses that shared id to merge the
                // entries into one node.
                if (CatalogItemType.FileVersion == m_objCtlType)
                {
                    XmlAttribute versionAttr = propertyNode.Attributes["Version"];
                    string version = versionAttr != null ? versionAttr.Value : null;
                    if (string.IsNullOrEmpty(version))
                    {
                        // An absent attribute and an empty one are both rejected, since either
                        // would add no usable version.
                        throw new DLException("Not found \"Version\" attribute for file version node");
                    }

                    m_versions.Add(version);
                    m_objectId = new Guid(node["ParentId"].InnerText);
                }
                else
                {
                    m_objectId = new Guid(node["ObjectId"].InnerText);
                }

                // Which attributes are required depends on the kind. A Site source takes the
                // default branch and keeps every template and list field at -1.
                switch (m_objectType)
                {
                    case DLExportObjectType.Folder:
                    case DLExportObjectType.ListItem:
                    case DLExportObjectType.Document:
                        // Enum.Parse accepts either a member name or its numeric text, and throws
                        // for anything else.
                        string baseType = propertyNode.Attributes["ListBasedType"].Value;
                        string listServerTemplate = propertyNode.Attributes["ListServerTemplate"].Value;
                        m_listBaseType = (ListBaseType)Enum.Parse(typeof(ListBaseType), baseType);
                        m_listTemplateType = (ListTemplateType)Enum.Parse(typeof(ListTemplateType), listServerTemplate);
                        break;

                    case DLExportObjectType.List:
                        // A list source stores the template of the web that held it, which is
                        // later compared with the destination web's own template.
                        string webTemplate = propertyNode.Attributes["WebTemplate"].Value;
                        m_webTemplate = Convert.ToInt32(webTemplate);
                        break;

                    case DLExportObjectType.Web:
                        // A web source stores its site's root web template, which is later
                        // compared with the destination site's root web template.
                        string rootWeb = propertyNode.Attributes["RootWebTemplate"].Value;
                        m_rootWebTemplate = Convert.ToInt32(rootWeb);
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Maps catalog types to export kinds. ListItem and FileVersion both become Document,
            /// so code that needs the difference, such as SourceInOneSite.Add, checks ObjectCtlType
            /// instead. Any other value throws.
            /// </summary>
            private static DLExportObjectType ToExportObjectType(CatalogItemType ctlType)
            {
                switch (ctlType)
                {
                    case CatalogItemType.Site: return DLExportObjectType.Site;
                    case CatalogItemType.Web: return DLExportObjectType.Web;
                    case CatalogItemType.List: return DLExportObjectType.List;
                    case CatalogItemType.Folder: return DLExportObjectType.Folder;
                    case CatalogItemType.ListItem:
                    case CatalogItemType.FileVersion:
                        return DLExportObjectType.Document;
                    default:
                        throw new SPSO12InvalidParameterException("GranularRestoreParam.SourceNode.ToExportObjectType", ctlType.ToString());
                }
            }

            public Guid DBId
            {
                get { return m_dbId; }
            }

            public Guid SiteId
            {
                get { return m_siteId; }
            }

            public Guid ObjectId
            {
                get { return m_objectId; }
            }

            public CatalogItemType ObjectCtlType
            {
                get { return m_objCtlType; }
            }

            /// <summary>
            /// Holds one entry for a file-version source and more once entries are merged. It is
            /// empty for every other kind.
            /// </summary>
            public List<string> Versions
            {
                get { return m_versions; }
            }

            /// <summary>
            /// Specify whether the the export will exclude 
            /// the descendants of the object being exported.
            /// Include the descendants is more suitable for GR.
            /// </summary>
            public DLIncludeDescendants IncludeDescendants
            {
                // Always All, whatever the XML says.
                get { return DLIncludeDescendants.All; }
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        internal class RestoreOptions
        {
            /// <summary>
            /// These are cast from integers without range checks. CheckParam later validates each
            /// one with Enum.IsDefined.
            /// </summary>
            private DLIncludeVersions m_includeVersions;
            private DLIncludeSecurity m_includeSecurity;
            private DLUpdateVersions m_updateVersions;
            private DLImportUserInfoDateTimeOption m_importUserInfoDatetime;

            /// <summary>
            /// All four child elements are required and must hold integer text, or Int32.Parse
            /// throws. An integer that is not a member of its enum still casts, and is only
            /// rejected by CheckParam.
            /// </summary>
            public RestoreOptions(XmlNode node)
            {
                m_includeVersions = (DLIncludeVersions)Int32.Parse(node["IncludeVersion"].InnerText);
                m_includeSecurity = (DLIncludeSecurity)Int32.Parse(node["IncludeSecurity"].InnerText);
                m_updateVersions = (DLUpdateVersions)Int32.Parse(node["UpdateVersion"].InnerText);
                m_importUserInfoDatetime = (DLImportUserInfoDateTimeOption)Int32.Parse(node["UserInfoDateTime"].InnerText);
            }

            public DLIncludeVersions IncludeVersions
            {
                get { return m_includeVersions; }
                set { m_includeVersions = value; }
            }

            public DLIncludeSecurity IncludeSecurity
            {
                get { return m_includeSecurity; }
                set { m_includeSecurity = value; }
            }

            public DLUpdateVersions UpdateVersions
            {
                get { return m_updateVersions; }
                set { m_updateVersions = value; }
            }

            public DLImportUserInfoDateTimeOption UserInfoDateTime
            {
                get { return m_importUserInfoDatetime; }
                set { m_importUserInfoDatetime = value; }
            }

            /// <summary>
            /// Checks each option in turn and reports the first undefined value together with its
            /// option name.
            /// </summary>
            public void CheckParam()
            {
                if (!Enum.IsDefined(typeof(DLIncludeVersions), m_includeVersions))
                {
                    throw new SPSO12InvalidParameterException("GranularRestoreParam.Options.IncludeVersion", m_includeVersions.ToString());
                }

                if (!Enum.IsDefined(typeof(DLIncludeSecurity), m_includeSecurity))
                {
                    throw new SPSO12InvalidParameterException("GranularRestoreParam.Options.IncludeSecurity", m_includeSecurity.ToString());
                }

                if (!Enum.IsDefined(typeof(DLUpdateVersions), m_updateVersions))
                {
                    throw new SPSO12InvalidParameterException("GranularRestoreParam.Options.UpdateVersion", m_updateVersions.ToString());
                }

                if (!Enum.IsDefined(typeof(DLImportUserInfoDateTimeOption), m_importUserInfoDatetime))
                {
                    throw new SPSO12InvalidParameterException("GranularRestoreParam.Options.UserInfoDateTime", m_importUserInfoDatetime.ToString());
                }
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        internal class RestoreSiteInfo
        {
            /// <summary>
            /// One child of RestoreSiteCollections. It maps a source site collection id to the URL
            /// and owner details of the destination site collection.
            /// </summary>
            private Guid m_sourceSiteId;
            private string m_destinationSiteFullUrl;
            private string m_ownerLogin;
            private string m_ownerEmail;

            /// <summary>
            /// All four attributes must be present, since a missing attribute makes the indexer
            /// return null before .Value is read.
            /// </summary>
            public RestoreSiteInfo(XmlNode node)
            {
                m_sourceSiteId = new Guid(node.Attributes["SourceSiteId"].Value);
                m_destinationSiteFullUrl = node.Attributes["DestSiteFullUrl"].Value;
                m_ownerEmail = node.Attributes["OwnerEmail"].Value;
                m_ownerLogin = node.Attributes["OwnerLogin"].Value;
            }

            public Guid SourceSiteId
            {
                get { return m_sourceSiteId; }
            }

            public string DestinationSiteFullUrl
            {
                get { return m_destinationSiteFullUrl; }
            }

            public string OwnerLogin
            {
                get { return m_ownerLogin; }
            }

            public string OwnerEmail
            {
                get { return m_ownerEmail; }
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        internal class SourceInOneSite : List<SourceNode>
        {
            /// <summary>
            /// These group-level properties read the first node, so they assume the group is not
            /// empty. All nodes share the site URL, but DBId and SiteId come from the first node
            /// only.
            /// </summary>
            public Guid DBId
            {
                get
                {
                    return this[0].DBId;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public Guid SiteId
            {
                get
                {
                    return this[0].SiteId;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public string SiteFullUrl
            {
                get
                {
                    return this[0].SiteFullUrl;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public bool IsRestoreSiteCollection
            {
                // True only for a group of exactly one node whose kind is Site, meaning the whole
                // site collection is the restore source.
                get
                {
                    return this.Count == 1 && this[0].ObjectType == DLExportObjectType.Site;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public bool HasNodeMixWithSite()
            {
                // Flags a Site node that shares its group with other nodes, while a lone Site node
                // passes. For example, a Site node and a List node from one site URL return true.
                foreach (SourceNode node in this)
                {
                    if (node.ObjectType == DLExportObjectType.Site && this.Count > 1)
                    {
                        return true;
                    }
                }

                return false;
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public new void Add(SourceNode node)
            {
                // This hides List<SourceNode>.Add, so merging happens only when the call goes
                // through a SourceInOneSite reference. A file version whose id matches a node
                // already in the group adds its versions to that node. For example, entries for
                // versions 1.0 and 2.0 of one file become one node holding both versions.
                if (CatalogItemType.FileVersion == node.ObjectCtlType)
                {
                    SourceNode dstNode = FindNode(node.ObjectId);
                    if (null == dstNode)
                    {
                        base.Add(node);
                        return;
                    }

                    // The incoming node is dropped after its versions are copied, so the group
                    // keeps the node that arrived first.
                    dstNode.Versions.AddRange(node.Versions);
                }
                else
                {
                    base.Add(node);
                }
            }

            /// <summary>
            /// A linear search on ObjectId across every node in the group, whatever its kind.
            /// </summary>
            private SourceNode FindNode(Guid id)
            {
                foreach (SourceNode node in this)
                {
                    if (node.ObjectId.Equals(id))
                    {
                        return node;
                    }
                }

                return null;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        internal class SourceInOneDB : List<SourceInOneSite>
        {
            /// <summary>
            /// Taken from the first site group, which assumes at least one group exists.
            /// LoadSourceNodes creates a SourceInOneDB only in order to add a node to it.
            /// </summary>
            public Guid DBId
            {
                get
                {
                    return this[0].DBId;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public void Add(SourceNode node)
            {
                // Sends the node to the group for its site URL, creating that group if needed, and
                // then applies SourceInOneSite's merging rules.
                SourceInOneSite source = FindSourceSite(node);
                source.Add(node);
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            public int TotalSourceNodeCount
            {
                // Counts nodes after merging, so the versions of one file count once. For example,
                // three version entries of one file plus one list give 2.
                get
                {
                    int count =0 ;
                    foreach(SourceInOneSite site in this)
                    {
                        count += site.Count;
                    }

                    return count;
                }
            }

            // --------------------------------------------------------------------------------------------------------------------------------
            private SourceInOneSite FindSourceSite(SourceNode node)
            {
                // Groups are matched by exact, case-sensitive comparison of the full site URL, so
                // two spellings of one URL form separate groups.
                foreach (SourceInOneSite site in this)
                {
                    if (site.SiteFullUrl.Equals(node.SiteFullUrl))
                    {
                        return site;
                    }
                }

                SourceInOneSite newSite = new SourceInOneSite();
                // The new group is empty until Add puts the node into it right after this returns.
                base.Add(newSite);
                return newSite;
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public RestoreSiteInfo FindDestSiteForSourceNode(Guid siteId)
        {
            // A linear search by source site id that returns null when nothing matches. It expects
            // m_restoreSites to exist, which is only true when not restoring to the original
            // location.
            foreach (RestoreSiteInfo site in m_restoreSites)
            {
                if (site.SourceSiteId.Equals(siteId))
                {
                    return site;
                }
            }

            return null;
        }

        //--------------------------------------------------------------------------------------
        private void LoadDocLevelOptions(XmlNode rootNode)
        {
            // SPDocLevelOptions and its TempSQLInstance child are required in every mode.
            // RestoreSiteCollections is read only when not restoring to the original location.
            XmlNode optionsNode = rootNode["SPDocLevelOptions"];
            if (null == optionsNode)
            {
                throw new DLException("Not found node \"SPDoclevelOptions\" in xml");
            }

            XmlNode tempSqlInstanceNode = optionsNode["TempSQLInstance"];
            if (null == tempSqlInstanceNode)
            {
                throw new DLException("Not found node \"TempSQLInstance\" in xml");
            }

            // Besides returning the connection details, LoadSqlConnInfo sets
            // m_sqlDataFileLocation.
            m_sqlConnInfo = LoadSqlConnInfo(tempSqlInstanceNode);

            m_options = new RestoreOptions(optionsNode);

            if (!m_isRestoreToOriginalLoc)
            {
                XmlNode restoSitesNode = optionsNode["RestoreSiteCollections"];
                m_restoreSites = new List<RestoreSiteInfo>();
                // Every child node of RestoreSiteCollections is parsed as a RestoreSiteInfo, so on
                // this path the element must exist and each of its children must carry the four
                // attributes.
                foreach (XmlNode restoreSiteNode in restoSitesNode.ChildNodes)
                {
                    RestoreSiteInfo restoSite = new RestoreSiteInfo(restoreSiteNode);
                    m_restoreSites.Add(restoSite);
                }
            }
        }

        /// <summary>
        /// Builds connection details from the TempSQLInstance attributes, where DataFileLocation,
        /// ServerName and Authentication must be present. UserName and Password are read only when
        /// Authentication converts to 0; any other number or an empty value leaves both null. The
        /// second SqlConnInfo argument is always null here.
        /// </summary>
        private SqlConnInfo LoadSqlConnInfo(XmlNode sqlNode)
        {
            m_sqlDataFileLocation = sqlNode.Attributes["DataFileLocation"].Value;
            if (!string.IsNullOrEmpty(m_sqlDataFileLocation))
            {
                // For example, "D:\SqlData" becomes "D:\SqlData\", so file names can be appended
                // directly. An empty value stays empty.
                m_sqlDataFileLocation += "\\";
            }

            string userName = null;
            string password = null;

            string dataSource = sqlNode.Attributes["ServerName"].Value;
            string authType = sqlNode.Attributes["Authentication"].Value;
            if (!string.IsNullOrEmpty(authType))
            {
                int type = Convert.ToInt32(authType);
                if (type == 0)
                {
                    userName = sqlNode.Attributes["UserName"].Value;
                    password = sqlNode.Attributes["Password"].Value;
                }
            }

            return new SqlConnInfo(dataSource, null, userName, password);
        }
        //------------------------------------------------------------------------------------------
        private void LoadSourceNodes(XmlNode rootNode)
        {
            // Builds the database, site and node grouping from the catalog, then sorts the merged
            // version lists.
            XmlNode sourceRoot = rootNode["SPDocLevelCatalogData"];
            if (null == sourceRoot)
            {
                throw new DLException("Not found node \"SPDocLevelCatalogData\" in xml");
            }

            m_IdToDBSource = new ListDictionary();
            foreach (XmlNode sourceNode in sourceRoot.ChildNodes)
            {
                // Only Content elements are parsed; whitespace, comments and other elements under
                // SPDocLevelCatalogData are skipped.
                if (XmlNodeType.Element == sourceNode.NodeType && sourceNode.LocalName.Equals("Content"))
                {
                    SourceNode node = new SourceNode(sourceNode);

                    // ListDictionary compares keys with Equals, so a boxed Guid with the same
                    // value finds the existing entry.
                    if (m_IdToDBSource.Contains(node.DBId))
                    {
                        (m_IdToDBSource[node.DBId] as SourceInOneDB).Add(node);
                    }
                    else
                    {
                        SourceInOneDB dbSource = new SourceInOneDB();
                        dbSource.Add(node);

                        m_IdToDBSource.Add(node.DBId, dbSource);
                    }
                }
            }

            // Sorting runs after all entries are loaded, so the order of entries in the XML does
            // not matter. It uses default string ordering rather than numeric ordering, so "10.0"
            // sorts before "9.0".
            foreach (DictionaryEntry entry in m_IdToDBSource)
            {
                SourceInOneDB sourceInOneDB = entry.Value as SourceInOneDB;
                foreach (SourceInOneSite sourceInOneSite in sourceInOneDB)
                {
                    foreach (SourceNode node in sourceInOneSite)
                    {
                        if (node.Versions.Count > 1)
                        {
                            node.Versions.Sort();
                        }
                    }
                }
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        private void CheckRestoreToAltLocation(Guid curDBId)
        {
            // The dictionary serves as a set of source kinds across all databases; only its keys
            // are used.
            Dictionary<DLExportObjectType, String> objTypes = new Dictionary<DLExportObjectType, String>();
            foreach (DictionaryEntry entry in m_IdToDBSource)
            {
                SourceInOneDB sourcdInOneDB = entry.Value as SourceInOneDB;
                foreach (SourceInOneSite sourceInOneSite in sourcdInOneDB)
                {
                    foreach (SourceNode srcNode in sourceInOneSite)
                    {
                        DLExportObjectType objType = srcNode.ObjectType;
                        // Folders count as documents here, so a mix of folders and documents
                        // passes, while any other mix of kinds is rejected after the loops.
                        if (objType == DLExportObjectType.Folder)
                        {
                            objType = DLExportObjectType.Document;
                        }

                        if (!objTypes.ContainsKey(objType))
                        {
                            objTypes.Add(objType, null);
                        }
                    }

                    // A whole-site-collection group needs its own RestoreSiteCollections entry and
                    // does not use DestNode. Every other group needs DestNode.
                    if (sourceInOneSite.IsRestoreSiteCollection)
                    {
                        RestoreSiteInfo restoreSite = FindDestSiteForSourceNode(sourceInOneSite.SiteId);
                        if (null == restoreSite)
                        {
                            throw new SPSO12Exception(SPSO12MessageId.E15023005_DOC_LEVEL_SOURCE_NODE_MISMATCHED_TO_DESTINATION, SPSO12LocalizedMessageCatalog.C15023005_DOC_LEVEL_SOURCE_NODE_MISMATCHED_TO_DESTINATION);
                        }

                        if (sourceInOneSite.DBId.Equals(curDBId) &&          // [Specila Case] Prohibit to restore metadata while the content db and destination content db is same. In this case, SharePoint will use the content db ID as site ID.
                            SPSUtil.IsSiteExist(restoreSite.DestinationSiteFullUrl))
                        {
                            throw new SPSO12Exception(SPSO12MessageId.E15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB, SPSO12LocalizedMessageCatalog.C15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB, restoreSite.DestinationSiteFullUrl);
                        }
                    }
                    else
                    {
                        if (null == DestNode)
                        {
                            throw new SPSO12InvalidParameterException("CheckRestoreToAltLocation", "DestinationNode");
                        }
                    }

                    // This rejects a Site node grouped with other nodes from the same site URL,
                    // which IsRestoreSiteCollection treats as an ordinary group.
                    if (sourceInOneSite.HasNodeMixWithSite())
                    {
                        throw new SPSO12Exception(SPSO12MessageId.E15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE, SPSO12LocalizedMessageCatalog.C15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE);
                    }
                }
            }

            // For example, one List source and one Document source give two kinds and fail, while
            // a Folder plus a Document give only Document and pass.
            if (objTypes.Count > 1)
            {
                throw new SPSO12Exception(SPSO12MessageId.E15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE, SPSO12LocalizedMessageCatalog.C15023003_DOC_LEVEL_SOURCE_SITE_COLLECTION_MIX_WITH_OTHER_SOURCE_NODE);
            }
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public SPSO12MessageList CheckSrcAndDstDetailTypeCompatibility()
        {
            // Collects warnings only for differing web or root web templates. A wrong destination
            // kind or a differing list template throws instead. DestNode must be set, because
            // every source in a non-site-collection group is compared with it.
            SPSO12MessageList warnMsgList = new SPSO12MessageList();

            // Site collection type objects will be created automiatically
            // so no need consider the type compability for site collection
            if (m_isRestoreToOriginalLoc)
            {
                return warnMsgList;
            }

            foreach (DictionaryEntry entry in m_IdToDBSource)
            {
                SourceInOneDB dbSource = entry.Value as SourceInOneDB;
                foreach (SourceInOneSite siteSource in dbSource)
                {
                    // Reaching a site-collection group returns at once, so later groups are not
                    // checked and only the warnings gathered so far are returned.
                    if (siteSource.IsRestoreSiteCollection)
                    {
                        return warnMsgList;
                    }

                    foreach (SourceNode srcNode in siteSource)
                    {
                        SPSO12Message warnMsg = CheckTypeCompatibility(srcNode, DestNode);
                        if (null != warnMsg)
                        {
                            warnMsgList.AddMessage(warnMsg);
                        }
                    }
                }
            }

            return warnMsgList;
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        private SPSO12Message CheckTypeCompatibility(SourceNode srcNode, DestinationNode destNode)
        {
            // Item-level sources need a Folder or List destination; lists and webs need a Web
            // destination. Differing list templates throw with the W15023044 id, while differing
            // web or root web templates come back as warning messages. Site sources and any other
            // kind return null.
            switch (srcNode.ObjectType)
            {
                case DLExportObjectType.Folder:
                case DLExportObjectType.ListItem:
                case DLExportObjectType.Document:
                    if (destNode.ObjectType != DLExportObjectType.Folder &&
                        destNode.ObjectType != DLExportObjectType.List)
                    {
                        throw new SPSO12Exception(SPSO12MessageId.E15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED, SPSO12LocalizedMessageCatalog.C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED);
                    }

                    // -1 means a list type was never filled, for example for a Folder destination
                    // built from a list item whose list values are set, versus a source whose XML
                    // lacked them.
                    if (!srcNode.IsListTypeValid() || !destNode.IsListTypeValid())
                    {
                        throw new SPSO12InvalidParameterException("CheckTypeCompatibility", "ListType");
                    }

                    if (srcNode.ListTemplateType != destNode.ListTemplateType)
                    {
                        // Agreed with UI team use 2 dialog box to prompt the user
                        throw new SPSO12Exception(SPSO12MessageId.W15023044_DOC_LEVEL_LIST_TEMPLATE_TYPE_WARNING, SPSO12LocalizedMessageCatalog.C15023044_DOC_LEVEL_LIST_TEMPLATE_TYPE_WARNING, srcNode.ObjectRelativeUrl);
                    }
                    
                    break;

                case DLExportObjectType.List:
                    if (destNode.ObjectType != DLExportObjectType.Web)
                    {
                        throw new SPSO12Exception(SPSO12MessageId.E15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED, SPSO12LocalizedMessageCatalog.C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED);
                    }

                    // -1 means the template was not recorded. With recorded values, for example
                    // source 1 against destination 2, the warning below is returned.
                    if (-1 == srcNode.WebTemplate ||
                        -1 == destNode.WebTemplate)
                    {
                        throw new SPSO12InvalidParameterException("CheckTypeCompatibility", "WebTemplate");
                    }

                    if (srcNode.WebTemplate != destNode.WebTemplate)
                    {
                        return new SPSO12Message(SPSO12MessageId.W15023045_DOC_LEVEL_WEB_TEMPLATE_TYPE_WARNING, SPSO12MessageSeverity.Warning, SPSO12LocalizedMessageCatalog.C15023045_DOC_LEVEL_WEB_TEMPLATE_TYPE_WARNING, srcNode.ObjectRelativeUrl);
                    }

                    break;

                case DLExportObjectType.Web:
                    if (destNode.ObjectType != DLExportObjectType.Web)
                    {
                        throw new SPSO12Exception(SPSO12MessageId.E15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED, SPSO12LocalizedMessageCatalog.C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED);
                    }

                    // The same -1 rule applies to root web templates. Recorded but unequal values
                    // produce the root web warning rather than an exception.
                    if (-1 == srcNode.RootWebTemplate ||
                        -1 == destNode.RootWebTemplate)
                    {
                        throw new SPSO12InvalidParameterException("CheckTypeCompatibility", "RootWebTemplate");
                    }

                    if (srcNode.RootWebTemplate != destNode.RootWebTemplate)
                    {
                        return new SPSO12Message(SPSO12MessageId.W15023046_DOC_LEVEL_ROOT_WEB_TEMPLATE_TYPE_WARNING, SPSO12MessageSeverity.Warning, SPSO12LocalizedMessageCatalog.C15023046_DOC_LEVEL_ROOT_WEB_TEMPLATE_TYPE_WARNING, srcNode.ObjectRelativeUrl);
                    }

                    break;

                default:
                    break;
            }

            return null;
        }

        // --------------------------------------------------------------------------------------------------------------------------------
        public void CheckSqlInstance()
        {
            // Opens a session only to prove the instance can be reached, and disposes it in
            // finally. Any exception while constructing it is replaced by a connection error that
            // names the server.
            SqlSession sqlSession = null;
            try
            {
                sqlSession = new SqlSession(m_sqlConnInfo);
            }
            catch (Exception)
            {
                string servername = m_sqlConnInfo.DataSource;
                throw new SPSO12Exception(SPSO12MessageId.E15023006_DOC_LEVEL_CANNOT_CONNECT_SQL, SPSO12LocalizedMessageCatalog.C15023006_DOC_LEVEL_CANNOT_CONNECT_SQL, servername);
            }
            finally
            {
                if (null != sqlSession)
                {
                    sqlSession.Dispose();
                }
            }
        }

        // ----------------------------------------------------------------------------------
        private void CheckRestoreToOriginalLocation(Guid curDbID)
        {
            // Only the current database's sources are checked, and curDbID is expected to be one
            // of the loaded keys.
            SourceInOneDB dbSource = m_IdToDBSource[curDbID] as SourceInOneDB;

            foreach (SourceInOneSite srcInOneSite in dbSource)
            {
                // Each source site must still exist, and each node's parent URL must exist in it,
                // so every object goes back under an existing parent.
                if (!SPSUtil.IsSiteExist(srcInOneSite.SiteFullUrl))
                {
                    throw new SPSO12Exception(SPSO12MessageId.E15023017_DOC_LEVEL_SITE_IS_DELETED, SPSO12LocalizedMessageCatalog.C15023017_DOC_LEVEL_SITE_IS_DELETED, srcInOneSite.SiteFullUrl);
                }

                // The SPSite is disposed once all nodes of that site have been checked.
                using (SPSite site = new SPSite(srcInOneSite.SiteFullUrl))
                {
                    foreach (SourceNode srcNode in srcInOneSite)
                    {
                        if (!SPSUtil.IsParentUrlExists(site, srcNode.ObjectRelativeUrl))
                        {
                            throw new SPSO12Exception(SPSO12MessageId.E15023018_DOC_LEVEL_PARENT_URL_NOT_EXIST, SPSO12LocalizedMessageCatalog.C15023018_DOC_LEVEL_PARENT_URL_NOT_EXIST, srcNode.ObjectRelativeUrl);
                        }
                    }
                }
            }
        }
    }
}
