/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the history file name
 * as the single format argument. Each creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12BackupHistoryFileNotFoundException : SPSO12Exception
    {
        internal SPSO12BackupHistoryFileNotFoundException(string backupHistoryFileName)
            : base(SPSO12MessageId.CommonSPSDocBackupHistoryFileNotFoundException_BackupHistoryFileNotFoundException0,
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupHistoryFileNotFoundException_BackupHistoryFileNotFoundException0,
            backupHistoryFileName)
        {
            SPSO12Log.Verbose("New BackupHistoryFileNotFoundException Object");
        }
    }
}
