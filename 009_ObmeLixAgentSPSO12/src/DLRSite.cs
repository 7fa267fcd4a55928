/*
 * Represents one site during export and loads two site-level facts from the database on demand,
 * both through the ExportSqlSession it was given. The root web id and the table of site groups are
 * each fetched on first use and then cached on the instance, so the session must stay usable for
 * as long as the object is queried.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Document Library Site Repository.
    /// </summary>
    #region DLRSite
    public class DLRSite
    {
        private Guid m_id;
        private Guid m_rootWebId;
        private ExportSqlSession m_sqlSession;
        private Dictionary<int, DLRGroup> m_idToGroups;

        /// <summary>
        /// Initializes a new instance of the DLRSite class.
        /// </summary>
        public DLRSite(Guid siteId, ExportSqlSession sqlSession)
        {
            m_id = siteId;
            m_sqlSession = sqlSession;
        }

        /// <summary>
        /// Gets Site ID
        /// </summary>
        public Guid ID
        {
            get { return m_id; }
        }

        /// <summary>
        /// Gets RootWebId.
        /// </summary>
        public Guid RootWebId
        {
            get
            {
                // Guid.Empty serves as the "not loaded yet" marker, so if the session itself
                // returns Guid.Empty, every later read runs the query again.
                if (m_rootWebId.Equals(Guid.Empty))
                {
                    m_rootWebId = m_sqlSession.GetRootWebId(m_id);
                }
                return m_rootWebId;
            }
        }

        /// <summary>
        /// GetGroupById
        /// </summary>
        internal DLRGroup GetGroupById(int id)
        {
            // The group table is loaded once, on the first lookup for any id; later calls only
            // read the cached dictionary.
            if (m_idToGroups == null)
            {
                m_idToGroups = m_sqlSession.GetSiteGroups(m_id);
            }

            // An id that is not in the site's groups yields null rather than an exception, so
            // callers must check the result.
            DLRGroup ret = null;
            if (m_idToGroups.ContainsKey(id))
            {
                ret = m_idToGroups[id];
            }
            return ret;
        }

        public ExportSqlSession SqlSession
        {
            get { return m_sqlSession; }
        }
        
    }
    #endregion
}
