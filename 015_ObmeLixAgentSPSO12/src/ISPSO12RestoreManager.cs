using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Restore lifecycle contract; callers are expected to prepare, check, run, post and then clean
    /// up, in that order.
    /// </summary>
    [Guid("C44DAF3B-32B1-40fe-8909-14A2D9DC585F")]
    public interface ISPSO12RestoreManager
    {
        /// <summary>
        /// Prepare for restore.
        /// This function is used to do some preparations.
        /// </summary>
        ISPSO12CallResultInformation PrepareForRestore();
        /// <summary>
        /// Check restore pre-requisite
        /// </summary>
        ISPSO12CallResultInformation CheckRestorePrerequisite();
        /// <summary>
        /// Run restore.
        /// This function is used to do the restore.
        /// </summary>
        ISPSO12CallResultInformation RunRestore();
        /// <summary>
        /// Post restore.
        /// This function is used to do something after the restore.
        /// </summary>
        ISPSO12CallResultInformation PostRestore();
        /// <summary>
        /// Clean up for restore.
        /// This function is used to do some resource free work
        /// </summary>
        ISPSO12CallResultInformation CleanUpForRestore(bool lastRestore);
        /// <summary>
        /// Get the status of the restore.
        /// </summary>
        ISPSO12CallResultInformation GetRestoreStatus(ref ISPSO12BackupRestoreStatus backupStatus);
        /// <summary>
        /// Abort the restore.
        /// </summary>
        ISPSO12CallResultInformation Abort();
        /// <summary>
        /// Run dispose.
        /// This function is used to do something at the end of the run.
        /// </summary>
        void RunDispose();
        /// <summary>
        /// Whether restore is done.
        /// </summary>
        Boolean IsRestoreCompleted { get; }
        /// <summary>
        /// Whether restore succeeded.
        /// </summary>
        Boolean RestoreResult{ get; }
        /// <summary>
        /// Whether restore is aborted.
        /// </summary>
        Boolean IsAbort { get; }
    }
}
