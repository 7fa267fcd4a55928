/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the server address
 * and then the database name as format arguments. Creation is logged at verbose level.
 */
using System;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12SQLDataClientException : SPSO12Exception
    {
        internal SPSO12SQLDataClientException(string serverAddress, string databaseName)
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocSQLDataClientException10, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocSQLDataClientException10,
            serverAddress, databaseName)
        {
            SPSO12Log.Verbose("New SQLDataClientException Object");
        }
    }
}
