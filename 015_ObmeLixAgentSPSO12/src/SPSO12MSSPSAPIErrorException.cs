/*
 * Builds an SPSO12Exception from a fixed message id and localized text, passing the namespace
 * name, class name and function definition as three format arguments in that order. Creation is
 * logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12MSSPSAPIErrorException : SPSO12Exception
    {
        internal SPSO12MSSPSAPIErrorException(string namespaceName, string className, string functionDefinition)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocMSSPSAPIErrorException6, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocMSSPSAPIErrorException6,
            namespaceName, className, functionDefinition)
        {
            SPSO12Log.Verbose("New SPSO12MSSPSAPIErrorException Object");
        }
    }
}
