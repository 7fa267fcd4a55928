/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the target object and
 * then the blocked object as format arguments. Each creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12DifferentialRestrictionException : SPSO12Exception
    {
        internal SPSO12DifferentialRestrictionException(string targetObject, string BlockedObject)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocDifferentialRestrictionException7, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocDifferentialRestrictionException7,
            targetObject, BlockedObject)
        {
            SPSO12Log.Verbose("New SPSO12DifferentialRestrictionException Object");
        }
    }
}
