/*
 * Creates and deletes a branch's sync trigger by running the SQLE or SQL trigger script chosen by
 * the configured database type, and reports any failure as false; the journal and log table
 * operations come from SyncTriggerMgrBase.
 */
using System;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;
using ObmeLix.CommunicationFoundation.Trace;
using System.Data.SqlClient;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    public class SyncTriggerMgrWithSqlScript : SyncTriggerMgrBase
    {
        /// <summary>
        /// m_cfg starts unset, so a new SyncConfiguration is built, reading database type,
        /// credentials and instance from the system; only the database name is then replaced.
        /// </summary>
        public SyncTriggerMgrWithSqlScript(string databaseName)
        {
            if (m_cfg == null)
            {
                m_cfg = new SyncConfiguration();
            }
            m_cfg.DataBaseName = databaseName;
        }

        /// <summary>
        /// For branch 7 the script receives the prefix branch_007_; errors are traced by
        /// SyncExecuteSQLFile and become false here.
        /// </summary>
        public override bool CreateSyncTrigger(int branchid)
        {
            bool bRet = true;
            try
            {
                string connectioinString = m_cfg.ConnectioinString;
                if (m_cfg.DBType == DatabaseType.SQLE)
                {
                    SyncExecuteSQLFile(connectioinString, "SQLE_Create_Trigger.sql", GetParameterString(branchid));
                }
                else
                {
                    SyncExecuteSQLFile(connectioinString, "SQL_Create_Trigger.sql", GetParameterString(branchid));
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                if (message.EndsWith("."))
                {
                    message = message.TrimEnd(new char[] { '.' });
                }
                bRet = false;
            }

            if (!bRet)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of CreateSyncTrigger using the delete scripts; an exception gives false.
        /// </summary>
        public override bool DeleteSyncTrigger(int branchid)
        {
            bool bRet = true;
            try
            {
                string connectioinString = m_cfg.ConnectioinString;
                if (m_cfg.DBType == DatabaseType.SQLE)
                {
                    SyncExecuteSQLFile(connectioinString, "SQLE_Delete_Trigger.sql", GetParameterString(branchid));
                }
                else
                {
                    SyncExecuteSQLFile(connectioinString, "SQL_Delete_Trigger.sql", GetParameterString(branchid));
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                if (message.EndsWith("."))
                {
                    message = message.TrimEnd(new char[] { '.' });
                }
                bRet = false;
            }

            if (!bRet)
            {
                return false;
            }
            return true;
        }
    }
}
