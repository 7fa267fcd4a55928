/*
 * Maps numeric report ids to the class that implements each report and to its display name, using
 * one static table grouped by series in hundreds. GetReport creates a fresh instance of the
 * matching class by reflection, and GetReportName returns the matching name. Both scan the table
 * in order and stop at the first match. An unknown id gives null from GetReport and the id's own
 * digits from GetReportName.
 */
using System;

using ObmeLix.CommunicationFoundation.Impl.Reports.R12_0;
using ObmeLix.CommunicationFoundation.Impl.Reports.R12_V;
using ObmeLix.CommunicationFoundation.Impl.Reports.SRM;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.Impl.Reports.R14;
using ObmeLix.CommunicationFoundation.Impl.Reports.ArchiveAndSyntheticBackup;

namespace ObmeLix.CommunicationFoundation.Impl.Reports
{
    public static class ReportFactory
    {
        /// <summary>
        /// Immutable entry pairing an id with an implementation type and a display name; all three
        /// are set only by the constructor.
        /// </summary>
        private class ReportRecord
        {
            /// <summary>
            /// The -1 default is always overwritten by the constructor.
            /// </summary>
            int id = -1;
            Type implClassType;
            string name;

            public ReportRecord(int reportId, Type implClassType, string name)
            {
                this.id = reportId;
                this.implClassType = implClassType;
                this.name = name;
            }
            public int Id
            {
                get { return id; }
            }
            public Type ImplClassType
            {
                get { return implClassType; }
            }
            public string Name
            {
                get { return name; }
            }
        }

        /// <summary>
        /// Names are read from WPFDashboard once, when the static field is initialized, so later
        /// lookups return those captured strings. Each listed type must implement IReport and have
        /// a public parameterless constructor, or GetReport throws when creating or casting it.
        /// Because lookup stops at the first match, an id listed twice would hide its later entry.
        /// </summary>
        static ReportRecord[] reportTable = new ReportRecord[]
        {
            //R12.0
            new ReportRecord(101, typeof(Report101_TopBackupFailedReport), WPFDashboard.TopBackupFailedNdRepTitle),
            new ReportRecord(102, typeof(Report102_TopNodesWithFastestOrSlowestPerf), WPFDashboard.TopFastestOrSlowestNdRepTitle),
            new ReportRecord(103, typeof(Report103_NodeBackupStatus), WPFDashboard.BackupStatusTitle),
            new ReportRecord(104, typeof(Report104_BackupDataLocation), WPFDashboard.RTORPOTitle),
            new ReportRecord(105, typeof(Report105_JobBackupStatus), WPFDashboard.BackupJobStatusTitle),
            new ReportRecord(106, typeof(Report106_BackupServerLoadDistribution), WPFDashboard.WorkLoadTitle),

            //R12.0V
            new ReportRecord(201, typeof(Report201_RPOReport), WPFDashboard.RPO_Title),
            new ReportRecord(202, typeof(Report202_RecoveryPointReport), WPFDashboard.RecoveryPoints_Title),
            new ReportRecord(203, typeof(Report203_NodesDRStatus), WPFDashboard.NodesDRStatusReport_Title),
            new ReportRecord(204, typeof(Report204_NodesEncryptionStatus), WPFDashboard.NodesEncryptionStatusReport_Title),
            new ReportRecord(205, typeof(Report205_TapesEncryptionStatus), WPFDashboard.TapesEncryptionStatusReport_Title),
            new ReportRecord(206, typeof(Report206_NodesWhoseLastBackupFailed), WPFDashboard.ReportName_NodesWhoseLastBackupFailed),
            new ReportRecord(207, typeof(Report207_NodeTierReport), WPFDashboard.NodeTierReport_Title),
            new ReportRecord(208, typeof(Report208_DedupePromotionReport), WPFDashboard.DedupePromotionReport_Title),
            new ReportRecord(209, typeof(Report209_AgentDistributionReport), WPFDashboard.AgentDistribution_Title),
            new ReportRecord(210, typeof(Report210_DedupeStatusReport), WPFDashboard.DedupeStatusReport_Title),
            new ReportRecord(211, typeof(Report211_DataDistributionOnMediaReport), WPFDashboard.DedupeStagingReport_Title),
            new ReportRecord(212, typeof(Report212_AgentLicensingReport), WPFDashboard.ALR_Title),
            new ReportRecord(213, typeof(Report213_MediaAssuranceReport), WPFDashboard.MediaAssuranceReport_Title),

            //SRM
            new ReportRecord(301, typeof(Report301_SnapshotReport), WPFDashboard.ReportName_SnapshotReport),
            new ReportRecord(302, typeof(Report302_CPUReport), WPFDashboard.ReportName_NodeCPU),
            new ReportRecord(303, typeof(Report303_DiskReport), WPFDashboard.ReportName_DiskReport),
            new ReportRecord(304, typeof(Report304_VolumeReport),WPFDashboard.ReportName_VolumeReport),
            new ReportRecord(305, typeof(Report305_MemoryReport), WPFDashboard.ReportName_MemoryReport),
            new ReportRecord(306, typeof(Report306_NICReport),WPFDashboard.ReportName_NICReport),
            new ReportRecord(307, typeof(Report307_OSReport),WPFDashboard.ReportName_OSReport),
            new ReportRecord(308, typeof(Report308_FiberCardReport),WPFDashboard.ReportName_FiberCardReport),
            new ReportRecord(309, typeof(Report309_VMMRBSReport),WPFDashboard.ReportName_VirtualizationBackupStatusReport),
            new ReportRecord(310,typeof(Report310_VMRPReport),WPFDashboard.ReportName_VirtualRecoveryPointReport),

            //R14
            new ReportRecord(401,typeof(Report401_SoftwareInstalledOnClientNodeReport),WPFDashboard.InstalledSoftwareReport_Title),
            new ReportRecord(402,typeof(Report402_VolumeTrendReport),WPFDashboard.VolumeTrend_Title),
            new ReportRecord(403,typeof(Report403_ApplicationDataTrendReport),WPFDashboard.AppDataTrend_Title),
            new ReportRecord(404,typeof(Report404_TopNodesWithLargestUnchangedFileReport),WPFDashboard.TopNodesWithLargestUnchangedFileReport_Name),
            new ReportRecord(405,typeof(Report405_CPUUtilReport),WPFDashboard.CPUUtiliReport_Title),
            new ReportRecord(406,typeof(Report406_DiskUtilReport),WPFDashboard.DiskUtiliReport_Title),
            new ReportRecord(407,typeof(Report407_MemUtilReport),WPFDashboard.MemoryUtiliReport_Title),
            new ReportRecord(408,typeof(Report408_NicUtilReport),WPFDashboard.NicUtiliReport_Title),
            new ReportRecord(409, typeof(Report409_BackupCapacityReport), WPFDashboard.BackupCapacityReport_Title),

            // Archive and Synthetic Backup
            new ReportRecord(501, typeof(Report501_NodeArchiveStatusReport),WPFDashboard.NodeArchiveStatusReport_Title),
            new ReportRecord(502, typeof(Report502_JobArchiveStatusReport), WPFDashboard.JobArchiveStatusReport_Title),
            new ReportRecord(503, typeof(Report503_TotalArchiveSizeReport),WPFDashboard.TotalArchiveSizeReport_Title)            
        };

        /// <summary>
        /// Returns a new instance on every call, or null for an id not in the table, so callers
        /// must check for null.
        /// </summary>
        public static IReport GetReport(int reportId)
        {
            foreach (ReportRecord r in reportTable)
                if (r.Id == reportId) return (IReport)Activator.CreateInstance(r.ImplClassType);
            return null;
        }
        /// <summary>
        /// Falls back to the id as text, e.g. 999 gives "999", so the result is never null.
        /// </summary>
        public static string GetReportName(int reportId)
        {
            foreach (ReportRecord r in reportTable)
                if (r.Id == reportId) return r.Name;
            return reportId.ToString();
        }
    }
}
