using System;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Raised when a backup or restore is started while another one is running.
    /// </summary>
    internal class SPSO12BackupRestoreOperationCouldNotRunParallellyException : SPSO12Exception
    {
        internal SPSO12BackupRestoreOperationCouldNotRunParallellyException()
            : base(SPSO12MessageId.BackupRestoreOperationCouldNotRunParallelly,
            SPSO12LocalizedMessageCatalog.BackupRestoreOperationCouldNotRunParallelly)
        {
            SPSO12Log.Verbose("New BackupRestoreOperationCouldNotRunParallellyException Object");
        }
    }
}
