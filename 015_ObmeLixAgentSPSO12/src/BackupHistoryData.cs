/*
 * Holds one backup history record: the method, id, parent id, time and session root that identify
 * a backup, plus where its dump was placed. Callers fill it through the three setters.
 * BackupHistoryXml assigns the internal fields directly when loading and reads them directly when
 * saving, so those fields and the getters must stay in step.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class BackupHistoryData : IBackupHistoryData
    {
        #region fields
        /// <summary>
        /// These fields are internal rather than private so BackupHistoryXml can assign each one
        /// straight from the parsed XML without going through the setters.
        /// </summary>
        internal string m_BackupMethod;	// Full, Differential, Incremental
        internal string m_BackupID;
        internal string m_BackupParentID;
        internal string m_BackupTime;
        internal string m_SessionRoot;
        internal int m_DumpOption;
        internal string m_PellaRar;
        internal string m_OtherServerName;
        internal string m_ShareName;
        internal string m_PhysicalPath;
        internal string m_BackupFolderName;
        #endregion

        #region setter
        /// <summary>
        /// Sets the identity fields together. A null or empty time is replaced by the current local
        /// time formatted by DateTime.ToString, so the stored text follows the machine's current
        /// culture.
        /// </summary>
        public void setBackupParam(string strBackupID, string strBackupParentID, string strBackupTime, string strSessionRoot)
        {
            m_BackupID = strBackupID;
            m_BackupParentID = strBackupParentID;
            if (string.IsNullOrEmpty(strBackupTime))
                m_BackupTime = System.DateTime.Now.ToString();
            else
                m_BackupTime = strBackupTime;
            m_SessionRoot = strSessionRoot;
        }

        /// <summary>
        /// Records the dump location in one call. Values are stored exactly as given, with no
        /// check, and are later written to the history file as CDATA text.
        /// </summary>
        public void setDumpLocationParam(int nDumpOption, string strPellaRar, string strOtherServerName, string strShareName, string strPhysicalPath, string strFolderName)
        {
            m_DumpOption = nDumpOption;
            m_PellaRar = strPellaRar;
            m_OtherServerName = strOtherServerName;
            m_ShareName = strShareName;
            m_PhysicalPath = strPhysicalPath;
            m_BackupFolderName = strFolderName;
        }

        /// <summary>
        /// BackupHistoryXml compares this string ordinally and case-sensitively when querying or
        /// removing by method, so "Full" and "full" count as different methods.
        /// </summary>
        public void setBackupMethod(string strBackupMethod)
        {
            m_BackupMethod = strBackupMethod;
        }
        #endregion

        #region Getters
        public string BackupMethod
        {
            get
            {
                return m_BackupMethod;
            }
        }

        public string BackupID
        {
            get
            {
                return m_BackupID;
            }
        }

        public string BackupParentID
        {
            get
            {
                return m_BackupParentID;
            }
        }

        public string BackupTime
        {
            get
            {
                return m_BackupTime;
            }
        }

        public string SessionRoot
        {
            get
            {
                return m_SessionRoot;
            }
        }

        public int DumpOption
        {
            get
            {
                return this.m_DumpOption;
            }
        }

        public string PellaRarServer
        {
            get
            {
                return this.m_PellaRar;
            }
        }

        public string OtherServerName
        {
            get
            {
                return this.m_OtherServerName;
            }
        }

        public string ShareName
        {
            get
            {
                return this.m_ShareName;
            }
        }

        public string PhysicalPath
        {
            get
            {
                return this.m_PhysicalPath;
            }
        }

        public string BackupFolderName
        {
            get
            {
                return this.m_BackupFolderName;
            }
        }

        #endregion
    }
}
