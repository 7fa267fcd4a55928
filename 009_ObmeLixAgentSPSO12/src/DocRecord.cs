/*
 * Holds one document row's identity, location, times and version data, mostly through plain get
 * and set properties. A session supplied through the write-only DB property lets
 * GetLastMajorVerDoc fetch the last major version of the same document by site, directory and leaf
 * name when this record's level is not 1.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    class DocRecord
	{
        /// <summary>
        /// These are static readonly rather than const, so the values are read at run time and not
        /// copied into calling code.
        /// </summary>
        internal static readonly int MAX_MINORVERSION = 512;

        internal static readonly int MaxDirName = 256;
        internal static readonly int MaxLeafName = 128;

        Guid m_siteId;
        string m_dirName;
        string m_leafName;
        Guid m_id;
        Guid m_parentId;
        Guid m_webId;
        /// <summary>
        /// These are nullable, so they may be absent, and callers must check HasValue before use.
        /// </summary>
        int? m_doclibRowId;
        Guid? m_listId;

        DateTime m_timeCreated;
        DateTime m_timeLastModified;

        string m_uiVersionString;
        int m_level;

        string m_setupPath;
        byte[] m_metaInfo;

        int m_setupPathVersion;
        string m_setupPathUser;
        string m_checkinComment;

        bool m_isCurVersion;

        /// <summary>
        /// Only read and written through Dirty; nothing in this class sets it.
        /// </summary>
        bool m_dirty;

        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public bool Dirty
        {
            get { return m_dirty; }
            set { m_dirty = value; }
        }

        public Guid ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        public Guid WebId
        {
            get { return m_webId; }
            set { m_webId = value; }
        }

        public int? DoclibRowId
        {
            get { return m_doclibRowId; }
            set { m_doclibRowId = value; }
        }

        public Guid? ListId
        {
            get { return m_listId; }
            set { m_listId = value; }
        }

        public DateTime TimeCreated
        {
            get { return m_timeCreated; }
            set { m_timeCreated = value; }
        }

        public DateTime TimeLastModified
        {
            get { return m_timeLastModified; }
            set { m_timeLastModified = value; }
        }

        public string UIVersionString
        {
            get { return m_uiVersionString; }
            set { m_uiVersionString = value; }
        }

        public int Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public string SetupPath
        {
            get { return m_setupPath; }
            set { m_setupPath = value; }
        }

        /// <summary>
        /// Write-only: the bytes are stored, but nothing here reads them back.
        /// </summary>
        public byte[] MetaInfo
        {
            set { m_metaInfo = value; }
        }

        public int SetupPathVersion
        {
            get { return m_setupPathVersion; }
            set { m_setupPathVersion = value; }
        }

        public string SetupPathUser
        {
            get { return m_setupPathUser; }
            set { m_setupPathUser = value; }
        }

        public string CheckinComment
        {
            get { return m_checkinComment; }
            set { m_checkinComment = value; }
        }

        public Guid SiteId
        {
            get { return m_siteId; }
            set { m_siteId = value; }
        }

        public string DirName
        {
            get { return m_dirName; }
            set { m_dirName = value; }
        }

        public string LeafName
        {
            get { return m_leafName; }
            set { m_leafName = value; }
        }

        public bool IsCurrentVersion
        {
            get { return m_isCurVersion; }
            set { m_isCurVersion = value; }
        }

        ExportSqlSession m_db;
        public ExportSqlSession DB
        {
            // Must be set before GetLastMajorVerDoc is called on a record whose level isn't 1.
            set { m_db = value; }
        }

        public DocRecord GetLastMajorVerDoc()
        {
           // The condition also assigns IsCurrentVersion from the level, so each call overwrites
           // that flag. At level 1 the flag becomes true and the record itself is returned. At
           // level 2 the flag becomes false and the session is asked for the last major version
           // matching the site, directory and leaf name.
           return (m_isCurVersion = m_level == 1) ?
           this: m_db.GetLastMajorVerDoc(m_siteId,m_dirName, m_leafName);
          
        }
	}
}
