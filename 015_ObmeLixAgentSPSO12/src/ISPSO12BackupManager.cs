using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Backup lifecycle contract; callers are expected to generate, prepare, check, run, post and
    /// then clean up, in that order.
    /// </summary>
    [Guid("1F2BCA9B-526D-4751-889D-4E227A3BF383")]
    public interface ISPSO12BackupManager
    {
        /// <summary>
        /// Preprepare for backup.
        /// This function is used to generate the concrete backup information like:
        /// 1. The backup method will do.
        /// 2. The backup items will do.
        /// </summary>
        ISPSO12CallResultInformation GenerateBackupInformation();
        /// <summary>
        /// Prepare for backup.
        /// This function is used to do some preparations.
        /// </summary>
        ISPSO12CallResultInformation PrepareForBackup(ref bool isConvertBackupMethod);
        /// <summary>
        /// Check backup pre-requisite
        /// </summary>
        ISPSO12CallResultInformation CheckBackupPrerequisite();
        /// <summary>
        /// Run backup.
        /// This function is used to do the backup.
        /// </summary>
        ISPSO12CallResultInformation RunBackup();
        /// <summary>
        /// Post backup.
        /// This function is used to do something after the backup.
        /// </summary>
        ISPSO12CallResultInformation PostBackup();
        /// <summary>
        /// Clean up for backup.
        /// This function is used to do some resource free work
        /// </summary>
        ISPSO12CallResultInformation CleanUpForBackup(bool lastResult);
        /// <summary>
        /// Get the status of the backup.
        /// </summary>
        ISPSO12CallResultInformation GetBackupStatus(ref ISPSO12BackupRestoreStatus backupStatus);
        /// <summary>
        /// Abort the backup.
        /// </summary>
        ISPSO12CallResultInformation Abort();
        /// <summary>
        /// Run dispose.
        /// This function is used to do something at the end of the run.
        /// </summary>
        void RunDispose();
        /// <summary>
        /// Whether backup is done.
        /// </summary>
        Boolean IsBackupCompleted { get; }
        /// <summary>
        /// Will Purge the data after backup.
        /// </summary>
        void SetPurgeDataAfterBackup(ref Boolean bPurgeData);

        /// <summary>
        /// Whether backup succeeded.
        /// </summary>
        Boolean BackupResult { get; }

        /// <summary>
        /// Whether backup is aborted.
        /// </summary>
        Boolean IsAbort { get; }

        /// <summary>
        /// The total disk size required.
        /// </summary>
        UInt64 TotalDiskSizeRequired { get; }
    }
}
