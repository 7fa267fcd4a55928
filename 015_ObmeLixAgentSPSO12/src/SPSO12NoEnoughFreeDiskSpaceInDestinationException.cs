/*
 * Builds an SPSO12Exception from a fixed message id and localized text, with the destination disk
 * as the only format argument. Each creation is logged at verbose level.
 */
using System;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12NoEnoughFreeDiskSpaceInDestinationException : SPSO12Exception
    {
        internal SPSO12NoEnoughFreeDiskSpaceInDestinationException(string destinationDisk)
            : base(SPSO12MessageId.CommonSPSDocBackup_NoEnoughFreeDiskSpace24,
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackup_NoEnoughFreeDiskSpace24,
            destinationDisk)
        {
            SPSO12Log.Verbose("New SPSO12NoEnoughFreeDiskSpaceInDestinationException Object");
        }
    }
}
