/*
 * Builds the helper objects used for farm backup and restore, hands each one back through a ref
 * parameter, and returns an SPSO12CallResultInformation instead of throwing. Each public method
 * handles failures the same way: an SPSO12Exception becomes a message built from it, other
 * exceptions become error messages, and each is logged and added to the result while the ref
 * argument is left unchanged. Backup, restore and granular restore managers are built only after
 * claiming the single slot counted in nMutexInstance under runSametimeMutex. Options and catalog
 * managers are built first and passed into the managers that use them.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.SharePoint;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12Manager : ISPSO12Manager
    {
        #region static members
        /// <summary>
        /// Counts the backup, restore or granular restore managers holding the slot;
        /// CheckMutexInstance lets it rise only from 0 to 1. It is read and written while
        /// runSametimeMutex is held. A successful creation leaves it at 1, so any later claim is
        /// refused until the count is lowered again.
        /// </summary>
        internal static int nMutexInstance = 0;

        /// <summary>
        /// An unnamed mutex that guards nMutexInstance; because it has no name, it is not shared
        /// with other processes.
        /// </summary>
        internal static Mutex runSametimeMutex;

        /// <summary>
        /// Runs once before the class is first used. It creates the mutex unowned and sets the
        /// count to 0 while holding it.
        /// </summary>
        static SPSO12Manager()
        {
            runSametimeMutex = new Mutex(false);
            runSametimeMutex.WaitOne();
            nMutexInstance = 0;
            runSametimeMutex.ReleaseMutex();
        }

        /// <summary>
        /// Claims the slot or throws. Trace: a count of 0 becomes 1 and the method returns; a count
        /// of 1 becomes 2, is put back to 1, and
        /// SPSO12BackupRestoreOperationCouldNotRunParallellyException is thrown, so a refused
        /// caller never holds the slot.
        /// </summary>
        private static void CheckMutexInstance()
        {
            SPSO12Log.Verbose("SPSO12Manager.CheckMutexInstance() Entered");

            try
            {
                runSametimeMutex.WaitOne();
                nMutexInstance++;

                if (nMutexInstance > 1)
                {
                    nMutexInstance--;
                    SPSO12Log.Warning("[CheckMutexInstance]Backup/restore Operation cannot run Parallely.");
                    throw new SPSO12BackupRestoreOperationCouldNotRunParallellyException();
                }
            }
            finally
            {
                // Releases the mutex on both paths, including the refusal throw, so that other
                // threads waiting in WaitOne are not left blocked.
                runSametimeMutex.ReleaseMutex();
            }

            SPSO12Log.Verbose("SPSO12Manager.CheckMutexInstance() Exited");
        }

        /// <summary>
        /// Claims the slot through CheckMutexInstance, then builds the manager. If that throws,
        /// the counter is lowered again before the error goes on.
        /// </summary>
        private static T CreateUnderMutexInstance<T>(Func<T> create)
        {
            // Kept outside the try on purpose. When the slot is refused, CheckMutexInstance has
            // already undone its own increment, and the catch below must not lower the count a
            // second time.
            CheckMutexInstance();
            try
            {
                return create();
            }
            catch
            {
                // The mutex was released at the end of CheckMutexInstance, so it has to be taken
                // again before the decrement.
                runSametimeMutex.WaitOne();
                try
                {
                    nMutexInstance--;
                }
                finally
                {
                    runSametimeMutex.ReleaseMutex();
                }
                // Rethrows the original exception, so the calling factory's catch blocks can turn
                // it into a message.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// The manager holds no instance state; all shared state is static.
        /// </summary>
        internal SPSO12Manager()
        {
            SPSO12Log.Verbose("SPSO12Manager.SPSO12Manager() Entered");

            SPSO12Log.Verbose("SPSO12Manager.SPSO12Manager() Exited");
        }

        /// <summary>
        /// Fills the four ref version parts from SPSO12EnvironmentCheck. If the check throws, the
        /// ref values keep whatever the caller passed in, and the failure appears only as a message
        /// in the result.
        /// </summary>
        public ISPSO12CallResultInformation CheckSPSO12Environment(ref int build, ref int major, ref int minor, ref int revision)
        {
            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            SPSO12Log.Verbose("SPSO12Manager.CheckSPSO12Environment() Entered");

            try
            {
                // Check the SPSO12 environment
                Version ver = new Version();
                SPSO12EnvironmentCheck sPSO12EnvironmentCheck = new SPSO12EnvironmentCheck();
                // ver starts as new Version(), whose Build and Revision are -1. If the check
                // leaves it unchanged, the caller receives 0.0 with -1 for build and revision.
                sPSO12EnvironmentCheck.CheckSPSO12Environment(ref ver);
                build = ver.Build;
                major = ver.Major;
                minor = ver.Minor;
                revision = ver.Revision;
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CheckSPSO12Environment() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                // Unlike the other factories, a non-SPSO12 exception here is reported as the fixed
                // ERROR_UNEXPECTED message. The exception's type and text go only to the log.
                SPSO12Message msg = new SPSO12Message(SPSO12MessageId.ERROR_UNEXPECTED, SPSO12MessageSeverity.Error, SPSO12LocalizedMessageCatalog.ERROR_UNEXPECTED);
                SPSO12Log.Error(msg, "SPSO12Manager.CheckSPSO12Environment() Exception Type: \"{0}\", Message: {1}", e.GetType().ToString(), e.Message);
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CheckSPSO12Environment() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Wraps the path and the isGUID flag in an SPSO12FarmObjectIdentifier. That identifier is
        /// what CreateSPSO12BackupOption takes as its first argument.
        /// </summary>
        public ISPSO12CallResultInformation CreateFarmObjectIdentifier(string path, bool isGUID, ref ISPSO12FarmObjectIdentifier farmObjectIdentifier)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateFarmObjectIdentifier() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                farmObjectIdentifier = new SPSO12FarmObjectIdentifier(path, isGUID);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateFarmObjectIdentifier() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateFarmObjectIdentifier() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateFarmObjectIdentifier() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Creates a browse manager with no arguments. If construction fails, the error is reported
        /// as a message and browseManager stays as passed in.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12BrowseManager(ref ISPSO12BrowseManager browseManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BrowseManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                browseManager = new SPSO12BrowseManager();
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BrowseManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BrowseManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BrowseManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Passes isEveryOneFullControl straight to the folder manager's constructor.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12FolderManager(bool isEveryOneFullControl, ref ISPSO12FolderManager folderManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12FolderManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                folderManager = new SPSO12FolderManager(isEveryOneFullControl);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12FolderManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12FolderManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }


            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12FolderManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Forwards every argument to SPSO12BackupOption in the order received; no value is checked
        /// here.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12BackupOption(
            ISPSO12FarmObjectIdentifier farmObjectIdentifier,
            string sharedFolderPath,
            SPSO12BackupMethod backupMethod,
            int backupThreads,
            bool isVerbose,
            int updateProgress,
            bool purgeDataAfterBackup,
            bool ConfigurationOnly,
            ref ISPSO12BackupOption backupOption)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupOption() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                backupOption = new SPSO12BackupOption(
                    farmObjectIdentifier,
                    sharedFolderPath,
                    backupMethod,
                    backupThreads,
                    isVerbose,
                    updateProgress,
                    purgeDataAfterBackup,
                    ConfigurationOnly);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupOption() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupOption() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupOption() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Forwards all ten arguments to SPSO12RestoreOption in the order received, including the
        /// farm administrator login and password. Nothing is checked here.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12RestoreOption(
            string objectId,
            string sharedFolderPath,
            SPSO12RestoreMethod restoreMethod,
            bool isVerbose,
            int updateProgress,
            bool entireFarmRestore,
            string farmAdministratorLoginName,
            string farmAdministratorPassword,
            bool continueRestoreIfFailure,
            bool ConfigurationOnly,
            ref ISPSO12RestoreOption restoreOption)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreOption() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                restoreOption = new SPSO12RestoreOption(
                    objectId,
                    sharedFolderPath,
                    restoreMethod,
                    isVerbose,
                    updateProgress,
                    entireFarmRestore,
                    farmAdministratorLoginName,
                    farmAdministratorPassword,
                    continueRestoreIfFailure,
                    ConfigurationOnly);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreOption() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreOption() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreOption() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Takes the option built by CreateSPSO12BackupOption. The manager returned here is what
        /// CreateSPSO12BackupCatalogManager and CreateSPSO12DocLevelCatalogManager take.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12BackupManager(ISPSO12BackupOption backupOption, ref ISPSO12BackupManager backupManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // The slot is claimed before the manager is built, so if the constructor throws,
                // the counter is lowered again before the error is reported.
                backupManager = CreateUnderMutexInstance(() => new SPSO12BackupManager(backupOption));
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Builds a catalog manager from an existing backup manager. It claims no slot, so it can
        /// be created while that backup manager holds the count.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12BackupCatalogManager(ISPSO12BackupManager backupManager, ref ISPSO12BackupCatalogManager backupCatalogManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupCatalogManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                backupCatalogManager = new SPSO12BackupCatalogManager(backupManager);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupCatalogManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12BackupCatalogManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12BackupCatalogManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Builds the restore catalog manager from an id list string and serialized XML, without
        /// claiming the slot. Its result is the first argument that CreateSPSO12RestoreManager
        /// expects.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12RestoreCatalogManager(string restoreObjectIdListString, string serializedXml, bool ConfigurationOnly, ref ISPSO12RestoreCatalogManager restoreCatalogManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreCatalogManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                restoreCatalogManager = new SPSO12RestoreCatalogManager(restoreObjectIdListString, serializedXml, ConfigurationOnly);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreCatalogManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreCatalogManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreCatalogManager() Exited");
            return callResultInformation;
        }

        public ISPSO12CallResultInformation CreateSPSO12RestoreManager(ISPSO12RestoreCatalogManager restoreCatalogManager, ISPSO12RestoreOption restoreOption, ref ISPSO12RestoreManager restoreManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // Claims the same slot as CreateSPSO12BackupManager, so a restore manager cannot
                // be created while a backup manager holds the count, and the reverse.
                restoreManager = CreateUnderMutexInstance(() => new SPSO12RestoreManager(restoreCatalogManager, restoreOption));
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12RestoreManager() Exception");
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12RestoreManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Unlike the other factories, the ref output comes before the last parameter, and failures
        /// are logged with the exception's stack trace rather than the method name.
        /// </summary>
        public ISPSO12CallResultInformation CreateGranularRestoreManager(string restoreParams, string contentDBId, string dbLevelDumpFolder, ref IGranularRestoreManager restoreManager, int isRestoreToOriginalLocation)
        {
            string m = "SPSO12Manager.CreateGranularRestoreManager()";
            SPSO12Log.Verbose(m + " Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // Granular restore also takes the single operation slot, and it does so before the
                // GUID is parsed.
                // new Guid throws FormatException for a malformed content database id, and that
                // error reaches the generic catch below. Only the value 1 means restore to the
                // original location; any other number means false.
                restoreManager = CreateUnderMutexInstance(() => new GranularRestoreManager(restoreParams, new Guid(contentDBId), dbLevelDumpFolder, isRestoreToOriginalLocation == 1 ? true : false));
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                // The stack trace is logged as the error text, while the message itself is still
                // built from the exception.
                SPSO12Log.Error(msg, "Stack Trace: {0}", e.StackTrace);
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "Stack Trace: {0}", e.StackTrace);
                SPSO12Log.Log(msg);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose(m + " Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Builds a document-level catalog manager from a backup manager without claiming the slot.
        /// Both catch blocks also log the stack trace as a warning.
        /// </summary>
        public ISPSO12CallResultInformation CreateSPSO12DocLevelCatalogManager(ISPSO12BackupManager backupManager, ref ISPSO12DocLevelCatalogManager docLevelCatalogManager)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12DocLevelCatalogManager() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                docLevelCatalogManager = new SPSO12DocLevelCatalogManager(backupManager);
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12DocLevelCatalogManager() SPSO12Exception");
                SPSO12Log.Log(msg);
                SPSO12Log.Warning("The exception call stack: {0}", e.StackTrace);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateSPSO12DocLevelCatalogManager() Exception");
                SPSO12Log.Log(msg);
                SPSO12Log.Warning("The exception call stack: {0}", e.StackTrace);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateSPSO12DocLevelCatalogManager() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Creates the backup history XML tools manager, which takes no arguments and claims no
        /// slot; failures also log the stack trace as a warning.
        /// </summary>
        public ISPSO12CallResultInformation CreateBackupHistoryXmlToolsMgr(ref IBackupHistoryXmlToolsMgr xmlToolsMgr)
        {
            SPSO12Log.Verbose("SPSO12Manager.CreateBackupHistoryXmlToolsMgr() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                xmlToolsMgr = new BackupHistoryXmlToolsMgr();
            }
            catch (SPSO12Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateBackupHistoryXmlToolsMgr() SPSO12Exception");
                SPSO12Log.Log(msg);
                SPSO12Log.Warning("The exception call stack: {0}", e.StackTrace);
                callResultInformation.AddMessage(msg);
            }
            catch (Exception e)
            {
                SPSO12Message msg = new SPSO12Message(e, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(msg, "SPSO12Manager.CreateBackupHistoryXmlToolsMgr() Exception");
                SPSO12Log.Log(msg);
                SPSO12Log.Warning("The exception call stack: {0}", e.StackTrace);
                callResultInformation.AddMessage(msg);
            }

            SPSO12Log.Verbose("SPSO12Manager.CreateBackupHistoryXmlToolsMgr() Exited");
            return callResultInformation;
        }
    }
}
