/*
 * Builds a restore catalog for one completed SharePoint backup: the backup's history entry is
 * located in the shared folder, the backup component tree is walked from its top object, and for
 * each component the dump files and directories it owns are recorded with their sizes.
 * GenerateCatalogInformation drives the whole run, handing each component to
 * GenerateCatalogInformationOnOneObject, which appends one catalog node and adds every file it
 * records to both a per-node list and a run-wide list. After the walk, any top-level file or
 * directory in the backup directory that no component claimed is attached to the farm node's list.
 * Failures do not escape as exceptions; they come back as messages in the returned call result.
 * The properties expose the node list, the backup directory name and ids, the run-wide file list
 * and the highest node id handed out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Catalog builder bound to one backup manager; it keeps per-run state (directory name, backup
    /// ids, file lists, node ids), so GenerateCatalogInformation must run before its properties
    /// carry results.
    /// </summary>
    [Serializable]
    class SPSO12BackupCatalogManager : ISPSO12BackupCatalogManager
    {
        /// <summary>
        /// Parent id given to the top object, which has no parent; real node ids start one above
        /// it, so no node ever gets this value as its own id.
        /// </summary>
        private static readonly int RootSelfId = 0;

        /// <summary>
        /// Held as the concrete SPSO12BackupManager rather than the interface because the code
        /// reads spBRObjectTop, FarmObjectIdentifierNamePath, BackupOption and BackupGuid from it.
        /// </summary>
        private readonly SPSO12BackupManager m_BackupManager;
        /// <summary>
        /// Created once in the constructor and only appended to, so every
        /// GenerateCatalogInformation call adds its nodes after whatever earlier calls left.
        /// </summary>
        private readonly SPSO12CatalogNodeList m_CatalogNodeList;
        /// <summary>
        /// Name of this backup's subdirectory under the shared folder; null until
        /// RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId finds it, and every file path in
        /// this class is built from it.
        /// </summary>
        private string m_DirectoryName;
        /// <summary>
        /// Filled from the matching history entry's SelfId and ParentId; both stay Guid.Empty if no
        /// lookup has succeeded.
        /// </summary>
        private Guid m_BackupId;
        private Guid m_BackupParentId;
        /// <summary>
        /// Refers to the file list built for the farm component, so AddAdditionalFileIntoFarmNode
        /// can append unclaimed files to it; it stays null until a farm component is processed.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_FarmNodeCatalogRelatedFileList;
        /// <summary>
        /// Every file or directory recorded for any node in the current run;
        /// AddAdditionalFileIntoFarmNode checks names against it to find what no component claimed.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListAll;
        /// <summary>
        /// After a walk that completes, equals the number of nodes created, since ids run from 1
        /// upward without gaps.
        /// </summary>
        private int m_MaxSelfId;

        /// <summary>
        /// Accepts only an SPSO12BackupManager instance; any other implementation of the interface,
        /// or null, makes the cast yield null and the constructor throws
        /// SPSO12InvalidParameterException.
        /// </summary>
        internal SPSO12BackupCatalogManager(ISPSO12BackupManager backupManager)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() Entered");

            m_BackupManager = backupManager as SPSO12BackupManager;
            if (m_BackupManager == null)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() input parameter \"backupManager\" Is Not a \"SPSO12BackupManager\"");
                throw new SPSO12InvalidParameterException("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager", "backupManager");
            }

            // The run-wide file list is not created here, so CatalogRelatedFileListAll returns
            // null until GenerateCatalogInformation has started.
            m_CatalogNodeList = new SPSO12CatalogNodeList();
            m_DirectoryName = null;
            m_BackupId = Guid.Empty;
            m_BackupParentId = Guid.Empty;
            m_FarmNodeCatalogRelatedFileList = null;
            m_MaxSelfId = RootSelfId;

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() Exited");
        }

        /// <summary>
        /// Walks the component tree, assigning each component a sequential id and its parent's id,
        /// then attaches unclaimed files to the farm node and dumps everything to the debug log.
        /// Any exception, including the integrity exception raised for a failing component, is
        /// logged and added to the returned result instead of propagating, so callers must inspect
        /// that result; nodes added before the failure remain in the node list.
        /// </summary>
        public ISPSO12CallResultInformation GenerateCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformation() Entered");

            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // Must run first: the directory name it finds is needed to build every file path,
                // and the backup ids are copied into each node's catalog data.
                RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId();
                // A fresh run-wide list for each run, so files recorded by an earlier call do not
                // affect AddAdditionalFileIntoFarmNode's checks this time.
                m_CatalogRelatedFileListAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                // Maps each processed component's Guid to its assigned node id, so children can
                // look up their parent's id.
                Dictionary<Guid, int> dictionaryOfGuidAndSelfId = new Dictionary<Guid, int>();

                int selfIdWorking = RootSelfId;

                // Although a Queue is used, the loop below rebuilds it with the dequeued object's
                // children in front of the remaining items, so the walk is depth-first pre-order:
                // top(1), A(2), A's child(3), then B(4) for a top with children A and B.
                Queue queue = new Queue();
                queue.Enqueue(m_BackupManager.spBRObjectTop);
                while (true)
                {
                    // The loop ends only when the work list is empty; by then selfIdWorking holds
                    // the last id handed out, which becomes MaxSelfId.
                    if (queue.Count == 0)
                    {
                        m_MaxSelfId = selfIdWorking;
                        break;
                    }
                    SPBackupRestoreObject spBRObject = queue.Dequeue() as SPBackupRestoreObject;

                    // The top object, whose Parent is null, gets RootSelfId as its parent id.
                    int parentId = RootSelfId;
                    if (spBRObject.Parent != null)
                    {
                        // Pre-order guarantees a parent is processed and recorded before its
                        // children, so this lookup finds it; a parent missing from the map would
                        // raise KeyNotFoundException, caught by the outer handler.
                        parentId = dictionaryOfGuidAndSelfId[spBRObject.Parent.Id];
                    }

                    // Pre-increment, so the first object gets id 1 and ids rise by one per object.
                    int selfId = ++selfIdWorking;

                    try
                    {
                        // Any failure while cataloguing one component, including a missing file
                        // reported by GetFileSize, is logged and rethrown below as an integrity
                        // exception naming that component's full path.
                        GenerateCatalogInformationOnOneObject(spBRObject, parentId, selfId);
                    }
                    catch (Exception ex)
                    {
                        SPSO12Message logMessage = new SPSO12Message(ex, SPSO12MessageSeverity.Error);
                        SPSO12Log.Error(logMessage, "SPSO12BackupCatalogManager.GenerateCatalogInformation() Exception in SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject()");
                        SPSO12Log.Log(logMessage);
                        throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                    }

                    // Recorded only after the component succeeded; a failure leaves this point
                    // unreached because the exception ends the walk.
                    dictionaryOfGuidAndSelfId.Add(spBRObject.Id, selfId);

                    // Children are queued in their collection order ahead of the items still
                    // waiting, which keeps each subtree contiguous in the node list.
                    Queue queueTemp = new Queue();
                    foreach (SPBackupRestoreObject child in spBRObject.Children)
                    {
                        queueTemp.Enqueue(child);
                    }
                    // Enumerating the old queue yields the items still waiting in their original
                    // order, after the dequeued one was removed.
                    foreach (SPBackupRestoreObject brObject in queue)
                    {
                        queueTemp.Enqueue(brObject);
                    }
                    // Replaces the work list with the children-first ordering; the next iteration
                    // dequeues the first child.
                    queue = queueTemp;
                }

                // Runs only after the full walk so that every file claimed by any component is
                // already in the run-wide list and only leftovers go to the farm node.
                AddAdditionalFileIntoFarmNode();

                // Diagnostic dump only; it reads the farm node list, so it is reached only when a
                // farm component was found.
                PrintCatalogInformation();
            }
            catch(SPSO12Exception ex)
            {
                // SPSO12Exception types, such as the history-lookup failure, are recorded with the
                // exception's own message data; the second handler catches everything else with
                // Error severity.
                SPSO12Message logMessage = new SPSO12Message(ex);
                SPSO12Log.Error(logMessage, "SPSO12BackupCatalogManager.GenerateCatalogInformation() SPSO12Exception");
                SPSO12Log.Log(logMessage);
                callResultInformation.AddMessage(logMessage);
            }
            catch (Exception ex)
            {
                SPSO12Message logMessage = new SPSO12Message(ex, SPSO12MessageSeverity.Error);
                SPSO12Log.Error(logMessage, "SPSO12BackupCatalogManager.GenerateCatalogInformation() Exception");
                SPSO12Log.Log(logMessage);
                callResultInformation.AddMessage(logMessage);
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformation() Exited");

            // Carries any failure messages; its message list is left empty by this method when the
            // run completed.
            return callResultInformation;
        }

        /// <summary>
        /// Builds one catalog node for a component: decides its type, whether alternative-location
        /// restore and credentials apply, which dump files and directories belong to it and their
        /// sizes, then appends the node. Missing pieces of components at or under the backup top
        /// node throw an integrity exception only when SPSO12Log.getCheckIntegrity() is true;
        /// otherwise they are just logged and the node is built without them.
        /// </summary>
        private void GenerateCatalogInformationOnOneObject(SPBackupRestoreObject spBRObject, int parentId, int selfId)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Entered");

            // Common.
            CatalogDataObjectType catalogDataObjectType = CatalogDataObjectType.Others;
            // Checks run in order farm, database, web application, so the first match wins and
            // anything else stays Others.
            if (SPSO12SPBackupRestoreObjectParserUtil.IsSPFarm(spBRObject))
            {
                catalogDataObjectType = CatalogDataObjectType.Farm;
            }
            else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
            {
                catalogDataObjectType = CatalogDataObjectType.Database;
            }
            else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
            {
                catalogDataObjectType = CatalogDataObjectType.WebApplication;
            }

            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() catalogDataObjectType = {0}", catalogDataObjectType);

            // True for the backup's top node and its descendants, judged by the full path against
            // the top node's path; components outside that subtree are never checked for
            // restorability.
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path))
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Found Top Backup Node Or Its Child, spBRObject.FullPath = {0}", spBRObject.FullPath);

                // A non-restorable component is fatal only in integrity-check mode; otherwise the
                // node is still built and carries CanRestore as false.
                if (!spBRObject.CanRestore)
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spBRObject.FullPath = {0}, spBRObject.CanRestore = {1}, Could not be restored", spBRObject.FullPath, spBRObject.CanRestore);
                    if (SPSO12Log.getCheckIntegrity())
                    {
                        throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                    }
                }
            }

            // Remains empty for every component except the farm, which gets the top node's path
            // further down.
            string parentFullNamePath = string.Empty;

            // Alternative Location Restore.
            bool alternativeLocationRestoreAllowed = false;
            // The parser's answer can still be overridden below when the component carries no
            // target details.
            alternativeLocationRestoreAllowed = SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreAllowed(spBRObject);

            string server = null;
            string location = null;
            string name = null;

            if (alternativeLocationRestoreAllowed)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() alternativeLocationRestoreAllowed = {0}",
                    alternativeLocationRestoreAllowed);

                // These three values are read only when alternative-location restore is allowed;
                // otherwise they stay null in the catalog data.
                server = (String)spBRObject.Information.GetParameter("SPServer");
                location = (String)spBRObject.Information.GetParameter("SPLocation");
                name = (String)spBRObject.Information.GetParameter("SPName");

                // With server, location and name all missing there is nothing to offer as a
                // target, so the option is switched off; any one non-empty value keeps it on.
                if ((String.IsNullOrEmpty(server)) && (String.IsNullOrEmpty(location)) && (String.IsNullOrEmpty(name)))
                {
                    alternativeLocationRestoreAllowed = false;

                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() parameters are all null or empty. alternativeLocationRestoreAllowed = {0}",
                        alternativeLocationRestoreAllowed);
                }
            }

            // Authentication.            
            bool credentialNeeded = false;
            // When credentials are needed only the user name is read from the component's
            // parameters.
            credentialNeeded = SPSO12SPBackupRestoreObjectParserUtil.NeedUserNameAndPassword(spBRObject);

            string userName = null;
            string password = null;

            if (credentialNeeded)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() credentialNeeded = {0}", credentialNeeded);
                userName = (String)spBRObject.Information.GetParameter("SPUserName");
            }

            // Catalog Related File List.
            SPSO12CatalogRelatedFileList catalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

            // Common Dump File Name.            
            string commonDumpFileNameParameter = String.Format(SPSO12MSAPIXmlFileDefinition.CommonDumpFileNameFormat, spBRObject.Id.ToString());
            // The parameter key is built from the component's Guid via the shared format, and its
            // value, if present, is the dump file name relative to the backup directory.
            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileNameParameter = {0}",
                commonDumpFileNameParameter);
            
            String commonDumpFileName = spBRObject.Information.GetParameter(commonDumpFileNameParameter) as String;            
            // A missing common dump file is never fatal; it is reported at Information level
            // unless the parser says this component type produces none.
            if (String.IsNullOrEmpty(commonDumpFileName))
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileName Is Null Or Empty");

                if (!SPSO12SPBackupRestoreObjectParserUtil.NoCommonDumpFileGenerated(spBRObject))
                {
                    SPSO12Message logMessage = new SPSO12Message(
                        SPSO12MessageId.SPSO12_SPBACKUPRESTOREOBJECT_PARSER_COMMON_DUMP_FILE_IS_NULL_OR_EMPTY,
                        SPSO12MessageSeverity.Information,
                        SPSO12LocalizedMessageCatalog.SPSO12_SPBACKUPRESTOREOBJECT_PARSER_COMMON_DUMP_FILE_IS_NULL_OR_EMPTY,                        
                        spBRObject.IBackupRestore.GetType().ToString(), spBRObject.FullPath);

                    SPSO12Log.Information(logMessage, "SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SPSO12SPBackupRestoreObjectParserUtil.NoCommonDumpFileGenerated return false");
                    SPSO12Log.Log(logMessage);
                }
            }
            else
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileName = {0}",
                    commonDumpFileName);

                // The size comes from the file on disk, so a name recorded in the parameters but
                // absent from the directory raises an exception here, which fails the whole
                // component.
                SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, commonDumpFileName, GetFileSize(commonDumpFileName));
                catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
            }

            // The farm component also owns the backup catalog XML file, and its list becomes the
            // target for unclaimed files.
            if (SPSO12SPBackupRestoreObjectParserUtil.IsSPFarm(spBRObject))
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPFarm");

                // Save Data For SPFarm Node.
                parentFullNamePath = m_BackupManager.FarmObjectIdentifierNamePath.Path;
                // Later farm components would replace this reference, so leftovers go to the most
                // recently processed farm node.
                m_FarmNodeCatalogRelatedFileList = catalogRelatedFileList;

                string backupCatalogXmlFileName = SPSO12MSAPIXmlFileDefinition.BackupCatalogXmlFileName;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() backupCatalogXmlFileName = {0}",
                    backupCatalogXmlFileName);
                // Recorded with the same flag pair as the common dump file; its size is read from
                // disk, so a missing catalog file fails the farm component.
                SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, backupCatalogXmlFileName, GetFileSize(backupCatalogXmlFileName));
                catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);

                string backupLogFileName = SPSO12MSAPIXmlFileDefinition.BackupLogFileName;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() backupLogFileName = {0}",
                    backupLogFileName);
                SPSO12CatalogRelatedFile catalogRelatedFile2 = new SPSO12CatalogRelatedFile(true, false, backupLogFileName, GetFileSize(backupLogFileName));
            }

            // Type-specific files are collected only for the top node and its descendants;
            // ancestors outside the backed-up subtree get only their common dump file.
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path))
            {
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
                {
                    // The interface object is cast to SPDatabase to reach its Name and Server for
                    // building the dump-file key.
                    SPDatabase database = (Object)spBRObject.IBackupRestore as SPDatabase;

                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPDatabase");

                    string SQLServerInstanceFullName = (String)spBRObject.Information.GetParameter("SPServer");
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SQLServerInstanceFullName = {0}",
                        SQLServerInstanceFullName);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() database.Server.Role = {0}",
                        database.Server.Role);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SQLServerInstanceFullName = {0}",
                        SQLServerInstanceFullName);
                    // The dump file key combines the SQL instance name from the SPServer parameter
                    // with the database name through the shared format.
                    string spDatabaseDumpFileNameParameter = String.Format(SPSO12MSAPIXmlFileDefinition.SPDatabaseDumpFileNameFormat, SQLServerInstanceFullName, database.Name);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileNameParameter = {0}",
                        spDatabaseDumpFileNameParameter);

                    String spDatabaseDumpFileName = spBRObject.Information.GetParameter(spDatabaseDumpFileNameParameter) as String;                    
                    if (String.IsNullOrEmpty(spDatabaseDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileName Is Null Or Empty");

                        // Keep Strict Here.
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            // A database under the backed-up node without a dump file is fatal in
                            // integrity-check mode; otherwise the node is built without that file.
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileName = {0}",
                            spDatabaseDumpFileName);
                                                
                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, false, spDatabaseDumpFileName, GetFileSize(spDatabaseDumpFileName));
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }

                // An absent web application features file is only logged and never fatal, unlike
                // the database and other cases above and below.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPWebApplication");

                    string spWebApplicationFeaturesDumpFileNameParameter = SPSO12MSAPIXmlFileDefinition.SPWebApplicationFeatures;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileNameParameter = {0}",
                        spWebApplicationFeaturesDumpFileNameParameter);

                    // The parameter key is the fixed SPWebApplicationFeatures value rather than
                    // one built per component.
                    String spWebApplicationFeaturesDumpFileName = spBRObject.Information.GetParameter(spWebApplicationFeaturesDumpFileNameParameter) as String;
                    if (String.IsNullOrEmpty(spWebApplicationFeaturesDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileName Is Null Or Empty");
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileName = {0}",
                            spWebApplicationFeaturesDumpFileName);

                        // Marked with the false/false flag pair like the database dump, unlike the
                        // common dump file and catalog XML, which use true/false.
                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, false, spWebApplicationFeaturesDumpFileName, GetFileSize(spWebApplicationFeaturesDumpFileName));
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }

                // The shared resource provider's data sits in a directory whose name is read from
                // inside its common dump XML file.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSharedResourceProvider(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SharedResourceProvider");

                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, loading the XML does not fetch external resources
                    // referenced by the document.
                    xmlDocument.XmlResolver = null;
                    // Reads the common dump file found earlier; the path is the shared folder, the
                    // backup directory and the file name joined with backslashes.
                    xmlDocument.Load(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + commonDumpFileName);
                    XmlNode applicationNameXmlNode = xmlDocument.SelectSingleNode(SPSO12MSAPIXmlFileDefinition.SharedResourceProviderApplicationNameElementSelectFormat);

                    if (applicationNameXmlNode == null)
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SelectSingleNode {0} return null",
                            SPSO12MSAPIXmlFileDefinition.SharedResourceProviderApplicationNameElementSelectFormat);

                        // Keep Strict Here.
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        string applicationName = applicationNameXmlNode.InnerText;
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() applicationName = {0}",
                            applicationName);

                        // The application name is treated as a subdirectory of the backup
                        // directory.
                        string directoryFullPath = m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + applicationName;
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0}",
                            directoryFullPath);

                        // A missing application directory is fatal only in integrity-check mode.
                        if (!Directory.Exists(directoryFullPath))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0} Not Exist",
                                directoryFullPath);

                            // Keep Strict Here.
                            if (SPSO12Log.getCheckIntegrity())
                            {
                                throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                            }
                        }
                        else
                        {
                            // Recorded as a directory entry whose size is the total of all files
                            // beneath it, found by GetDirectorySize's recursive sum.
                            SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, true, applicationName, GetDirectorySize(applicationName));
                            catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);                            
                        }
                    }
                }

                // For a search service instance the SPName parameter names a directory in the
                // backup directory rather than a file.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPSearchServiceInstance(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPSearchServiceInstance");

                    string spSearchServiceInstanceDumpFileNameParameter = "SPName";
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileNameParameter = {0}",
                        spSearchServiceInstanceDumpFileNameParameter);

                    String spSearchServiceInstanceDumpFileName = spBRObject.Information.GetParameter(spSearchServiceInstanceDumpFileNameParameter) as String;
                    if (String.IsNullOrEmpty(spSearchServiceInstanceDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileName Is Null Or Empty");
                            
                        // Keep Strict Here.
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileName = {0}",
                            spSearchServiceInstanceDumpFileName);

                        // Same layout as the shared resource provider case: the named directory
                        // must exist under the backup directory, and its absence is fatal only in
                        // integrity-check mode.
                        string directoryFullPath = m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + spSearchServiceInstanceDumpFileName;
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0}",
                            directoryFullPath);

                        if (!Directory.Exists(directoryFullPath))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0} Not Exist",
                                directoryFullPath);

                            // Keep Strict Here.
                            if (SPSO12Log.getCheckIntegrity())
                            {
                                throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                            }
                        }
                        else
                        {
                            // Directory entry sized by recursive sum, like the shared resource
                            // provider directory.
                            SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, true, spSearchServiceInstanceDumpFileName, GetDirectorySize(spSearchServiceInstanceDumpFileName));
                            catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                        }
                    }
                }
            }

            // For Restore Tree Disaplay
            bool ifChildNodeBackup = false;
            // True when either path starts with the other, which covers the top node, its
            // descendants and the nodes on the path above it, while components in unrelated
            // branches get false.
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path)
                || SPSO12FarmObjectIdentifier.StartsWith(m_BackupManager.FarmObjectIdentifierNamePath.Path, spBRObject.FullPath))
            {
                ifChildNodeBackup = true;
            }

            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() IfChildNodeBackup = {0}",
                ifChildNodeBackup);

            // Catalog Data.
            SPSO12CatalogData catalogData = new SPSO12CatalogData(                
                spBRObject.FullPath, SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObjectFullIdPath(spBRObject), spBRObject.Id, catalogDataObjectType, m_BackupId, m_BackupParentId, parentFullNamePath,
                alternativeLocationRestoreAllowed, SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreRequireEntireFarmRestore(spBRObject), SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreIsHide(spBRObject),
                server, location, name, credentialNeeded, userName, password, catalogRelatedFileList);

            //for restore tree
            SPSO12ObjectDirectoryOrFileType objectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.File;
            // Components with children appear as directories in the restore tree; leaf components
            // appear as files.
            if (spBRObject.Children.Count != 0)
            {
                objectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.Directory;
            }

            // IsBackupTopNode is true only for the component whose full path equals the top node's
            // path exactly.
            SPSO12CatalogNode catalogNode = new SPSO12CatalogNode(
                    spBRObject.Name, spBRObject.FullPath, parentId, selfId, spBRObject.Id, SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRObject),
                    objectDirectoryOrFileType, spBRObject.CanRestore, SPSO12SPBackupRestoreObjectParserUtil.CanSelectForRestore(spBRObject),
                    m_BackupManager.FarmObjectIdentifierNamePath.Path.Equals(spBRObject.FullPath), ifChildNodeBackup,
                    catalogData);

            // Nodes are appended in walk order, so the list is in pre-order and each parent
            // precedes its children.
            m_CatalogNodeList.AddCatalogNode(catalogNode);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Exited");
            return;
        }

        /// <summary>
        /// Looks up the backup in the shared folder's history by the manager's BackupGuid and
        /// caches the directory name and ids; later calls skip the lookup once the directory name
        /// is known.
        /// </summary>
        private void RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() Entered");

            // The cached directory name is the only guard, so the ids are not refreshed on later
            // calls.
            if (m_DirectoryName == null)
            {
                SPSO12Log.Debug("SPSO12BackupManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_DirectoryName is null");

                // The history is read from the backup location in the backup options; each entry
                // carries its own id, parent id and directory name.
                SPBackupRestoreHistoryList spBackupRestoreHistoryList = SPBackupRestoreConsole.GetHistory(m_BackupManager.BackupOption.SharedFolderPath, true);

                string foundDirectoryName = null;

                for (int i = 0; i < spBackupRestoreHistoryList.Count; i++)
                {
                    SPBackupRestoreHistoryObject spBackupRestoreHistoryObject = spBackupRestoreHistoryList[i];

                    // The first entry whose SelfId equals the backup's Guid is used; the search
                    // stops there.
                    if (m_BackupManager.BackupGuid.Equals(spBackupRestoreHistoryObject.SelfId))
                    {
                        foundDirectoryName = spBackupRestoreHistoryObject.DirectoryName;
                        m_BackupId = spBackupRestoreHistoryObject.SelfId;
                        m_BackupParentId = spBackupRestoreHistoryObject.ParentId;

                        break;
                    }
                }

                // No matching history entry means the backup cannot be located, so a catalog
                // format exception is raised and reported through the caller's SPSO12Exception
                // handler.
                if (foundDirectoryName == null)
                {
                    throw new SPSO12BackupRestoreCatalogXmlFileFormatException(
                        SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName,
                        SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem + "\\" + SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem);
                }

                // Set only after a successful match, so a failed lookup leaves it null and the
                // next call retries.
                m_DirectoryName = foundDirectoryName;
            }

            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_DirectoryName = {0}", m_DirectoryName);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_BackupId = {0}", m_BackupId);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_BackupParentId = {0}", m_BackupParentId);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() Exited");
        }

        /// <summary>
        /// Returns the byte length of a file given relative to the backup directory;
        /// FileInfo.Length throws FileNotFoundException when the file is absent, which callers let
        /// propagate.
        /// </summary>
        private long GetFileSize(string fileName)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetFileSize() Entered");

            FileInfo fileInfo = new FileInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + fileName);
            long ret = fileInfo.Length;

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetFileSize() Exited");
            return ret;
        }

        /// <summary>
        /// Resolves a name relative to the backup directory and returns the total bytes of all
        /// files inside it, at any depth.
        /// </summary>
        private long GetDirectorySize(string directoryName)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(String) Entered");

            DirectoryInfo directoryInfo = new DirectoryInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + directoryName);
            long ret = GetDirectorySize(directoryInfo);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(String) Exited");
            return ret;
        }

        /// <summary>
        /// Recursive sum: files at this level plus each subdirectory's total. A directory with
        /// files of 10 and 20 bytes and one subdirectory holding a 5-byte file gives 35; an empty
        /// directory gives 0.
        /// </summary>
        private long GetDirectorySize(DirectoryInfo directoryInfo)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(DirectoryInfo) Entered");

            long directorySize = 0;

            // Only regular file lengths are added; directories themselves contribute nothing
            // beyond their contents.
            FileInfo[] fileInfoArray = directoryInfo.GetFiles();
            int i;
            for (i = 0; i < fileInfoArray.Length; i++)
            {
                directorySize += fileInfoArray[i].Length;
            }

            DirectoryInfo[] directoryInfoArray = directoryInfo.GetDirectories();
            for (i = 0; i < directoryInfoArray.Length; i++)
            {
                directorySize += GetDirectorySize(directoryInfoArray[i]);
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(DirectoryInfo) Exited");
            return directorySize;
        }

        /// <summary>
        /// Scans only the top level of the backup directory and attaches every file or directory
        /// not already claimed by a component to the farm node's list, flagged with a true first
        /// flag, so everything in the directory is referenced by the catalog.
        /// </summary>
        private void AddAdditionalFileIntoFarmNode()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Entered");

            // Subdirectories are compared by name only; their contents are not scanned here but
            // counted in the size.
            DirectoryInfo directoryInfo = new DirectoryInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName);

            FileInfo[] fileInfoArray = directoryInfo.GetFiles();
            foreach (FileInfo fileInfo in fileInfoArray)
            {
                string fileName = fileInfo.Name;

                // The backup log file is never attached by this pass.
                if (fileName.Equals(SPSO12MSAPIXmlFileDefinition.BackupLogFileName))
                {
                    // Skip sharedbackup/backupN/backup.log.
                    SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Skip filename = {0}", fileName);
                }
                else
                {
                    SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Check filename = {0}", fileName);
                    // The second argument selects file entries here and directory entries in the
                    // loop below, so a file and directory sharing a name are checked separately.
                    if (!m_CatalogRelatedFileListAll.CheckFileExist(fileName, false))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Add filename = {0} Into Farm Node", fileName);
                        // Each added leftover is also put in the run-wide list, so it appears once
                        // there like the files recorded by components.
                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, fileName, GetFileSize(fileName));

                        m_FarmNodeCatalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }
            }
            
            // Unclaimed directories are attached with their recursive size, for example a leftover
            // folder holding files of 3 and 4 bytes is recorded with size 7.
            DirectoryInfo[] directoryInfoArray = directoryInfo.GetDirectories();
            foreach (DirectoryInfo directoryInfoTemp in directoryInfoArray)
            {
                string directoryName = directoryInfoTemp.Name;
                
                SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Check directoryName = {0}", directoryName);
                // A directory already recorded by the shared resource provider or search service
                // case is skipped here.
                if (!m_CatalogRelatedFileListAll.CheckFileExist(directoryName, true))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Add directoryName = {0} Into Farm Node", directoryName);
                    SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, true, directoryName, GetDirectorySize(directoryName));
                    m_FarmNodeCatalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                    m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);                    
                }
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Exited");
        }

        /// <summary>
        /// Writes the run's header values, every node with its catalog data and file entries, then
        /// the run-wide and farm file lists to the debug log; it changes no state.
        /// </summary>
        private void PrintCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.PrintCatalogInformation() Entered");

            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_DirectoryName = {0}", m_DirectoryName);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_BackupId = {0}", m_BackupId);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_BackupParentId = {0}", m_BackupParentId);

            // Walks nodes in list order, which is the pre-order of the walk, so each index matches
            // the node's position in the tree dump.
            for (int i = 0; i < m_CatalogNodeList.Count; i++)
            {
                ISPSO12CatalogNode catalogNode = m_CatalogNodeList[i];
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, Name = {1}",
                    i, catalogNode.Name);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, FullPath = {1}",
                    i, catalogNode.FullPath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ParentId = {1}",
                    i, catalogNode.ParentId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, SelfId = {1}",
                    i, catalogNode.SelfId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectId = {1}",
                    i, catalogNode.ObjectId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectDetailType = {1}",
                    i, catalogNode.ObjectDetailType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectDirectoryOrFileType = {1}",
                    i, catalogNode.ObjectDirectoryOrFileType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, CanRestore = {1}",
                    i, catalogNode.CanRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, CanSelectForRestore = {1}",
                    i, catalogNode.CanSelectForRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, IsBackupTopNode = {1}",
                    i, catalogNode.IsBackupTopNode);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, IfChildNodeBackup = {1}",
                    i, catalogNode.IfChildNodeBackup);

                // The cast assumes catalog data was built by this class as SPSO12CatalogData,
                // which GenerateCatalogInformationOnOneObject always does.
                SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.FullNamePath = {1}",
                    i, catalogData.FullNamePath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.FullIdPath = {1}",
                    i, catalogData.FullIdPath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.ObjectId = {1}",
                    i, catalogData.ObjectId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.CatalogDataObjectType = {1}",
                    i, catalogData.CatalogDataObjectType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.BackupId = {1}",
                    i, catalogData.BackupId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.BackupParentId = {1}",
                    i, catalogData.BackupParentId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.DisplayName = {1}",
                    i, catalogData.DisplayName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.AlternativeLocationRestoreAllowed = {1}",
                    i, catalogData.AlternativeLocationRestoreAllowed);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.RequireEntireFarmRestore = {1}",
                    i, catalogData.RequireEntireFarmRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.IsHide = {1}",
                    i, catalogData.IsHide);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Server = {1}",
                    i, catalogData.Server);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Location = {1}",
                    i, catalogData.Location);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Name = {1}",
                    i, catalogData.Name);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.CredentialNeeded = {1}",
                    i, catalogData.CredentialNeeded);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.UserName = {1}",
                    i, catalogData.UserName);

                // Chunk number and offset are logged for each file entry; nothing in this class
                // sets them.
                ISPSO12CatalogRelatedFileList catalogRelatedFileList = catalogData.CatalogRelatedFileList;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFileList.DirectoryName = {1}",
                    i, catalogRelatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFileList.TotalFileSize = {1}",
                    i, catalogRelatedFileList.TotalFileSize);
                // Add Display for Chunk Management.
                for (int j = 0; j < catalogRelatedFileList.Count; j++)
                {
                    ISPSO12CatalogRelatedFile catalogRelatedFile = catalogRelatedFileList[j];
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsCommonFile = {2}",
                        i, j, catalogRelatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsDirectory = {2}",
                        i, j, catalogRelatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, FileName = {2}",
                        i, j, catalogRelatedFile.FileName);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, FileSize = {2}",
                        i, j, catalogRelatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, ChunkNumber = {2}",
                        i, j, catalogRelatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, ChunkOffset = {2}",
                        i, j, catalogRelatedFile.ChunkOffset);
                }
            }

            // The run-wide list holds each recorded entry once, whichever node claimed it,
            // including the leftovers added to the farm node.
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll, Count = {0}",
                m_CatalogRelatedFileListAll.Count);
            for (int i = 0; i < m_CatalogRelatedFileListAll.Count; i++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileListAll[i];
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsCommonFile = {1}",
                    i, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsDirectory = {1}",
                    i, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileName = {1}",
                    i, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileSize = {1}",
                    i, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkNumber = {1}",
                    i, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkOffset = {1}",
                    i, catalogRelatedFile.ChunkOffset);
            }

            // The farm list includes the farm's own common dump and catalog XML entries plus any
            // leftovers found after the walk.
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList, Count = {0}",
                m_FarmNodeCatalogRelatedFileList.Count);
            for (int i = 0; i < m_FarmNodeCatalogRelatedFileList.Count; i++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_FarmNodeCatalogRelatedFileList[i];
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsCommonFile = {1}",
                    i, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsDirectory = {1}",
                    i, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, FileName = {1}",
                    i, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, FileSize = {1}",
                    i, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, ChunkNumber = {1}",
                    i, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, ChunkOffset = {1}",
                    i, catalogRelatedFile.ChunkOffset);
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.PrintCatalogInformation() Exited");
        }

        /// <summary>
        /// Nodes in pre-order with parent and self ids, ready for building the restore tree.
        /// </summary>
        public ISPSO12CatalogNodeList CatalogNodeList
        {
            get
            {
                return m_CatalogNodeList;
            }
        }

        public string DirectoryName
        {
            get
            {
                return m_DirectoryName;
            }
        }

        /// <summary>
        /// The ids are exposed as Guid strings; before a successful lookup they are the string form
        /// of Guid.Empty.
        /// </summary>
        public string BackupId
        {
            get
            {
                return m_BackupId.ToString();
            }
        }

        public string BackupParentId
        {
            get
            {
                return m_BackupParentId.ToString();
            }
        }

        /// <summary>
        /// Null until GenerateCatalogInformation has run, since the constructor does not create it.
        /// </summary>
        public ISPSO12CatalogRelatedFileList CatalogRelatedFileListAll
        {
            get
            {
                return m_CatalogRelatedFileListAll;
            }
        }

        /// <summary>
        /// Zero before any walk; after a completed walk it equals the node count, and the highest
        /// SelfId in CatalogNodeList.
        /// </summary>
        public int MaxSelfId
        {
            get
            {
                return m_MaxSelfId;
            }
        }
    }
}
