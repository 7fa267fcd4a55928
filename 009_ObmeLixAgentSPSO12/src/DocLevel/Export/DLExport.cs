/*
 * Exports a chosen set of site objects from a content database into a folder of XML files. Run
 * fixes the order: BeginExport empties the output folder, opens one SQL session and creates the
 * #ExportObjects temp table; CalculateObjectsToExport fills that table through stored procedures
 * and repeats dependency and child passes while new link rows keep appearing; SerializeObjects
 * walks the ordered rows into one or more manifest files; SerializeSettings then writes the
 * settings, user/group, root-object, lookup-list, system and requirements files. Every step shares
 * the session, the temp table and the ExportContext built in BeginExport, so none can run before
 * it, and EndExport drops the table and closes the session even when a step throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.IO;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// One instance performs one export: apart from m_settings, every field is filled by
    /// BeginExport, so the private methods depend on Run having called it first.
    /// </summary>
    public class DLExport
    {
        /// <summary>
        /// Every SQL command in this class is created from this session; #ExportObjects and
        /// #LookupItems are SQL Server local temp tables, visible only to the connection that
        /// created them, so all of them rely on this one session.
        /// </summary>
        private ExportSqlSession m_exportSqlSession;
        /// <summary>
        /// Set to true only after the CREATE TABLE statement succeeds; EndExport reads it to decide
        /// whether there is a table to drop.
        /// </summary>
        private bool m_exportTableCreated;
        private DLExportSettings m_settings;
        private ExportDataFileManager m_dataFileManager;
        private ExportDataCache m_dataCache;
        private DLRSite m_site;
        private ExportContext m_exportContext;
	
		private SqlCommand m_lookupListUrlCommand;
		/// <summary>
		/// Built lazily by PrepareCommandToAddExportObject and reused for every row added, with
		/// only the parameter values changed per call.
		/// </summary>
		private SqlCommand m_addExportObjectCommand;
        /// <summary>
        /// Progress callback set through OnProgressUpdate; when it is null ReportProgress does
        /// nothing.
        /// </summary>
        private EventHandler<ExportEventArg> m_exportEvents;

        /// <summary>
        /// Only stores the settings; nothing is checked, created or opened until Run.
        /// </summary>
        public DLExport(DLExportSettings settings)
        {
            m_settings = settings;
        }

        #region "Calculate the objects that need to be exported"
        /// <summary>
        /// Builds the proc_DeplAddExportObject call once and caches it, so later callers get the
        /// same command and only set values. It needs m_exportSqlSession, so it can only be called
        /// after BeginExport.
        /// </summary>
        private SqlCommand PrepareCommandToAddExportObject()
        {
            if (m_addExportObjectCommand != null)
            {
                return m_addExportObjectCommand;
            }

            SqlCommand command = m_exportSqlSession.CreateSqlCommand("proc_DeplAddExportObject");

            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.Add(new SqlParameter("@SiteId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters.Add(new SqlParameter("@Id", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters.Add(new SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 260));
            command.Parameters.Add(new SqlParameter("@Type", System.Data.SqlDbType.TinyInt));
            command.Parameters.Add(new SqlParameter("@IncludeDescendants", System.Data.SqlDbType.TinyInt));
            command.Parameters.Add(new SqlParameter("@ReturnValue", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlParameter("@IsMajorFileOnly", System.Data.SqlDbType.TinyInt));
            command.Parameters.Add(new SqlParameter("@IsLink", System.Data.SqlDbType.TinyInt));
            command.Parameters.Add(new SqlParameter("@IsSelected", System.Data.SqlDbType.TinyInt));
            // The procedure's RETURN status lands here; AddExportObjectToTempTable treats any
            // value other than 0 as "object not found".
            command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

            m_addExportObjectCommand = command;
            return m_addExportObjectCommand;
        }

        /// <summary>
        /// Adds one object to #ExportObjects through the cached command. An empty Guid and a null
        /// or empty url are sent as SQL NULL, so the procedure receives whichever key the caller
        /// actually has. A nonzero return status raises DLException naming both keys, which stops
        /// the whole export.
        /// </summary>
        private void AddExportObjectToTempTable(SqlCommand command, Guid siteId, Guid objectId, string url, int objectType, int includeDescendants, bool isLink, bool isSelected)
        {
            command.Parameters["@SiteId"].Value = siteId;

            if (objectId.Equals(Guid.Empty))
            {
                command.Parameters["@Id"].Value = DBNull.Value;
            }
            else
            {
                command.Parameters["@Id"].Value = objectId;
            }

            if (string.IsNullOrEmpty(url))
            {
                command.Parameters["@Url"].Value = DBNull.Value;
            }
            else
            {
                command.Parameters["@Url"].Value = url;
            }

            command.Parameters["@Type"].Value = objectType;
            command.Parameters["@IncludeDescendants"].Value = includeDescendants;
            // Taken from the settings, not from a parameter: true only when IncludeVersions is
            // LastMajor. Every other procedure call in this class derives @IsMajorFileOnly the
            // same way.
            command.Parameters["@IsMajorFileOnly"].Value = m_settings.IncludeVersions == DLIncludeVersions.LastMajor;
            command.Parameters["@IsLink"].Value = isLink;
            command.Parameters["@IsSelected"].Value = isSelected;

            command.ExecuteNonQuery();

            // The return value is only populated once ExecuteNonQuery has completed, so it is read
            // afterwards.
            int returnValue = (int)(command.Parameters["@ReturnValue"].Value);

            if (returnValue != 0)
            {
                string message = string.Format("Not found object for export: Id: {0}, url: {1}", objectId, url);
                throw new DLException(message);
            }
        }
        /// <summary>
        /// Runs proc_DeplAddExportObjectLinks and returns the integer in the first column of its
        /// first row, or 0 when no row comes back. CalculateObjectsToExport keeps looping while
        /// this count is above 0.
        /// </summary>
        private int AddExportObjectLinks()
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand("exec proc_DeplAddExportObjectLinks @SiteId, @IsMajorFileOnly");
            command.Parameters.AddWithValue("@SiteId", m_settings.SiteId);
            bool isMajorFileOnly = (m_settings.IncludeVersions == DLIncludeVersions.LastMajor);
            command.Parameters.AddWithValue("@IsMajorFileOnly", isMajorFileOnly);

            int addedCount = 0;
            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    addedCount = reader.GetInt32(0);
                }
            }
            return addedCount;
        }

        /// <summary>
        /// Reads the #ExportObjects rows with Type 8 and ParseContentType 1 whose IsLink matches
        /// linksOnly. A NULL list id or web id becomes Guid.Empty and a NULL web url stays null;
        /// rows without a parent web id are skipped. ContentTypeId is read with no null check, so
        /// each matching row is expected to carry one.
        /// </summary>
        private List<ExportObject> GetDependContentTypeObject(bool linksOnly)
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand(
                "select ContentTypeListId, ParentWebId, ContentTypeId, ParentWebUrl from #ExportObjects" +
                " where Type=8 and ParseContentType=1 and IsLink=@isLink");
            command.Parameters.AddWithValue("@isLink", linksOnly);
            List<ExportObject> dependContentTypeObjects = new List<ExportObject>();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Guid listId = reader.IsDBNull(0) ? Guid.Empty : reader.GetGuid(0);
                    Guid parentWebId = reader.IsDBNull(1) ? Guid.Empty : reader.GetGuid(1);
                    byte[] contentTypeId = (byte[])reader[2];
                    string parentWebUrl = reader.IsDBNull(3) ? null : reader.GetString(3);

                    if (parentWebId != Guid.Empty)
                    {
                        ExportObject obj = new ExportObject();
                        obj.ContentTypeListId = listId;
                        obj.ParentWebId = parentWebId;
                        obj.ContentTypeId = new DLContentTypeId(contentTypeId);
                        obj.ParentWebUrl = parentWebUrl;
                        dependContentTypeObjects.Add(obj);
                    }
                }
            }
            return dependContentTypeObjects;
        }

        /// <summary>
        /// For each content-type row, finds the document that holds the content type's folder and
        /// adds it to #ExportObjects as a DocLibFile with PreOrder descendants. A list content type
        /// takes its url from the list url plus the content type's FolderPath; a site content type
        /// takes it from the parent web url (or "/") plus "/_cts/" and a folder path found by
        /// walking up the content type id chain.
        /// </summary>
        private void CalculateContentDependency(bool linksOnly)
        {
            List<ExportObject> dependContentTypeObjects = GetDependContentTypeObject(linksOnly);

            foreach (ExportObject obj in dependContentTypeObjects)
            {
                string folderPath = string.Empty;
                string url;
                if (Guid.Empty != obj.ContentTypeListId)
                {
                    // The context is pointed at the object's web before the list is looked up and
                    // the content type is built from it.
                    m_exportContext.SetCurrentWeb(obj);
                    DLRList list = m_exportContext.GetList(new ListKey(obj.ParentWebId, obj.ContentTypeListId));
                    DLContentType contentType = new DLContentType(obj.ContentTypeId, list, m_exportContext.TemplateManager);
                    folderPath = contentType.FolderPath;
                    url = UrlUtil.ContactToUrl(list.Url, folderPath);
                }
                else
                {
                    DLContentTypeId contentTypeId = obj.ContentTypeId;
                    // Example: if GetContentType leaves folderPath empty for a content type, its
                    // Parent id is tried next, and so on upward. Reaching RootContentTypeId ends
                    // the loop even when the path is still empty, which leaves the url ending in
                    // "/_cts/".
                    while (folderPath.Length == 0)
                    {
                        string parentDirName = null;
                        m_exportSqlSession.GetContentType(m_site.ID, 1, contentTypeId.ToByteArray(), ref folderPath, ref parentDirName);
                        if (contentTypeId == DLContentTypeId.RootContentTypeId)
                        {
                            break;
                        }
                        contentTypeId = contentTypeId.Parent;
                    }

                    url = obj.ParentWebUrl ?? "/";
                    url = url + "/_cts/" + folderPath;
                }

                while (url.StartsWith("/")) url = url.Remove(0, 1);
                string dirName;
                string leafName;
                Util.GetDirAndLeafName(url, out dirName, out leafName);
                DocRecord xmlTemplateDoc = m_exportSqlSession.GetCurVersionDoc(m_settings.SiteId, dirName, leafName);
                // Fallback when no document matches: the suffix is "(" + the content type id's
                // hash code + ")". If the leaf already contains it, the text from its last
                // occurrence on is removed; otherwise it is appended. With leaf "Doc" and hash
                // 12345, "Doc(12345)" is tried next.
                if (xmlTemplateDoc == null)
                {
                    string appendStr = string.Format("({0})", obj.ContentTypeId.GetHashCode());
                    int index = leafName.LastIndexOf(appendStr);
                    if (-1 != index)
                    {
                        leafName = leafName.Remove(index);
                    }
                    else
                    {
                        leafName += appendStr;
                    }

                    xmlTemplateDoc = m_exportSqlSession.GetCurVersionDoc(m_settings.SiteId, dirName, leafName);

                    if (xmlTemplateDoc == null)
                    {
                        // Before creating the folder, any suffix added above is removed again, so
                        // the new directory gets the plain leaf name.
                        index = leafName.LastIndexOf(appendStr);
                        if (-1 != index)
                        {
                            leafName = leafName.Remove(index);
                        }

                        // Only when CreateDir reports success is the document looked up a third
                        // time.
                        if (CreateDir(dirName, leafName))
                        {
                            xmlTemplateDoc = m_exportSqlSession.GetCurVersionDoc(m_settings.SiteId, dirName, leafName);
                        }
                    }
                }

                SqlCommand command = PrepareCommandToAddExportObject();
                // The row is added with IsLink equal to linksOnly and IsSelected false, so it is
                // recorded as a dependency found by this pass rather than as an object the user
                // chose.
                AddExportObjectToTempTable(command, m_settings.SiteId, xmlTemplateDoc.Id, url,
                    (int)SPObjectType.DocLibFile, (int)DLIncludeDescendants.PreOrder, linksOnly, false);
            }
        }

        /// <summary>
        /// Creates folder dirName inside parentDirName. The parent folder's own document record is
        /// found by splitting parentDirName into its directory and leaf, and its site id, web id,
        /// level and owner user id are reused for the new folder. A user id of -1 throws; the
        /// return value is true only when the session's CreateDir returns 0.
        /// </summary>
        private bool CreateDir(string parentDirName, string dirName)
        {
            string dirName2 = null;
            string leafName2 = null;
            UrlUtil.GetDirAndLeafName(parentDirName, out dirName2, out leafName2);
            DocRecord record = m_exportSqlSession.GetCurVersionDoc(m_settings.SiteId, dirName2, leafName2);
            int userId = m_exportSqlSession.GetDocUserId(record.SiteId, dirName2, leafName2);

            if (-1 == userId)
            {
                throw new Exception("Not found user id");
            }

            bool updated = false;
            int result = m_exportSqlSession.CreateDir(record.SiteId, record.WebId, parentDirName, dirName, record.Level, false, 0, 0, userId, Guid.Empty, Guid.Empty, -1, Guid.Empty, ref updated);
            return (0 == result);
        }

        /// <summary>
        /// Runs the dependency procedure for the given pass, then resolves content-type folders.
        /// The procedure runs first so that any rows it adds are seen by
        /// CalculateContentDependency's scan of #ExportObjects.
        /// </summary>
        private void CalculateObjectDependencies(bool linksOnly)
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand("exec proc_DeplAddExportObjectDependencies @SiteId, @IsMajorFileOnly, @LinksOnly");
            command.Parameters.AddWithValue("@SiteId", m_settings.SiteId);
            bool isMajorFileOnly = (m_settings.IncludeVersions == DLIncludeVersions.LastMajor);
            command.Parameters.AddWithValue("@IsMajorFileOnly", isMajorFileOnly);

            command.Parameters.AddWithValue("@LinksOnly", linksOnly);

            command.ExecuteNonQuery();

            CalculateContentDependency(linksOnly);
        }

        private void CalculateChildrenToExport(bool linksOnly)
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand("exec proc_DeplCalculateChildrenToExport @SiteId, @IsMajorFileOnly, @LinksOnly, @IncludeUserInfo");
            command.Parameters.AddWithValue("@SiteId", m_settings.SiteId);
            bool isMajorFileOnly = (m_settings.IncludeVersions == DLIncludeVersions.LastMajor);
            command.Parameters.AddWithValue("@IsMajorFileOnly", isMajorFileOnly);

            command.Parameters.AddWithValue("@LinksOnly", linksOnly);

            bool includeUserInfo = (m_settings.IncludeSecurity == DLIncludeSecurity.All);
            command.Parameters.AddWithValue("@IncludeUserInfo", includeUserInfo);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Lets the procedure order the finished #ExportObjects rows. CommandTimeout 0 means no
        /// client timeout, since the ordering can run long on large sites.
        /// </summary>
        private void OrderExportObjects()
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand("proc_DeplOrderExportObjects");

            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@TestRun", false);
            command.Parameters.Add(new SqlParameter("@ObjectCount", System.Data.SqlDbType.Int));
            command.Parameters["@ObjectCount"].Direction = ParameterDirection.Output;
            command.CommandTimeout = 0;

            command.ExecuteNonQuery();

            int count = (int)(command.Parameters["@ObjectCount"].Value);
        }

        /// <summary>
        /// Fills #ExportObjects. The site row goes in first, then either the root web (whole-site
        /// export, using only the first settings object's IncludeDescendants) or every requested
        /// object, marked as selected. One dependency and child pass runs with linksOnly false;
        /// unless dependencies are excluded, link passes repeat until no link rows are added.
        /// Example: link counts 3, 1, 0 give two extra passes. The rows are ordered last.
        /// </summary>
        private void CalculateObjectsToExport()
        {
            ReportProgress(new ExportEventArg(0, ExportStatus.CaculateObjects));

            SqlCommand command = m_exportSqlSession.CreateSqlCommand("exec proc_DeplAddSite @SiteId");
            command.Parameters.AddWithValue("@SiteId", m_settings.SiteId);
            command.ExecuteNonQuery();

            if (m_settings.ExportEntireSite)
            {
                DLExportObject site = m_settings.ExportObjects[0];

                command = PrepareCommandToAddExportObject();
                // Whole-site export keys the row on m_site.ID and its root web id rather than on
                // the settings object's own Id and Url, and marks it as not selected.
                AddExportObjectToTempTable(command, m_site.ID, m_site.RootWebId, null, (int)SPObjectType.SPWeb, (int)site.IncludeDescendants, false, false);
            }
            else
            {
                foreach (DLExportObject obj in m_settings.ExportObjects)
                {
                    command = PrepareCommandToAddExportObject();
                    AddExportObjectToTempTable(command, m_settings.SiteId, obj.Id, obj.Url, (int)obj.Type, (int)obj.IncludeDescendants, false, true);
                }
            }

            CalculateObjectDependencies(false);

            CalculateChildrenToExport(false);

            if (!m_settings.ExcludeDependency)
            {
                int addedCount = AddExportObjectLinks();
                while (addedCount > 0)
                {
                    CalculateObjectDependencies(true);

                    CalculateChildrenToExport(true);

                    addedCount = AddExportObjectLinks();
                }
            }

            OrderExportObjects();
        }
        #endregion

        /// <summary>
        /// Closes the SPObjects root element opened by BeginManifestFile and closes the file. A
        /// null writer is ignored, so the first BeginManifestFile call can pass null.
        /// </summary>
        private static void EndManifestFile(XmlTextWriter writer)
        {
            if (writer != null)
            {
                writer.WriteEndElement();

                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Ends the previous manifest, opens the next file from the data file manager, starts an
        /// SPObjects root in the manifest namespace and points both the context and the formatter
        /// at the new writer, so later Serialize calls write there. The caller must replace its own
        /// reference with the returned writer.
        /// </summary>
        private XmlTextWriter BeginManifestFile(XmlTextWriter xtw, ExportContext context, XmlFormatter formatter)
        {
            EndManifestFile(xtw);
            FileInfo file = m_dataFileManager.GetNextManifestFile();
            file.Create().Close();
            XmlTextWriter writer = new XmlTextWriter(file.Create(), System.Text.UTF8Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 4;
            writer.WriteStartDocument();
            writer.WriteStartElement("SPObjects", "urn:deployment-manifest-schema");

            context.Xtw = writer;
            formatter.Xtw = writer;
            return writer;
        }

        /// <summary>
        /// Streams the ordered export objects through XmlFormatter into manifest files. A list item
        /// is skipped when its parent id, web id and url (case-insensitive) match the previous list
        /// item's. After each object, a new manifest is started once the current one passes the
        /// size limit. Features are handled next for site or root-web exports, and the context's
        /// ProcessLast objects are written at the end.
        /// </summary>
        private void SerializeObjects()
        {
            XmlTextWriter writer = null;
            try
            {
                XmlFormatter formatter = new XmlFormatter(m_exportContext);
                ExportObjectManager manager = new ExportObjectManager(m_exportContext);
                ExportObjectManager.ExportObjectEnumerator enumerator = manager.GetEnumerator();

                int total = 0;
                ReportProgress(new ExportEventArg(total, ExportStatus.SerializeObjects));

                writer = BeginManifestFile(writer, m_exportContext, formatter);


                ExportObject last = null;
                while (enumerator.MoveNext())
                {
                    ExportObject obj = enumerator.Current;

                    if (obj.Type == typeof(DLRListItem))
                    {
                        // Only the immediately preceding list item is compared, so a duplicate is
                        // dropped only when it comes right after its twin in the enumeration
                        // order.
                        if (last != null && obj.ParentId == last.ParentId && obj.ParentWebId == last.ParentWebId && 
                            obj.Url.Equals(last.Url, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }
                        last = obj;
                    }

                    formatter.Serialize(obj);

                    // Length >> 20 converts bytes to whole megabytes, truncated: with a limit of
                    // 5, a 5.9 MB file gives 5, which is not above 5, so the roll-over happens at
                    // 6 MB. The check runs after the object is written, so a file can pass the
                    // limit by one object. A limit of 0 turns splitting off.
                    if (m_settings.MaxManifestFileSizeInMB != 0 && (writer.BaseStream.Length >> 20) > m_settings.MaxManifestFileSizeInMB)
                    {
                        writer = BeginManifestFile(writer, m_exportContext, formatter);
                    }

                    total++;
                    // Progress is reported for 0 at the start and then after every 20th object,
                    // e.g. 20, 40, 60.
                    if ((total % 20) == 0)
                    {
                        ReportProgress(new ExportEventArg(total, ExportStatus.SerializeObjects));
                    }
                }

                // Features are handled only when the whole site or its root web is being exported.
                if (m_settings.ExportEntireSite || m_settings.ExportRootWeb)
                {
                    m_exportContext.HandleFeatures(m_settings.SiteId, Guid.Empty);
                }

                // ProcessLast objects continue the same count, progress reports and size-based
                // roll-over as the main loop.
                foreach (ExportObject obj in m_exportContext.ProcessLast)
                {
                    formatter.Serialize(obj);

                    if (m_settings.MaxManifestFileSizeInMB != 0 && (writer.BaseStream.Length >> 20) > m_settings.MaxManifestFileSizeInMB)
                    {
                        writer = BeginManifestFile(writer, m_exportContext, formatter);
                    }

                    total++;
                    if ((total % 20) == 0)
                    {
                        ReportProgress(new ExportEventArg(total, ExportStatus.SerializeObjects));
                    }
                }
            }
            finally
            {
                // The current writer is flushed and closed whether serialization finished or
                // threw.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        #region Export entry
        /// <summary>
        /// Checks that at least one export object is configured, rebuilds the output folder, opens
        /// the SQL session, builds the site, data cache and export context, and creates
        /// #ExportObjects. m_exportTableCreated is set only after the table exists, so a failure
        /// anywhere earlier leaves EndExport with nothing to drop.
        /// </summary>
        private void BeginExport()
        {
            ReportProgress(new ExportEventArg(0, ExportStatus.Started));

            if (m_settings.ExportObjects == null || m_settings.ExportObjects.Count == 0)
            {
                throw new DLException("There is no objects to be exported in settings");
            }

            // The existing folder is deleted recursively, so anything already inside FileLocation
            // is lost before the new export begins.
            if (Directory.Exists(m_settings.FileLocation))
            {
                Directory.Delete(m_settings.FileLocation, true);
            }

            Directory.CreateDirectory(m_settings.FileLocation);

            m_dataFileManager = new ExportDataFileManager(m_settings);

            m_exportSqlSession = new ExportSqlSession(m_settings.SqlConnInfo);

            m_site = new DLRSite(m_settings.SiteId, m_exportSqlSession);

			m_dataCache = new ExportDataCache(m_exportSqlSession, m_site);

            m_exportContext = new ExportContext(m_dataCache, m_settings, m_dataFileManager, null);

            // The table is created through the session's command, so it lives on that session's
            // connection and every later procedure can read and write it. The two indexes serve
            // lookups by FullUrl with Type and by Type with ParentWebId.
            SqlCommand command = m_exportSqlSession.CreateSqlCommand(
                "CREATE TABLE #ExportObjects(" +
                /* id: object id */
                " Id uniqueidentifier not null primary key nonclustered," +
                /* object type: SPObjectType in SP */
                "Type tinyint not null ," +
                /* bootstrap export order, 2 is for process - highest priority */
                "Level int not null ," +
                /* parent id of the object, possible value: SPWeb ID, SPList ID, doc id. Only document can has parent id of doc id. For other objects, parent id is its containe's*/
                "ParentId uniqueidentifier null ," +
                /* SPWeb id which this object is */
                "ParentWebId uniqueidentifier null ," +
                "ParentWebUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ," +
                /* possible values: 0 - None; 1 - PreOrder; 2 - PostOrder; 3 - Descendants - contains both PreOrder and PostOrder; 4 - GroupDescendants - PreOrder,all in DLRGroup ; 5 - All means deploy all users, groups and web roles on the site */ 
                "IncludeDescendants tinyint not null default 0 ," +
                /* there are 2 circumstances: 1. Document from a doc lib -> dir name, leaf name are from doc table; 
                         2. File for provisioning: Contains ghosted; Not contains ghosted */
                "DirName nvarchar(256) COLLATE Latin1_General_CI_AS_KS_WS null ," +
                "LeafName nvarchar(128) COLLATE Latin1_General_CI_AS_KS_WS null ," +
                /* Full url in the site collection */
                "FullUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ," +
                /* if the object is a dependency */
                "IsDependency tinyint not null default 0 ," +
                /* if the object is deleted. Here, object means file. */
                "IsDeleted tinyint not null default 0 ," +
                /* for store the wbe, if the RootWeb and the WebToExport are the same. 
                 If they are the same, this will be set 1; otherwise this will be set 0 */
                "IsSiteRename tinyint not null default 0 ," +
                /* extract from DLContentType, real value for content type id field in DB. */
                "ContentTypeId varbinary(512) null ," +
                /* content type can have list id, this member of export support content type in list */
                "ContentTypeListId uniqueidentifier null ," +
                "ParseContentType tinyint not null default 0," +
                "IsLink tinyint not null default 0," +

				"EventTime datetime null," +
				"ChangeLogId bigint null," +

				"Ordinal int null ," +

                "IsSelected tinyint not null default 0 " +
                ",IsIncremental tinyint not null default 0 ) " +

                "create nonclustered index exportobjects_url ON #ExportObjects(FullUrl, Type) " +
                "create nonclustered index exportobjects_TypeParentWeb ON #ExportObjects(Type, ParentWebId)");
            command.ExecuteNonQuery();
            m_exportTableCreated = true;
        }


        /// <summary>
        /// Runs from Run's finally block even after a failure. If BeginExport failed before the
        /// table was created, the DROP is skipped and the session is still closed.
        /// </summary>
        private void EndExport()
        {
            if (m_exportSqlSession != null)
            {
                try
                {
                    if (m_exportTableCreated)
                    {
                        SqlCommand command = m_exportSqlSession.CreateSqlCommand("DROP TABLE #ExportObjects");
                        command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    // Closing sits in finally, so the session is closed even when the DROP fails.
                    m_exportSqlSession.Close();
                }
            }
            else
            {
                // Reached when BeginExport failed before the session was created; nothing is open,
                // so the error is only logged.
                DLLog.Error("Export SqlSession is null");
            }
        }

        /// <summary>
        /// Writes the non-manifest files in a fixed order. SerializeSystemData lists every manifest
        /// name, so this runs after SerializeObjects has created them all.
        /// </summary>
        private void SerializeSettings()
        {
            ReportProgress(new ExportEventArg(ExportStatus.SerializeSettings));
            SerializeExportSettings();
            SerializeUserGroupMap();
            SerializeRootObjectMap();
            SerializeLookupListMap();
            SerializeSystemData();
            SerializeRequirementsData();
        }

        /// <summary>
        /// Returns an open reader on the session; the caller owns it and must dispose it, as
        /// SerializeSystemData does with a using block.
        /// </summary>
        private SqlDataReader GetSystemObjects()
        {
            SqlCommand command = m_exportSqlSession.CreateSqlCommand();
            command.CommandText = "proc_DeplGetSystemObjects";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.Add(new SqlParameter("@SiteId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@SiteId"].Value = m_site.ID;

            return command.ExecuteReader();
        }

        /// <summary>
        /// Writes the SystemData file: schema and database version attributes (SiteVersion is the
        /// literal "0"), the name of each manifest file, and one SystemObject per row of
        /// proc_DeplGetSystemObjects. Column 0 is the id, 1 the internal type byte and 2 the url. A
        /// url without a leading slash gets one, e.g. "a/b" becomes "/a/b".
        /// </summary>
        private void SerializeSystemData()
        {
            FileInfo file = m_dataFileManager.SystemDataFile;

            using (FileStream fs = file.Create())
            using (XmlTextWriter writer = new XmlTextWriter(fs, UTF8Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteStartDocument();
                writer.WriteStartElement("SystemData", "urn:deployment-systemdata-schema");

                writer.WriteStartElement("SchemaVersion");
                writer.WriteAttributeString("Version", m_exportContext.EnvironmentInfo.Version);
                writer.WriteAttributeString("Build", m_exportContext.EnvironmentInfo.Build);
                writer.WriteAttributeString("DatabaseVersion", m_exportContext.EnvironmentInfo.GetDatabaseVersion(m_site.ID).ToString());
                writer.WriteAttributeString("SiteVersion", "0");
                writer.WriteEndElement();

                writer.WriteStartElement("ManifestFiles");
                foreach (string manifest in m_dataFileManager.ManifestFiles)
                {
                    writer.WriteStartElement("ManifestFile");
                    writer.WriteAttributeString("Name", manifest);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("SystemObjects");

                using (SqlDataReader reader = GetSystemObjects())
                {
                    while (reader.Read())
                    {
                        Guid id = reader.GetGuid(0);
                        string url = reader.GetString(2);
                        if(!url.StartsWith("/"))
                        {
                            url = "/" + url;
                        }
                        DLExportObjectType type = InternalObjectTypeToPublic((SPObjectType)reader.GetByte(1));

                        writer.WriteStartElement("SystemObject");
                        writer.WriteAttributeString("Id", id.ToString());
                        writer.WriteAttributeString("Type", type.ToString());
                        writer.WriteAttributeString("Url", url);

                        writer.WriteEndElement();
                    }

                    // These close SystemObjects and then the SystemData root before the document
                    // ends.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
        }

        /// <summary>
        /// Writes the UserGroupMap file by pointing the shared context's Xtw at this file's writer
        /// while UsersExport and GroupsExport run, so their output lands here. The previous writer
        /// is put back afterwards.
        /// </summary>
        private void SerializeUserGroupMap()
        {
            FileInfo file = m_dataFileManager.UserGroupMapFile;

            FileStream fs = file.Create();
            using (XmlTextWriter writer = new XmlTextWriter(fs, UTF8Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteStartDocument();
                writer.WriteStartElement("UserGroupMap", "urn:deployment-usergroupmap-schema");

                XmlTextWriter temp = m_exportContext.Xtw;
                m_exportContext.Xtw = writer;
                new UsersExport(m_exportContext, m_site.RootWebId, 100, "urn:deployment-usergroupmap-schema").Run();
                new GroupsExport(m_exportContext, m_site.RootWebId, 1, "urn:deployment-usergroupmap-schema").Run();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                m_exportContext.Xtw = temp;
            }
        }

        /// <summary>
        /// The requirements manager and view forms serialize through the shared context, whose data
        /// file manager was set up in BeginExport.
        /// </summary>
        private void SerializeRequirementsData()
        {
            m_exportContext.RequirementsManager.Serialize();
            m_exportContext.ViewForms.Serialize();
        }

        /// <summary>
        /// Writes the RootObjects file from proc_DeplGetRootObjects. Columns used: 0 id, 1 type
        /// byte, 2 parent id (NULL becomes Guid.Empty), 3 web url, 4 url, 5 dependency flag, 6
        /// special-list flag. Rows with a NULL url are skipped.
        /// </summary>
        private void SerializeRootObjectMap()
        {
            FileInfo file = m_dataFileManager.RootObjectMapFile;

            FileStream fs = file.Create();
            using (XmlTextWriter writer = new XmlTextWriter(fs, UTF8Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteStartDocument();
                writer.WriteStartElement("RootObjects", "urn:deployment-rootobjectmap-schema");

                SqlCommand command = m_exportSqlSession.CreateSqlCommand("proc_DeplGetRootObjects");
                command.CommandType = CommandType.StoredProcedure;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // note: MOSS upgrade issue: the column's value is null in /Style Library/Workflows/*
                        if (!reader.IsDBNull(4))
                        {
                            Guid id = reader.GetGuid(0);


                            Guid parentId = Guid.Empty;

                            if (!reader.IsDBNull(2))
                            {
                                parentId = reader.GetGuid(2);
                            }

                            SPObjectType type = (SPObjectType)reader.GetByte(1);

                            DLExportObjectType dlType = InternalObjectTypeToPublic(type);

                            /// 1. Site
                            /// 2. Profile List
                            ///      In user profile, such as SkillList, we did not have the isDependency set. Because we deploy these special objects,
                            ///  we should tell the user that make the object a rootobject is invalid.
                            /// 3. Documents in two doc lib under /user/
                            ///      /user/<first alph>/<eMailAlias>/Document/*
                            ///      /user/<first alph>/<eMailAlias>/Reports/*
                            bool isDependency = (reader.GetByte(5) == 1);
                            bool isSpecificalList = (reader.GetByte(6) == 1);

                            // A row is written when it is a dependency, a special list, or a web
                            // with no parent. For example, a web whose parent id is NULL is
                            // written even with both flags at 0, while a list with both flags at 0
                            // is left out.
                            if (isDependency || isSpecificalList || (dlType == DLExportObjectType.Web && parentId.Equals(Guid.Empty)))
                            {
                                writer.WriteStartElement("RootObject");
                                writer.WriteAttributeString("Id", id.ToString());
                                writer.WriteAttributeString("Type", dlType.ToString());
                                writer.WriteAttributeString("ParentId", parentId.ToString());
                                // A "/" is prepended unconditionally here, unlike
                                // SerializeSystemData, which adds one only when it is missing.
                                string webUrl = "/" + reader.GetString(3);
                                writer.WriteAttributeString("WebUrl", webUrl);
                                string url = "/" + reader.GetString(4);
                                writer.WriteAttributeString("Url", url);
                                writer.WriteAttributeString("IsDependency", XmlConvert.ToString(isDependency));

                                writer.WriteEndElement();
                            }
                        }
                    }
                }
                // WriteEndDocument also closes the still-open RootObjects element.
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Maps DocLibFolder to Folder and DocLibFile to File; every other value is cast
        /// numerically, so those values must match between the two enums.
        /// </summary>
        private DLExportObjectType InternalObjectTypeToPublic(SPObjectType internalObjectType)
        {
            if (SPObjectType.DocLibFolder == internalObjectType)
            {
                return DLExportObjectType.Folder;
            }
            else if (SPObjectType.DocLibFile == internalObjectType)
            {
                return DLExportObjectType.File;
            }
            else
            {
                return (DLExportObjectType)internalObjectType;
            }
        }

        /// <summary>
        /// Writes the ExportSettings file from m_settings. ExportMethod is the literal "ExportAll",
        /// BaseFileName is empty and each DeploymentObject's ParentId is the empty Guid.
        /// ExcludeChildren is false only when IncludeDescendants is All.
        /// </summary>
        private void SerializeExportSettings()
        {
            FileInfo file = m_dataFileManager.ExportSettingsFile;

            FileStream fs = file.Create();
            using (XmlTextWriter writer = new XmlTextWriter(fs, UTF8Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;
                writer.WriteStartDocument();
                writer.WriteStartElement("ExportSettings", "urn:deployment-exportsettings-schema");
                // The xsi and xsd namespace declarations are written as ordinary attributes on the
                // root element.
                writer.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
                writer.WriteAttributeString("SiteUrl", m_settings.SiteCompleteUrl);
                writer.WriteAttributeString("FileLocation", m_settings.FileLocation);
                writer.WriteAttributeString("BaseFileName", string.Empty);
                writer.WriteAttributeString("IncludeSecurity", m_settings.IncludeSecurity.ToString());
                writer.WriteAttributeString("IncludeVersions", m_settings.IncludeVersions.ToString());
                XmlFormatter.WriteBoolean(writer, "ExportPublicSchema", m_settings.ExportPublicSchema);
                writer.WriteAttributeString("ExportMethod", "ExportAll");
                XmlFormatter.WriteBoolean(writer, "ExcludeDependencies", m_settings.ExcludeDependency);

                writer.WriteStartElement("ExportObjects");

                foreach (DLExportObject deploymentObject in m_settings.ExportObjects)
                {
                    writer.WriteStartElement("DeploymentObject");
                    writer.WriteAttributeString("Id", deploymentObject.Id.ToString());
                    writer.WriteAttributeString("Type", deploymentObject.Type.ToString());
                    writer.WriteAttributeString("ParentId", Guid.Empty.ToString());

                    bool excludeChildren = true;

                    if (deploymentObject.IncludeDescendants == DLIncludeDescendants.All)
                    {
                        excludeChildren = false;
                    }

                    XmlFormatter.WriteBoolean(writer, "ExcludeChildren", excludeChildren);
                    writer.WriteAttributeString("IncludeDescendants", deploymentObject.IncludeDescendants.ToString());

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes the lookup list file only when the cache holds at least one lookup list. A list
        /// with no RootFolderUrl yet takes it from ListToRootFolderMap and is marked as included,
        /// or else it is looked up in the database and marked as not included. Lists that already
        /// had a url keep their Included flag. Item details are filled by GetLookupItemData before
        /// the items are written, and #LookupItems is dropped after the document is finished.
        /// </summary>
        private void SerializeLookupListMap()
        {
            if (m_exportContext.DataCache.LookupListMap.Count != 0)
            {
                FileInfo file = m_dataFileManager.LookupListMapFile;

                FileStream fs = null;
                XmlTextWriter writer = null;
                SqlDataReader reader = null;

                try
                {
                    // The temp table is created once for all lists and is not cleared between
                    // them; the (Id, ListId) key keeps each list's rows apart.
                    SqlCommand command = m_exportSqlSession.CreateSqlCommand(
                        "create table #LookupItems( " +
                            "Id int not null," +
                            "ListId uniqueidentifier ," +
                            "constraint LookupItems_ID_PK primary key (Id, ListId) " +
                        ") ");
                    command.ExecuteNonQuery();

                    fs = file.Create();
                    writer = new XmlTextWriter(fs, UTF8Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 4;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("LookupLists", "urn:deployment-lookuplistmap-schema");
                    foreach (KeyValuePair<Guid, DeploymentLookupList> pair in m_exportContext.DataCache.LookupListMap)
                    {
                        Guid listId = pair.Key;
                        DeploymentLookupList list = pair.Value;

                        if (list.RootFolderUrl == null)
                        {
                            if (m_exportContext.DataCache.ListToRootFolderMap.ContainsKey(listId))
                            {
                                list.RootFolderUrl = m_exportContext.DataCache.ListToRootFolderMap[listId];
                                list.IncludedInPackage = true;
                            }
                            else
                            {
                                list.RootFolderUrl = GetLookupListUrl(listId);
                                list.IncludedInPackage = false;
                            }
                        }

                        writer.WriteStartElement("LookupList");
                        writer.WriteAttributeString("Id", listId.ToString());
                        writer.WriteAttributeString("Url", list.RootFolderUrl);
                        writer.WriteAttributeString("Included", XmlConvert.ToString(list.IncludedInPackage));
                        writer.WriteStartElement("LookupItems");

                        // Items are filled using the value's own ListId, while the LookupList Id
                        // attribute above comes from the map key.
                        GetLookupItemData(list.ListId, list.Items);

                        foreach (KeyValuePair<int, DeploymentLookupItem> itemPair in list.Items)
                        {
                            DeploymentLookupItem item = itemPair.Value;

                            writer.WriteStartElement("LookupItem");
                            writer.WriteAttributeString("Id", item.ItemId.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                            writer.WriteAttributeString("DocId", item.DocId.ToString());
                            writer.WriteAttributeString("Url", item.Url);
                            writer.WriteAttributeString("Included", XmlConvert.ToString(item.IncludedInPackage));
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteEndDocument();

                    SqlCommand command2 = m_exportSqlSession.CreateSqlCommand(
                        "DROP TABLE #LookupItems");
                    command2.ExecuteNonQuery();
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }

                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// For items not yet marked as included, inserts (ItemId, listId) rows into #LookupItems in
        /// batched statements, then calls proc_DeplGetLookupItemData to fill each item's DocId, Url
        /// and IncludedInPackage. When every item is null or already included, nothing is inserted
        /// and the procedure is not called.
        /// </summary>
        private void GetLookupItemData(Guid listId, Dictionary<int, DeploymentLookupItem> items)
        {
            if (items.Count > 0)
            {
                bool needSearchIncludedInPackage = false;

                string lastInsertString = string.Empty;

                foreach (KeyValuePair<int, DeploymentLookupItem> pair in items)
                {
                    DeploymentLookupItem item = pair.Value;
                    if (item != null && !item.IncludedInPackage)
                    {
                        needSearchIncludedInPackage = true;

                        // Example: item 5 gives a 79-character statement (33 + 1 digit + 3 +
                        // 38-character braced Guid + 4). A pending batch is executed as soon as
                        // adding the next statement would pass 4000 characters, so about 50 such
                        // statements go per batch.
                        String thisInsertString = String.Format((IFormatProvider)CultureInfo.InvariantCulture, "INSERT INTO #LookupItems VALUES ({0}, '{1}'); ", item.ItemId, listId.ToString("B"));

                        if (((lastInsertString + thisInsertString).Length) > 4000)
                        {
                            SqlCommand command = m_exportSqlSession.CreateSqlCommand(lastInsertString);
                            command.ExecuteNonQuery();
                            lastInsertString = string.Empty;
                        }
                        lastInsertString += thisInsertString;
                    }
                }

                // Runs whatever batch is still pending after the loop, which may be the only one.
                if (lastInsertString.Length > 0)
                {
                    SqlCommand command2 = m_exportSqlSession.CreateSqlCommand(lastInsertString);
                    command2.ExecuteNonQuery();
                }

                if (needSearchIncludedInPackage)
                {
                    SqlCommand command3 = m_exportSqlSession.CreateSqlCommand("proc_DeplGetLookupItemData ");
                    command3.CommandType = CommandType.StoredProcedure;

                    command3.Parameters.AddWithValue("@SiteId", m_site.ID);
                    command3.Parameters.AddWithValue("@ListId", listId);

                    using (SqlDataReader reader = command3.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int itemId = reader.GetInt32(0);
                            // Each returned item id must already be a key in items; matching
                            // entries are updated in place, and items the procedure does not
                            // return keep their earlier values.
                            items[itemId].DocId = reader.GetGuid(1);
                            items[itemId].Url = reader.GetString(2);
                            items[itemId].IncludedInPackage = (reader.GetInt32(3) == 1);
                        }
                    }
                }
            }
        }
        #endregion

        #region "Utilities"
        private SqlCommand PrepareLookupListUrlCommand()
        {
            if (m_lookupListUrlCommand != null)
            {
                return m_lookupListUrlCommand;
            }

            SqlCommand command = m_exportSqlSession.CreateSqlCommand();
            command.CommandText = "proc_DeplGetLookupListUrl";
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.Add(new SqlParameter("@SiteId", System.Data.SqlDbType.UniqueIdentifier));
            command.Parameters["@SiteId"].Value = m_site.ID;

            command.Parameters.Add(new SqlParameter("@ListId", System.Data.SqlDbType.UniqueIdentifier));

            command.Parameters.Add(new SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 260));
            command.Parameters["@Url"].Direction = ParameterDirection.Output;

            m_lookupListUrlCommand = command;
            return m_lookupListUrlCommand;
        }

        private string GetLookupListUrl(Guid listId)
        {
            string url = null;
            SqlCommand command = PrepareLookupListUrlCommand();
            command.Parameters["@ListId"].Value = listId;
            command.ExecuteNonQuery();
            if (!(command.Parameters["@Url"].Value is DBNull))
            {
                url = (string)command.Parameters["@Url"].Value;
            }
            return url;
        }
        #endregion

        /// <summary>
        /// The handler runs synchronously on the exporting thread, so anything it throws propagates
        /// into the export and then through Run's finally block.
        /// </summary>
        private void ReportProgress(ExportEventArg arg)
        {
            if (m_exportEvents != null)
            {
                m_exportEvents(this, arg);
            }
        }

        /// <summary>
        /// The setter replaces any earlier handler rather than adding to it; it must be set before
        /// Run to receive the Started report.
        /// </summary>
        public EventHandler<ExportEventArg> OnProgressUpdate
        {
            get { return m_exportEvents; }
            set { m_exportEvents = value; }
        }

        /// <summary>
        /// Runs the whole export in order and lets any exception reach the caller after EndExport
        /// has cleaned up. The log path is applied before any other step, and Completed is reported
        /// only when every step succeeded.
        /// </summary>
        public void Run()
        {
            try
            {
                if (!string.IsNullOrEmpty(m_settings.LogFile))
                {
                    DLLog.SetLogFilePath(m_settings.LogFile);
                }

                //Begin Export
                BeginExport();

                //Calculate objects to be export
                CalculateObjectsToExport();

                //Serialize objects
                SerializeObjects();

                //Serialize settings
                SerializeSettings();

                ReportProgress(new ExportEventArg(ExportStatus.Completed));
            }
            finally
            {
                //End export
                EndExport();
            }
        }
    }
}
