/*
 * Builds the catalogue of dashboard reports once per application domain. Each entry pairs a
 * localized title and description from the WPFDashboard resources with the control type that
 * renders that report. The static constructor fills and sorts the shared ReportTitles list before
 * any member of the class is first used, so callers never see it half built. FindReport maps a
 * control type back to its catalogue entry by scanning that list. Adding a report means adding one
 * entry in the constructor; FindReport needs no change.
 */
using System;
using System.Collections.Generic;
using ObmeLix.UI.Dashboard.Dashboard.BackupJobStatus;
using ObmeLix.UI.Dashboard.Dashboard.DiskReport;
using ObmeLix.UI.Dashboard.Dashboard.FiberCardReport;
using ObmeLix.UI.Dashboard.Dashboard.MemoryReport;
using ObmeLix.UI.Dashboard.Dashboard.NicReport;
using ObmeLix.UI.Dashboard.Dashboard.NodeCPUReport;
using ObmeLix.UI.Dashboard.Dashboard.OSReport;
using ObmeLix.UI.Dashboard.Dashboard.SnapshotReport;
using ObmeLix.UI.Dashboard.Dashboard.VirtualizationBackupStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.VitrualizationRecoveryPointReport;
using ObmeLix.UI.Dashboard.Dashboard.VolumeReport;
using ObmeLix.UI.Dashboard.Dashboard.AgentDistributionReport;
using ObmeLix.UI.Dashboard.Dashboard.BackupStatusOfNodesReport;
using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointObjectiveReport;
using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport;
using ObmeLix.UI.Dashboard.Dashboard.RTORPO;
using ObmeLix.UI.Dashboard.Dashboard.TopBackupFailedNodesReport;
using ObmeLix.UI.Dashboard.Dashboard.TopFastestSlowestNodesReport;
using ObmeLix.UI.Dashboard.Dashboard.WorkLoadReport;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesEncryptionStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.TapesEncryptionStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.NodesDRStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.NodeTierReport;
using ObmeLix.UI.Dashboard.Dashboard.DedupeStagingReport;
using ObmeLix.UI.Dashboard.Dashboard.DedupeStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport;
using ObmeLix.UI.Dashboard.Dashboard.DedupePromotionReport;
using ObmeLix.UI.Dashboard.Dashboard.AgentLicensingReport;
using ObmeLix.UI.Dashboard.Dashboard.ApplicationDataTrendReport;
using ObmeLix.UI.Dashboard.Dashboard.HWUtilizationReport;
using ObmeLix.UI.Dashboard.Dashboard.MediaAssuranceReport;
using ObmeLix.UI.Dashboard.Dashboard.TopNodesWithLargestUnchangedFileReport;
using ObmeLix.UI.Dashboard.Dashboard.VolumeTrendReport;
using ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport;
using ObmeLix.UI.Dashboard.Dashboard.NodeArchiveStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.JobArchiveStatusReport;
using ObmeLix.UI.Dashboard.Dashboard.TotalArchiveSizeReport;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    public class ReportListFactory    
    {
        /// <summary>
        /// This is the shared catalogue read by FindReport and by any other caller. It is a public
        /// mutable field, so entries added or removed elsewhere after construction change what
        /// FindReport returns, and they can undo the sorted order set in the constructor.
        /// </summary>
        public static List<ReportInfo> ReportTitles;

        /// <summary>
        /// Runs once, on the first access to ReportTitles or FindReport. If any resource lookup or
        /// the final sort throws here, the type stays unusable and every later access raises
        /// TypeInitializationException.
        /// </summary>
        static ReportListFactory()
        {            
            // Entries are added in a fixed order, but the Sort call at the end reorders them, so
            // an entry's position in this sequence carries no meaning for callers.
            ReportTitles = new List<ReportInfo>();
            // Each entry takes a title, a description, a third argument that is empty for every
            // report registered here, and the control type. Many report classes share their name
            // with their namespace. Inside this namespace a bare name such as BackupJobStatus
            // would resolve to the sibling namespace, not the class, so these types are written as
            // Namespace.Class.
            ReportTitles.Add(new ReportInfo(WPFDashboard.BackupJobStatusTitle, WPFDashboard.BackupJobStatusDescription, "", typeof(BackupJobStatus.BackupJobStatus)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_DiskReport, WPFDashboard.ReportDesc_DiskReport, "", typeof(DiskReport.DiskReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_FiberCardReport, WPFDashboard.ReportDesc_FiberCardReport, "", typeof(FiberCardReport.FiberCardReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_MemoryReport, WPFDashboard.ReportDesc_MemoryReport, "", typeof(MemoryReport.MemoryReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_NICReport, WPFDashboard.ReportDesc_NICReport, "", typeof(NicReport.NicReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_NodeCPU, WPFDashboard.ReportDesc_NodeCPU, "", typeof(NodeCPUReport.NodeCPUReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_OSReport, WPFDashboard.ReportDesc_OSReport, "", typeof(OSReport.OSReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_SnapshotReport, WPFDashboard.ReportDesc_SnapshotReport, "", typeof(SnapshotReport.SnapshotReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_VirtualizationBackupStatusReport, WPFDashboard.ReportDesc_VirtualizationBackupStatusReport, "", typeof(VirtualizationBackupStatusReport.VirtualizationBackupStatusReport)));
            // VMRecoveryPointReport, RPOControl, RecoveryPointControl, RTORPOControl and
            // AgentLicensing are written unqualified because no sibling namespace shares their
            // names, so the using directives resolve them directly.
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_VirtualRecoveryPointReport, WPFDashboard.ReportDesc_VirtualRecoveryPointReport, "", typeof(VMRecoveryPointReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_VolumeReport, WPFDashboard.ReportDesc_VolumeReport, "", typeof(VolumeReport.VolumeReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.AgentDistribution_Title, WPFDashboard.AgentDistribution_Description, "", typeof(AgentDistributionReport.AgentDistributionReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.BackupStatusTitle, WPFDashboard.BackupStatusDesc, "", typeof(BackupStatusOfNodesReport.BackupStatusOfNodesReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.RPO_Title, WPFDashboard.RPO_Description, "", typeof(RPOControl)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.RecoveryPoints_Title, WPFDashboard.RecoveryPoints_Description, "", typeof(RecoveryPointControl)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.RTORPOTitle, WPFDashboard.RTORPODescription, "", typeof(RTORPOControl)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.TopBackupFailedNdRepTitle, WPFDashboard.TopBackupFailedNdRepDesc, "", typeof(TopBackupFailedNodesReport.TopBackupFailedNodesReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.TopFastestOrSlowestNdRepTitle, WPFDashboard.TopFastestOrSlowestNdRepDesc, "", typeof(TopFastestSlowestNodesReport.TopFastestSlowestNodesReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.WorkLoadTitle, WPFDashboard.WorkLoadDescription, "", typeof(WorkLoadReport.WorkLoadReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ReportName_NodesWhoseLastBackupFailed, WPFDashboard.ReportDesc_NodesWhoseLastBackupFailed, "", typeof(NodesWhoseLastBackupFailedReport.NodesWhoesLastBackupFailedReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.NodesEncryptionStatusReport_Title, WPFDashboard.NodesEncryptionStatusReport_Description, "", typeof(NodesEncryptionStatusReport.NodesEncryptionStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.TapesEncryptionStatusReport_Title, WPFDashboard.TapesEncryptionStatusReport_Description, "", typeof(TapesEncryptionStatusReport.TapesEncryptionStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.NodesDRStatusReport_Title, WPFDashboard.NodesDRStatusReport_Description, "", typeof(NodesDRStatusReport.NodesDRStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.NodeTierReport_Title, WPFDashboard.NodeTierReport_Desc, "", typeof(NodeTierReport.NodeTierReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.DedupeStagingReport_Title, WPFDashboard.DedupeStagingReport_Description, "", typeof(DedupeStagingReport.DedupeStagingReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.DedupeStatusReport_Title, WPFDashboard.DedupeStatusReport_Description, "", typeof(DedupeStatusReport.DedupeStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.DedupePromotionReport_Title, WPFDashboard.DedupePromotionReport_Desc, "", typeof(DedupePromotionReport.DedupePromotionReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.ALR_Title, WPFDashboard.ALR_Description, "", typeof(AgentLicensing)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.MediaAssuranceReport_Title, WPFDashboard.MediaAssuranceReport_Desc, "", typeof(MediaAssuranceReport.MediaAssuranceReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.InstalledSoftwareReport_Title, WPFDashboard.InstalledSoftwareReport_Desc, "", typeof(SoftwareInstalledOnClientNodeReport.SoftwareInstalledOnClientNodeReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.AppDataTrend_Title, WPFDashboard.AppDataTrend_Description, string.Empty, typeof(AppTrendReport)));
            // The CPU, disk, memory and NIC utilization reports use their own title and
            // description resources. They appear in the catalogue as separate items alongside the
            // DiskReport, MemoryReport and NicReport entries registered above.
            ReportTitles.Add(new ReportInfo(WPFDashboard.CPUUtiliReport_Title, WPFDashboard.CPUUtiliReport_Description, string.Empty, typeof(CPUUtilizationReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.TopNodesWithLargestUnchangedFile_Title, WPFDashboard.TopNodesWithLargestUnchangedFile_Desc, "", typeof(TopNodesWithLargestUnchangedFileReport.TopNodesWithLargestUnchangedFileReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.VolumeTrend_Title, WPFDashboard.VolumeTrend_Description, string.Empty, typeof(VolumeTrendReport.VolumeTrendReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.DiskUtiliReport_Title, WPFDashboard.DiskUtiliReport_Description, string.Empty, typeof(DiskUtilizationReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.MemoryUtiliReport_Title, WPFDashboard.MemoryUtiliReport_Description, string.Empty, typeof(MemoryUtilizationReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.NicUtiliReport_Title, WPFDashboard.NicUtiliReport_Description, string.Empty, typeof(NicUtilizationReport)));
            //backup capacity report
            ReportTitles.Add(new ReportInfo(WPFDashboard.BackupCapacityReport_Title, WPFDashboard.BackupCapacityReport_Desc, "", typeof(BackupCapacityReport.BackupCapacityReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.NodeArchiveStatusReport_Title, WPFDashboard.NodeArchiveStatusReport_Desc, "", typeof(NodeArchiveStatusReport.NodeArchiveStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.JobArchiveStatusReport_Title, WPFDashboard.JobArchiveStatusReport_Desc, "", typeof (JobArchiveStatusReport.JobArchiveStatusReport)));
            ReportTitles.Add(new ReportInfo(WPFDashboard.TotalArchiveSizeReport_Title, WPFDashboard.TotalArchiveSizeReport_Desc, "", typeof(TotalArchiveSizeReport.TotalArchiveSizeReport)));

            // Sorts with the default comparer for ReportInfo, so the final order comes from
            // ReportInfo's own comparison rather than from the order of the Add calls. If no
            // comparison were available, List.Sort would throw here, inside the static
            // constructor.
            ReportTitles.Sort();
        }

        /// <summary>
        /// Performs a linear scan that matches only the exact type, so a subclass or base class of
        /// a registered control finds nothing. It returns the first match in sorted order, or null
        /// when the type was never registered, and callers must handle that null. For example,
        /// FindReport(typeof(RTORPOControl)) returns the entry built from RTORPOTitle. Passing null
        /// returns null unless some entry itself holds a null type.
        /// </summary>
        public static ReportInfo FindReport(Type reportType)
        {
            foreach (ReportInfo report in ReportTitles)
            {
                if (report.ReportType == reportType)
                {
                    return report;
                }
            }

            return null;
        }        
    }
}
