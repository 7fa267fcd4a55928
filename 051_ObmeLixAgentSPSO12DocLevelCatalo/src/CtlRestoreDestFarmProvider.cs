/*
 * Implements ICtlProvider against the local SharePoint farm, building the catalog tree one level
 * per call. The levels run farm, content web service, web applications, enabled content databases,
 * site collections, root web, subwebs and visible lists, folders and list items, then file
 * versions. Each node stores the SharePoint object it came from as its arg, and the next children
 * or property call casts that arg back, so the arg type must match what the method expects. SPSite
 * and SPWeb objects opened during the walk are collected and disposed together by Dispose or
 * Close.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Microsoft.SharePoint.Utilities;
    using System.Text.RegularExpressions;

    public class CtlRestoreDestFarmProvider : ICtlProvider, IDisposable
    {
        #region Methods
        /// <summary>
        /// Holds SharePoint objects opened while expanding nodes. They must stay open while nodes
        /// still use them as arg, and they are released only by Dispose(bool).
        /// </summary>
        private List<IDisposable> m_disPosableObjs = new List<IDisposable>();

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose(true);
        }

        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Disposes each collected object and clears the list, so a second call does nothing. A
        /// call with disposing false releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && m_disPosableObjs.Count > 0)
            {
                foreach (IDisposable item in m_disPosableObjs)
                {
                    item.Dispose();
                }
                m_disPosableObjs.Clear();
            }
        }
        #endregion

        #region ICtlProvider Members
        public List<CtlObject> GetRootObjects(CtlObject curCtlObj, Guid dbContentID)
        {
            return null;
        }

        public List<CtlObject> GetRootObjects(CtlObject curCtlObj)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPFarm sparm = SPFarm.Local;
            // Returns a single farm node for SPFarm.Local, with a null URL and a null arg. With no
            // parent this provider becomes the tree's provider; otherwise the parent's provider is
            // reused.
            CtlFarm ctlFarm = new CtlFarm(sparm.Id, sparm.TypeName, null, curCtlObj, (curCtlObj == null) ? this : curCtlObj.CtlProvider, null);

            retList.Add(ctlFarm);
            return retList;
        }

        public List<CtlObject> GetFarmChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPFarm sparm = SPFarm.Local;
            SPWebServiceCollection allServices = new SPWebServiceCollection(sparm);
            foreach (SPWebService item in allServices)
            {
                // Only the web service whose Id matches the content service is kept, so the result
                // holds at most that node. Its arg is the SPWebService that GetServiceChilds casts
                // back.
                if (SPWebService.ContentService.Id == item.Id)
                {
                    CtlService ctlService = new CtlService(item.Id, item.TypeName, string.Empty, curCtlObj, curCtlObj.CtlProvider, item);
                    retList.Add(ctlService);
                }
            }
            return retList;
        }

        public List<CtlObject> GetServiceChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPWebService spWebService = arg as SPWebService;

            foreach (SPWebApplication item in spWebService.WebApplications)
            {
                // Each web application becomes a node named after it, with its default-zone
                // response URI as URL and the SPWebApplication itself as arg.
                string url = item.GetResponseUri(SPUrlZone.Default).ToString();
                CtlApplication ctlApp = new CtlApplication(item.Id, item.Name, url, curCtlObj, curCtlObj.CtlProvider, item);
                retList.Add(ctlApp);
            }
            return retList;
        }

        public List<CtlObject> GetServiceInstanceChilds(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }
        public CtlDatabase GetDatabase(CtlObject parent, string dbName)
        {
            // Looks the database up by name only and throws a plain Exception when none matches.
            // The new node uses this provider and has the SPContentDatabase as arg.
            SPContentDatabase db = GetDatabaseFromFarm(dbName);

            if (null == db) {
                throw new Exception(string.Format("Not found database: {0}", dbName));
            } 

            return new CtlDatabase(db.Id, dbName, string.Empty, parent, this, db);
        }


        /// <summary>
        /// Returns the first content database, across all web applications of the content service,
        /// whose name matches case-insensitively and whose Id equals dbContentID. It returns null
        /// when none does.
        /// </summary>
        public static SPContentDatabase GetDatabaseFromFarm(string dbName, Guid dbContentID)
        {
            SPWebService contentService = SPWebService.ContentService;
            foreach (SPWebApplication webApp in contentService.WebApplications)
            {
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    if (db.Name.Equals(dbName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (db.Id.Equals(dbContentID))
                        {
                            return db;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With the name-only lookup, the first case-insensitive match wins. If two web
        /// applications hold databases of the same name, the one met earlier is returned.
        /// </summary>
        public static SPContentDatabase GetDatabaseFromFarm(string dbName)
        {
            SPWebService contentService = SPWebService.ContentService;
            foreach (SPWebApplication webApp in contentService.WebApplications)
            {
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    if (db.Name.Equals(dbName, StringComparison.InvariantCultureIgnoreCase)) {
                        return db;
                    }
                }
            }
            return null;
        }

        public List<CtlObject> GetApplicationChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPWebApplication emptyApp = arg as SPWebApplication;            
            foreach (SPContentDatabase item in emptyApp.ContentDatabases)
            {
                // Databases with Disabled status are left out of the tree. The others are built
                // with this provider rather than the parent's.
                if (item.Status != SPObjectStatus.Disabled)
                {
                    CtlDatabase ctlDB = new CtlDatabase(item.Id, item.Name, null, curCtlObj, this, item);
                    retList.Add(ctlDB);
                }
            }
            return retList;
        }

        public List<CtlObject> GetDatabaseChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPContentDatabase db = arg as SPContentDatabase;
            string fullUrl;
            string relaUrl;
            foreach (SPSite item in db.Sites)
            {
                fullUrl = item.RootWeb.ServerRelativeUrl;
                // Each site collection is named by its root web's server-relative URL, or "/" when
                // that URL is empty. A root web at "/sites/hr", for example, gives name and URL
                // "/sites/hr".
                relaUrl = string.IsNullOrEmpty(fullUrl) ? "/" : fullUrl;
                CtlSite ctlSite = new CtlSite(item.ID, relaUrl, fullUrl, curCtlObj, curCtlObj.CtlProvider, item);
                // Presetting AbsoluteUrl and ContentDatabaseId means CtlSite never opens another
                // SPSite to compute them.
                ctlSite.AbsoluteUrl = item.Url;
                ctlSite.ContentDatabaseId = db.Id;
                retList.Add(ctlSite);

                // The SPSite is the node's arg, so it is kept open until this provider is
                // disposed.
                m_disPosableObjs.Add(item);
            }
            return retList;
        }

        public List<CtlObject> GetSiteChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // The site is reopened by the node's Id inside the elevated delegate, and arg is
                // not used. Objects read through it therefore carry the elevated context.
                SPSite site = new SPSite(curCtlObj.Id);
                {
                    SPWeb subWeb = site.RootWeb;
                    // The root web is the site's only child node, and it is the arg that later
                    // GetWebChilds and GetWebProperty calls cast back.
                    CtlWeb ctlWeb = new CtlWeb(subWeb.ID, subWeb.Title, subWeb.ServerRelativeUrl,subWeb.WebTemplateId, curCtlObj, curCtlObj.CtlProvider, subWeb);
                    retList.Add(ctlWeb);

                    // The site stays open while its root web is the node's arg, so it is kept
                    // for a later provider Dispose.
                    m_disPosableObjs.Add(site);
                }
                return;
            });

            return retList;
        }

        public List<CtlObject> GetWebChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPWeb emptyWeb = arg as SPWeb;
            // Subwebs are added before lists. Each subweb SPWeb becomes the child node's arg and
            // is kept for disposal.
            foreach (SPWeb item in emptyWeb.Webs)
            {         
                CtlWeb ctlWeb = new CtlWeb(item.ID, item.Title, item.ServerRelativeUrl, item.WebTemplateId, curCtlObj, curCtlObj.CtlProvider, item);
                retList.Add(ctlWeb);
                    
                m_disPosableObjs.Add(item);
            }

            foreach (SPList item in emptyWeb.Lists)
            {
                // Hidden lists are skipped. Visible lists take their root folder URL, their
                // template and base type cast to the catalog enums, and their versioning flag.
                if (item.Hidden == false)
                {
                    CtlList ctlList = new CtlList(item.ID, item.Title, item.RootFolder.ServerRelativeUrl, (ListTemplateType)item.BaseTemplate, (ListBaseType)item.BaseType, curCtlObj, curCtlObj.CtlProvider, item);
                    ctlList.EnableVersioning = item.EnableVersioning;
                    retList.Add(ctlList);
                }
            }

            return retList;
        }

        public List<CtlObject> GetListChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPList spList = arg as SPList;
            SPFolder spFolder;
            foreach (SPListItem item in spList.Folders)
            {
                spFolder = item.Folder;
                // Only folders whose parent is the list root are direct children. For a root
                // "Docs", the folder "Docs/A" is kept here, while "Docs/A/B" waits for A's own
                // expansion.
                if (spFolder.ParentFolder.UniqueId == spList.RootFolder.UniqueId)
                {
                    CtlFolder ctlFolder = Create(spFolder, curCtlObj);
                    retList.Add(ctlFolder);
                }
            }

            // Items lying directly in the root folder are appended after the folders.
            this.GetChildFiles(retList, curCtlObj, spList, spList.RootFolder.Url);
            return retList;
        }

        public List<CtlObject> GetFolderChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPFolder emptyFolder = arg as SPFolder;

            foreach (SPFolder item in emptyFolder.SubFolders)
            {
                // Subfolders with no list item are skipped, and the rest become folder nodes with
                // the SPFolder as arg.
                if (item.Item != null)
                {
                    CtlFolder ctlFolder = Create(item, curCtlObj);
                    retList.Add(ctlFolder);
                }
            }

            // Files are found through the folder item's parent list, so emptyFolder.Item must not
            // be null here.
            this.GetChildFiles(retList, curCtlObj, emptyFolder.Item.ParentList, emptyFolder.Url);
            return retList;
        }

        /// <summary>
        /// Get File ChildObjects
        /// </summary>
        private void GetChildFiles(List<CtlObject> retList, CtlObject parent, SPList list, string parentUrl)
        {
            string url;
            string leafName;
            string fileName;
            CtlFile file;
            
            // Every item of the list is scanned on each call. An item is kept only when the
            // directory URL split off by UrlUtil.GetDirAndLeafName equals parentUrl exactly,
            // compared case-sensitively.
            foreach (SPListItem item in list.Items)
            {
                UrlUtil.GetDirAndLeafName(item.Url, out url, out leafName);
                if (url.Equals(parentUrl))
                {
                    fileName = item.Name;
                    // Items without a file get their ID appended to keep names distinct. For
                    // example, item "Task" with ID 7 becomes "Task.7".
                    if (item.File == null)
                    {
                        fileName = fileName + "." + item.ID;
                    }
                    // File-less items get UI version 0x200 and size 0. The node URL combines the
                    // parent web URL with the item URL, and the SPListItem is the arg.
                    file = new CtlFile(item.UniqueId, fileName, item.File == null ? 0x200 : item.File.UIVersion, (ulong)(item.File == null ? 0 : item.File.Length), SPUrlUtility.CombineUrl(list.ParentWebUrl, item.Url), parent, this, item);
                    retList.Add(file);
                }
            }           
        }

        /// <summary>
        /// Get File info from the ChildObject
        /// </summary>
        public List<CtlObject> GetFileChilds(CtlObject curCtlObj, object arg)
        {
            List<CtlObject> retList = new List<CtlObject>();
            SPListItem item = arg as SPListItem;
            // An item without a file has no versions, so the result stays empty.
            if (null != item && item.File != null)
            {
                SPFile emptyFile = item.File;                
                // Historical versions come first, each keyed by the file's UniqueId and carrying
                // its own label, ID and size.
                foreach (SPFileVersion version in emptyFile.Versions)
                {                    
                    CtlFileVersion ctlVersion = new CtlFileVersion(emptyFile.UniqueId, 
                        version.VersionLabel, version.ID, (ulong)version.Size, emptyFile.Url, curCtlObj, this, item);
                    retList.Add(ctlVersion);
                }
                // The current version is added last from the CtlFile node's own values, so
                // curCtlObj must be a CtlFile.
                CtlFile ctlfile = curCtlObj as CtlFile;
                CtlFileVersion ctlFileVersion = new CtlFileVersion(ctlfile.Id, ctlfile.UIVersionString, ctlfile.UIVersion, ctlfile.Size, ctlfile.ServerRelativeUrl, curCtlObj, this, item);
                retList.Add(ctlFileVersion);
            }
            return retList;
        }

        public CtlProperty GetFarmProperty(CtlObject curCtlObj, object arg)
        {
            // Values come from SPFarm.Local while curCtlObj and arg are ignored, which lets farm
            // nodes carry a null arg.
            CtlProperty prop = new CtlProperty()
            {
                {"DiskSizeRequired", SPFarm.Local.DiskSizeRequired},
                {"ServerCount", SPFarm.Local.Servers.Count},
                {"ServiceCount", SPFarm.Local.Services.Count}
            };
            return prop;
        }

        public CtlProperty GetServiceProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPWebService spService = arg as SPWebService;
            prop.Add("DiskSizeRequired", spService.DiskSizeRequired);
            prop.Add("DisplayName", spService.DisplayName);
            return prop;
        }

        public CtlProperty GetServiceInstanceProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public CtlProperty GetApplicationProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPWebApplication spApp = arg as SPWebApplication;
            prop.Add("DiskSizeRequired", spApp.DiskSizeRequired);
            prop.Add("DisplayName", spApp.DisplayName);
            return prop;
        }

        public CtlProperty GetDatabaseProperty(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }

        public CtlProperty GetSiteProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPSite spSite = arg as SPSite;
            // Owner display name and login name both come from the site's Owner user, and
            // TimeCreated is taken from the root web.
            prop.Add("Owner", spSite.Owner.Name);
            prop.Add("LoginUser", spSite.Owner.LoginName);
            prop.Add("TimeCreated", spSite.RootWeb.Created);
            prop.Add("LastContentChange", spSite.LastContentModifiedDate);
            prop.Add("LastSecurityChange", spSite.LastSecurityModifiedDate);
            return prop;
        }

        public CtlProperty GetWebProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPWeb spWeb = arg as SPWeb;
            // Author is stored here as the user's name, whereas GetListProperty stores the SPUser
            // object itself.
            prop.Add("Author", spWeb.Author.Name);
            prop.Add("TimeCreated", spWeb.Created);
            prop.Add("FullUrl", spWeb.Url);
            return prop;
        }

        public CtlProperty GetListProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPList spList = arg as SPList;
            prop.Add("TimeCreated", spList.Created);
            prop.Add("TimeModified", spList.LastItemModifiedDate);
            prop.Add("TimeDeleted", spList.LastItemDeletedDate);
            prop.Add("BaseType", spList.BaseType);
            prop.Add("Author", spList.Author);
            return prop;
        }

        public CtlProperty GetFolderProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            SPFolder spFolder = arg as SPFolder;
            // Both counts cover only the folder's direct files and subfolders.
            prop.Add("FileChildCount", spFolder.Files.Count);
            prop.Add("FolderChildCount",spFolder.SubFolders.Count);
            return prop;
        }

        public CtlProperty GetFileProperty(CtlObject curCtlObj, object arg)
        {
            CtlProperty prop = new CtlProperty();
            CtlFile ctlFile = curCtlObj as CtlFile;
            SPListItem item = arg as SPListItem;
            
            // Document items report their file's UI version, creation and modification times, and
            // the size recorded on the CtlFile node, so curCtlObj must be a CtlFile.
            if (item.File !=null) {
                SPFile spFile = item.File;
                prop.Add("UIVersion", spFile.UIVersion);
                prop.Add("TimeCreated", spFile.TimeCreated);
                prop.Add("TimeModified", spFile.TimeLastModified);
                prop.Add("Size", ctlFile.Size);
            } else { 
                // Items without a file get UI version 0x200 and the values of fields that are
                // visible, writable, in a group containing "Custom Columns" and non-null, keyed by
                // title. HybridDictionary.Add throws if two such fields share a title.
                prop.Add("UIVersion", 0x200);
                foreach(SPField field in item.Fields){
                    // Add some common info
                    if(!field.Hidden && !field.ReadOnlyField && field.Group.Contains("Custom Columns") && item[field.Title] !=null){
                        prop.Add(field.Title, item[field.Title]);
                    } 
                }
            }            
            return prop;
        }
        public string GetListFieldsString(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }


        public IDictionary<string, object> GetListItemFieldsValue(CtlObject curCtlObj, object arg)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Helper Functions
        private CtlFolder Create(SPFolder folder, CtlObject parent)
        {
            // The SPFolder becomes the node's arg for GetFolderChilds and GetFolderProperty to
            // cast back. The UI version is the same fixed 0x200 used for file-less items.
            CtlFolder ctlFolder = new CtlFolder(folder.UniqueId, folder.Name, 0x200, folder.ServerRelativeUrl, parent, this, folder);
            return ctlFolder;
        }

        #endregion
        #endregion
    }
}
