/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the function name and
 * then the parameter name as format arguments. Each creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12InvalidParameterException : SPSO12Exception
    {
        internal SPSO12InvalidParameterException(string functionName, string parameterName)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocInvalidParameterException5, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocInvalidParameterException5,
            functionName, parameterName)
        {
            SPSO12Log.Verbose("New InvalidParameterException Object");
        }
    }
}
