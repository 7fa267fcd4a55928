/*
 * Runs a SharePoint farm restore through SPBackupRestoreConsole. RunRestore builds restore
 * settings from the option object and the catalog manager, then creates and activates a console
 * operation. It fills per-object restore parameters and starts a worker thread that calls Run.
 * When ContinueRestoreIfFailure is false, a second thread polls the restored object tree and calls
 * Abort at the first node that reports failure. The worker sets the completion and result flags,
 * which callers read through the properties, GetRestoreStatus and CleanUpForRestore; RunRestore
 * must run first so the Guid and tree objects those read are set. Each public operation catches
 * its own exceptions and returns them as messages in an SPSO12CallResultInformation instead of
 * throwing.
 */
using System;
using System.IO;
using System.Collections;
using System.Security;
using System.Threading;
using System.Runtime.CompilerServices;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class SPSO12RestoreManager : ISPSO12RestoreManager
    {
        /// <summary>
        /// Held as the concrete type because RunRestore, FillInRestoreParameters and
        /// CleanUpForRestore use its BackupId, DirectoryName and lookup methods; the constructor
        /// rejects any other implementation.
        /// </summary>
        private readonly SPSO12RestoreCatalogManager m_RestoreCatalogManager;
        private readonly ISPSO12RestoreOption m_RestoreOption;
        /// <summary>
        /// Written only by RestoreThreadProc, after Run returns or throws, and read by the monitor
        /// thread, GetRestoreStatus, CleanUpForRestore and the IsRestoreCompleted property with no
        /// lock.
        /// </summary>
        private bool m_IsRestoreCompleted;
        private bool m_RestoreResult;
        /// <summary>
        /// Set once, by Abort; it ends the monitor loop and makes any later Abort call skip the
        /// console call.
        /// </summary>
        private bool m_IsAbort;
        private Thread m_RestoreThread;
        private Thread m_RestoreMonitorThread;
        /// <summary>
        /// Identifier of the console operation created in RunRestore; it is Guid.Empty before that
        /// and again after InternalDispose removes the operation.
        /// </summary>
        private Guid m_RestoreGuid;
        /// <summary>
        /// Node of the console object tree that matches the selected ObjectId; the worker runs the
        /// operation on it and the monitor scans failures from it down.
        /// </summary>
        private SPBackupRestoreObject m_spBRObjectRestore;
        /// <summary>
        /// First item returned by FindItems for the operation, used as the root when id paths are
        /// resolved to tree nodes.
        /// </summary>
        private SPBackupRestoreObject m_spBRObjectTop;
        /// <summary>
        /// This and the next two fields hold progress from the previous status call and are passed
        /// by ref, so the status factory can compare against them and update them between calls.
        /// </summary>
        private int m_LastNumberOfItemsCompleted;
        private SPBackupRestorePhaseType m_LastCurrentPhase;
        private int m_LastCompletedPercentage;
        private SPBackupRestoreConsoleObject m_spBackupRestoreConsoleObject;
        private readonly string m_RestoreFolderBackupRestoreCatalogXmlFileFullName;
        private readonly string m_AgentHomeBackupRestoreCatalogXmlFileFullName;
        private SPSO12Message m_RestoreThreadProcErrorMessage;
        /// <summary>
        /// Wrapped by ArrayList.Synchronized in the constructor and handed to every status build,
        /// so the same list is kept across GetRestoreStatus calls.
        /// </summary>
        private ArrayList m_FailedspBRObject;

        internal SPSO12RestoreManager(ISPSO12RestoreCatalogManager restoreCatalogManager, ISPSO12RestoreOption restoreOption)
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.SPSO12RestoreManager() Entered");
            // The as-cast yields null both for a null argument and for any other implementation of
            // the interface, so both cases throw below.
            m_RestoreCatalogManager = restoreCatalogManager as SPSO12RestoreCatalogManager;
            if (m_RestoreCatalogManager == null)
            {
                SPSO12Log.Debug("SPSO12RestoreManager.SPSO12RestoreManager() input parameter \"restoreCatalogManager\" Is not SPSO12RestoreCatalogManager");
                throw new SPSO12InvalidParameterException("SPSO12RestoreManager.SPSO12RestoreManager", "restoreCatalogManager");
            }

            m_RestoreOption = restoreOption;
            m_IsRestoreCompleted = false;
            m_RestoreResult = false;
            m_IsAbort = false;
            m_RestoreThread = null;
            m_RestoreMonitorThread = null;
            m_RestoreGuid = Guid.Empty;
            m_spBRObjectRestore = null;
            m_spBRObjectTop = null;
            m_LastNumberOfItemsCompleted = 0;
            // Starting phase value, -1 cast to the phase type, that the first status call receives
            // by ref.
            m_LastCurrentPhase = (SPBackupRestorePhaseType)(-1);
            m_LastCompletedPercentage = 0;
            m_spBackupRestoreConsoleObject = null;
            // SharedFolderPath and the catalog file name are joined with a backslash.
            m_RestoreFolderBackupRestoreCatalogXmlFileFullName  = m_RestoreOption.SharedFolderPath + @"\" + SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName;
            SPSO12Log.Debug("SPSO12RestoreManager.SPSO12RestoreManager() m_RestoreFolderBackupRestoreCatalogXmlFileFullName = {0}", m_RestoreFolderBackupRestoreCatalogXmlFileFullName);
            // The agent home path is prefixed directly, with no separator added here;
            // PrepareForRestore checks for a file at this path.
            m_AgentHomeBackupRestoreCatalogXmlFileFullName = SPSO12Log.getAgentHomePath() + SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName;
            SPSO12Log.Debug("SPSO12RestoreManager.SPSO12RestoreManager() m_AgentHomeBackupRestoreCatalogXmlFileFullName = {0}", m_AgentHomeBackupRestoreCatalogXmlFileFullName);
            m_RestoreThreadProcErrorMessage = null;
            m_FailedspBRObject = ArrayList.Synchronized(new ArrayList());
                                    
            SPSO12Log.Verbose("SPSO12RestoreManager.SPSO12RestoreManager() Exited");
        }

        /// <summary>
        /// The Synchronized option locks on the instance, so this cannot interleave with Abort,
        /// which uses the same lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]        
        public void InternalDispose()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.InternalDispose() Entered");

            // Each of the three steps has its own try, so a failure while stopping one thread
            // still lets the other thread be stopped and the console entry be removed.
            try
            {
                if (m_RestoreMonitorThread!=null && m_RestoreMonitorThread.IsAlive)
                {
                    m_RestoreMonitorThread.Abort();
                    // The field is cleared only after Abort returns; if Abort throws, the
                    // reference stays set.
                    m_RestoreMonitorThread = null;
                }
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BackupManager.InternalDispose() Exception");
                SPSO12Log.Log(message);
            }

            try
            {
                if (m_RestoreThread!=null && m_RestoreThread.IsAlive)
                {
                    m_RestoreThread.Abort();
                    m_RestoreThread = null;
                }
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.InternalDispose() Exception");
                SPSO12Log.Log(message);
            }


            try
            {
                // The console entry is removed by its Guid and the field reset to Empty, so a
                // second dispose skips the Remove call.
                if (m_RestoreGuid!=Guid.Empty)
                {
                    SPBackupRestoreConsole.Remove(m_RestoreGuid);
                    m_RestoreGuid = Guid.Empty;
                }
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.InternalDispose() Exception");
                SPSO12Log.Log(message);
            }

 
            SPSO12Log.Verbose("SPSO12RestoreManager.InternalDispose() Exited");
        }

        public void RunDispose()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.RunDispose() Entered");

            // Threads and the console entry are released first, and only then is the shared
            // counter reset.
            InternalDispose();
            // WaitOne and ReleaseMutex bracket the write so it happens while this process holds
            // runSametimeMutex.
            SPSO12Manager.runSametimeMutex.WaitOne();
            SPSO12Manager.nMutexInstance = 0;
            SPSO12Manager.runSametimeMutex.ReleaseMutex();            
            
            SPSO12Log.Verbose("SPSO12RestoreManager.RunDispose() Exited");
        }

        private void RestoreThreadProc()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.RestoreThreadProc() Entered");

            try
            {
                // Run blocks this worker thread until the console operation ends; m_RestoreGuid
                // and m_spBRObjectRestore must already be set by RunRestore before the thread
                // starts.
                m_RestoreResult = SPBackupRestoreConsole.Run(m_RestoreGuid, m_spBRObjectRestore);
            }
            catch (Exception e)
            {
                m_RestoreResult = false;
                // Kept so GetRestoreStatus can report the exception once the restore is marked
                // complete.
                m_RestoreThreadProcErrorMessage = new SPSO12Message(e, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(m_RestoreThreadProcErrorMessage, "SPSO12RestoreManager.BackupThreadProc() Exception");
                SPSO12Log.Log(m_RestoreThreadProcErrorMessage);
            }
            
            // Set on both the success and the exception path, after m_RestoreResult is assigned,
            // so pollers see the end either way.
            m_IsRestoreCompleted = true;	
            SPSO12Log.Debug("SPSO12RestoreManager.RestoreThreadProc() m_RestoreResult = {0}", m_RestoreResult);

            SPSO12Log.Verbose("SPSO12RestoreManager.RestoreThreadProc() Exited");            
        }

        private void RestoreMonitorThreadProc()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.RestoreMonitorThreadProc() Entered");

            // Completion is checked before failure, so a restore that has finished ends the loop
            // even if a failed node is visible in the tree.
            while (true)
            {
                if (m_IsRestoreCompleted)
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.RestoreMonitorThreadProc() m_IsBackupCompleted = {0}", m_IsRestoreCompleted);
                    break;
                }

                if (m_IsAbort)
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.RestoreMonitorThreadProc() m_IsAbort = {0}", m_IsAbort);
                    break;
                }

                // The whole subtree is scanned again on every pass, until one of the three exits
                // is taken.
                if (IsRestoreFailure(m_spBRObjectRestore))
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.RestoreMonitorThreadProc() Restore Failure");

                    // Abort sets m_IsAbort under the instance lock, so this call and a caller's
                    // Abort do not both reach the console.
                    Abort();
                    break;
                }

                // Polling pause between scans of the tree.
                Thread.Sleep(SPSO12Defines.ThreadMonitorCheckInterval);
            }

            SPSO12Log.Verbose("SPSO12RestoreManager.RestoreMonitorThreadProc() Exited");
        }
        
        /// <summary>
        /// Walks the subtree rooted at spBRObject and returns true at the first node whose
        /// Information.IsFailure is set, or false once every node has been checked.
        /// </summary>
        private bool IsRestoreFailure (SPBackupRestoreObject spBRObject)
        {
            bool IsFailure = false;
            Queue restoreObjectTreeQueue = new Queue();
            restoreObjectTreeQueue.Enqueue(spBRObject);

            while (true)
            {
                if (restoreObjectTreeQueue.Count == 0)
                {
                    break;
                }

                SPBackupRestoreObject theSPBackupRestoreObject = restoreObjectTreeQueue.Dequeue() as SPBackupRestoreObject;
                if (theSPBackupRestoreObject.Information.IsFailure)
                {
                    IsFailure = true;
                    SPSO12Log.Debug("SPSO12RestoreManager.IsRestoreFailure() Restore Failure");
                    break;
                }

                // Each step builds a new queue with the dequeued node's children ahead of the
                // nodes still waiting, so the walk is depth-first pre-order: for root R with
                // children A and B, where A has child C, the queue goes [R], [A,B], [C,B], [B],
                // and nodes are checked R, A, C, B.
                Queue newRestoreObjectTreeQueue = new Queue();
                foreach (SPBackupRestoreObject child in theSPBackupRestoreObject.Children)
                {
                    newRestoreObjectTreeQueue.Enqueue(child);
                }

                foreach (SPBackupRestoreObject spBRObjectInRestoreObjectTreeQueue in restoreObjectTreeQueue)
                {
                    newRestoreObjectTreeQueue.Enqueue(spBRObjectInRestoreObjectTreeQueue);
                }

                restoreObjectTreeQueue = newRestoreObjectTreeQueue;
            }

            
            return IsFailure;
        }

        /// <summary>
        /// Only checks whether the catalog file exists in the agent home folder and logs it; a
        /// missing file adds no message, so the result is empty unless File.Exists throws.
        /// </summary>
        public ISPSO12CallResultInformation PrepareForRestore()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.PrepareForRestore() Entered");

            SPSO12CallResultInformation callResultInfomation = new SPSO12CallResultInformation();

            try
            {
                if (File.Exists(m_AgentHomeBackupRestoreCatalogXmlFileFullName))
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.PrepareForRestore() File {0} Exists", m_AgentHomeBackupRestoreCatalogXmlFileFullName);
                }                             
            }
            catch (SPSO12Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception);
                SPSO12Log.Error(message, "SPSO12RestoreManager.PrepareForRestore() SPSO12Exception");
                SPSO12Log.Log(message);
                callResultInfomation.AddMessage(message);       
            }
            catch (Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.PrepareForRestore() Exception");
                SPSO12Log.Log(message);
                callResultInfomation.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12RestoreManager.PrepareForRestore() Exited");
            return callResultInfomation;
        }

        /// <summary>
        /// Returns a result with no messages; nothing is checked here.
        /// </summary>
        public ISPSO12CallResultInformation CheckRestorePrerequisite()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.CheckRestorePrerequisite() Entered");

            SPSO12CallResultInformation callResultInfomation = new SPSO12CallResultInformation();
                        
            SPSO12Log.Verbose("SPSO12RestoreManager.CheckRestorePrerequisite() Exited");
            return callResultInfomation;
        }

        public ISPSO12CallResultInformation RunRestore()
        {
	        SPSO12Log.Verbose("SPSO12RestoreManager.RunRestore() Entered");

	        SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            SecureString farmAdministratorPassword = null;   
            try
            {
                // Called on the shared folder before the BackupId lookup and the settings below;
                // its return value is not used.
                SPBackupRestoreConsole.GetHistory(m_RestoreOption.SharedFolderPath, true);
                SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() Executed SPBackupRestoreConsole.GetHistory() of Path = {0}", m_RestoreOption.SharedFolderPath);

                // If the console already holds an entry with the catalog's BackupId, that entry is
                // removed; a false return from Remove is only logged and the restore continues.
                if (SPBackupRestoreConsole.Get(m_RestoreCatalogManager.BackupId)!=null)
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() Remove Backup Guid = {0}", m_RestoreCatalogManager.BackupId);
                     if (!SPBackupRestoreConsole.Remove(m_RestoreCatalogManager.BackupId))
                     {
                        SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.Remove({0}) return false", m_RestoreCatalogManager.BackupId);
                     }
                }
                
                // OverwriteRestore maps to Overwrite and every other method maps to New; the
                // result is cast with as, so settings of another type would come back null.
                SPRestoreSettings spRestoreSettings = SPBackupRestoreSettings.GetRestoreSettings(m_RestoreOption.SharedFolderPath, m_RestoreOption.RestoreMethod == SPSO12RestoreMethod.OverwriteRestore ? SPRestoreMethodType.Overwrite.ToString() : SPRestoreMethodType.New.ToString()) as SPRestoreSettings;
                spRestoreSettings.BackupId = m_RestoreCatalogManager.BackupId;
                spRestoreSettings.IsVerbose = m_RestoreOption.IsVerbose;
                spRestoreSettings.UpdateProgress = m_RestoreOption.UpdateProgress;
                spRestoreSettings.ConfigurationOnly = m_RestoreOption.ConfigurationOnly;
                // The name path chooses the item to restore through IndividualItem, while the id
                // path fetched later locates the same object inside the console tree.
                ISPSO12FarmObjectIdentifier farmObjectIdentifierRestoreObjectNamePath = m_RestoreCatalogManager.RetrieveRestoreObjectFarmObjectIdentifierFullPathName(m_RestoreOption.ObjectId.ToString());
                SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() farmObjectIdentifierRestoreObjectNamePath.Path = {0}", farmObjectIdentifierRestoreObjectNamePath.Path);
                spRestoreSettings.IndividualItem = farmObjectIdentifierRestoreObjectNamePath.Path;

                SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() m_RestoreOption.EntireFarmRestore = {0}", m_RestoreOption.EntireFarmRestore);
                // Farm administrator credentials are set only for a whole-farm restore that is not
                // configuration only.
                if (m_RestoreOption.EntireFarmRestore && !(m_RestoreOption.ConfigurationOnly))
                {
                    spRestoreSettings.FarmAdminLoginName = m_RestoreOption.FarmAdministratorLoginName;

                    // The SecureString copy is disposed in the finally block unless the restore
                    // thread has started.
                    farmAdministratorPassword = new SecureString();
                    // The option's password is copied character by character into a new
                    // SecureString that the settings object receives.
                    for (int i=0; i<m_RestoreOption.FarmAdministratorPassword.Length; i++)
                    {
                        farmAdministratorPassword.AppendChar(m_RestoreOption.FarmAdministratorPassword[i]);
                    }

                    spRestoreSettings.FarmAdminPassword = farmAdministratorPassword;                    
                }

                try
                {
                    // First attempt; if creation throws, a running operation may be aborted and
                    // creation is tried once more.
                    m_RestoreGuid = SPBackupRestoreConsole.CreateBackupRestore(spRestoreSettings);
                }
                catch (Exception e)
                {
                    SPSO12Message warningMessageDebug = new SPSO12Message(e, SPSO12MessageSeverity.Warning);
                    SPSO12Log.Information(warningMessageDebug, "SPSO12RestoreManager.RunRestore() Exception");
                    SPSO12Log.Log(warningMessageDebug);

                    SPSO12Message warningMessageInformation = new SPSO12Message(SPSO12MessageId.MC1073741826, SPSO12MessageSeverity.Warning, SPSO12LocalizedMessageCatalog.L1073741826, e.Message);
                    SPSO12Log.Log(warningMessageInformation);
                    // If another operation is running and its Id is not empty, it is aborted
                    // before the retry; an abort that returns false throws and the retry is
                    // skipped.
                    if (SPBackupRestoreConsole.CurrentlyRunning == null)
                    {
                        SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() SPBackupRestoreConsole.CurrentlyRunning is null");
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() SPBackupRestoreConsole.CurrentlyRunning is not null");
                        Guid abortId = SPBackupRestoreConsole.CurrentlyRunning.Id;
                        SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() abortId = {0}", abortId);
                        if (!abortId.Equals(Guid.Empty))
                        {
                            bool abortResult = SPBackupRestoreConsole.Abort(abortId);
                            SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() abortResult = {0}", abortResult);
                            if (!abortResult)
                            {
                                throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool Abort(Guid id);");
                            }
                        }
                    }
                    SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() Execute SPBackupRestoreConsole.CreateBackupRestore() For the Second Time");
                    // An exception from this second attempt is not caught here and reaches the
                    // outer catches, which turn it into a returned message.
                    m_RestoreGuid = SPBackupRestoreConsole.CreateBackupRestore(spRestoreSettings);
                }
                // The console object is kept for GetRestoreStatus, which reads progress from it.
                m_spBackupRestoreConsoleObject = SPBackupRestoreConsole.Get(m_RestoreGuid);
                
                
                SPBackupRestoreObjectCollection spBROjbCol = SPBackupRestoreConsole.FindItems(m_RestoreGuid, null);
                // Item 0 of the operation's items is taken as the tree root for every id-path
                // lookup that follows.
                m_spBRObjectTop = spBROjbCol[0];

                ISPSO12FarmObjectIdentifier farmObjectIdentifierRestoreObjectIdPath = m_RestoreCatalogManager.RetrieveRestoreObjectFarmObjectIdentifierFullPathId(m_RestoreOption.ObjectId.ToString());
                SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() farmObjectIdentifierRestoreObjectIdPath.Path = {0}", farmObjectIdentifierRestoreObjectIdPath.Path);
                // Finds the node for the selected ObjectId under the root; the worker and the
                // monitor both use it.
                m_spBRObjectRestore = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(farmObjectIdentifierRestoreObjectIdPath, m_spBRObjectTop, true);
                
             
                SPSO12Log.Debug("SPSO12RestoreManager.RunRestore() m_RestoreOption.RestoreMethod = {0}, == SPSO12RestoreMethod.NewRestore", m_RestoreOption.RestoreMethod);
                // Parameters are filled after the tree root is known and before SetActive, while
                // the operation has not yet run.
                FillInRestoreParameters();
                // A false result from SetActive is logged and then reported as another backup or
                // restore operation that cannot run at the same time.
                if (!(SPBackupRestoreConsole.SetActive(m_RestoreGuid)))
                {
                    SPSO12Message errorMessage1 = new SPSO12Message(new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool SetActive(Guid id);"));
                    SPSO12Log.Log(errorMessage1);
                    throw new SPSO12BackupRestoreOperationCouldNotRunParallellyException();
                }

                // Both threads are created before either starts; the monitor exists only when
                // failures should stop the restore, and the same condition guards its Start.
                m_RestoreThread = new Thread(new ThreadStart(RestoreThreadProc));
                if (!m_RestoreOption.ContinueRestoreIfFailure)
                {
                    m_RestoreMonitorThread = new Thread(new ThreadStart(RestoreMonitorThreadProc));
                }

                // The worker starts before the monitor, so Run is already under way when the first
                // failure scan happens.
                m_RestoreThread.Start();
                // Clearing the local leaves the SecureString with the settings object used by the
                // running operation.
                farmAdministratorPassword = null;
                if (!m_RestoreOption.ContinueRestoreIfFailure)
                {
                    m_RestoreMonitorThread.Start();
                }
            }
            catch (SPSO12Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception);
                SPSO12Log.Error(message, "SPSO12RestoreManager.RunRestore() SPSO12Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            catch (Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.RunRestore() Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            finally
            {
                // Reached with a non-null password only when an exception was thrown before the
                // worker started.
                if (farmAdministratorPassword!= null)
                {
                    farmAdministratorPassword.Dispose();
                }
            }
	        
            SPSO12Log.Verbose("SPSO12RestoreManager.RunRestore() Exited");

	        return callResultInformation;
        }

        /// <summary>
        /// For each catalog node under the selected ObjectId, resolves its FullIdPath against
        /// m_spBRObjectTop and lets that node's catalog data write restore parameters and options
        /// onto the matching console object; m_spBRObjectTop must be set first.
        /// </summary>
        private void FillInRestoreParameters()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.FillInRestoreParameters() Entered");

            ISPSO12CatalogNodeList restoreObjectCatalogNodeList = m_RestoreCatalogManager.RetrieveRestoreObjectCatalogNodeList(m_RestoreOption.ObjectId.ToString());
            for (int i=0; i<restoreObjectCatalogNodeList.Count; i++)
            {
                ISPSO12CatalogNode catalogNode = restoreObjectCatalogNodeList[i];
                // The node data is cast to the concrete catalog type because the fill method is
                // called on that type.
                SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;

                SPSO12FarmObjectIdentifier farmObjectIdentifierRestoreObjectIdPath = new SPSO12FarmObjectIdentifier(catalogData.FullIdPath, true);

                SPBackupRestoreObject spBackupRestoreObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(farmObjectIdentifierRestoreObjectIdPath, m_spBRObjectTop, true);
                catalogData.FillInO14RestoreParameterIntoOneObject(spBackupRestoreObject, m_RestoreOption);
            }

            SPSO12Log.Verbose("SPSO12RestoreManager.FillInRestoreParameters() Exited");
        }

        /// <summary>
        /// Only logs the completion flag; the result carries messages only if that logging throws.
        /// </summary>
        public ISPSO12CallResultInformation PostRestore()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.PostRestore() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                SPSO12Log.Debug("SPSO12RestoreManager.PostRestore() m_IsRestoreCompleted = {0}", m_IsRestoreCompleted);
            }
            catch(SPSO12Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception);
                SPSO12Log.Error(message, "SPSO12RestoreManager.PostRestore() SPSO12Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            catch(Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.PostRestore() Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            

            SPSO12Log.Verbose("SPSO12RestoreManager.PostRestore() Exited");

            return callResultInformation;
        }

        /// <summary>
        /// Waits when an aborted restore has completed, then, on the last restore, copies each line
        /// of the operation's log file into the debug log; failures come back as messages.
        /// </summary>
        public ISPSO12CallResultInformation CleanUpForRestore(bool lastRestore)
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.CleanUpForRestore() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            StreamReader restoreLogFileReader = null;
            try
            {
                SPSO12Log.Debug("SPSO12RestoreManager.CleanUpForRestore() lastRestore = {0}, m_IsRestoreCompleted = {1}", lastRestore, m_IsRestoreCompleted);
                // Sleeps only when the worker has finished and an abort was requested, giving the
                // console time before the log is read.
                if ((m_IsRestoreCompleted)&&(m_IsAbort))
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.CleanUpForRestore() m_IsRestoreCompleted = {0}, m_IsAbort = {1}, Sleep for a while = {2}", m_IsRestoreCompleted, m_IsAbort, SPSO12Defines.AbortCleanupSleepTime);
                    Thread.Sleep(SPSO12Defines.AbortCleanupSleepTime);
                }


                // The log is read only for the last restore and only after the worker has
                // completed.
                if  (lastRestore && (m_IsRestoreCompleted) )
                {
                    // The log path is SharedFolderPath, then the catalog's DirectoryName, then the
                    // restore log file name, joined with backslashes.
                    restoreLogFileReader = new StreamReader(m_RestoreOption.SharedFolderPath + @"\" + m_RestoreCatalogManager.DirectoryName + @"\" + SPSO12MSAPIXmlFileDefinition.RestoreLogFileName);
                    while (true)
                    {
                          string sLogStr = restoreLogFileReader.ReadLine();
                          // ReadLine returns null at end of file, which ends the copy.
                          if (sLogStr == null)
                          {
                              break;
                          }
                          SPSO12Log.Debug("SPSO12RestoreManager.CleanUpForRestore() MSAPI Log: {0}", sLogStr);                      
                    }
                }           
            }
            catch(SPSO12Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception);
                SPSO12Log.Error(message, "SPSO12RestoreManager.CleanUpForRestore() SPSO12Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            catch(Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.CleanUpForRestore() Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            finally
            {
                // The reader is closed in finally, so it is released even if reading throws
                // partway through.
                if (restoreLogFileReader != null)
                {
                    restoreLogFileReader.Close();
                }
            }

            SPSO12Log.Verbose("SPSO12RestoreManager.CleanUpForRestore() Exited");
            return callResultInformation;
        }

        /// <summary>
        /// Builds a status snapshot from the failed-object list, the completion flag, the restore
        /// node and the console object, adds any worker exception, logs every status message, and
        /// returns the snapshot through restoreStatus.
        /// </summary>
        public ISPSO12CallResultInformation GetRestoreStatus(ref ISPSO12BackupRestoreStatus restoreStatus)
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.GetRestoreStatus() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            
            try
            {                
                // The three progress fields go in by ref, so each call starts from the values the
                // previous call left.
                restoreStatus = SPSO12BackupRestoreStatus.CreateSPSO12BackupRestoreStatus(m_FailedspBRObject, m_IsRestoreCompleted, m_spBRObjectRestore, m_spBackupRestoreConsoleObject,  ref m_LastNumberOfItemsCompleted, ref m_LastCurrentPhase, ref m_LastCompletedPercentage);

                // The worker's exception is added only once the restore is complete and then
                // cleared, so it appears in exactly one status snapshot.
                if ((m_RestoreThreadProcErrorMessage!=null)&&(m_IsRestoreCompleted))
                {
                    // The message list is cast to the concrete type to call AddMessage; the
                    // interface is used only for reading.
                    SPSO12MessageList messageList = restoreStatus.StatusUpdatedMessageList as SPSO12MessageList;
                    messageList.AddMessage(m_RestoreThreadProcErrorMessage);
                    m_RestoreThreadProcErrorMessage = null;

                }

                ISPSO12MessageList statusUpdatedMessageList = restoreStatus.StatusUpdatedMessageList;
                // Every message in the snapshot is written to the log, including the worker
                // exception just added.
                for (int i = 0; i < statusUpdatedMessageList.Count; i++)
                {
                    ISPSO12Message message = statusUpdatedMessageList[i];
                    SPSO12Log.Log(message);
                }
            }
            catch (Exception e)
            {
                SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.GetRestoreStatus() Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12RestoreManager.GetRestoreStatus() Exited");

            return callResultInformation;
        }

        /// <summary>
        /// Synchronized on the instance, so the monitor thread and outside callers cannot both pass
        /// the m_IsAbort check.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]        
        public ISPSO12CallResultInformation Abort()
        {
            SPSO12Log.Verbose("SPSO12RestoreManager.Abort() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();
            
            try
            {
                SPSO12Log.Debug("SPSO12RestoreManager.Abort() m_IsAbort = {0}", m_IsAbort);
                if (m_IsAbort)
                {
                    SPSO12Log.Debug("SPSO12RestoreManager.Abort() No Need Abort");
                }
                else
                {
                    // The flag is set before the console call, so even if that call fails or
                    // throws, later calls take the no-op branch and no second console abort is
                    // tried.
                    m_IsAbort = true;
                    bool abortResult = SPBackupRestoreConsole.Abort(m_RestoreGuid);
                    // A false return is raised as an API error and comes back as a message, not an
                    // exception.
                    if (!abortResult)
                    {
                        throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole", "public static bool Abort(Guid id);");
                    }
                }
            }
            catch (SPSO12Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception);
                SPSO12Log.Error(message, "SPSO12RestoreManager.Abort() SPSO12Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            catch (Exception exception)
            {
                SPSO12Message message = new SPSO12Message(exception, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12RestoreManager.Abort() Exception");
                SPSO12Log.Log(message);
                callResultInformation.AddMessage(message);
            }
            
            SPSO12Log.Verbose("SPSO12RestoreManager.Abort() Exited");

            return callResultInformation;            
        }

        /// <summary>
        /// True once the worker thread has finished, whether Run succeeded, failed or threw.
        /// </summary>
        public bool IsRestoreCompleted
        {
            get
            {
                return m_IsRestoreCompleted;
            }
        }

        /// <summary>
        /// Stays false until the worker assigns Run's return value, and is also false when Run
        /// threw.
        /// </summary>
        public bool RestoreResult
        {
            get
            {
                return m_RestoreResult;
            }
        }

        /// <summary>
        /// True once Abort has been called, whether by a caller or by the monitor thread after a
        /// failure.
        /// </summary>
        public bool IsAbort
        {
            get
            {
                return m_IsAbort;
            }
        }
    }

}
