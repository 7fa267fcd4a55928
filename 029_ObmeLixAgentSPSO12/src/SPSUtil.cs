/*
 * Static helpers over the SharePoint object model for backup and restore work. They find content
 * databases by name or ID across every web application of the content service, find a site in a
 * database by server-relative URL, and resolve site URLs and database IDs. Before an import, they
 * adjust a list's target parent URL and an item's identity setting. A separate check decides
 * whether a restore target's parent exists by querying the content database's Docs table directly.
 * File version strings like "3.2" are converted to integers for ordering. The lookups return null
 * when nothing matches, and the GetSiteFullUrl overloads also return null when any exception
 * occurs.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Deployment;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12
{
    public static class SPSUtil
    {
        public static SPContentDatabase GetContentDatabase(string dbName)
        {
            SPWebService spWebService = SPWebService.ContentService;

            foreach (SPWebApplication webApp in spWebService.WebApplications)
            {
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    // The name match ignores case, and the first match in enumeration order is
                    // returned, even if another web application has a database with the same name.
                    if (db.Name.Equals(dbName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return db;
                    }
                }
            }

            return null;
        }

        public static SPContentDatabase GetContentDatabase(Guid id)
        {
            SPWebService spWebService = SPWebService.ContentService;

            foreach (SPWebApplication webApp in spWebService.WebApplications)
            {
                foreach (SPContentDatabase db in webApp.ContentDatabases)
                {
                    if (db.Id.Equals(id))    
                    {
                        return db;
                    }
                }
            }

            return null;
        }

        public static string GetSiteFullUrl(Guid siteId)
        {
            SPSite site = null;
            string siteFullUrl = null ;

            try
            {
                // Any failure to open the site, for example an unknown ID, is swallowed and yields
                // null; the finally block disposes the SPSite either way.
                site = new SPSite(siteId);
               
                siteFullUrl = site.Url;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                if (site != null)
                {
                    site.Dispose();
                }
            }

            return siteFullUrl;
        }

        public static string GetSiteFullUrl(string serverRelativeUrl, Guid contentDBId)
        {
            string siteFullUrl = null;

            SPSite site = null;

            try
            {
                // If no site matches, GetSite returns null, site.Url then throws, and the catch
                // turns that into a null result.
                site = GetSite(serverRelativeUrl, contentDBId);

                siteFullUrl = site.Url;
            }
            catch (Exception)
            {

            }
            finally
            {
                if (site != null)
                {
                    site.Dispose();
                }
            }

            return siteFullUrl;
        }

        public static SPSite GetSite(string serverRelativeUrl, Guid contentDBId)
        {
            SPContentDatabase contentDB = GetContentDatabase(contentDBId);

            return GetSite(serverRelativeUrl, contentDB);
        }      

        public static SPSite GetSite(string serverRelativeUrl, string contentDBName)
        {
            SPContentDatabase contentDB = GetContentDatabase(contentDBName);

            return GetSite(serverRelativeUrl, contentDB);
        }

        public static SPSite GetSite(string serverRelativeUrl, SPContentDatabase db)
        {
            // Adds the leading slash so "sites/a" compares as "/sites/a"; the comparison below is
            // ordinal and case-sensitive.
            if (!serverRelativeUrl.StartsWith("/"))
            {
                serverRelativeUrl = "/" + serverRelativeUrl;
            }

            for (int i = 0; i < db.Sites.Count; i++)
            {
                SPSite site = null; 
                 
                try
                {
                    site = db.Sites[i];

                    if (site.ServerRelativeUrl.Equals(serverRelativeUrl))
                    {
                        // The finally block disposes the SPSite read above, so a second indexer
                        // access provides the object returned, and the caller must dispose it.
                        return db.Sites[i];
                    }
                }
                finally
                {
                    if(site != null) site.Dispose();
                }
            }

            return null;
        }

        public static Guid GetContentDatabaseId(Guid siteId)
        {
            using (SPSite site = new SPSite(siteId))
            {
                return site.ContentDatabase.Id;
            }
        }

        public static string CalculateParentUrlOnImport(SPSite destSite, SPImportObject obj, string targetParentServerRelativeUrl)
        {
            string parentUrl = targetParentServerRelativeUrl;
      
            // Only List objects are redirected; for every other type the given target parent URL
            // is returned unchanged.
            if (obj.Type == SPDeploymentObjectType.List)
            {
                string destFileName = SPUtility.GetUrlFileName(obj.SourceUrl);

                using (SPWeb web = destSite.OpenWeb(targetParentServerRelativeUrl))
                {
                    foreach (SPList list in web.Lists)
                    {
                        if (!list.Hidden)
                        {
                            string listUrl, listName;
                            UrlUtil.GetDirAndLeafName(list.RootFolder.ServerRelativeUrl, out listUrl, out listName);

                            // The match is on the leaf name of a visible list's root folder,
                            // compared case-sensitively with the leaf of the source URL; the first
                            // match wins.
                            if (destFileName.Equals(listName))
                            {
                                parentUrl = listUrl;

                                // Root Web: /Lists/ ==> / 
                                if (parentUrl.Equals(string.Empty))
                                {
                                    parentUrl = "/";
                                }

                                break;
                            }
                        }
                    }
                }

            }

            return parentUrl;        
      
        }

        public static void ProcObjIdentityOnImportToOriginalLoc(SPSite destSite, SPImportObjectCollection importObjects, SPImportSettings importSetting)
        {
            SPImportObject listItemObj = null;

            int listCount = 0;      // ItemOnly mode

            // Each ListItem object is counted, and the last one seen is kept.
            foreach (SPImportObject obj in importObjects)
            {
                if (SPDeploymentObjectType.ListItem == obj.Type)
                {
                    listCount ++ ;
                    listItemObj = obj;
                }
            }

            // Identity is adjusted only when exactly one list item is being imported; with none or
            // several, the settings are left unchanged.
            if (listCount > 1)
            {
                DLLog.Warning("Found multiple list item in import object collection. Count: {0}",
                    listCount);

                return;
            }

            if (listItemObj == null)
            {
                return;
            }
            else
            {
                SPWeb web = null;

                try
                {
                    // With false as the second argument, OpenWeb does not require the URL to be
                    // exactly a web's URL, so the web containing the item's source URL is opened.
                    web = destSite.OpenWeb(listItemObj.SourceUrl, false);
                    if (web != null)
                    {
                        SPList list = web.Lists[listItemObj.ParentId];

                        if (list != null)
                        {
                            // Only items outside document libraries get their original identity
                            // kept; failures to resolve the web or the list are swallowed, leaving
                            // the setting unchanged.
                            if (list.BaseType != SPBaseType.DocumentLibrary)
                            {
                                importSetting.RetainObjectIdentity = true;
                            }
                           
                        }
                    }                                       
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (web != null)
                    {
                        web.Dispose();
                    }
                }
            }
        }
        

        public static bool IsParentUrlExists(SPSite site, string serverRelativeUrl)
        {
            if (serverRelativeUrl == null || site == null)
            {
                return false;
            }

            string serverRalativeRootUrl = site.RootWeb.ServerRelativeUrl;

            if (serverRalativeRootUrl.StartsWith("/"))
            {
                serverRalativeRootUrl = serverRalativeRootUrl.Substring(1);
            }

            if (serverRelativeUrl.StartsWith("/"))
            {
                serverRelativeUrl = serverRelativeUrl.Substring(1);
            }

            // After the leading slashes are removed, a URL equal to the root web's URL counts as
            // existing without a query; a root web of "/" and a URL of "/" both become "" and
            // match.
            if (serverRalativeRootUrl.Equals(serverRelativeUrl, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            string dirName, leafName;

            UrlUtil.GetDirAndLeafName(serverRelativeUrl, out dirName, out leafName);

            // Only checking parent url (parent url == restore to web), if there is no item that's destination is same with parent url
            // Checking default document of parent web url, enough
            UrlUtil.GetDirAndLeafName(dirName, out dirName, out leafName);
            
            SPContentDatabase contendDB = site.ContentDatabase;
            
            SqlConnInfo connInfo = new SqlConnInfo(contendDB.DatabaseConnectionString);

            using (SqlSession session = new SqlSession(connInfo))
            {
                // The query is parameterized and scoped to this site's ID; the result is true only
                // when exactly one Docs row matches, so zero or several rows give false.
                using (SqlCommand cmd = session.CreateSqlCommand("select count(*) from Docs where dirName=@dirName and leafName=@leafName and siteId=@siteId"))
                {                    
                    cmd.Parameters.AddWithValue("@dirName", dirName);
                    cmd.Parameters.AddWithValue("@leafName", leafName);
                    cmd.Parameters.AddWithValue("@siteId", site.ID);

                    object res = cmd.ExecuteScalar();

                    int count = Convert.ToInt32(res);

                    return (1 == count);
                }
            }            
        }

        /// <summary>
        /// Encodes "major.minor" as major times 512 plus minor, e.g. "3.2" gives 1538 and "0.1"
        /// gives 1; the order is numeric only while minor stays below 512. Input without a dot
        /// throws DLException, and non-numeric parts throw from Convert.ToInt32.
        /// </summary>
        public static int ConvertStrFileVersionToInt(string fileVersion)
        {           
            int idx = fileVersion.IndexOf('.');

            if (-1 == idx)
            {
                throw new DLException(String.Format("Invalid file version: {0}", fileVersion));
            }

            string majorVerionStr = fileVersion.Substring(0, idx);
            string minjorVersionStr = fileVersion.Substring(idx + 1);

            return Convert.ToInt32(majorVerionStr) * 512 + Convert.ToInt32(minjorVersionStr);
        }

        /// <summary>
        /// Can serve as a Comparison&lt;string&gt;; "1.0" and "1.00" compare equal because both
        /// convert to 512.
        /// </summary>
        public static int FileVersionComparer(string leftVer, string rightVer)
        {
            int leftIntVer = ConvertStrFileVersionToInt(leftVer);
            int rightIntVer = ConvertStrFileVersionToInt(rightVer);

            if (leftIntVer < rightIntVer)
                return -1;
            else if (leftIntVer == rightIntVer)
                return 0;
            else
                return 1;
        }

        public static bool IsSiteExist(string url)
        {
            // The Uri constructor throws on a relative or malformed URL, so url must be absolute.
            Uri uri = new Uri(url);

            // Avoid checking from Cache
            SPSite.InvalidateCacheEntry(uri, Guid.Empty);

            return SPSite.Exists(uri);
        }
    }
}
