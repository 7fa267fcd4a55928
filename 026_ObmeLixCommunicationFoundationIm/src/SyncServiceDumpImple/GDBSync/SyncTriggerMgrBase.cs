/*
 * Manages a branch's journal table, log table and sync trigger in the central database by running
 * named SQL script files. Each operation picks the SQLE or SQL script by m_cfg.DBType and passes a
 * branch prefix from GetParameterString. SyncExecuteSQLFile runs each script in its own committed
 * transaction under the identity from Impersonate. The public operations turn any exception into
 * false, while DBTableExist lets errors reach its caller; subclasses supply trigger creation and
 * deletion and must set m_cfg before any method runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;
using System.Data.SqlClient;
using System.Data;
using ObmeLix.CommunicationFoundation.PInvoke.ASDB;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    public abstract class SyncTriggerMgrBase : ISyncTriggerMgr
    {
        /// <summary>
        /// Connection and database settings; every method reads it without a null check.
        /// </summary>
        protected SyncConfiguration m_cfg;
        public abstract bool DeleteSyncTrigger(int branchid);
        public abstract bool CreateSyncTrigger(int branchid);

        /// <summary>
        /// check if the journal table + sync trigger is created in CDB for the specified branch
        /// </summary>
        /// <param name="branchid"></param>
        /// <returns></returns>
        public bool AlreadyCreated(int branchid)
        {
            // A null wrapper from the factory counts as not created; otherwise only the first
            // table found for the branch decides.
            using (TriggerWrapper triInstance = CreateTriggerImpl.GetTriggerImplTask(m_cfg.DBInstance, m_cfg.DataBaseName, m_cfg.DBUsername, m_cfg.DBPassword))
            {
                if (triInstance == null)
                {
                    return false;
                }
                List<string> tables = new List<string>();
                triInstance.GetTablesByBranch(branchid, tables);
                if (tables.Count > 0)
                {
                    return triInstance.AlreadyCreated(tables[0]);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs only the delete script for the journal and its functions; any exception, already
        /// traced by SyncExecuteSQLFile, gives false.
        /// </summary>
        public bool DropJournalTable(int branchid)
        {
            bool bRet = true;
            try
            {
                string connectioinString = m_cfg.ConnectioinString;
                if (m_cfg.DBType == DatabaseType.SQLE)
                {
                    SyncExecuteSQLFile(connectioinString, "SQLE_Delete_EventLog&Functions.sql", GetParameterString(branchid));
                }
                else
                {
                    SyncExecuteSQLFile(connectioinString, "SQL_Delete_EventLog&Functions.sql", GetParameterString(branchid));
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
        /// Deletes and then recreates the branch log table, so calling it again rebuilds the table;
        /// each script commits on its own, so if the create script fails after the delete has
        /// committed, the table stays dropped and false is returned.
        /// </summary>
        public bool CreateCDBLogTable(int branchid)
        {
            try
            {
                string connectioinString = m_cfg.ConnectioinString;

                if (m_cfg.DBType == DatabaseType.SQLE)
                {
                    SyncExecuteSQLFile(connectioinString, "SQLE_Delete_BranchLogTable.sql", GetParameterString(branchid));
                    SyncExecuteSQLFile(connectioinString, "SQLE_Create_BranchLogTable.sql", GetParameterString(branchid));
                }
                else
                {
                    SyncExecuteSQLFile(connectioinString, "SQL_Delete_BranchLogTable.sql", GetParameterString(branchid));
                    SyncExecuteSQLFile(connectioinString, "SQL_Create_BranchLogTable.sql", GetParameterString(branchid));
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                if (message.EndsWith("."))
                {
                    message = message.TrimEnd(new char[] { '.' });
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same delete-then-create rebuild as CreateCDBLogTable, applied to the journal table and
        /// its functions.
        /// </summary>
        public bool CreateJournalTable(int branchid)
        {
            bool bRet = true;
            try
            {
                string connectioinString = m_cfg.ConnectioinString;
                if (m_cfg.DBType == DatabaseType.SQLE)
                {
                    SyncExecuteSQLFile(connectioinString, "SQLE_Delete_EventLog&Functions.sql", GetParameterString(branchid));
                    SyncExecuteSQLFile(connectioinString, "SQLE_Create_EventLog&Functions.sql", GetParameterString(branchid));
                }
                else
                {
                    SyncExecuteSQLFile(connectioinString, "SQL_Delete_EventLog&Functions.sql", GetParameterString(branchid));
                    SyncExecuteSQLFile(connectioinString, "SQL_Create_EventLog&Functions.sql", GetParameterString(branchid));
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
        /// Reports broken when either the EventLog or the cdb_branch_logs table is missing or the
        /// check throws; the table names are fixed and carry no branch prefix.
        /// </summary>
        public bool IsDBBroken(int branchid)
        {
            try
            {
                String connectionString = m_cfg.ConnectioinString;
                if (!DBTableExist(connectionString, "EventLog"))
                {
                    return true;
                }

                if (!DBTableExist(connectionString, "cdb_branch_logs"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Looks in sysobjects for a user table (xtype 'U') with exactly this name; a null name
        /// binds DBNull, which matches no row, and errors are rethrown to the caller.
        /// </summary>
        public bool DBTableExist(string connStr, string tableName)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(connStr))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "SELECT * FROM [dbo].[sysobjects] WHERE [name]=@name and [xtype]='U'";
                        cmd.Parameters.AddWithValue("@name", (object)tableName ?? DBNull.Value);
                        cmd.CommandTimeout = m_cfg.TimeOut;
                        DataTable tableNames = new DataTable("Databases");
                        tableNames.Load(cmd.ExecuteReader());
                        return tableNames.Rows.Count > 0;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Runs one script inside a transaction and commits only when the whole script succeeds; on
        /// failure the error is traced and rethrown, and disposing the connection rolls back the
        /// uncommitted transaction.
        /// </summary>
        protected void SyncExecuteSQLFile(string connString, string sqlFileName, string parameterString)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                try
                {
                    string connectionString = connString;
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        conn.Open();
                        SqlTransaction transaction = conn.BeginTransaction();
                        DatabaseExecuter.ExecuteSQLFile(sqlFileName, parameterString, conn, transaction);
                        transaction.Commit();
                        conn.Close();
                    }
                }
                catch (Exception ex)
                {
                    ASTrace.TraceError("SyncExecuteSQLFile", "sqlFile: {0}-{1}", sqlFileName, ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Builds the prefix the scripts receive: branch 7 gives branch_007_, branch 1234 gives
        /// branch_1234_ because D3 only pads to three digits, and branch 0 gives an empty string.
        /// </summary>
        protected string GetParameterString(int branchid)
        {
            if (branchid != 0)
            {
                return string.Format("branch_{0:D3}_", branchid);
            }
            else
            {
                return "";
            }
        }
    }
}
