/*
 * Supplies the base names that report exports use for their CSV files, and turns a base name into
 * a dated file name. Each constant pairs a report id, carried in its name, with a fixed base name.
 * GetName appends a dash, the current local date and the extension. The class holds no state and
 * GetName reads only the clock, so calls can come in any order.
 */
using System;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The default base names of the CSV files the reports export, one per report id.
    /// </summary>
    public static class DefaultCSVNames
    {
        /// <summary>
        /// These are const fields, so their strings are compiled into every assembly that uses
        /// them. Changing a value here reaches another assembly only after that assembly is built
        /// again.
        /// </summary>
        public const string Report101_TopBackupFailedReport = "TopBackupFailedReport";
        /// <summary>
        /// Report 102 has two base names, one for each ranking, so the fastest and the slowest
        /// exports get distinct files.
        /// </summary>
        public const string Report102_TopNodesWithFastestOrSlowestPerf_Fastest = "TopNodesWithFastestOrSlowestPerf_Fastest";
        public const string Report102_TopNodesWithFastestOrSlowestPerf_Slowest = "TopNodesWithFastestOrSlowestPerf_Slowest";
        public const string Report103_NodeBackupStatus = "NodeBackupStatus";
        public const string Report104_BackupDataLocation = "BackupDataLocation";
        public const string Report105_JobBackupStatus = "JobBackupStatus";
        public const string Report106_BackupServerLoadDistribution = "BackupServerLoadDistribution";
        public const string Report201_RPOReport = "RPOReport";
        public const string Report202_RecoveryPointReport = "RecoveryPointReport";
        public const string Report203_NodesDRStatus = "NodesDRStatus";
        public const string Report204_NodesEncryptionStatus = "NodesEncryptionStatus";
        public const string Report205_TapesEncryptionStatus = "TapesEncryptionStatus";
        public const string Report206_NodesWhoseLastBackupFailed = "NodesWhoseLastBackupFailed";
        public const string Report207_NodeTierReport = "NodeTierReport";
        public const string Report208_DedupePromotionReport = "DedupePromotionReport";
        public const string Report209_AgentDistributionReport = "AgentDistributionReport";
        public const string Report210_DedupeStatusReport = "DedupeStatusReport";
        public const string Report211_DataDistributionOnMediaReport = "DataDistributionOnMediaReport";
        public const string Report212_AgentLicensingReport = "AgentLicensingReport";
        public const string Report213_MediaAssuranceReport = "MediaAssuranceReport";
        public const string Report301_SnapshotReport = "SnapshotReport";
        public const string Report302_CPUReport = "CPUReport";
        public const string Report303_DiskReport = "DiskReport";
        public const string Report304_VolumeReport = "VolumeReport";
        public const string Report305_MemoryReport = "MemoryReport";
        public const string Report306_NICReport = "NICReport";
        public const string Report307_OSReport = "OSReport";
        public const string Report308_FiberCardReport = "FiberCardReport";
        public const string Report309_VMMostRecentBackupStatusReport = "VMMostRecentBackupStatusReport";
        public const string Report310_VMRecoveryPointReport = "VMRecoveryPointReport";
        public const string Report402_VolumeTrendReport = "VolumeTrendReport";
        public const string Report403_ApplicationDataTrendReport = "ApplicationDataTrendReport";
        public const string Report405_CPUUtilizationReport = "CPUUtilizationReport";
        public const string Report406_DiskUtilizationReport = "DiskUtilizationReport";
        public const string Report407_MemoryUtilizationReport = "MemoryUtilizationReport";
        public const string Report408_NicUtilizationReport = "NicUtilizationReport";
        public const string Report409_BackupCapacityReport = "BackupCapacityReport";
        public const string Report501_NodeArchiveStatusReport = "NodeArchiveStatusReport";
        public const string Report502_JobArchiveStatusReport = "JobArchiveStatusReport";
        public const string Report503_TotalArchiveSizeReport = "TotalArchiveSizeReport";

        /// <summary>
        /// The file name offered in the save dialog: the base name, today's date as MMddyy and the
        /// .csv extension, e.g. "OSReport-031109.csv".
        /// </summary>
        public static string GetName(string baseName)
        {
            // DateTime.Now is local time. MMddyy gives six digits: month first, then day, then a
            // two-digit year. There is no time of day in the name, so two exports of the same
            // report on the same day get the same file name.
            return baseName + "-" + DateTime.Now.ToString("MMddyy") + ".csv";
        }
    }
}
