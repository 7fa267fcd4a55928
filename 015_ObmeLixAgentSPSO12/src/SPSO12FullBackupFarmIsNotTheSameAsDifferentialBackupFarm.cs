/*
 * Builds an SPSO12Exception from a fixed message id and localized text, passing the full backup
 * object's name and its Guid as format arguments. The Guid is passed as an object, not
 * preformatted text. Creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm : SPSO12Exception
    {
        internal SPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm(string fullBackupObjectName, Guid fullBackupObjectId)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocFullBackupDifferetialObjectNotMatchException10, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocFullBackupDifferetialObjectNotMatchException10,
            fullBackupObjectName, fullBackupObjectId)
        {
            SPSO12Log.Verbose("New SPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm Object");
        }
    }
}
