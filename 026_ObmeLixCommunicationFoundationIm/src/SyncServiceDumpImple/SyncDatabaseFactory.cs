/*
 * Chooses the incremental sync source for a transfer: the Eventlog table in asdb for gdb, a
 * per-branch table in asdb_central for central, and null for any other type.
 */
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class SyncDatabaseFactory
    {
        static string incTableName = "Eventlog";

        /// <summary>
        /// Get incremental Task
        /// </summary>
        public static ISyncInc GetIncrementalTask(SyncTranInfo syncInfo)
        {
            if (syncInfo.Type == SyncTranInfo.TransferType.gdb)
            {
                return new SyncIncDB("asdb", incTableName);
            }
            else if (syncInfo.Type == SyncTranInfo.TransferType.central)
            {
                // The branch ID is padded to three digits, so branch 7 gives
                // "branch_007_Eventlog".
                string branchSyncTable = string.Format("branch_{0:D3}_", syncInfo.BranchID) + incTableName;
                return new SyncIncDB("asdb_central", branchSyncTable);
            }
            return null;
        }
    }
}
