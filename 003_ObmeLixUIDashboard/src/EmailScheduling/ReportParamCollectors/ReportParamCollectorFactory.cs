/*
 * Keeps one registry of report parameter collectors, built once in the static constructor with one
 * instance of each collector class, grouped by release series. Collectors hands out an array copy
 * of that list. GetCollectorForReport scans the list in order for a report id. Because the
 * instances are created once and shared, every caller that looks up the same id gets the same
 * control object, along with whatever values were last set on it.
 */
using System.Collections.Generic;
using System.Linq;
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors
{
    /// <summary>
    /// The static constructor runs before the first use of either member. Because WPF controls
    /// belong to the thread that creates them, all of these collectors belong to whichever thread
    /// first touches this class.
    /// </summary>
    static class ReportParamCollectorFactory
    {
        /// <summary>
        /// Only the static constructor adds entries; nothing here adds or removes any afterwards.
        /// </summary>
        private static List<IReportParamCollector> collectorList;
        
        static ReportParamCollectorFactory()
        {
            // The order of the Add calls below is the order that Collectors returns and the order
            // in which the lookup searches.
            collectorList = new List<IReportParamCollector>();
            
            //r12.0 collectors
            collectorList.Add(new R12_0.Rpc101_TopNodesWithFailedBackups());
            collectorList.Add(new R12_0.Rpc102_TopNodesWithFastestOrSlowestBackupThroughput());
            collectorList.Add(new R12_0.Rpc103_NodeBackupStatus());
            collectorList.Add(new R12_0.Rpc104_BackupDataLocation());
            collectorList.Add(new R12_0.Rpc105_JobBackupStatus());
            collectorList.Add(new R12_0.Rpc106_BackupServerLoadDistribution());

            //r12.V collectors
            collectorList.Add(new R12_V.Rpc201_RecoveryPointObjectiveReport());
            collectorList.Add(new R12_V.Rpc202_NodesRecoveryPointsReport());
            collectorList.Add(new R12_V.Rpc203_NodesDRStatus());
            collectorList.Add(new R12_V.Rpc204_NodesEncryptionStatus());
            collectorList.Add(new R12_V.Rpc205_TapesEncryptionStatus());
            collectorList.Add(new R12_V.Rpc206_NodesWhoseLastBackupFailed());
            collectorList.Add(new R12_V.Rpc207_NodeTierReport());
            //no 208 on UI
            collectorList.Add(new R12_V.Rpc209_AgentDistributionReport());
            collectorList.Add(new R12_V.Rpc210_DedupeStatusReport());
            collectorList.Add(new R12_V.Rpc211_DataDistributionOnMediaReport());
            collectorList.Add(new R12_V.Rpc212_AgentLicensingReport());
            collectorList.Add(new R12_V.Rpc213_MediaAssuranceReport());
            
            //rSRM collectors
            collectorList.Add(new SRM.Rpc301_SnapshotReport());
            collectorList.Add(new SRM.Rpc302_CpuReport());
            collectorList.Add(new SRM.Rpc303_DiskReport());
            collectorList.Add(new SRM.Rpc304_VolumeReport());
            collectorList.Add(new SRM.Rpc305_MemoryReport());
            collectorList.Add(new SRM.Rpc306_NicReport());
            collectorList.Add(new SRM.Rpc307_OsReport());
            collectorList.Add(new SRM.Rpc308_FiberCardReport());
            collectorList.Add(new SRM.Rpc309_VirtualMachineMostRecentBackupStatus());
            collectorList.Add(new SRM.Rpc310_VirtualMachineRecoveryPointReport());

            //r14 collectors
            collectorList.Add(new R14.Rpc401_SoftwareInstalledOnClientNodeReport());
            collectorList.Add(new R14.Rpc402_VolumeTrendReport());
            collectorList.Add(new R14.Rpc403_ApplicationDataTrendReport());
            collectorList.Add(new R14.Rpc404_TopNodesWithLargestUnchangedFileReport());
            collectorList.Add(new R14.Rpc405_CPUUtilizationReport());
            collectorList.Add(new R14.Rpc406_DiskUtilizationReport());
            collectorList.Add(new R14.Rpc407_MemoryUtilizationReport());
            collectorList.Add(new R14.Rpc408_NicUtilizationReport());
            collectorList.Add(new R14.Rpc409_BackupCapacityReport());

            // ArchiveAndSyntheticBackup collectors
            collectorList.Add(new ArchiveAndSyntheticBackup.Rpc501_NodeArchiveStatusReport());
            collectorList.Add(new ArchiveAndSyntheticBackup.Rpc502_JobArchiveStatusReport());
            collectorList.Add(new ArchiveAndSyntheticBackup.Rpc503_TotalArchiveSizeReport());
        }

        public static IReportParamCollector[] Collectors
        {
            // ToArray copies the list, so callers cannot change the registry itself, though the
            // elements are still the shared control instances.
            get { return collectorList.ToArray(); }
        }

        public static IReportParamCollector GetCollectorForReport(int reportId)
        {
            // This is a linear search where the first match wins, so if two collectors reported
            // the same id, the later one could never be returned. Example: 403 returns the
            // Rpc403_ApplicationDataTrendReport instance.
            foreach (IReportParamCollector collector in collectorList)
            {
                if (collector.ReportId == reportId)
                {
                    return collector;
                }
            }
            // An id that no collector reports, such as 0, yields null, so callers must check the
            // result.
            return null;
        }
    }
}
