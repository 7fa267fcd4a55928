/*
 * Builds an SPSO12Exception from a fixed message id and localized text, reading MahineName and
 * ServiceName from the given retriever as format arguments. A null retriever therefore fails
 * before the base constructor runs. Creation is logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12ServiceInformationRetrieverException : SPSO12Exception
    {
        internal SPSO12ServiceInformationRetrieverException(SPSO12ServiceInformationRetriever serviceInformationRetriver )
            : base(SPSO12MessageId.CommonSPSDocBackupException_CommonSPSDocServiceInformationRetriever5, 
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupException_CommonSPSDocServiceInformationRetriever5, 
            serviceInformationRetriver.MahineName, serviceInformationRetriver.ServiceName)
        {
            SPSO12Log.Verbose("New SPSO12ServiceInformationRetrieverException Object");
        }
    }
}
