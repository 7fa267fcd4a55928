/*
 * Answers catalog tree requests by querying a SharePoint content database directly with SQL
 * through SqlSession objects built from one stored connection. GetRootObjects creates the database
 * node. Each node's Children or Property read then calls back into the matching method here:
 * database to sites, site to its root web, web to subwebs and lists, list or folder to folders
 * then files, and file to versions. Farm, service, service instance and application levels throw
 * NotSupportedException, so the tree starts at the database. Each method opens and disposes its
 * own session, so no connection state is shared between calls.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    /// <summary>
    /// 具体的，用户文档备份时使用的ctlProvider类（在数据库中操作）
    /// </summary>
    public class CtlRstSrcDBProvider : ICtlProvider
    {
        /// <summary>
        /// This is the only state the provider holds; every query method opens a fresh SqlSession
        /// from it.
        /// </summary>
        private SqlConnInfo m_sqlConnInfo;

        public CtlRstSrcDBProvider(SqlConnInfo connInfo)
        {
            m_sqlConnInfo = connInfo;
        }

        /// <summary>
        /// The database id comes from the farm by name and content id, or stays Guid.Empty if the
        /// farm lookup returns null. The root node uses this provider when there is no current
        /// node, and otherwise inherits the current node's provider.
        /// </summary>
        public List<CtlObject> GetRootObjects(CtlObject curCtlObj, Guid dbContentID)
        {
            List<CtlObject> retList = new List<CtlObject>();

            // 创建Database对象（数据库对象）
            SPContentDatabase dbObj = CtlRestoreDestFarmProvider.GetDatabaseFromFarm(m_sqlConnInfo.DBName, dbContentID);
            Guid dbId = (null != dbObj) ? dbObj.Id : Guid.Empty;
            
            // The display name joins server and database. Example: DataSource "SRV1" and DBName
            // "Content1" give "SRV1\Content1".
            string dbUrl = m_sqlConnInfo.DataSource + "\\" + m_sqlConnInfo.DBName;
            CtlDatabase rootDBCatalogObj = new CtlDatabase(dbId, dbUrl, null,
                curCtlObj, (curCtlObj == null) ? this : curCtlObj.CtlProvider, null);
            retList.Add(rootDBCatalogObj);
            return retList;
        }

        /// <summary>
        /// Same as the overload above, but the farm lookup uses only the database name.
        /// </summary>
        public List<CtlObject> GetRootObjects(CtlObject curCtlObj)
        {
            List<CtlObject> retList = new List<CtlObject>();

            // 创建Database对象（数据库对象）
            SPContentDatabase dbObj = CtlRestoreDestFarmProvider.GetDatabaseFromFarm(m_sqlConnInfo.DBName);
            Guid dbId = (null != dbObj) ? dbObj.Id : Guid.Empty;
           
            string dbUrl = m_sqlConnInfo.DataSource + "\\" + m_sqlConnInfo.DBName;
            CtlDatabase rootDBCatalogObj = new CtlDatabase(dbId, dbUrl, null,
                curCtlObj, (curCtlObj == null) ? this : curCtlObj.CtlProvider, null);
            retList.Add(rootDBCatalogObj);
            return retList;
        }

        /// <summary>
        /// This provider exposes no farm-level objects. This method and the other
        /// NotSupportedException members below mark levels the database-backed tree never reaches.
        /// </summary>
        public List<CtlObject> GetFarmChilds(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }
        public List<CtlObject> GetServiceChilds(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }
        public List<CtlObject> GetServiceInstanceChilds(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public List<CtlObject> GetApplicationChilds(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each row pairs a site with its web that has no parent web. The site node is therefore
        /// named by that root web's URL. curCtlObj must be non-null because its provider is passed
        /// to every site.
        /// </summary>
        public List<CtlObject> GetDatabaseChilds(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                List<CtlObject> list = new List<CtlObject>();
                // Select all root webs
                string sqlText = (" " +
                    " select s.id, w.fullurl from sites as s, webs as w where s.id = w.siteid and w.ParentWebId is null");
                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // 出现如下一条记录
                    // System.Guid   ,    <以/结尾>
                    while (reader.Read())
                    {
                        Guid id = reader.GetGuid(0);
                        string url = reader.GetString(1);
                        // An empty root URL is shown as "/", while the node's ServerRelativeUrl
                        // keeps the raw value.
                        string servUrl = string.IsNullOrEmpty(url) ? "/" : url;

                        CtlSite obj = new CtlSite(id, servUrl, url, curCtlObj, 
                            curCtlObj.CtlProvider, null);
                        list.Add(obj);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Only webs with a null ParentWebId match, so the list normally holds just the root web.
        /// CtlWeb.RootWeb depends on it being at index 0.
        /// </summary>
        public List<CtlObject> GetSiteChilds(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                List<CtlObject> list = new List<CtlObject>();
                // 选择该站点下的所有ParentWebId为空的子Web
                string sqlText = (" " +
                    " select Id, Title, FullUrl, WebTemplate from Webs " +
                    " where SiteId=@SiteId and ParentWebId is null");

                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@SiteId", curCtlObj.Id);
                // 根据SqlCommand语句创建TreeObjects，加入到list中
                ReadCtlWebs(ref list, curCtlObj, cmd);
                return list;
            }
        }

        /// <summary>
        /// Subwebs are added first, in creation order, and lists follow, sorted by title. curCtlObj
        /// must be a CtlWeb with a site ancestor, or Site throws.
        /// </summary>
        public List<CtlObject> GetWebChilds(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                List<CtlObject> list = new List<CtlObject>();

                #region 子Web项
                // Both the parent web id and the site id must match, so only direct subwebs of
                // this web in this site are returned.
                string sqlText = (" " +
                    " select Id, Title, FullUrl, WebTemplate from webs where ParentWebId=@ParentWebId and SiteId=@SiteId order by TimeCreated asc");

                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@ParentWebId", curCtlObj.Id);
                cmd.Parameters.AddWithValue("@SiteId", (curCtlObj as CtlWeb).Site.Id);
                // 根据SqlCommand语句创建SPObject类型对象（按照子对象类型进行组装），加入到list中
                ReadCtlWebs(ref list, curCtlObj, cmd);
                #endregion
                #region List和DocLib
                // Each list is joined with the Docs row of its root folder to get the folder's
                // DirName and LeafName, which together form the list's URL.
                sqlText = (" " +
                    " select l.tp_ID, l.tp_Title, l.tp_Flags, l.tp_ServerTemplate, l.tp_BaseType, d.DirName, d.LeafName " +
                    " from Lists l, Docs d " +
                    " where l.tp_WebId=@WebId and d.WebId=@WebId and d.Id=l.tp_RootFolder order by tp_Title asc");

                cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@WebId", curCtlObj.Id);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Guid id = reader.GetGuid(0);
                        string title = reader.GetString(1);
                        // The flags column is read as a signed 64-bit value and reinterpreted as
                        // unsigned, so the bit tests below see the same bits.
                        UInt64 flags = (UInt64)reader.GetInt64(2);
                        ListTemplateType tmplType = (ListTemplateType)reader.GetInt32(3);
                        ListBaseType baseType = (ListBaseType)reader.GetInt32(4);
                        string dirName = reader.GetString(5);
                        string leafName = reader.GetString(6);

                        // Lists whose flags have bit 256 set are left out of the tree. Example:
                        // flags 384 (256 + 128) is skipped.
                        if ((flags & 256ul) != 0)
                            continue;

                        string serverRelativeUrl = UrlUtil.ContactToUrl(dirName, leafName);
                        CtlList obj = new CtlList(id, title, serverRelativeUrl, tmplType, baseType, curCtlObj, curCtlObj.CtlProvider, null);
                        // Bit 128 becomes EnableVersioning, and the full flag value is kept on the
                        // node. Example: flags 130 keeps the list with versioning on.
                        obj.EnableVersioning = ((flags & 128ul) != 0);
                        obj.Flags = flags;
                        list.Add(obj);
                    }
                }
                #endregion

                return list;
            }
        }

        /// <summary>
        /// A list is its own owning list, so its direct children are the docs whose DirName equals
        /// the list URL.
        /// </summary>
        public List<CtlObject> GetListChilds(CtlObject curCtlObj, object arg)
        {
            return GetChildDocs(curCtlObj, curCtlObj as CtlList);
        }

        /// <summary>
        /// A folder is searched with its own URL, but name handling follows the list that owns it.
        /// </summary>
        public List<CtlObject> GetFolderChilds(CtlObject curCtlObj, object arg)
        {
            CtlList pList = (curCtlObj as CtlFolder).ParentList;
            return GetChildDocs(curCtlObj, pList);
        }

        /// <summary>
        /// One version node is created per entry returned for the file's site and id. Each entry
        /// supplies a version number and its size.
        /// </summary>
        public List<CtlObject> GetFileChilds(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                List<CtlObject> retList = new List<CtlObject>();
                CtlFile curFile = curCtlObj as CtlFile;
                IDictionary<int, UInt64> versAndSize = ContentDBUtil.GetFileVersionsAndSize(
                    sqlSess, curFile.ParentSite.Id, curFile.Id);
                foreach (KeyValuePair<int, UInt64> kv in versAndSize)
                {
                    // All version nodes share the file's id and URL. They differ only by version
                    // number, display name and size.
                    CtlFileVersion obj = new CtlFileVersion(curCtlObj.Id, ContentDBUtil.ToUIVersionString(kv.Key), kv.Key,
                         kv.Value, curCtlObj.ServerRelativeUrl, curCtlObj, curCtlObj.CtlProvider, null);
                    retList.Add(obj);
                }
                return retList;
            }
        }

        public CtlProperty GetFarmProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public CtlProperty GetServiceProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public CtlProperty GetServiceInstanceProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public CtlProperty GetApplicationProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The site count is taken from Children, so this loads and caches the database's site list
        /// if it was not read yet.
        /// </summary>
        public CtlProperty GetDatabaseProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty retProp = new CtlProperty();
            retProp.Add("SiteCount", curCtlObj.Children.Count);
            return retProp;
        }

        /// <summary>
        /// The owner is joined from UserInfo by the site's OwnerId. If no row matches, an empty
        /// property set is returned.
        /// </summary>
        public CtlProperty GetSiteProperty(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                CtlProperty retProp = new CtlProperty();

                string sqlText = (" select u.tp_Title, u.tp_Login, s.TimeCreated, s.DiskUsed, s.LastContentChange, s.LastSecurityChange" +
                    " from UserInfo as u, Sites as s" +
                    " where s.Id=@SiteId and u.tp_SiteID=s.Id and u.tp_ID = s.OwnerId");

                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@SiteId", curCtlObj.Id);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; the keys are added only when a row exists.
                    if (reader.Read())
                    {
                        string owner = reader.GetString(0);
                        string loginUser = reader.GetString(1);
                        DateTime createTime = Convert.ToDateTime(reader[2]);
                        long diskUsed = reader.GetInt64(3);
                        DateTime lastContentChange = Convert.ToDateTime(reader[4]);
                        DateTime lastSecurityChange = Convert.ToDateTime(reader[5]);

                        retProp.Add("Owner", owner);
                        retProp.Add("LoginUser", loginUser);
                        retProp.Add("TimeCreated", createTime);
                        retProp.Add("DiskUsed", diskUsed);
                        retProp.Add("LastContentChange", lastContentChange);
                        retProp.Add("LastSecurityChange", lastSecurityChange);
                    }
                }
                return retProp;
            }
        }

        /// <summary>
        /// The author name is joined from UserInfo by the web's Author within the same site. The
        /// returned set stays empty when no row matches.
        /// </summary>
        public CtlProperty GetWebProperty(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                CtlProperty retProp = new CtlProperty();

                string sqlText = (" " +
                    " select w.ProductVersion, w.TemplateVersion, u.tp_Title, w.TimeCreated, w.FullUrl" +
                    " from Webs as w, UserInfo as u" +
                    " where w.Id=@WebId and w.SiteId=@SiteId and u.tp_Id=w.Author and u.tp_SiteId=w.SiteId");
                
                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@WebId", curCtlObj.Id);
                cmd.Parameters.AddWithValue("@SiteId", (curCtlObj as CtlWeb).Site.Id);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        Int16 productVersion = reader.GetInt16(0);
                        Int16 templateVersion = reader.GetInt16(1);
                        string author = reader.GetString(2);
                        DateTime createTime = Convert.ToDateTime(reader[3]);
                        string fullUrl = reader.GetString(4);

                        retProp.Add("ProductVersion", productVersion);
                        retProp.Add("TemplateVersion", templateVersion);
                        retProp.Add("Author", author);
                        retProp.Add("TimeCreated", createTime);
                        retProp.Add("FullUrl", fullUrl);
                    }
                }
                return retProp;
            }
        }

        #region 列表(文件夹)属性-业务逻辑

        /// <summary>
        /// 把子文件列表备份时，需要的属性信息备份下来
        /// </summary>
        /// <param name="curCtlObj"></param>
        /// <param name="arg"></param>
        public CtlProperty GetListProperty(CtlObject curCtlObj, object arg)
        {
            // The list's direct parent must be a CtlWeb. Its id filters the list, and its site
            // filters the author lookup.
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                CtlProperty retProp = new CtlProperty();
                string sqlCmd = " select l.tp_Created, l.tp_Modified, l.tp_LastDeleted, l.tp_BaseType," +
                    " u.tp_Title" +
                    " from Lists as l, UserInfo as u" +
                    " where l.tp_WebId=@WebId and l.tp_ID=@ListID and u.tp_Id=l.tp_Author and u.tp_SiteId=@SiteId";

                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlCmd);
                CtlList curList = curCtlObj as CtlList;
                // A parent that is not a CtlWeb makes pCtlWeb null, and the Site read below then
                // throws.
                CtlWeb pCtlWeb = curList.Parent as CtlWeb;    
                cmd.Parameters.AddWithValue("@WebId", curList.Parent.Id);
                cmd.Parameters.AddWithValue("@ListId", curList.Id);
                cmd.Parameters.AddWithValue("@SiteId", pCtlWeb.Site.Id);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        DateTime createTime = Convert.ToDateTime(reader[0]);
                        DateTime modifiedTime = Convert.ToDateTime(reader[1]);
                        DateTime deleted = Convert.ToDateTime(reader[2]);
                        ListBaseType baseType = (ListBaseType)reader.GetInt32(3);
                        string author = reader.GetString(4);

                        retProp.Add("TimeCreated", createTime);
                        retProp.Add("TimeModified", modifiedTime);
                        retProp.Add("TimeDeleted", deleted);
                        retProp.Add("BaseType", baseType);
                        retProp.Add("Author", author);
                    }
                }
                return retProp;
            }
        }

        #endregion

        /// <summary>
        /// The folder is found by its split URL parts in its web's site, through the private
        /// overload below.
        /// </summary>
        public CtlProperty GetFolderProperty(CtlObject curCtlObj, object arg)
        {
            CtlFolder folder = curCtlObj as CtlFolder;
            return this.GetFolderProperty(folder.DirName, folder.LeafName, folder.ParentWeb.Site.Id);
        }

        /// <summary>
        /// File properties start from the same Docs lookup as folders. UIVersion and Size are then
        /// added from the node itself, not from the database.
        /// </summary>
        public CtlProperty GetFileProperty(CtlObject curCtlObj, object arg)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                CtlFile file = curCtlObj as CtlFile;
                // The Docs query matches only the current version. For a CtlFileVersion the times
                // describe the current version, while UIVersion and Size describe the chosen one.
                CtlProperty retProp = this.GetFolderProperty(file.DirName, file.LeafName, file.ParentWeb.Site.Id);

                // UIVersion信息
                retProp.Add("UIVersion", file.UIVersionString);
                // Size信息
                retProp.Add("Size", file.Size);
                return retProp;
            }
        }

        /// <summary>
        /// 针对SharePoint类型(WSS和MOSS)的ctlProvider（按我们的数据库结构进行操作）的实现
        /// 指定Web和List，得到列表Item的字段信息（包含字段名称和字段类型信息）
        /// 这些信息存储在我们的List表中，具体信息以某个特殊格式，存储在FieldsExtString字段中
        /// </summary>
        /// <param name="curCtlObj"></param>
        /// <param name="arg"></param>
        /// <returns></returns>
        public string GetListFieldsString(CtlObject curCtlObj, object arg)
        {
            // The list's parent is used as the web id, so the list must sit directly under its
            // web.
            CtlList curList = curCtlObj as CtlList;
            using( SqlSession sqlSess = new SqlSession(m_sqlConnInfo) )
            {
                return ListItemFieldsHelper.GetListFieldsString(sqlSess, curList.Id, curList.Parent.Id);
            }
        }
        
        #region helper method：创建树结构节点
        
        public IDictionary<string, object> GetListItemFieldsValue(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only the current-version Docs row at the given site, DirName and LeafName is used.
        /// TimeCreated, TimeModified, ItemChildCount and FolderChildCount are added, and the set
        /// stays empty when no row matches.
        /// </summary>
        private CtlProperty GetFolderProperty(string dirName, string leafName, Guid siteGuid)
        {
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                CtlProperty retProp = new CtlProperty();
                string sqlText = (" select f.UIVersionString, f.TimeCreated, f.TimeLastModified, " +
                    " f.IsCurrentVersion, f.ItemChildCount, f.FolderChildCount " +
                    " from Docs as f where f.IsCurrentVersion=1 and f.SiteId=@SiteId " +
                    " and f.DirName=@DirName and f.LeafName=@LeafName");

                SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
                cmd.Parameters.AddWithValue("@SiteId", siteGuid);
                cmd.Parameters.AddWithValue("@DirName", dirName);
                cmd.Parameters.AddWithValue("@LeafName", leafName);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        string UIVersionString = reader.GetString(0);
                        DateTime createTime = Convert.ToDateTime(reader[1]);
                        DateTime modifiedTime = Convert.ToDateTime(reader[2]);
                        bool isCurrentVersion = Convert.ToBoolean(reader[3]);
                        int docCount = reader.GetInt32(4);
                        int folderCount = reader.GetInt32(5);

                        retProp.Add("TimeCreated", createTime);
                        retProp.Add("TimeModified", modifiedTime);
                        retProp.Add("ItemChildCount", docCount);
                        retProp.Add("FolderChildCount", folderCount);
                    }
                }
                return retProp;
            }
        }
        /// <summary>
        /// Folders are read before files, so folders come first in the result. The web and site ids
        /// come from the owning list's direct parent, which must be a CtlWeb.
        /// </summary>
        public List<CtlObject> GetChildDocs(CtlObject parent, CtlList parentList)
        {
            List<CtlObject> retList = new List<CtlObject>();
            using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
            {
                // 获取folders
                // 处理：从数据库中读取当前文件夹下属的所有Folder(Doc)，获取其下属的具体信息
                CtlWeb curWeb = (parentList.Parent as CtlWeb);
                // The parent's full URL is matched against Docs.DirName. Only docs directly inside
                // the parent are returned, and the URL must be in the same form as that column.
                SqlCommand cmd = CreateGetDocsSqlCmd(sqlSess, DocType.FolderType, parent.ServerRelativeUrl, curWeb.Id, curWeb.Site.Id);
                // 根据SqlCommand语句创建SPObject类型对象（按照子对象类型进行组装），加入到list中
                ReadCtlFolders(ref retList, parent, cmd);

                // 处理：从数据库中读取当前文件夹下属的所有Doc(Doc)，获取其下属的具体信息
                cmd = CreateGetDocsSqlCmd(sqlSess, DocType.FileType, parent.ServerRelativeUrl, curWeb.Id, curWeb.Site.Id);
                // 根据SqlCommand语句创建SPObject类型对象（按照子对象类型进行组装），加入到list中
                ReadCtlFiles(ref retList, parent, cmd);
            }

            // 针对ListItem特殊处理Name（应该返回Title的值）
            if (parentList.BaseType != ListBaseType.DocumentLibrary)
            {
                // For lists other than document libraries, a second session is used to rename each
                // item node from its field values. Folders are skipped inside
                // ResetNameFromFieldsTitle.
                using (SqlSession sqlSess = new SqlSession(m_sqlConnInfo))
                {
                    foreach (CtlObject doc in retList)
                    {
                        // 调整Name（如果Doc存储在DocLib中 ，不需要处理）
                        (doc as CtlDoc).ResetNameFromFieldsTitle(sqlSess);
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// The query returns only current versions of docs with a non-null DoclibRowId and the
        /// given type, in this web and site, whose DirName equals parentFolderUrl.
        /// </summary>
        private SqlCommand CreateGetDocsSqlCmd(
            SqlSession sqlSess, DocType docType, string parentFolderUrl, Guid webId, Guid siteId)
        {
            string sqlText = (" select d.Id, d.DirName, d.LeafName, d.UIVersion, d.Size " +
                " from Docs as d where d.Type=@Type and d.DoclibRowId is not null " +
                " and d.WebId=@WebId and d.SiteId=@SiteId and d.DirName=@DirName and d.IsCurrentVersion=1");
            SqlCommand cmd = sqlSess.CreateSqlCommand(sqlText);
            cmd.Parameters.AddWithValue("@Type", (Int32)docType);
            cmd.Parameters.AddWithValue("@WebId", webId);
            cmd.Parameters.AddWithValue("@SiteId", siteId);
            cmd.Parameters.AddWithValue("@DirName", parentFolderUrl);
            return cmd;
        }

        /// <summary>
        /// The column order Id, DirName, LeafName, UIVersion is fixed by CreateGetDocsSqlCmd. Each
        /// folder is displayed by its leaf name.
        /// </summary>
        private void ReadCtlFolders(ref List<CtlObject> retList, CtlObject curCtlObj, SqlCommand sqlCmd)
        {
            using (SqlDataReader reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Guid id = reader.GetGuid(0);
                    string dirName = reader.GetString(1);
                    string leafName = reader.GetString(2);
                    string serverRelativeUrl = UrlUtil.ContactToUrl(dirName, leafName);
                    int uiVersion = reader.GetInt32(3);
                    // Folder nodes are given this provider instance directly, while webs and files
                    // take the parent node's provider.
                    CtlFolder obj = new CtlFolder(id, leafName, uiVersion, serverRelativeUrl,
                        curCtlObj, this, null);
                    retList.Add(obj);
                }
            }
        }

        /// <summary>
        /// Both web queries select Id, Title, FullUrl and WebTemplate in this order, and the reader
        /// depends on that order.
        /// </summary>
        private void ReadCtlWebs(ref List<CtlObject> retList, CtlObject curCtlObj, SqlCommand sqlCmd)
        {
            using (SqlDataReader reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Guid id = reader.GetGuid(0);
                    // 标题Title可能为null，而Crawl存储在数据库中时，会替换掉其中的null值
                    string title = "";
                    // A null title becomes an empty display name instead of failing the read.
                    if (!reader.IsDBNull(1))
                        title = reader.GetString(1);
                    string fullUrl = reader.GetString(2);
                    int webTemplate = reader.GetInt32(3);
                    CtlWeb obj = new CtlWeb(id, title, fullUrl, webTemplate, curCtlObj, curCtlObj.CtlProvider, null);
                    retList.Add(obj);
                }
            }
        }

        /// <summary>
        /// Files use the same query shape as folders plus the Size column. Each file is named by
        /// its leaf name.
        /// </summary>
        private void ReadCtlFiles(ref List<CtlObject> retList, CtlObject curCtlObj, SqlCommand sqlCmd)
        {
            using (SqlDataReader reader = sqlCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Guid id = reader.GetGuid(0);
                    string dirName = reader.GetString(1);
                    string leafName = reader.GetString(2);
                    string serverRelativeUrl = UrlUtil.ContactToUrl(dirName, leafName);
                    int uiVersion = reader.GetInt32(3);
                    Int32 size = 0;
                    // A null size is stored as zero; otherwise the size is read as a 32-bit value
                    // and widened for the node.
                    if (!reader.IsDBNull(4))
                    {
                        size = reader.GetInt32(4);
                    }
                    CtlFile obj = new CtlFile(id, leafName, uiVersion, (UInt64)size, serverRelativeUrl,
                        curCtlObj, curCtlObj.CtlProvider, null);
                    retList.Add(obj);
                }
            }
        }

        #endregion
    }
}
