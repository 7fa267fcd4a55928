/*
 * Checks before a backup that it can run, and reports a problem by throwing. Full backups pass
 * without any check. For a differential backup, it reads the backup history in the shared folder
 * and looks for a successful full backup whose top component covers the target path. It then walks
 * up from the target object to confirm that this top component is the target or one of its
 * ancestors. CheckBackupPrerequisite is the entry point and uses the three values stored by the
 * constructor.
 */
using System;

using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    internal class SPSO12BackupPrerequisiteValidation
    {
        #region Constructor...
        internal SPSO12BackupPrerequisiteValidation(SPBackupRestoreObject spBRObjectTarget, ISPSO12BackupOption backupOption, ISPSO12FarmObjectIdentifier farmObjectIdentifierNamePath)
        {
            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.SPSO12BackupPrerequisiteValidation() Entered");

            m_spBRObjectTarget = spBRObjectTarget;
            m_BackupOption = backupOption;
            m_FarmObjectIdentifierNamePath = farmObjectIdentifierNamePath;

            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.SPSO12BackupPrerequisiteValidation() Exited");
        }
        #endregion

        /// <summary>
        /// Any BackupMethod other than FullBackup is treated as differential. The method returns
        /// normally only when the chosen check passes.
        /// </summary>
        internal void CheckBackupPrerequisite()
        {
            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckBackupPrerequisite() Entered");

            if (m_BackupOption.BackupMethod == SPSO12BackupMethod.FullBackup)
            {
                CheckFullBackupPrerequisite();
            }
            else
            {
                CheckDifferentialBackupPrerequisite();
            }

            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckBackupPrerequisite() Exited");
        }

        /// <summary>
        /// Only logs, so a full backup is always accepted.
        /// </summary>
        private void CheckFullBackupPrerequisite()
        {
            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckFullBackupPrerequisite() Entered");

            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckFullBackupPrerequisite() Exited");
        }

        private void CheckDifferentialBackupPrerequisite()
        {
            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckDifferentialBackupPrerequisite() Entered");

            SPBackupRestoreHistoryList hist = SPBackupRestoreConsole.GetHistory(m_BackupOption.SharedFolderPath, true);

            bool isFullFarm = false;
            string conflictComponent = string.Empty;
            Guid topComponentId = Guid.Empty;
            string topComponentName = string.Empty;
            // The loop stops at the first full backup whose top component is related to the target
            // path, so the order of the history decides which entry is used. Entries unrelated to
            // the target are skipped.
            for (int i = 0; i < hist.Count; ++i)
            {
                SPBackupRestoreHistoryObject histItem = hist[i];

                // Only full backups can serve as the base of a differential backup.
                if (histItem.BackupMethod == SPBackupMethodType.Full)
                {
                    string topComponent = histItem.TopComponent;
                    // The full backup covers the target, e.g. top component "Farm\App" with target
                    // "Farm\App\Site", or an identical path.
                    if (SPSO12FarmObjectIdentifier.StartsWith(m_FarmObjectIdentifierNamePath.Path, topComponent))
                    {
                        // A failed covering backup is recorded as the conflict and ends the search
                        // without a usable base.
                        if (histItem.IsFailure)
                        {
                            conflictComponent = topComponent;
                            break;
                        }
                        isFullFarm = true;
                        topComponentId = histItem.TopComponentId;
                        topComponentName = histItem.TopComponent;
                        break;
                    }

                    // The full backup lies strictly inside the target, e.g. top "Farm\App\Site"
                    // with target "Farm\App". Such a base is too narrow, so it is recorded as the
                    // conflict.
                    if (SPSO12FarmObjectIdentifier.StartsWith(topComponent, m_FarmObjectIdentifierNamePath.Path))
                    {
                        conflictComponent = topComponent;
                        break;
                    }
                }
            }

            // conflictComponent stays empty when the history held no related full backup at all.
            if (!isFullFarm)
            {
                throw new SPSO12DifferentialRestrictionException(m_FarmObjectIdentifierNamePath.Path, conflictComponent);
            }

            // The path match above only compared names. Walking Parent links from the target up to
            // the root checks that the base's top component is this object or an ancestor of it.
            SPBackupRestoreObject current = m_spBRObjectTarget;
            bool isSameFarm = false;
            while (true)
            {
                if (current.Id.Equals(topComponentId))
                {
                    isSameFarm = true;
                    break;
                }

                Guid volatileId;
                string typeString = SPSO12BrowseManager.GetBackupRestoreObjTypeString(current);
                // When the object's type is reported as volatile, a match on the full path against
                // the recorded top component name is also accepted. This match is logged as a
                // warning.
                bool isVolatile = SPSO12BrowseManager.GetVolatileObjectId(typeString, out volatileId);
                if (isVolatile && current.FullPath.Equals(topComponentName))
                {
                    SPSO12Log.Warning("Check full backup through name. TargetObjId: {0} TargetObjFullPath:{1}, TopComponentId:{2}, TopComponentName: {3}", current.Id, current.FullPath, topComponentId, topComponentName);
                    isSameFarm = true;
                    break;
                }

                // The root has no parent, so the walk ends here without a match.
                if (current.IsRoot)
                {
                    break;
                }
                current = current.Parent;
            }

            if (!isSameFarm)
            {
                throw new SPSO12FullBackupFarmIsNotTheSameAsDifferentialBackupFarm(topComponentName, topComponentId);
            }

            SPSO12Log.Verbose("SPSO12BackupPrerequisiteValidation.CheckDifferentialBackupPrerequisite() Exited");
        }

        /// <summary>
        /// This is the starting point of the ancestor walk. The other two fields supply the backup
        /// method, the shared folder path and the target path.
        /// </summary>
        private SPBackupRestoreObject m_spBRObjectTarget;
        private readonly ISPSO12BackupOption m_BackupOption;
        private readonly ISPSO12FarmObjectIdentifier m_FarmObjectIdentifierNamePath;
    }
}
