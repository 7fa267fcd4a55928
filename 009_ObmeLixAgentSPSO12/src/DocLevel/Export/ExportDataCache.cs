/*
 * Caches what one export reads through its SQL session: webs by id, list records by key and users
 * by login name. Each is stored on the first lookup that returns a non-null result, so a missing
 * item is queried again on every request. The class also records whether each principal id was
 * classified as a group or a user, and lazily creates two shared dictionaries that callers fill
 * and read directly. GetList calls GetWeb, so a list's web comes from the same cache.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ExportDataCache
    {
        /// <summary>
        /// Login names are keys under the default comparer, so lookups are ordinal and
        /// case-sensitive.
        /// </summary>
        Dictionary<String, DLRUser> m_userLoginMap;
        /// <summary>
        /// True marks a group and false a user; an id absent from the map is neither.
        /// </summary>
        Dictionary<int, bool> m_userGroupExportMap;
        Dictionary<Guid, DLRWeb> m_idToWeb;
        Dictionary<Guid, DeploymentLookupList> m_lookupListMap;
        Dictionary<Guid, string> m_listToRootFolderMap;

        ExportSqlSession m_sqlSession;

        Dictionary<ListKey, DLRList> m_idToList;

        DLRSite m_site;

        public ExportDataCache(ExportSqlSession sqlSession, DLRSite site)
        {
            m_sqlSession = sqlSession;
            m_site = site;

            m_idToWeb = new Dictionary<Guid,DLRWeb>();
            m_userLoginMap = new Dictionary<string, DLRUser>();
            m_userGroupExportMap = new Dictionary<int, bool>();
        }

        public Dictionary<Guid, string> ListToRootFolderMap
        {
            get 
            {
                if (m_listToRootFolderMap == null)
                {
                    m_listToRootFolderMap = new Dictionary<Guid,string>();
                }

                return m_listToRootFolderMap; 
            }
        }

        public Dictionary<Guid, DeploymentLookupList> LookupListMap
        {
            get 
            {
                if (m_lookupListMap == null)
                {
                    m_lookupListMap = new Dictionary<Guid, DeploymentLookupList>();
                }

                return m_lookupListMap; 
            }
        }

        public void AddUserGroupLookup(int pid, bool bIsGroup)
        {
            // The first classification for an id is kept, and later calls for that id change
            // nothing.
            if (!m_userGroupExportMap.ContainsKey(pid))
            {
                m_userGroupExportMap.Add(pid, bIsGroup);
            }
        }
        // Try to figure out whether it's a user or a group
        public void AddUserGroupLookup(int pid)
        {
            // A principal the site knows as a group is a group, anything else is a user
            bool bIsGroup = false;

            if (m_site.GetGroupById(pid) != null)
            {
                bIsGroup = true;
            }

            AddUserGroupLookup(pid, bIsGroup);
        }

        public DLRWeb GetWeb(Guid id)
        {
            // A null result is not stored, so a web that doesn't exist is queried on each call.
            if (!m_idToWeb.ContainsKey(id)) 
            {
                DLRWeb web = m_sqlSession.GetWeb(id);
                if (web != null)
                {
                    m_idToWeb[id] = web;
                }
                return web;
            }
            else
            {
                return this.m_idToWeb[id];
            }
        }
        
        public ExportSqlSession SqlSession
        {
            get { return this.m_sqlSession; }
        }

        public DLRSite Site
        {
            get { return this.m_site;  }
        }
        
        public DLRList GetList(ListKey key, DLTemplateManager tmplMgr)
        {
            if (m_idToList == null)
            {
                m_idToList = new Dictionary<ListKey, DLRList>();
            }
            if (!m_idToList.ContainsKey(key))
            {
                DLRList list = m_sqlSession.GetListRecord(key.ListId, key.WebId);
                if(list != null)
                {
                    // The web must be attached before GenerateListTemplKey, which is given
                    // list.Web. Only a list that was found is cached.
                    list.Web = GetWeb(key.WebId);
                    list.GenerateListTemplKey(tmplMgr, list.Web);
                    m_idToList.Add(key, list);
                }
            }

            DLRList retList;
            // TryGetValue leaves retList null when the record wasn't found.
            m_idToList.TryGetValue(key, out retList);
            return retList;
        }

        /// <summary>
        /// Gets the DLRUser with a login name. First checks the cache, then hits the 
        /// database if not cached.
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public DLRUser GetUser(string loginName)
        {
            // A null login name makes the dictionary lookup throw before the database is reached.
            if (m_userLoginMap.ContainsKey(loginName))
			{
                return this.m_userLoginMap[loginName];
			}
            else
            {
                DLRUser user = m_sqlSession.GetUserByLogin(loginName);
				if (user != null)
				{
					this.m_userLoginMap[loginName] = user;
				}

                return user;
            }
        }

        public bool HasGroupLookup(int id)
        {
            // Unknown ids give false here and in HasUserLookup; a recorded id answers true in
            // exactly one of the two.
            if (!m_userGroupExportMap.ContainsKey(id))
            {
                return false;
            }
            else
            {
                return m_userGroupExportMap[id];
            }
        }

        public bool HasUserLookup(int id)
        {
            if (!m_userGroupExportMap.ContainsKey(id))
            {
                return false;
            }
            else
            {
                return !m_userGroupExportMap[id];
            }
        }
    }
}
