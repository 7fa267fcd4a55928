/*
 * Reads pending rows from the configured table for incremental sync, serializes them through a
 * SynchronizerSQL, and deletes rows up to a given transaction ID. SyncTransaction first checks a
 * registry flag and returns null when it is set, then writes the UTC offset into the caller's
 * SyncTranInfo before querying. The trace source sits in a static field that only SyncTransaction
 * assigns, so DeleteEventLogByTransactionID depends on SyncTransaction having run first, on this
 * or any other instance.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Data;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.PInvoke.cstool;
using Microsoft.Win32;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class SyncIncDB : ISyncInc
    {
        private static TraceSource logWriter = null;
        private SyncConfiguration cfg = null;
        private string tableName = string.Empty;
        public SyncIncDB(string sqlDatabase, string table)
        {
            cfg = new SyncConfiguration();
            cfg.DataBaseName = sqlDatabase;
            tableName = table;
        }

        public byte[] SyncTransaction(ref SyncTranInfo syncInfo, int serverTimeOffset)
        {
            // The flag is written into syncInfo before the early return, so a caller that gets
            // null back can see the reason in IsDBChanged.
            syncInfo.IsDBChanged = IsDBChanged();
            if (syncInfo.IsDBChanged != 0)
            {
                return null;
            }
            GetUTCOffsetByServerID(ref syncInfo);
            // Selects at most m_maxTransferCount rows from the m_maxTransactionCount lowest
            // transaction IDs, ordered by transaction and then row ID. For example, with limits
            // 100 and 5 the five smallest IDs are chosen and at most 100 of their rows come back,
            // so the last transaction can be cut partway.
            string sqlScript = string.Format("select TOP {0} * from {2} where TransactionID in  (select distinct top {1} TransactionID from {2} order by TransactionID)  order by TransactionID, ID", syncInfo.m_maxTransferCount, syncInfo.m_maxTransactionCount, tableName);
            logWriter = new TraceSource(cfg.InstallPath + @"\InitDBDumpFiles\Inclog.log");
           TotalSynchronizer totalSyner = new SynchronizerSQL(logWriter, serverTimeOffset);
           // With Windows authentication, empty strings replace the stored user name and password.
           return totalSyner.IncrementalSynchronize(sqlScript, cfg.IsWinAuth, cfg.DBInstance, cfg.DataBaseName, cfg.IsWinAuth?"" : cfg.DBUsername, cfg.IsWinAuth ? "" : cfg.DBPassword);
        }

        public int DeleteEventLogByTransactionID(long lastID)
        {
            try
            {
                // Closing brackets in the names are doubled so each name stays inside its [ ]
                // identifier; every row up to and including lastID is removed.
                string deleteCMD = string.Format("DELETE FROM [{0}].[dbo].[{2}] WHERE TransactionID <= {1}",
                    (cfg.DataBaseName ?? string.Empty).Replace("]", "]]"), lastID, (tableName ?? string.Empty).Replace("]", "]]"));
                logWriter.TraceInformation("SyncIncDB", "Delete records in eventlog which TRANSACTION ID is smaller than {0}", lastID);

                using (SqlConnection con = new SqlConnection(cfg.ConnectioinString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand(deleteCMD, con);
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                logWriter.TraceInformation("SyncIncDB", "[DeleteEventLogByTransactionID] Err: ", ex.Message);
                // On a SqlException the HRESULT from ErrorCode is returned in place of a row
                // count; other exception types propagate.
                return ex.ErrorCode;
            }
        }

        private int IsDBChanged()
        {
            string regPath = cstool.CstGetRegBaseString() + @"\Database";
            const string dbIsChangedValue = "DBIsChanged";
            // A missing key (null regKey), a missing value or a non-integer value all throw inside
            // the try and yield 0, the same as an unchanged database; errors from OpenSubKey
            // itself occur outside the try and propagate.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regPath, true))
            {
                try
                {
                    return (Int32)regKey.GetValue(dbIsChangedValue);
                }
                catch (Exception)
                {
                    //setup branch build issue : registry value may not exist due to the interactive configuration
                    return 0;
                }
            }
        }

        /// <summary>
        /// Get The UTC Offset by branch server ID to calculate log start date.
        /// </summary>
        /// <param name="syncInfo">SyncInfo</param>
        private void GetUTCOffsetByServerID(ref SyncTranInfo syncInfo)
        {
            // Sync-up requests use this machine's own offset and never query the database.
            if (syncInfo.Type == SyncTranInfo.TransferType.SyncUpFromSRM)
            {
                syncInfo.UTCOffset = TimeZoneUtil.GetUTCOffset();
                return;
            }
            using (DBServicePInvokeImpl.Impersonate())
            {
                try
                {
                    using (SqlConnection con = new SqlConnection(cfg.ConnectioinString))
                    {
                        con.Open();
                        string queryCMD = @"SELECT [UTCOffset] FROM [asdb_central].[dbo].[dash_branchsite] WHERE ID = @branchID";
                        SqlCommand objCmd = new SqlCommand(queryCMD, con);
                        objCmd.Parameters.AddWithValue("@branchID", syncInfo.BranchID);
                        using (SqlDataReader reader = objCmd.ExecuteReader())
                        {
                            // When no branch row matches, UTCOffset keeps its previous value; a
                            // SqlException is traced and swallowed with the same outcome.
                            if (reader.Read())
                            {
                                // The offset read here is stored in syncInfo.UTCOffset.
                                int offset = reader.GetInt32(0);
                                syncInfo.UTCOffset = offset;
                            }
                            reader.Close();
                        }
                    }
                }
                catch (SqlException ex)
                {
                    ASTrace.TraceError("GlobalDatabaseOperator", "[GetUTCOffsetByServerID] Err: {0}", ex.Message);
                }
            }
        }
    }
}
