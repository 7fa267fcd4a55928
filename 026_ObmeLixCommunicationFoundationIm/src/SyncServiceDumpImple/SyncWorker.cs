/*
 * Picks a sync implementation from the ids and runs one sync. A zero edge host or branch id
 * selects the local common mode; otherwise the central branch is dumped in BCP mode. DoWork logs
 * its start and end and logs any exception instead of throwing it.
 */
using System;
using ObmeLix.CommunicationFoundation.Trace;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    class SyncWorker//数据库级别
    {
        private ObmeLix.CommunicationFoundation.Impl.ISyncDatabase syncDB = null;

        
        public SyncWorker(int edgeHostid, int branchid, int ServerTimeOffset)
        {
            SyncConfiguration cfg = new SyncConfiguration();
            cfg.ServerTimeOffset = ServerTimeOffset;

            // Either id being zero is enough to select common mode, for example (5, 0); both must
            // be nonzero for BCP mode.
            if (edgeHostid == 0 || branchid == 0)
            {
                // init Data Base in Common mode, local db
                syncDB = new SyncDataBaseInCommon(cfg);
            }
            else
            {
                 // init Data Base in BCP mode, central db
                syncDB = new SyncDataBaseInBCP(cfg, edgeHostid, branchid);
            }

        }


        public void DoWork()
        {
            ASTrace.TraceInformation("SyncWorker", "worker thread: working...");

            try
            {
                // The Sync result is not used; only an exception thrown from Sync is logged.
                bool ret = syncDB.Sync();
            }
            catch(Exception e)
            {
                ASTrace.TraceInformation("SyncWorker", e.Message);
            }
            
            ASTrace.TraceInformation("SyncWorker", "worker thread: done...");
        }

    }
}
