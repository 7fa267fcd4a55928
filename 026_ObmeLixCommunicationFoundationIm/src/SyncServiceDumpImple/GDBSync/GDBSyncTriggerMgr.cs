/*
 * Creates or drops the per-table sync triggers for one branch in the database named at
 * construction. It works through a TriggerWrapper from CreateTriggerImpl, built with the
 * connection settings held in the inherited m_cfg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    class GDBSyncTriggerMgr : SyncTriggerMgrBase
    {
        /// <summary>
        /// Reuses m_cfg if the base already set one, otherwise builds a default SyncConfiguration;
        /// only the database name is overridden here.
        /// </summary>
        public GDBSyncTriggerMgr(string database)
        {
            if (m_cfg == null)
            {
                m_cfg = new SyncConfiguration();
            }
            m_cfg.DataBaseName = database;
           
        }

        /// <summary>
        /// Returns true when every table of the branch lost its trigger, including when the branch
        /// has no tables. Returns false if no wrapper is obtained, or at the first Delete failure,
        /// which stops the loop with earlier tables already handled.
        /// </summary>
        public override bool DeleteSyncTrigger(int branchid)
        {
            // The wrapper is disposed when the block exits, including on the early returns.
            using (TriggerWrapper wrapper = CreateTriggerImpl.GetTriggerImplTask(m_cfg.DBInstance, m_cfg.DataBaseName, m_cfg.DBUsername, m_cfg.DBPassword))
            {
                if (wrapper == null)
                {
                    return false;
                }

               
                List<string> tableNameSet = new List<string>();

                // GetTablesByBranch fills this list in place.
                wrapper.GetTablesByBranch(branchid,tableNameSet);

                for (int i = 0; i < tableNameSet.Count; i++)
                {
                    string DbProText = string.Format("drop trigger for {0}.dbo.{1}",
                                                "asdb_central", tableNameSet[i]);

                    Console.WriteLine(DbProText);

                    if (wrapper.Delete(tableNameSet[i]) != true)
                    {
                        return false;
                    } 
                }
               
            }
            return true;
        }

        /// <summary>
        /// Same flow as DeleteSyncTrigger but calls Create per table; a failure part-way leaves
        /// earlier tables with triggers and later ones without.
        /// </summary>
        public override bool CreateSyncTrigger(int branchid)
        {
            using (TriggerWrapper wrapper = CreateTriggerImpl.GetTriggerImplTask(m_cfg.DBInstance, m_cfg.DataBaseName, m_cfg.DBUsername, m_cfg.DBPassword))
            {
                if (wrapper == null)
                {
                    return false;
                }


                List<string> tableNameSet = new List<string>();

                wrapper.GetTablesByBranch(branchid,tableNameSet);

                for (int i = 0; i < tableNameSet.Count; i++)
                {
                    string DbProText = string.Format("Create trigger for {0}.dbo.{1}",
                                                "asdb_central", tableNameSet[i]);

                    Console.WriteLine(DbProText);

                    if (wrapper.Create(tableNameSet[i]) != true)
                    {
                        return false;
                    }
                }

            }
            return true;
        }
    }
}
