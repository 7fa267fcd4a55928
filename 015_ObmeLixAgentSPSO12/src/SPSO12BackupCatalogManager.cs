/*
 * Builds the restore catalog for one SharePoint backup. It walks the backup-restore object tree
 * from the backup manager's top object and turns each object into a catalog node that carries its
 * data and the backup files it owns; callers read the results through the properties at the end.
 * GenerateCatalogInformation is the entry point. It first resolves the backup's folder and IDs
 * from the backup history, then numbers objects in depth-first pre-order, then gives unclaimed
 * files in the backup folder to the farm node, and then logs everything. The per-object step
 * shares state with it through m_DirectoryName, m_CatalogRelatedFileListAll,
 * m_FarmNodeCatalogRelatedFileList and m_BackupGroupDictionary, and every failure is returned as a
 * message in the call result instead of being thrown.
 */
using System;
using System.IO;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using ObmeLix.Agent.SPSO12.CommonO15;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// SPSO12BackupCatalogManager.
    /// </summary>
    [Serializable]
    class SPSO12BackupCatalogManager : ISPSO12BackupCatalogManager
    {
        /// <summary>
        /// m_BackupManager.
        /// </summary>
        private readonly SPSO12BackupManager m_BackupManager;

        /// <summary>
        /// Catalog nodes in the order they are numbered. The list is created once in the
        /// constructor and only ever appended to, so a second GenerateCatalogInformation call adds
        /// its nodes after those of the first.
        /// </summary>
        private readonly SPSO12CatalogNodeList m_CatalogNodeList;

        /// <summary>
        /// Name of this backup's subfolder under the shared folder path, taken from the backup
        /// history. It is null until the history lookup finds it, and once set it is reused, so the
        /// history is read at most once per instance after a success. Every file and directory path
        /// in this class is built as shared folder, backslash, this name, backslash, entry name.
        /// </summary>
        private String m_DirectoryName;
        /// <summary>
        /// SelfId and ParentId of the matching history entry, copied into every node's catalog
        /// data.
        /// </summary>
        private Guid m_BackupId;
        private Guid m_BackupParentId;
        /// <summary>
        /// Refers to the farm object's own related-file list, set while that object is processed,
        /// so that AddAdditionalFileIntoFarmNode can attach unclaimed files to the farm node after
        /// the traversal. It stays null if no farm object was visited.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_FarmNodeCatalogRelatedFileList;

        /// <summary>
        /// Every related file or directory assigned to any node during the current run. It is
        /// rebuilt at the start of each GenerateCatalogInformation call, and
        /// AddAdditionalFileIntoFarmNode consults it to decide which folder entries are still
        /// unclaimed.
        /// </summary>
        private SPSO12CatalogRelatedFileList m_CatalogRelatedFileListAll;

        /// <summary>
        /// Parent ID given to the top object when it has no parent, and the starting value of the
        /// ID counter, so the first node gets 1.
        /// </summary>
        private static readonly int RootSelfId = 0;
        /// <summary>
        /// Highest self ID handed out by the last traversal that ran to the end, which equals the
        /// number of nodes it numbered; it stays 0 until a traversal finishes.
        /// </summary>
        private int m_MaxSelfId;

        /// <summary>
        /// Store  all groupwiseBackup node 
        /// In Common Catalog,  When an object is found to exist under a given groupwise BK Object, it is determined
        /// whether or not to add this parent into the catalog node. 
        /// For example, a webapplication can be associated with several Zones 
        /// Solution: Only the first association node will be added into catalog nodes
        /// </summary>
        private readonly Dictionary<int, ArrayList> m_BackupGroupDictionary;

        /// <summary>
        /// Initializes a new instance of the SPSO12BackupCatalogManager class.
        /// SPSO12BackupCatalogManager.
        /// </summary>
        internal SPSO12BackupCatalogManager(ISPSO12BackupManager backupManager)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() " + SPSO12Constants.EnteredMessage);

            // Only a concrete SPSO12BackupManager is accepted. Any other ISPSO12BackupManager
            // type, or null, makes the as-cast yield null, and the constructor then throws
            // SPSO12InvalidParameterException, so no instance exists without a manager.
            m_BackupManager = backupManager as SPSO12BackupManager;
            if (null == m_BackupManager)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() input parameter \"backupManager\" Is Not a \"SPSO12BackupManager\"");
                throw new SPSO12InvalidParameterException("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager", "backupManager");
            }

            // The directory name and backup IDs are filled in later by the first catalog
            // generation. m_CatalogRelatedFileListAll is not set here, so
            // CatalogRelatedFileListAll returns null before that call.
            m_CatalogNodeList = new SPSO12CatalogNodeList();
            m_DirectoryName = null;
            m_BackupId = Guid.Empty;
            m_BackupParentId = Guid.Empty;
            m_FarmNodeCatalogRelatedFileList = null;
            m_MaxSelfId = RootSelfId;

            // Keyed by the parent's self ID; cleared at the end of every
            // GenerateCatalogInformation call.
            m_BackupGroupDictionary = new Dictionary<int, ArrayList>();

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.SPSO12BackupCatalogManager() " + SPSO12Constants.ExitedMessage);
        }

        /// <summary>
        /// GenerateCatalogInformation.
        /// </summary>
        /// <returns>
        /// ISPSO12CallResultInformation.
        /// </returns>
        public ISPSO12CallResultInformation GenerateCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformation() " + SPSO12Constants.EnteredMessage);

            // Collects the message of any failure and is returned whether or not the catalog was
            // built, so callers inspect it instead of catching exceptions.
            SPSO12CallResultInformation callResultInformation = new SPSO12CallResultInformation();

            try
            {
                // Must run first, because the directory name it sets is the root of every path
                // that the size helpers and the per-object step build.
                RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId();
                // A fresh list per run, so files claimed in an earlier call do not hide folder
                // entries from AddAdditionalFileIntoFarmNode.
                m_CatalogRelatedFileListAll = new SPSO12CatalogRelatedFileList(m_DirectoryName);

                // Maps each processed object's Guid to its self ID so that a child can look up its
                // parent's ID.
                Dictionary<Guid, int> dictionaryGuidId = new Dictionary<Guid, int>();

                int selfId = RootSelfId;

                // The queue holds the objects still to visit. After each object is dequeued, a new
                // queue is built with that object's children first and the previously queued
                // objects after them, which visits the tree in depth-first pre-order. Example:
                // root R with children A (children A1, A2) and B is visited as R, A, A1, A2, B,
                // and these objects get self IDs 1 to 5.
                Queue parentSpBREnumerable = new Queue();
                parentSpBREnumerable.Enqueue(m_BackupManager.spBRObjectTop);
                while (true)
                {
                    // An empty queue means every object has been numbered, so selfId equals the
                    // node count and is kept as MaxSelfId. If the loop is left by an exception,
                    // MaxSelfId keeps its earlier value.
                    if (0 == parentSpBREnumerable.Count)
                    {
                        m_MaxSelfId = selfId;
                        break;
                    }

                    SPBackupRestoreObject spBRObjectCurrent = parentSpBREnumerable.Dequeue() as SPBackupRestoreObject;

                    // An object without a parent hangs under RootSelfId. In pre-order a parent is
                    // visited and recorded before its children, so for every object below the top
                    // one the dictionary already holds the parent's ID. A parent that was never
                    // visited would make the indexer throw KeyNotFoundException, and the general
                    // catch below would report it.
                    int currentParentId = RootSelfId;
                    if (null != spBRObjectCurrent.Parent)
                    {
                        currentParentId = dictionaryGuidId[spBRObjectCurrent.Parent.Id];
                    }

                    // Pre-increment, so IDs start at 1 and the counter always holds the last ID
                    // given.
                    int currentSelfId = ++selfId;

                    try
                    {
                        GenerateCatalogInformationOnOneObject(spBRObjectCurrent, currentParentId, currentSelfId);
                    }
                    catch (Exception ex)
                    {
                        // A failure for one object, including the integrity exceptions thrown
                        // inside it, stops the whole traversal. It is replaced by
                        // SPSO12BackupComponentNotIntegrityException naming that object's path,
                        // and the original exception is only logged. Nodes added before the
                        // failure stay in m_CatalogNodeList.
                        SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                        SPSO12Log.Error(message, "SPSO12BackupCatalogManager.GenerateCatalogInformation() Exception in SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject()");
                        SPSO12Log.Log(message);

                        throw new SPSO12BackupComponentNotIntegrityException(spBRObjectCurrent.FullPath);
                    }

                    // Recorded after the object's node is built and before its children are
                    // queued, so the children's parent lookups succeed. Add throws on a repeated
                    // Guid, which would end the run.
                    dictionaryGuidId.Add(spBRObjectCurrent.Id, currentSelfId);

                    Queue childSpBREnumerable = new Queue();
                    foreach (SPBackupRestoreObject spBRObjectChild in spBRObjectCurrent.Children)
                    {
                        childSpBREnumerable.Enqueue(spBRObjectChild);
                    }

                    // Objects that were already pending go behind the new children, which keeps
                    // the pre-order visit.
                    foreach (SPBackupRestoreObject spBRObjectParent in parentSpBREnumerable)
                    {
                        childSpBREnumerable.Enqueue(spBRObjectParent);
                    }
                    parentSpBREnumerable = childSpBREnumerable;
                }

                // Runs after the traversal, so every node's files are already in
                // m_CatalogRelatedFileListAll; whatever else lies in the backup folder goes to the
                // farm node.
                AddAdditionalFileIntoFarmNode();

                // Writes debug output only; it changes no state.
                PrintCatalogInformation();
            }
            catch (SPSO12Exception ex)
            {
                // Both catch branches log the message and add it to the result instead of
                // rethrowing. An SPSO12Exception keeps the severity its message takes from it,
                // while any other exception is marked Critical.
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BackupCatalogManager.GenerateCatalogInformation() SPSO12Exception");
                SPSO12Log.Log(message);

                callResultInformation.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BackupCatalogManager.GenerateCatalogInformation() Exception");
                SPSO12Log.Log(message);

                callResultInformation.AddMessage(message);
            }
            // Cleared on every exit path, so backup-group names from this run cannot hide groups
            // in a later run; the other fields keep their values.
            m_BackupGroupDictionary.Clear();
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformation() " + SPSO12Constants.ExitedMessage);

            return callResultInformation;
        }

        /// <summary>
        /// IsConfigurationNode.
        /// </summary>
        /// <param name="spBRObject">
        /// SPBackupRestoreObject.
        /// </param>
        /// <returns>
        /// bool.
        /// </returns>
        private bool IsConfigurationNode(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsConfigurationNode() " + SPSO12Constants.EnteredMessage);

            bool isConfigurationNode = false;
            // An object counts as a configuration node whenever its IBackupRestore implements
            // IBackupRestoreConfiguration. Whether it can actually be restored as configuration is
            // tested separately when its node is built.
            IBackupRestoreConfiguration iBackupRestoreConfiguration = spBRObject.IBackupRestore as IBackupRestoreConfiguration;
            if (null != iBackupRestoreConfiguration)
            {
                isConfigurationNode = true;
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsConfigurationNode() " + SPSO12Constants.ExitedMessage);

            return isConfigurationNode;
        }

        /// <summary>
        /// IsConfigurationOnlyCommonFile.
        /// </summary>
        /// <param name="spBRObject">
        /// SPBackupRestoreObject.
        /// </param>
        /// <returns>
        /// bool.
        /// </returns>
        private bool IsConfigurationOnlyCommonFile(SPBackupRestoreObject spBRObject)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsConfigurationOnlyCommonFile() " + SPSO12Constants.EnteredMessage);

            // Returns exactly what IsConfigurationNode returns; callers use the result for the
            // flags of related files rather than for the node itself.
            bool isConfigurationNode = IsConfigurationNode(spBRObject);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsConfigurationOnlyCommonFile() " + SPSO12Constants.ExitedMessage);

            return isConfigurationNode;
        }

        /// <summary>
        /// GetExternalParameters.
        /// </summary>
        /// <param name="spBRObject">
        /// SPBackupRestoreObject.
        /// </param>
        /// <param name="objectParametersDictionary">
        /// Dictionary.
        /// </param>
        private void GetExternalParameters(SPBackupRestoreObject spBRObject, Dictionary<String, Object> objectParametersDictionary)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetExternalParameters() " + SPSO12Constants.EnteredMessage);

            // Fills objectParametersDictionary, which the caller creates empty, with optional
            // restore parameters. A key is added only when its value is non-empty, so an absent
            // key means nothing was recorded. Because Add is used, a key already present would
            // throw. A null object or null Information throws SPSO12InvalidParameterException.
            if (null == spBRObject)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GetExternalParameters() input parameter \"spBRObject\" Is Invalid");
                throw new SPSO12InvalidParameterException("SPSO12BackupCatalogManager.GetExternalParameters", "spBRObject");
            }

            SPBackupRestoreInformation spBRInformation = spBRObject.Information;
            if (null == spBRInformation)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GetExternalParameters() input parameter \"spBRObject.Information\" Is Invalid");
                throw new SPSO12InvalidParameterException("SPSO12BackupCatalogManager.GetExternalParameters", "spBRObject.Information");
            }

            if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
            {
                // Database branch: collects the internal log location and the numbered SQL data
                // and FILESTREAM file names.
                String internalLogLocation = spBRInformation.GetParameter(BackupRestoreObjParamDefinition.SPInternalLogLocation);

                Dictionary<String, String> sqlPhysicalFileDict = new Dictionary<String, String>();
                SPBackupRestoreParameter sqlFilegroups = spBRInformation.GetParameterObject(BackupRestoreObjParamDefinition.SqlFilegroups);
                if (null != sqlFilegroups)
                {
                    // SqlFilegroups holds a file count parsed as an invariant-culture integer; a
                    // non-numeric value makes Int32.Parse throw FormatException, which fails the
                    // object and so the run. Only counts from 1 to 19 are used. Example: "3" reads
                    // the parameters formed from SqlPhysicalFile with indices 0, 1 and 2 and keeps
                    // each non-empty one under key "0", "1" or "2"; "0" or "25" leaves the
                    // dictionary empty.
                    int maxFileNumber = Int32.Parse(sqlFilegroups.Value, CultureInfo.InvariantCulture);
                    const int maxFileNumberLimit = 20;

                    if (0 < maxFileNumber && maxFileNumber < maxFileNumberLimit)
                    {
                        for (int fileNum = 0; fileNum < maxFileNumber; fileNum++)
                        {
                            String sqlPhysicalFile = spBRInformation.GetParameter(String.Format(CultureInfo.InvariantCulture, BackupRestoreObjParamDefinition.SqlPhysicalFile, fileNum));
                            if (!String.IsNullOrEmpty(sqlPhysicalFile))
                            {
                                // Keys are the file indices as text, so a skipped empty entry
                                // leaves a gap, for example keys "0" and "2" when index 1 is
                                // empty.
                                sqlPhysicalFileDict.Add(fileNum.ToString(), sqlPhysicalFile);
                            }
                        }
                    }
                }

                Dictionary<String, String> sqlFileStreamPhysicalFileDict = new Dictionary<String, String>();
                {
                    // Same scheme for FILESTREAM containers, with the same 1 to 19 range and index
                    // keys.
                    SPBackupRestoreParameter sqlFileStreams = spBRInformation.GetParameterObject(BackupRestoreObjParamDefinition.SqlFileStreams);
                    if (null != sqlFileStreams)
                    {
                        int maxFileNumber = Int32.Parse(sqlFileStreams.Value, CultureInfo.InvariantCulture);
                        const int maxFileNumberLimit = 20;   // Normally, there is only one FILESTREAM container per SQL Server Database but supporting more

                        if ((0 < maxFileNumber) && (maxFileNumber < maxFileNumberLimit))
                        {
                            for (int fileNum = 0; fileNum < maxFileNumber; fileNum++)
                            {
                                String sqlFileStreamPhysicalFile = spBRInformation.GetParameter(string.Format(CultureInfo.InvariantCulture, BackupRestoreObjParamDefinition.SqlFileStreamPhysicalFile, fileNum));
                                if (!String.IsNullOrEmpty(sqlFileStreamPhysicalFile))
                                {
                                    sqlFileStreamPhysicalFileDict.Add(fileNum.ToString(), sqlFileStreamPhysicalFile);
                                }
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(internalLogLocation))
                {
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.SPInternalLogLocation, internalLogLocation);
                }

                // Empty dictionaries are left out, so the caller's TryGetValue yields null for
                // them; the null test never fails here because the locals were just created.
                if ((null != sqlPhysicalFileDict) && (0 < sqlPhysicalFileDict.Count))
                {
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.SqlFilegroups, sqlPhysicalFileDict);
                }

                if ((null != sqlFileStreamPhysicalFileDict) && (0 < sqlFileStreamPhysicalFileDict.Count))
                {
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.SqlFileStreams, sqlFileStreamPhysicalFileDict);
                }
            }
            else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
            {
                // Web application branch: the single host header and its port are stored under the
                // name of the Default zone, giving one-entry zone dictionaries such as Default
                // mapped to the header.
                String wHostHeader = spBRInformation.GetParameter(BackupRestoreObjParamDefinition.WHostHeader);
                String wHostHeaderPort = spBRInformation.GetParameter(BackupRestoreObjParamDefinition.WHostHeaderPort);

                Dictionary<String, String> wHostHeaderZoneDict = new Dictionary<string, string>();
                Dictionary<String, String> wHostHeaderZonePortDict = new Dictionary<string, string>();

                if (!String.IsNullOrEmpty(wHostHeader))
                {
                    wHostHeaderZoneDict.Add(SPUrlZone.Default.ToString(), wHostHeader);
                }

                if (!String.IsNullOrEmpty(wHostHeaderPort))
                {
                    wHostHeaderZonePortDict.Add(SPUrlZone.Default.ToString(), wHostHeaderPort);
                }

                if ((null != wHostHeaderZoneDict) && (0 < wHostHeaderZoneDict.Count))
                {
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.WHostHeaderZoneDict, wHostHeaderZoneDict);
                }

                if ((null != wHostHeaderZonePortDict) && (0 < wHostHeaderZonePortDict.Count))
                {
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.WHostHeaderZonePortDict, wHostHeaderZonePortDict);
                }
            }

            // Checked separately from the branches above, so a database that is also a search
            // admin database gets both its database parameters and the search service application
            // name.
            if (SPSO12SPBackupRestoreObjectParserUtil.IsSearchAdminDatabase(spBRObject))
            {
                SPBackupRestoreParameter searchServiceApplicationNameParameter = spBRInformation.GetParameterObject(BackupRestoreObjParamDefinition.SearchServiceApplicationName);

                if (null != searchServiceApplicationNameParameter)
                {
                    // Stores the parameter's raw string value, which the caller later casts to
                    // String.
                    objectParametersDictionary.Add(BackupRestoreObjParamDefinition.SearchServiceApplicationName, searchServiceApplicationNameParameter.Value);
                }
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetExternalParameters() " + SPSO12Constants.ExitedMessage);
        }

        /// <summary>
        /// IsDictionaryNullOrEmpty.
        /// </summary>
        /// <param name="dict">
        /// Dictionary<String, String>.
        /// </param>
        /// <returns>
        /// bool.
        /// </returns>
        private bool IsDictionaryNullOrEmpty(Dictionary<String, String> dict)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsDictionaryNullOrEmpty() " + SPSO12Constants.EnteredMessage);

            bool isNullOrEmpty = false;

            // True for null or for zero entries; used on the optional dictionaries that
            // GetExternalParameters may not have added.
            if ((null == dict) || (0 == dict.Count))
            {
                isNullOrEmpty = true;
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.IsDictionaryNullOrEmpty() " + SPSO12Constants.ExitedMessage);

            return isNullOrEmpty;
        }

        /// <summary>
        /// GenerateCatalogInformationOnOneObject.
        /// </summary>
        /// <param name="spBRObject">
        /// SPBackupRestoreObject.
        /// </param>
        private void GenerateCatalogInformationOnOneObject(SPBackupRestoreObject spBRObject, int parentId, int selfId)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() " + SPSO12Constants.EnteredMessage);

            // Type tests run in the order farm, database, web application, IIS web service
            // application proxy, and the first match wins; anything else stays Others. A search
            // admin database then overrides whatever was chosen, even Database.
            CatalogDataObjectType catalogDataObjectType = CatalogDataObjectType.Others;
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
            else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPIisWebServiceApplicationProxy(spBRObject))
            {
                catalogDataObjectType = CatalogDataObjectType.IisWebServiceApplicationProxy;
            }

            if (SPSO12SPBackupRestoreObjectParserUtil.IsSearchAdminDatabase(spBRObject))
            {
                catalogDataObjectType = CatalogDataObjectType.SearchAdminDatabase;
            }

            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() catalogDataObjectType = {0}", catalogDataObjectType);

            // Objects at or under the backup's top path are expected to be restorable. One that is
            // not is only logged, unless integrity checking is on, in which case the exception
            // stops the whole catalog run.
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path))
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Found Top Backup Node Or Its Child, spBRObject.FullPath = {0}", spBRObject.FullPath);
                if (!spBRObject.CanRestore)
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spBRObject.FullPath = {0}, spBRObject.CanRestore = {1}, Could not be restored", spBRObject.FullPath, spBRObject.CanRestore);
                    if (SPSO12Log.getCheckIntegrity())
                    {
                        throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                    }
                }
            }

            String displayName = string.Empty;

            bool alternativeLocationRestoreAllowed = false;
            // Starts as what the parser utility allows; it may be switched off below when the
            // object carries no location data at all.
            alternativeLocationRestoreAllowed = SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreAllowed(spBRObject);

            String server = null;
            String location = null;
            String name = null;
            Dictionary<String, Object> objectParametersDictionary = new Dictionary<String, Object>();
            Object internalLogLocationParameter = null;
            Object sqlFilegroupsParameter = null;
            Object wHostHeaderZoneDictParameter = null;
            Object wHostHeaderZonePortDictParameter = null;
            Object searchServiceApplicationNameParameter = null;
            Object sqlFileStreamsParameter = null;

            if (alternativeLocationRestoreAllowed)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() alternativeLocationRestoreAllowed = {0}", alternativeLocationRestoreAllowed);

                // Server, location and name come from the object's backup information under fixed
                // parameter keys; a missing one stays null or empty.
                server = spBRObject.Information.GetParameter("SPServer");
                location = spBRObject.Information.GetParameter("SPLocation");
                name = spBRObject.Information.GetParameter("SPName");

                GetExternalParameters(spBRObject, objectParametersDictionary);

                // TryGetValue leaves the out variable null for each key GetExternalParameters did
                // not add, which the casts and null-or-empty checks below rely on.
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.SPInternalLogLocation, out internalLogLocationParameter);
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.SqlFilegroups, out sqlFilegroupsParameter);
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.WHostHeaderZoneDict, out wHostHeaderZoneDictParameter);
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.WHostHeaderZonePortDict, out wHostHeaderZonePortDictParameter);
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.SearchServiceApplicationName, out searchServiceApplicationNameParameter);
                objectParametersDictionary.TryGetValue(BackupRestoreObjParamDefinition.SqlFileStreams, out sqlFileStreamsParameter);

                // Alternative-location restore is switched off only when all nine values are
                // missing; any single non-empty value, such as just a host header port, keeps it
                // on. The casts hold because GetExternalParameters stores only strings and
                // Dictionary<String, String> under these keys.
                if (String.IsNullOrEmpty(server)
                    && String.IsNullOrEmpty(location)
                    && String.IsNullOrEmpty(name)
                    && String.IsNullOrEmpty((String)internalLogLocationParameter)
                    && IsDictionaryNullOrEmpty((Dictionary<String, String>)sqlFilegroupsParameter)
                    && IsDictionaryNullOrEmpty((Dictionary<String, String>)wHostHeaderZoneDictParameter)
                    && IsDictionaryNullOrEmpty((Dictionary<String, String>)wHostHeaderZonePortDictParameter)
                    && String.IsNullOrEmpty((String)searchServiceApplicationNameParameter)
                    && IsDictionaryNullOrEmpty((Dictionary<String, String>)sqlFileStreamsParameter))
                {
                    alternativeLocationRestoreAllowed = false;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() parameters are all null or empty. alternativeLocationRestoreAllowed = {0}", alternativeLocationRestoreAllowed);
                }
            }

            bool credentialNeeded = false; ;
            // A configuration-only backup never asks for credentials, so user name and application
            // pool ID stay null.
            if (!m_BackupManager.BackupOption.ConfigurationOnly)
            {
                credentialNeeded = SPSO12SPBackupRestoreObjectParserUtil.NeedUserNameAndPassword(spBRObject);
            }

            String userName = null;
            String password = null;
            String applicationPoolId = null;

            if (credentialNeeded)
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() credentialNeeded = {0}", credentialNeeded);

                userName = spBRObject.Information.GetParameter("SPUserName");
                applicationPoolId = spBRObject.Information.GetParameter(SPSO12MSAPIXmlFileDefinition.ApplicationPoolId);

                // When the object has no application pool ID parameter, a web application falls
                // back to its own IBackupRestore name; other object types keep the missing value.
                if (String.IsNullOrEmpty(applicationPoolId))
                {
                    if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
                    {
                        // SP2013 SP Web Application Name is the Application Pool Name
                        applicationPoolId = spBRObject.IBackupRestore.Name;
                    }
                }
            }

            bool isConfigurationNode = IsConfigurationNode(spBRObject);

            // Each node gets its own related-file list rooted at the backup directory; every file
            // added to it is also added to m_CatalogRelatedFileListAll, so the run keeps one list
            // of everything claimed.
            SPSO12CatalogRelatedFileList catalogRelatedFileList = new SPSO12CatalogRelatedFileList(m_DirectoryName);

            // The parameter key for the common dump file embeds this object's Guid, so each object
            // looks up only its own file name.
            String commonDumpFileNameParameter = string.Format(CultureInfo.InvariantCulture, SPSO12MSAPIXmlFileDefinition.CommonDumpFileNameFormat, spBRObject.Id.ToString());
            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileNameParameter = {0}", commonDumpFileNameParameter);

            String commonDumpFileName = spBRObject.Information.GetParameter(commonDumpFileNameParameter);
            // A missing common dump file is not an error. It is logged as information message C073
            // only for object types that the parser utility does not list as producing no common
            // dump file.
            if (String.IsNullOrEmpty(commonDumpFileName))
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileName Is Null Or Empty");
                if (!SPSO12SPBackupRestoreObjectParserUtil.NoCommonDumpFileGenerated(spBRObject))
                {
                    SPSO12Message message = new SPSO12Message(SPSO12MessageId.MessageId_C073, SPSO12MessageSeverity.Information, SPSO12LocalizedMessageCatalog.MessageLocalizedCatalogId_C073, spBRObject.IBackupRestore.GetType().ToString(), spBRObject.FullPath);
                    SPSO12Log.Information(message, "SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SPSO12SPBackupRestoreObjectParserUtil.NoCommonDumpFileGenerated return false");
                    SPSO12Log.Log(message);
                }
            }
            else
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() commonDumpFileName = {0}", commonDumpFileName);

                // The common dump is added with true as first argument and false as second, like
                // the other entries whose size comes from GetFileSize, and with the
                // configuration-node result as fifth argument. GetFileSize throws when the named
                // file is absent from the backup folder, which fails this object.
                SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, commonDumpFileName, GetFileSize(commonDumpFileName), IsConfigurationOnlyCommonFile(spBRObject), false);
                catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
            }

            if (SPSO12SPBackupRestoreObjectParserUtil.IsSPFarm(spBRObject))    
            {
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPFarm");

                // The farm node shows the top path as its display name; every other node keeps an
                // empty display name.
                displayName = m_BackupManager.FarmObjectIdentifierNamePath.Path;

                // Holds the same list object this node builds, not a copy, so
                // AddAdditionalFileIntoFarmNode can still add to it after the traversal.
                m_FarmNodeCatalogRelatedFileList = catalogRelatedFileList;

                // Back Catalog XML file
                String backupCatalogXmlFileName = SPSO12MSAPIXmlFileDefinition.BackupCatalogXmlFileName;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() backupCatalogXmlFileName = {0}", backupCatalogXmlFileName);

                // The backup catalog XML file is always listed under the farm node, with true for
                // both the common-file and the fifth argument. Its size is read from disk, so a
                // missing file fails the run.
                SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, backupCatalogXmlFileName, GetFileSize(backupCatalogXmlFileName), true, false);
                catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);

                // Backup Log File
                String backupLogFileName = SPSO12MSAPIXmlFileDefinition.BackupLogFileName;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() backupLogFileName = {0}", backupLogFileName);
                SPSO12CatalogRelatedFile backupLogFileCatalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, backupLogFileName, GetFileSize(backupLogFileName), true, false);
            }

            // Type-specific dump files are looked up only for objects at or under the top path;
            // objects above it get only the common dump file.
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path))   
            {
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
                {
                    SPDatabase database = spBRObject.IBackupRestore as SPDatabase;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPDatabase");

                    String sqlServerInstanceFullName = spBRObject.Information.GetParameter("SPServer");
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SQLServerInstanceFullName = {0}", sqlServerInstanceFullName);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() database.Server.Role = {0}", database.Server.Role);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() SQLServerInstanceFullName = {0}", sqlServerInstanceFullName);

                    // The dump-file key is formed from the SQL server instance name and the
                    // database name, so databases with the same name on different instances look
                    // up different keys.
                    String spDatabaseDumpFileNameParameter = String.Format(SPSO12MSAPIXmlFileDefinition.SPDatabaseDumpFileNameFormat, sqlServerInstanceFullName, database.Name);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileNameParameter = {0}", spDatabaseDumpFileNameParameter);

                    String spDatabaseDumpFileName = spBRObject.Information.GetParameter(spDatabaseDumpFileNameParameter);
                    // Under integrity checking a missing database dump name fails the run;
                    // otherwise the database simply lists no dump file.
                    if (String.IsNullOrEmpty(spDatabaseDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileName Is Null Or Empty");
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spDatabaseDumpFileName = {0}", spDatabaseDumpFileName);

                        // Unlike the common dump above, the database dump passes false as first
                        // and fifth arguments and puts the configuration-node result in the last
                        // argument.
                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, false, spDatabaseDumpFileName, GetFileSize(spDatabaseDumpFileName), false, IsConfigurationOnlyCommonFile(spBRObject));
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }

                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebApplication(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPWebApplication");

                    String spWebApplicationFeaturesDumpFileNameParameter = SPSO12MSAPIXmlFileDefinition.SPWebApplicationFeatures;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileNameParameter = {0}", spWebApplicationFeaturesDumpFileNameParameter);

                    String spWebApplicationFeaturesDumpFileName = spBRObject.Information.GetParameter(spWebApplicationFeaturesDumpFileNameParameter);
                    // Web application feature dumps are optional: a missing name is only logged,
                    // even with integrity checking on.
                    if (String.IsNullOrEmpty(spWebApplicationFeaturesDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileName Is Null Or Empty");
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebApplicationFeaturesDumpFileName = {0}", spWebApplicationFeaturesDumpFileName);

                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, false, spWebApplicationFeaturesDumpFileName, GetFileSize(spWebApplicationFeaturesDumpFileName), false, false);
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }

                // Web service feature dumps are required under integrity checking, and they are
                // the only type-specific file added with true as last argument.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPWebService(spBRObject))      
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPWebApplication");

                    String spWebServiceFeaturesDumpFileNameParameter = SPSO12MSAPIXmlFileDefinition.SPWebServiceFeatures;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebServiceFeaturesDumpFileNameParameter = {0}", spWebServiceFeaturesDumpFileNameParameter);

                    String spWebServiceFeaturesDumpFileName = spBRObject.Information.GetParameter(spWebServiceFeaturesDumpFileNameParameter);
                    if (String.IsNullOrEmpty(spWebServiceFeaturesDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebServiceFeaturesDumpFileName Is Null Or Empty");
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spWebServiceFeaturesDumpFileName = {0}", spWebServiceFeaturesDumpFileName);

                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, false, spWebServiceFeaturesDumpFileName, GetFileSize(spWebServiceFeaturesDumpFileName), false, true);
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }

                // Index partition backups are folders. The name read from the
                // SearchBackupFolderName parameter must exist as a folder under the backup
                // directory, and its recorded size is the total of all files in it and its
                // subfolders. With integrity checking on, a missing name or a missing folder fails
                // the run.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsBRIndexPartition(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is IsBRIndexPartition");

                    String brIndexPartitionDumpFileNameParameter = SPSO12MSAPIXmlFileDefinition.SearchBackupFolderName;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() brIndexPartitionDumpFileNameParameter = {0}", brIndexPartitionDumpFileNameParameter);
                    String brIndexPartitionDumpFileName = spBRObject.Information.GetParameter(brIndexPartitionDumpFileNameParameter);
                    if (String.IsNullOrEmpty(brIndexPartitionDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() brAdminComponentDumpFileName Is Null Or Empty");
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() brIndexPartitionDumpFileName = {0}", brIndexPartitionDumpFileName);

                        String directoryFullPath = m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + brIndexPartitionDumpFileName;
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0}", directoryFullPath);

                        if (!Directory.Exists(directoryFullPath))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0} Not Exist", directoryFullPath);
                            if (SPSO12Log.getCheckIntegrity())
                            {
                                throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                            }
                        }
                        else
                        {
                            SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, true, brIndexPartitionDumpFileName, GetDirectorySize(brIndexPartitionDumpFileName), false, false);
                            catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                        }
                    }
                }

                // Same folder scheme for a search service instance, with the folder name read from
                // the SPSearchName parameter.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPSearchServiceInstance(spBRObject))   
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SPSearchServiceInstance");

                    String spSearchServiceInstanceDumpFileNameParameter = SPSO12MSAPIXmlFileDefinition.SPSearchName;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileNameParameter = {0}", spSearchServiceInstanceDumpFileNameParameter);

                    String spSearchServiceInstanceDumpFileName = spBRObject.Information.GetParameter(spSearchServiceInstanceDumpFileNameParameter);
                    if (String.IsNullOrEmpty(spSearchServiceInstanceDumpFileName))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileName Is Null Or Empty");
                        if (SPSO12Log.getCheckIntegrity())
                        {
                            throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                        }
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() spSearchServiceInstanceDumpFileName = {0}", spSearchServiceInstanceDumpFileName);

                        String directoryFullPath = m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + spSearchServiceInstanceDumpFileName;
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0}", directoryFullPath);

                        if (!Directory.Exists(directoryFullPath))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0} Not Exist", directoryFullPath);
                            if (SPSO12Log.getCheckIntegrity())
                            {
                                throw new SPSO12BackupComponentNotIntegrityException(spBRObject.FullPath);
                            }
                        }
                        else
                        {
                            SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, true, spSearchServiceInstanceDumpFileName, GetDirectorySize(spSearchServiceInstanceDumpFileName), false, false);
                            catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                            m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                        }
                    }
                }
                
                // A search service application's index is looked for in the fixed folder I.0.0
                // under the backup directory. It is listed only when that folder exists, and its
                // absence never fails the run.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSearchServiceApplication(spBRObject))
                {
                    // SUPPORT : Search Index are saved under a SSA object that contains a unique index component ID I.0.0
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() Is SearchServiceApplication");

                    String spSearchServiceInstanceGetIndexComponentName = "I.0.0";
                    String indexDirectoryFullPath = m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + spSearchServiceInstanceGetIndexComponentName;
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0}", indexDirectoryFullPath);

                    if (!Directory.Exists(indexDirectoryFullPath))
                    {
                        SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() directoryFullPath = {0} Not Exist", indexDirectoryFullPath);
                    }
                    else
                    {
                        SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(false, true, spSearchServiceInstanceGetIndexComponentName, GetDirectorySize(spSearchServiceInstanceGetIndexComponentName), false, false);
                        catalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                        m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                    }
                }  
            }

            // True when either full path starts with the other, that is, when the object is the
            // top node, lies below it, or lies on the way down to it. By that prefix test, with
            // top path Farm\WebApp1, the objects Farm and Farm\WebApp1\Db give true while
            // Farm\WebApp2 gives false.
            bool ifChildNodeBackup = false;
            if (SPSO12FarmObjectIdentifier.StartsWith(spBRObject.FullPath, m_BackupManager.FarmObjectIdentifierNamePath.Path) 
                || SPSO12FarmObjectIdentifier.StartsWith(m_BackupManager.FarmObjectIdentifierNamePath.Path, spBRObject.FullPath)   
                    )
            {
                ifChildNodeBackup = true;
            }
            SPSO12Log.Debug("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() IfChildNodeBackup = {0}", ifChildNodeBackup);

            Guid objectId = SPSO12BrowseManager.TryGetVolatileObjectId(spBRObject);

            // Bundles everything gathered above into the node's catalog data, including the
            // related-file list that AddAdditionalFileIntoFarmNode may still extend for the farm
            // node.
            SPSO12CatalogData catalogData = new SPSO12CatalogData(spBRObject.FullPath, SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObjectFullIdPath(spBRObject), objectId, catalogDataObjectType, m_BackupId, m_BackupParentId, displayName, alternativeLocationRestoreAllowed, SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreRequireEntireFarmRestore(spBRObject), SPSO12SPBackupRestoreObjectParserUtil.AlternativeLocationRestoreIsHide(spBRObject), server, location, name, credentialNeeded, userName, password, catalogRelatedFileList, isConfigurationNode, (String)internalLogLocationParameter, (Dictionary<String, String>)sqlFilegroupsParameter, (Dictionary<String, String>)wHostHeaderZoneDictParameter, (Dictionary<String, String>)wHostHeaderZonePortDictParameter, (String)searchServiceApplicationNameParameter, (Dictionary<String, String>)sqlFileStreamsParameter, applicationPoolId);

            // Objects with children show as directories and leaves show as files, whether or not
            // they own any backup files.
            SPSO12ObjectDirectoryOrFileType objectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.File;
            if (0 != spBRObject.Children.Count)
            {
                objectDirectoryOrFileType = SPSO12ObjectDirectoryOrFileType.Directory;
            }

            // Unlike IsConfigurationNode, this also requires CanBackupRestoreAsConfiguration to be
            // true.
            bool canRestoreAsConfiguration = false;
            IBackupRestoreConfiguration iBackupRestoreConfiguration = spBRObject.IBackupRestore as IBackupRestoreConfiguration;
            if ((null != iBackupRestoreConfiguration) && (true == iBackupRestoreConfiguration.CanBackupRestoreAsConfiguration))
            {
                canRestoreAsConfiguration = true;
            }

            bool IfShowBackGroup = false;

            SPSO12SPBackupRestoreObjectDetailType spBackupRestoreObjectDetailType = SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRObject);
            String objectName = SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRObject);

            // A backup group is shown only once per parent and name. The first group with a given
            // name under a parent gets IfShowBackGroup true and later ones get false. Example:
            // under parent 4, groups named G1, G1, G2 give true, false, true, while a G1 under
            // parent 7 is shown again. Objects that are not backup groups always get false.
            if (SPSO12SPBackupRestoreObjectDetailType.BackupGroup == spBackupRestoreObjectDetailType)
            {
                ArrayList arrayList = null;
                Boolean isExisted = m_BackupGroupDictionary.TryGetValue(parentId, out arrayList);
                if (!isExisted)
                {
                    arrayList = new ArrayList();
                    arrayList.Add(objectName);
                    m_BackupGroupDictionary.Add(parentId, arrayList);
                    IfShowBackGroup = true;
                }
                else
                {
                    if (!arrayList.Contains(objectName))
                    {
                        arrayList.Add(objectName);
                        IfShowBackGroup = true;
                    }
                }
            }

            objectId = SPSO12BrowseManager.TryGetVolatileObjectId(spBRObject);
            // IsBackupTopNode is true only for the object whose full path equals the top path
            // exactly, by case-sensitive string equality.
            SPSO12CatalogNode catalogNode = new SPSO12CatalogNode(objectName, spBRObject.FullPath, parentId, selfId, objectId, spBackupRestoreObjectDetailType, objectDirectoryOrFileType, spBRObject.CanRestore, SPSO12SPBackupRestoreObjectParserUtil.CanSelectForRestore(spBRObject), m_BackupManager.FarmObjectIdentifierNamePath.Path.Equals(spBRObject.FullPath), ifChildNodeBackup, catalogData, canRestoreAsConfiguration, IfShowBackGroup);
			
			// Nodes are appended in visit order, so on a first run position i of the list holds
			// the node with self ID i + 1.
			m_CatalogNodeList.AddCatalogNode(catalogNode);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GenerateCatalogInformationOnOneObject() " + SPSO12Constants.ExitedMessage);
        }

        /// <summary>
        /// RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId.
        /// </summary>
        private void RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() " + SPSO12Constants.EnteredMessage);

            // Skipped once m_DirectoryName is set, so the backup IDs from the first successful
            // lookup are reused.
            if (null == m_DirectoryName)
            {
                SPSO12Log.Debug("SPSO12BackupManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_DirectoryName is null");

                // Reads the backup-restore history kept in the shared folder and takes the first
                // entry whose SelfId equals the manager's BackupGuid. That entry's directory name,
                // SelfId and ParentId become this instance's values.
                SPBackupRestoreHistoryList spBRHistoryList = SPBackupRestoreConsole.GetHistory(m_BackupManager.BackupOption.SharedFolderPath, true);
                String directoryName = null;

                for (Int32 index = 0; index < spBRHistoryList.Count; index++)
                {
                    SPBackupRestoreHistoryObject spBRHistoryObject = spBRHistoryList[index];
                    if (m_BackupManager.BackupGuid.Equals(spBRHistoryObject.SelfId))
                    {
                        directoryName = spBRHistoryObject.DirectoryName;
                        m_BackupId = spBRHistoryObject.SelfId;
                        m_BackupParentId = spBRHistoryObject.ParentId;
                        break;
                    }
                }

                // No matching entry means the history does not describe this backup. The exception
                // names the catalog XML file and the history item path, and m_DirectoryName stays
                // null, so the next call searches again.
                if (null == directoryName)
                {
                    throw new SPSO12BackupRestoreCatalogXmlFileFormatException(SPSO12MSAPIXmlFileDefinition.BackupRestoreCatalogXmlFileName, SPSO12MSAPIXmlFileDefinition.SPBackupRestoreHistoryItem + "\\" + SPSO12MSAPIXmlFileDefinition.SPHistoryObjectItem);
                }

                m_DirectoryName = directoryName;
            }
            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_DirectoryName = {0}", m_DirectoryName);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_BackupId = {0}", m_BackupId);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() m_BackupParentId = {0}", m_BackupParentId);
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.RetrieveBackupDirectoryNameAndBackupIdAndBackupParentId() " + SPSO12Constants.ExitedMessage);
        }

        /// <summary>
        /// GetFileSize.
        /// </summary>
        /// <param name="fileName">
        /// Specified file name.
        /// </param>
        /// <returns>
        /// Return the size of the file.
        /// </returns>
        private long GetFileSize(string fileName)
        { 
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetFileSize() " + SPSO12Constants.EnteredMessage);

            // The path is joined with literal backslashes from the shared folder, the backup
            // directory and the name. FileInfo.Length throws FileNotFoundException for a missing
            // file, and this method does not catch it.
            FileInfo fileInfo = new FileInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + fileName);
            
            long fileSize = fileInfo.Length;

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetFileSize() " + SPSO12Constants.ExitedMessage);

            return fileSize;
        }

        /// <summary>
        /// GetDirectorySize.
        /// </summary>
        /// <param name="directoryName">
        /// Specified directory name
        /// </param>
        /// <returns>
        /// Return the file size of the dictionary
        /// </returns>
        private long GetDirectorySize(string directoryName)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(String) " + SPSO12Constants.EnteredMessage);

            // Resolves the name under the backup directory and delegates to the recursive
            // overload.
            DirectoryInfo directoryInfo = new DirectoryInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName + "\\" + directoryName);
            
            long lDirLength = GetDirectorySize(directoryInfo);

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(String) " + SPSO12Constants.ExitedMessage);

            return lDirLength;
        }

        /// <summary>
        /// GetDirectorySize.
        /// </summary>
        /// <param name="directoryInfo">
        /// Specified directory handle
        /// </param>
        /// <returns>
        /// Return the file size of the dictionary
        /// </returns>
        private long GetDirectorySize(DirectoryInfo directoryInfo)
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(DirectoryInfo) " + SPSO12Constants.EnteredMessage);

            // The size is the sum of file lengths at this level plus the recursive total of each
            // subdirectory, and an empty folder gives 0. Example: files of 10 and 20 bytes plus
            // one subfolder holding a 5-byte file give 35. GetFiles throws
            // DirectoryNotFoundException for a missing folder, so callers pass only folders that
            // they checked or just listed.
            long size = 0;

            FileInfo[] files = directoryInfo.GetFiles();
            for (int filenum = 0; filenum < files.Length; filenum++)
            {
                size += files[filenum].Length;
            }

            DirectoryInfo[] directories = directoryInfo.GetDirectories();
            for (int dirnum = 0; dirnum < directories.Length; dirnum++)
            {
                size += GetDirectorySize(directories[dirnum]);
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.GetDirectorySize(DirectoryInfo) " + SPSO12Constants.ExitedMessage);

            return size;
        }

        /// <summary>
        /// AddAdditionalFileIntoFarmNode.
        /// </summary>
        private void AddAdditionalFileIntoFarmNode()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() " + SPSO12Constants.EnteredMessage);

            // Only the top level of the backup directory is scanned; nested contents are counted
            // in the size of their folder.
            DirectoryInfo directoryInfo = new DirectoryInfo(m_BackupManager.BackupOption.SharedFolderPath + "\\" + m_DirectoryName);
            
            // Try to add all the files
            foreach (FileInfo fi in directoryInfo.GetFiles())
            {
                string fileName = fi.Name;

                // Backup Log File
                if (fileName.Equals(SPSO12MSAPIXmlFileDefinition.BackupLogFileName))
                {
                    SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Skip filename = {0}", fileName);
                    continue;
                }

                SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Check filename = {0}", fileName);
                // Unclaimed files go to both the farm node's list and the overall list. This needs
                // m_FarmNodeCatalogRelatedFileList to be set, so a farm object must have been
                // visited during the traversal.
                if (!m_CatalogRelatedFileListAll.CheckFileExist(fileName, false))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Add filename = {0} Into Farm Node", fileName);
                    SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, false, fileName, GetFileSize(fileName), true, false);

                    m_FarmNodeCatalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                    m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                }
            }
            
            // Try to add all the directories
            foreach (DirectoryInfo di in directoryInfo.GetDirectories())
            {
                string directoryName = di.Name;
                
                SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Check directoryName = {0}", directoryName);
                // Directories are checked with true instead of false and their size comes from
                // GetDirectorySize; otherwise they are handled like the files above.
                if (!m_CatalogRelatedFileListAll.CheckFileExist(directoryName, true))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() Add directoryName = {0} Into Farm Node", directoryName);
                    SPSO12CatalogRelatedFile catalogRelatedFile = new SPSO12CatalogRelatedFile(true, true, directoryName, GetDirectorySize(directoryName), true, false);

                    m_FarmNodeCatalogRelatedFileList.AddCatalogRelatedFile(catalogRelatedFile);
                    m_CatalogRelatedFileListAll.AddCatalogRelatedFile(catalogRelatedFile);
                }
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.AddAdditionalFileIntoFarmNode() " + SPSO12Constants.ExitedMessage);
        }

        /// <summary>
        /// PrintCatalogInformation.
        /// </summary>
        private void PrintCatalogInformation()
        {
            SPSO12Log.Verbose("SPSO12BackupCatalogManager.PrintCatalogInformation() " + SPSO12Constants.EnteredMessage);

            // Writes debug lines only, in the order backup IDs, then each node with its catalog
            // data and related files, then the overall file list, and then the farm node's list.
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_DirectoryName = {0}", m_DirectoryName);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_BackupId = {0}", m_BackupId);
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_BackupParentId = {0}", m_BackupParentId);

            // Display all the catalogdata and catalogrelatedfiles
            for (int iLoop = 0; iLoop < m_CatalogNodeList.Count; iLoop++)
            {
                ISPSO12CatalogNode catalogNode = m_CatalogNodeList[iLoop];
                
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, Name = {1}", iLoop, catalogNode.Name);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, FullPath = {1}", iLoop, catalogNode.FullPath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ParentId = {1}", iLoop, catalogNode.ParentId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, SelfId = {1}", iLoop, catalogNode.SelfId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectId = {1}", iLoop, catalogNode.ObjectId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectDetailType = {1}", iLoop, catalogNode.ObjectDetailType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, ObjectDirectoryOrFileType = {1}", iLoop, catalogNode.ObjectDirectoryOrFileType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, CanRestore = {1}", iLoop, catalogNode.CanRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, CanSelectForRestore = {1}", iLoop, catalogNode.CanSelectForRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, IsBackupTopNode = {1}", iLoop, catalogNode.IsBackupTopNode);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, IfChildNodeBackup = {1}", iLoop, catalogNode.IfChildNodeBackup);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, CanRestoreAsConfiguration = {1}", iLoop, catalogNode.CanRestoreAsConfiguration);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, IfShowBackGroup = {1}", iLoop, catalogNode.IfShowBackGroup);

                // Every node built in this class holds an SPSO12CatalogData, so this cast succeeds
                // for them and gives access to the concrete fields printed below.
                SPSO12CatalogData catalogData = catalogNode.CatalogData as SPSO12CatalogData;
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.FullNamePath = {1}", iLoop, catalogData.FullNamePath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.FullIdPath = {1}", iLoop, catalogData.FullIdPath);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.ObjectId = {1}", iLoop, catalogData.ObjectId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.CatalogDataObjectType = {1}", iLoop, catalogData.CatalogDataObjectType);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.BackupId = {1}", iLoop, catalogData.BackupId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.BackupParentId = {1}", iLoop, catalogData.BackupParentId);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.DisplayName = {1}", iLoop, catalogData.DisplayName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.AlternativeLocationRestoreAllowed = {1}", iLoop, catalogData.AlternativeLocationRestoreAllowed);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.RequireEntireFarmRestore = {1}", iLoop, catalogData.RequireEntireFarmRestore);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.IsHide = {1}", iLoop, catalogData.IsHide);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Server = {1}", iLoop, catalogData.Server);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Location = {1}", iLoop, catalogData.Location);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.Name = {1}", iLoop, catalogData.Name);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.CredentialNeeded = {1}", iLoop, catalogData.CredentialNeeded);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.UserName = {1}", iLoop, catalogData.UserName);

                if (!string.IsNullOrEmpty(catalogData.ApplicationPoolId))
                {
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.ApplicationPoolId = {1}", iLoop, catalogData.ApplicationPoolId);
                }

                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.IsConfigurationNode = {1}", iLoop, catalogData.IsConfigurationNode);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogNode.InternalLogLocation = {1}", iLoop, catalogData.InternalLogLocation);
                // Optional dictionaries are printed only when present, and entries with empty
                // values are skipped.
                if ((null != catalogData.SqlPhysicalFileDict) && (0 < catalogData.SqlPhysicalFileDict.Count))
                {
                    foreach (string sqlPhysicalFileDictKey in catalogData.SqlPhysicalFileDict.Keys)
                    {
                        if (!String.IsNullOrEmpty(catalogData.SqlPhysicalFileDict[sqlPhysicalFileDictKey]))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, SqlPhysicalFileNumber = {1}, SqlPhysicalFile = {2}", iLoop, sqlPhysicalFileDictKey, catalogData.SqlPhysicalFileDict[sqlPhysicalFileDictKey]);
                        }
                    }
                }
                if ((null != catalogData.SqlFileStreamPhysicalFileDict) && (0 < catalogData.SqlFileStreamPhysicalFileDict.Count))
                {
                    foreach (string sqlFileStreamPhysicalFileDictKey in catalogData.SqlFileStreamPhysicalFileDict.Keys)
                    {
                        if (!String.IsNullOrEmpty(catalogData.SqlFileStreamPhysicalFileDict[sqlFileStreamPhysicalFileDictKey]))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, SqlFileStreamPhysicalFile = {1}, SqlFileStreamPhysicalFile = {2}", iLoop, sqlFileStreamPhysicalFileDictKey, catalogData.SqlFileStreamPhysicalFileDict[sqlFileStreamPhysicalFileDictKey]);
                        }
                    }
                }
                if ((null != catalogData.WHostHeaderZoneDict) && (0 < catalogData.WHostHeaderZoneDict.Count))
                {
                    foreach (string wHostHeaderZoneDictKey in catalogData.WHostHeaderZoneDict.Keys)
                    {
                        if (!String.IsNullOrEmpty(catalogData.WHostHeaderZoneDict[wHostHeaderZoneDictKey]))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, zone = {1}, wHostHeaderZone = {2}", iLoop, wHostHeaderZoneDictKey, catalogData.WHostHeaderZoneDict[wHostHeaderZoneDictKey]);
                        }
                    }
                }
                if ((null != catalogData.WHostHeaderZonePortDict) && (0 < catalogData.WHostHeaderZonePortDict.Count))
                {
                    foreach (string wHostHeaderZonePortDictKey in catalogData.WHostHeaderZonePortDict.Keys)
                    {
                        if (!String.IsNullOrEmpty(catalogData.WHostHeaderZonePortDict[wHostHeaderZonePortDictKey]))
                        {
                            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, zone = {1}, wHostHeaderZonePort = {2}", iLoop, wHostHeaderZonePortDictKey, catalogData.WHostHeaderZonePortDict[wHostHeaderZonePortDictKey]);
                        }
                    }
                }

                ISPSO12CatalogRelatedFileList catalogRelatedFileList = catalogData.CatalogRelatedFileList;

                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFileList.DirectoryName = {1}", iLoop, catalogRelatedFileList.DirectoryName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFileList.TotalFileSize = {1}", iLoop, catalogRelatedFileList.TotalFileSize);

                for (int iLoop1 = 0; iLoop1 < catalogRelatedFileList.Count; iLoop1++)
                {
                    ISPSO12CatalogRelatedFile catalogRelatedFile = catalogRelatedFileList[iLoop1];

                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsCommonFile = {2}", iLoop, iLoop1, catalogRelatedFile.IsCommonFile);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsDirectory = {2}", iLoop, iLoop1, catalogRelatedFile.IsDirectory);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, FileName = {2}", iLoop, iLoop1, catalogRelatedFile.FileName);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, FileSize = {2}", iLoop, iLoop1, catalogRelatedFile.FileSize);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, ChunkNumber = {2}", iLoop, iLoop1, catalogRelatedFile.ChunkNumber);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, ChunkOffset = {2}", iLoop, iLoop1, catalogRelatedFile.ChunkOffset);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsConfigOnlyCommonFile = {2}", iLoop, iLoop1, catalogRelatedFile.IsConfigOnlyCommonFile);
                    SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() catalogNode {0}, catalogRelatedFile {1}, IsConfigOnlyRestoreChildNeedFile = {2}", iLoop, iLoop1, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
                }
            }

            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll, Count = {0}", m_CatalogRelatedFileListAll.Count);
            for (int iLoop2 = 0; iLoop2 < m_CatalogRelatedFileListAll.Count; iLoop2++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_CatalogRelatedFileListAll[iLoop2];

                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsCommonFile = {1}", iLoop2, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsDirectory = {1}", iLoop2, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileName = {1}", iLoop2, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, FileSize = {1}", iLoop2, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkNumber = {1}", iLoop2, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, ChunkOffset = {1}", iLoop2, catalogRelatedFile.ChunkOffset);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsConfigOnlyCommonFile = {1}", iLoop2, catalogRelatedFile.IsConfigOnlyCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_CatalogRelatedFileListAll {0}, IsConfigOnlyRestoreChildNeedFile = {1}", iLoop2, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
            }

            // Relies on a farm node having been found, since m_FarmNodeCatalogRelatedFileList is
            // set only while that node is processed.
            SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList, Count = {0}", m_FarmNodeCatalogRelatedFileList.Count);
            for (int iLoop3 = 0; iLoop3 < m_FarmNodeCatalogRelatedFileList.Count; iLoop3++)
            {
                ISPSO12CatalogRelatedFile catalogRelatedFile = m_FarmNodeCatalogRelatedFileList[iLoop3];

                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsCommonFile = {1}", iLoop3, catalogRelatedFile.IsCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsDirectory = {1}", iLoop3, catalogRelatedFile.IsDirectory);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, FileName = {1}", iLoop3, catalogRelatedFile.FileName);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, FileSize = {1}", iLoop3, catalogRelatedFile.FileSize);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, ChunkNumber = {1}", iLoop3, catalogRelatedFile.ChunkNumber);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, ChunkOffset = {1}", iLoop3, catalogRelatedFile.ChunkOffset);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsConfigOnlyCommonFile = {1}", iLoop3, catalogRelatedFile.IsConfigOnlyCommonFile);
                SPSO12Log.Debug("SPSO12BackupCatalogManager.PrintCatalogInformation() m_FarmNodeCatalogRelatedFileList {0}, IsConfigOnlyRestoreChildNeedFile = {1}", iLoop3, catalogRelatedFile.IsConfigOnlyRestoreChildNeedFile);
            }

            SPSO12Log.Verbose("SPSO12BackupCatalogManager.PrintCatalogInformation() " + SPSO12Constants.ExitedMessage);
        }

        public ISPSO12CatalogNodeList CatalogNodeList
        {
            get { return m_CatalogNodeList; }
        }

        public string DirectoryName
        {
            // Null until the first successful history lookup.
            get { return m_DirectoryName; }
        }

        public string BackupId
        {
            // Both backup IDs are returned as strings in the default Guid format, with the values
            // from the matched history entry.
            get { return m_BackupId.ToString(); }
        }

        public string BackupParentId
        {
            get { return m_BackupParentId.ToString(); }
        }

        public ISPSO12CatalogRelatedFileList CatalogRelatedFileListAll
        {
            // Null before the first GenerateCatalogInformation call; afterwards it is the list
            // built by the latest call.
            get { return m_CatalogRelatedFileListAll; }
        }

        /// <summary>
        /// MaxSelfId.
        /// </summary>
        public int MaxSelfId
        {
            get { return m_MaxSelfId; }
        }
    }
}
