/*
 * Root factory for the agent's managers and option objects. Each Create method returns a call
 * result and hands its object back through a ref parameter. Several take objects made by earlier
 * calls, which sets the order: a farm object identifier feeds the backup option, the option feeds
 * the backup manager, and that manager feeds both the backup catalog and document-level catalog
 * managers. On the restore side the restore option and restore catalog manager are both needed by
 * CreateSPSO12RestoreManager.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("8AAB45DC-9DFD-4955-818F-B3875EDDA248")]
    public interface ISPSO12Manager
    {
        /// <summary>
        /// The four version parts come back through the ref ints.
        /// </summary>
        ISPSO12CallResultInformation CheckSPSO12Environment(ref Int32 build, ref Int32 major, ref Int32 minor, ref Int32 revision);
        ISPSO12CallResultInformation CreateFarmObjectIdentifier(String path, Boolean isGUID, ref ISPSO12FarmObjectIdentifier farmObjectIdentifier);
        ISPSO12CallResultInformation CreateSPSO12BrowseManager(ref ISPSO12BrowseManager browseManager);
        ISPSO12CallResultInformation CreateSPSO12FolderManager(Boolean isEveryOneFullControl, ref ISPSO12FolderManager folderManager);
        /// <summary>
        /// All backup settings are fixed here; afterwards only BackupMethod and
        /// PurgeDataAfterBackup can still be set on the option.
        /// </summary>
        ISPSO12CallResultInformation CreateSPSO12BackupOption(ISPSO12FarmObjectIdentifier farmObjectIdentifier, String sharedFolderPath, SPSO12BackupMethod backupMethod, Int32 backupThreads, Boolean isVerbose, Int32 updateProgress, Boolean purgeDataAfterBackup, Boolean ConfigurationOnly, ref ISPSO12BackupOption backupOption);		
        ISPSO12CallResultInformation CreateSPSO12BackupManager(ISPSO12BackupOption backupOption, ref ISPSO12BackupManager backupManager);
        ISPSO12CallResultInformation CreateSPSO12BackupCatalogManager(ISPSO12BackupManager backupManager, ref ISPSO12BackupCatalogManager backupCatalogManager);
        ISPSO12CallResultInformation CreateSPSO12RestoreOption(String objectId, String sharedFolderPath, SPSO12RestoreMethod restoreMethod, Boolean isVerbose, Int32 updateProgress, Boolean entireFarmRestore, String farmAdministratorLoginName, String farmAdministratorPassword, Boolean continueRestoreIfFailure, Boolean ConfigurationOnly, ref ISPSO12RestoreOption restoreOption);
        /// <summary>
        /// Built from an object ID list string and serialized XML, needing no earlier manager,
        /// unlike the backup catalog manager.
        /// </summary>
        ISPSO12CallResultInformation CreateSPSO12RestoreCatalogManager(String restoreObjectIdListString, String serializedXml, Boolean ConfigurationOnly, ref ISPSO12RestoreCatalogManager restoreCatalogManager);
        ISPSO12CallResultInformation CreateSPSO12RestoreManager(ISPSO12RestoreCatalogManager restoreCatalogManager, ISPSO12RestoreOption restoreOption, ref ISPSO12RestoreManager restoreManager);
        ISPSO12CallResultInformation CreateSPSO12DocLevelCatalogManager(ISPSO12BackupManager backupManager, ref ISPSO12DocLevelCatalogManager docLevelCatalogManager);
        /// <summary>
        /// isRestoreToOriginalLocation is an int, like the flags of
        /// IGranularRestoreManager.SetRestoreOptions.
        /// </summary>
        ISPSO12CallResultInformation CreateGranularRestoreManager(
            String restoreParams,
            String contentDBId,
            String dbLevelDumpFolder,
            ref IGranularRestoreManager restoreManager,
            int isRestoreToOriginalLocation);
        /// <summary>
        /// Create the history xml tools manager
        /// </summary>
        ISPSO12CallResultInformation CreateBackupHistoryXmlToolsMgr(ref IBackupHistoryXmlToolsMgr xmlToolsMgr); 
    }
}
