/*
 * Builds an SPSO12Exception from a fixed message id and localized text, passing the identifier's
 * path and its IsGUID flag as text ("True" or "False"). The identifier must not be null, because
 * both values are read before the base constructor runs.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12FarmObjectIdentifierNotMatchException : SPSO12Exception
    {
        internal SPSO12FarmObjectIdentifierNotMatchException(ISPSO12FarmObjectIdentifier farmObjectIdentifier)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocFarmObjectIdentifierNotMatch13, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocFarmObjectIdentifierNotMatch13, 
            farmObjectIdentifier.Path, farmObjectIdentifier.IsGUID.ToString())
        {
            SPSO12Log.Verbose("New SPSO12FarmObjectIdentifierNotMatchException Object");
        }
    }
}
