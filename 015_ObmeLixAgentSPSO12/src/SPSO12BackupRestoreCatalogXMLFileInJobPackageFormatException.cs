/*
 * Builds an SPSO12Exception from the fixed message id and localized text for the catalog XML file
 * in a job package, with the item name as the only format argument. Each creation is logged at
 * verbose level.
 */
using System;
using ObmeLix.Agent.SPSO12;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException : SPSO12Exception
    {
        internal SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException(string itemName)
            : base(SPSO12MessageId.CommonSPSDocBackupRestoreBackupCatalogXmlFileInPackageFormatException_SPSDocBackupRestoreCatalogXmlFileInJobPackageFormat25,
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupRestoreBackupCatalogXmlFileInPackageFormatException_SPSDocBackupRestoreCatalogXmlFileInJobPackageFormat25,
            itemName)
        {
            SPSO12Log.Verbose("New SPSO12BackupRestoreCatalogXMLFileInJobPackageFormatException Object");
        }
    }
}
