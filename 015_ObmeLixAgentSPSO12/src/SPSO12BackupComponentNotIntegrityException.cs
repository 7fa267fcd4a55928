/*
 * Builds an SPSO12Exception from a fixed message id and its localized catalog text, with the
 * component name path as the only format argument. Each creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12BackupComponentNotIntegrityException : SPSO12Exception
    {
        internal SPSO12BackupComponentNotIntegrityException(string componentNamePath)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocBackupComponentNotIntegrityException9, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocBackupComponentNotIntegrityException9,
            componentNamePath)
        {
            SPSO12Log.Verbose("New SPSO12BackupComponentNotIntegrity Object");
        }
    }
}
