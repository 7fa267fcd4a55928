/*
 * Builds an SPSO12Exception from a fixed message id and localized text, passing the XML file name
 * first and the item name second, which fill the message placeholders in that order. Creation is
 * logged at verbose level.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12BackupRestoreCatalogXmlFileFormatException : SPSO12Exception
    {
        internal SPSO12BackupRestoreCatalogXmlFileFormatException(string xmlFileName, string itemName)
            : base(SPSO12MessageId.CommonSPSDocBackupRestoreCatalogXmlFileFormatException_SPSDocBackupRestoreCatalogXmlFileFormat16,
            SPSO12LocalizedMessageCatalog.CommonSPSDocBackupRestoreCatalogXmlFileFormatException_SPSDocBackupRestoreCatalogXmlFileFormat16,
            xmlFileName, itemName)
        {
            SPSO12Log.Verbose("New SPSO12BackupRestoreCatalogXmlFileFormatException Object");
        }
    }
}
