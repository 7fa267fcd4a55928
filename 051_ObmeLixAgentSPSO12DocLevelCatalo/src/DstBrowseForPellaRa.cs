/*
 * Resolves a backslash-separated chain of GUIDs into a SharePoint object and lists that object's
 * children for a browse tree. GetObject(string) runs the lookup with elevated privileges and hands
 * it to the recursive GetObject(parent, path), which consumes one GUID per call: first a content
 * database, then a site, a web, a subweb or list, then a folder or item. GetChildObjects resolves
 * the path first and then enumerates children according to the resolved type, delegating list and
 * folder contents to GetChildItems.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    public class DstBrowseForPellaRa
    {
        /// <summary>
        /// Separates the GUIDs in a path, e.g. "dbGuid\siteGuid\webGuid".
        /// </summary>
        public const char GUIDPathDelimiter = '\\';

        /// <summary>
        /// Returns an empty list when the path resolves to null or to a type with no branch here,
        /// such as a version. Only the lookup runs elevated; the child enumeration below runs in
        /// the caller's context.
        /// </summary>
        public static List<Object> GetChildObjects(string guidPath)
        {
            List<Object> retObjList = new List<Object>();
            Object currObj = GetObject(guidPath);
            if (currObj is SPContentDatabase)
            {
                SPContentDatabase contentDB = currObj as SPContentDatabase;
                foreach (SPSite site in contentDB.Sites)
                {
                    retObjList.Add(site);
                }
            }
            else if (currObj is SPSite)
            {
                SPSite site = currObj as SPSite;

                // The site is disposed when this block ends, after the root web has been read from
                // it.
                using (site)
                {
                    // A site has exactly one child here: its root web, fetched again through
                    // AllWebs by the root web's ID.
                    SPWeb rootWeb = site.AllWebs[site.RootWeb.ID];
                    retObjList.Add(rootWeb);
                }
            }
            else if (currObj is SPWeb)
            {
                SPWeb web = currObj as SPWeb;
                using (web)
                {
                    // Subwebs come before lists, so the result keeps that order.
                    foreach (SPWeb subWeb in web.Webs)
                    {
                        retObjList.Add(subWeb);
                    }

                    foreach (SPList list in web.Lists)
                    {
                        ////  hidden lists are not displayed in UI
                        if (!list.Hidden)
                            retObjList.Add(list);
                    }
                }
            }
            else if (currObj is SPList)
            {
                SPList list = currObj as SPList;
                // A list's children are the contents of its root folder.
                GetChildItems(list, list.RootFolder, retObjList);
            }
            else if (currObj is SPListItem)
            {
                SPListItem item = currObj as SPListItem;
                if (item.FileSystemObjectType == SPFileSystemObjectType.Folder)
                {
                    // A folder item's children are resolved against the owning list, using the
                    // folder's URL to filter the list's items.
                    GetChildItems(item.ParentList, item.Folder, retObjList);
                }
                else if (item.FileSystemObjectType == SPFileSystemObjectType.File)
                {
                    // File items get their versions as children only when the list has versioning
                    // enabled; otherwise they have no children.
                    if (item.ParentList.EnableVersioning)
                    {
                        foreach (SPListItemVersion version in item.Versions)
                        {
                            retObjList.Add(version);
                        }
                    }
                }
                else
                {
                    // Items that are neither folders nor files are rejected rather than returned
                    // with no children.
                    throw new DLException(String.Format("Invalid object type: {0}", item.FileSystemObjectType));
                }
            }

            return retObjList;
        }

        public static object GetObject(string guidPath)
        {
            object retObj = null;
            // The recursive lookup starts from a null parent, so the first GUID is treated as a
            // content database.
            SPSecurity.RunWithElevatedPrivileges(
                delegate()
                {
                    retObj = DstBrowseForPellaRa.GetObject(null, guidPath);
                });

            return retObj;
        }

        /// <summary>
        /// Appends the items of the direct subfolders of parentFolder, then every list item whose
        /// directory equals the folder's URL. Subfolders without a list item are skipped.
        /// </summary>
        private static void GetChildItems(SPList list, SPFolder parentFolder, List<Object> retObjList)
        {
            foreach (SPFolder subFolder in parentFolder.SubFolders)
            {
                if (subFolder.Item != null)
                    retObjList.Add(subFolder.Item);
            }
            string currDir = null;
            string currFile = null;
            // Scans every item in the list, so the cost grows with the list's size, not the
            // folder's.
            foreach (SPListItem item in list.Items)
            {
                // Only the directory part is used; currFile is discarded.
                UrlUtil.GetDirAndLeafName(item.Url, out currDir, out currFile);

                if (currDir.Equals(parentFolder.Url))
                {
                    retObjList.Add(item);
                }
            }
        }

        /// <summary>
        /// Worked trace for "A\B\C": the first call splits off A and looks up the content database,
        /// then recurses on "B\C" with that database as parent. The next call finds site B among
        /// its sites and recurses on "C". The last call has no delimiter, looks up web C in the
        /// site's AllWebs, and returns it as the base case.
        /// </summary>
        public static object GetObject(Object parent, string guidPath)
        {
            Guid currGuid;
            int firstPathDelimiter = guidPath.IndexOf(GUIDPathDelimiter);

            if (-1 == firstPathDelimiter)
            {
                currGuid = new Guid(guidPath);
            }
            else
            {
                // Only the text before the first delimiter is parsed; the rest is passed to the
                // next recursive call.
                currGuid = new Guid(guidPath.Substring(0, firstPathDelimiter));
            }
            Object currObj = null;
            if (parent == null)
            {
                SPContentDatabase contentDatabase = SPSUtil.GetContentDatabase(currGuid);
                currObj = contentDatabase;
            }
            else
            {

                if (parent is SPContentDatabase)
                {
                    SPContentDatabase contentDb = parent as SPContentDatabase;
                    // Sites are walked by index so each SPSite the collection creates can be
                    // disposed when it does not match.
                    for (int iSite = 0; iSite < contentDb.Sites.Count; ++iSite)
                    {
                        using (SPSite currSite = contentDb.Sites[iSite])
                        {
                            if (currSite.ID.Equals(currGuid))
                            {
                                // The match is fetched again by index because currSite is disposed
                                // at the end of this using block.
                                currObj = contentDb.Sites[iSite];
                                break;
                            }
                        }
                    }
                }
                else if (parent is SPSite)
                {
                    SPSite parentSite = parent as SPSite;

                    using (parentSite)
                    {
                        currObj = parentSite.AllWebs[currGuid];
                    }

                }
                else if (parent is SPWeb)
                {
                    SPWeb parentWeb = parent as SPWeb;

                    using (parentWeb)
                    {
                        // Any exception from the subweb lookup is taken to mean the GUID is not a
                        // subweb, and currObj stays null so the GUID is then tried as a list.
                        try
                        {
                            SPWeb subWeb = parentWeb.Webs[currGuid];
                            currObj = subWeb;
                        }
                        catch (Exception)
                        { /* The GUID is not a web */ }

                        if (currObj == null)
                        {
                            SPList childList = parentWeb.Lists[currGuid];
                            currObj = childList;
                        }
                    }

                }
                else if (parent is SPList)
                {
                    SPList parentList = parent as SPList;

                    // Folders are tried first; if that lookup throws, the GUID is looked up as an
                    // ordinary item.
                    try
                    {
                        currObj = parentList.Folders[currGuid];
                    }
                    catch (Exception)
                    { /* The GUID is not a folder */ }

                    if (currObj == null)
                    {
                        currObj = parentList.Items[currGuid];
                    }

                }
                else if (parent is SPListItem)
                {
                    SPListItem parentItem = parent as SPListItem;

                    // Only folder items can be parents here; for any other item currObj stays
                    // null.
                    if (parentItem.FileSystemObjectType == SPFileSystemObjectType.Folder)
                    {
                        try
                        {
                            currObj = parentItem.ParentList.Folders[currGuid];
                        }
                        catch (Exception)
                        { /* The GUID is not a folder */ }

                        if (currObj == null)
                        {
                            currObj = parentItem.ParentList.Items[currGuid];
                        }
                    }

                }
            }

            if (-1 == firstPathDelimiter)
            {
                return currObj; //base case
            }
            else
            {
                // The resolved object becomes the parent for the rest of the path.
                return GetObject(currObj, guidPath.Substring(firstPathDelimiter + 1));
            }

        }
    }
}
