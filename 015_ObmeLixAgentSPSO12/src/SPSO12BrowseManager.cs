/*
 * Presents a SharePoint farm as a browsable tree for a backup agent. ReloadFarm asks the
 * SharePoint backup-restore console for the farm's top backup-restore object and caches it, and
 * GetPropertyList, GetChildrenList and GetFarmInuseSizeInfo then resolve requests against that
 * cached object. Callers identify nodes with a GUID-based identifier, and each public call returns
 * a call-result object that collects logged error messages instead of throwing. Child listings
 * merge sibling backup groups that share a name, and replace the ids of a fixed set of object
 * types with constant GUIDs held in two static lookup tables. A separate document-level path lists
 * sites, webs, lists, folders, files and versions found for a path string.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Microsoft.SharePoint.Administration.Backup;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Class for Browse SharePoint farm
    /// </summary>
    [Serializable()]
    internal class SPSO12BrowseManager : ISPSO12BrowseManager
    {
        #region Private Members

        /// <summary>
        /// Root of the backup-restore object tree. Only GenerateFarmTopology assigns it, after
        /// FindItems returns. It stays null until then, and it keeps its previous value if a later
        /// reload fails before that assignment. GetPropertyList and GetChildrenList resolve every
        /// identifier relative to it, GetFarmInuseSizeInfo sums sizes from it, and the
        /// spBRObjectTop property exposes it.
        /// </summary>
        Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject m_spBRObjectTop = null;

        /// <summary>
        /// Appended to the names of list items that have no file, after an underscore and the item
        /// ID. An item named "Task" with ID 7 is listed as "Task_7_.000".
        /// </summary>
        static readonly string strListItemsuffix = "_.000";

        // Dictionary to record backup subgroup names
        readonly Dictionary<Guid, System.Collections.ArrayList> m_BackupGroupDictionary = null;
        
        // key - volatile object type string, value - mapped string guid equals to value
        private static readonly Dictionary<string, Guid> m_volatileObjTypeToId = new Dictionary<string, Guid>();
        // key - volatile guid, value - original object type string.
        private static readonly Dictionary<Guid, string> m_volatileObjIdToType = new Dictionary<Guid, string>();

        #endregion

        /// <summary>
        /// Static constructor - init volatile parameters
        /// </summary>
        static SPSO12BrowseManager()
        {
            // Each entry pairs the full runtime type name of an IBackupRestore implementation with
            // a fixed GUID. TryGetVolatileObjectId reports that GUID instead of the object's own
            // Id for objects of these types. Keys must match the text from
            // GetBackupRestoreObjTypeString exactly, including case.
            m_volatileObjTypeToId.Add("Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServices", new Guid("0E221D05-32B1-418a-99BD-50A1809A07AA"));
            m_volatileObjTypeToId.Add("Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServicesApplications", new Guid("9BA4C2DA-F54B-4311-BFAD-E44DA5FA226F"));
            m_volatileObjTypeToId.Add("Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSharedServicesProxies", new Guid("73987A2F-366B-4842-81AF-CBB6C78FFCF4"));
            m_volatileObjTypeToId.Add("Microsoft.Office.Server.Search.Administration.BRIndexComponent", new Guid("8A209C77-F530-4f7c-B25F-2567E7D75E3E"));

            // Builds the reverse table from the same entries so an id can be mapped back to its
            // type name. Dictionary.Add throws on a duplicate key, so each GUID in the forward
            // table must be unique or the type initializer fails.
            foreach (KeyValuePair<string, Guid> kvPair in m_volatileObjTypeToId)
            {
                m_volatileObjIdToType.Add(kvPair.Value, kvPair.Key);
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public SPSO12BrowseManager()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.SPSO12BrowseManager() Entered");
            // The group-name dictionary belongs to this instance and is emptied at the end of
            // every GetChildrenList call, so it only carries state within a single listing.
            m_BackupGroupDictionary = new Dictionary<Guid, System.Collections.ArrayList>();
            SPSO12Log.Verbose("SPSO12BrowseManager.SPSO12BrowseManager() Exited");
        }

        #region Private Methods

        /// <summary>
        /// Reverse lookup from a fixed GUID to the type name it replaces. For any GUID not in the
        /// table it returns false, and TryGetValue sets type to null.
        /// </summary>
        internal static bool GetVolatileObjectType(Guid objId, out string type)
        {
            return m_volatileObjIdToType.TryGetValue(objId, out type);
        }

        /// <summary>
        /// For a type name not in the table it returns false, and TryGetValue leaves id as
        /// Guid.Empty.
        /// </summary>
        internal static bool GetVolatileObjectId(string type, out Guid id)
        {
            return m_volatileObjTypeToId.TryGetValue(type, out id);
        }

        /// <summary>
        /// Produces the key for the volatile-id table: Type.ToString on the runtime type of the
        /// wrapped IBackupRestore object. For non-generic types this is the namespace-qualified
        /// name, the same form as the keys above.
        /// </summary>
        internal static string GetBackupRestoreObjTypeString(Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject obj)
        {
            return obj.IBackupRestore.GetType().ToString();
        }

        /// <summary>
        /// Chooses the id a browse node will carry. It is the fixed GUID when the wrapped object's
        /// runtime type is in the table, and the object's own Id otherwise. GetChildrenList uses it
        /// for every child node, but not for the top node.
        /// </summary>
        internal static Guid TryGetVolatileObjectId(Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject spBRObject)
        {
            Guid id = spBRObject.Id;

            // Volatile GUID is used here
            string spBRObjectType = GetBackupRestoreObjTypeString(spBRObject);
            // A failed TryGetValue overwrites id with Guid.Empty, so the branch below must restore
            // the object's own Id. Without it, every non-volatile child would be reported with an
            // empty GUID.
            if (!GetVolatileObjectId(spBRObjectType, out id))
            {
                id = spBRObject.Id;
            }
            else
            {
                // Logged only when a substitution happens, giving the object's path with both the
                // original and the fixed id.
                SPSO12Log.Verbose("Found volatile object id. Full Path: {0}, Original Id: {1}, New Id: {2}",
                    spBRObject.FullPath, spBRObject.Id, id);
            }

            return id;
        }

        /// <summary>
        /// Generate farm topology information
        /// </summary>
        internal void GenerateFarmTopology()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GenerateFarmTopology() Entered");

            // Stays Empty unless a CreateBackupRestore call returns. The finally block checks this
            // before removing the console entry.
            Guid browseId = System.Guid.Empty;

            try
            {
                // The settings describe a differential backup to a single-backslash directory. No
                // Run call follows in this method: the entry they create is used for FindItems and
                // then removed.
                Microsoft.SharePoint.Administration.Backup.SPBackupSettings spBackupSettings = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreSettings.GetBackupSettings(@"\", SPBackupMethodType.Differential.ToString());

                // Turns off verbose output and requests a single thread for the entry created from
                // these settings.
                spBackupSettings.IsVerbose = false;
                spBackupSettings.BackupThreads = 1;
                try
                {
                    SPFarm localFarm = SPFarm.Local;
                    // Registers a backup-restore entry with the console and returns its id. If
                    // this throws, the catch block aborts whatever the console reports as
                    // currently running and then calls CreateBackupRestore once more.
                    browseId = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.CreateBackupRestore(spBackupSettings);
                }
                catch (Exception ex)
                {
                    // The first failure is logged twice: once as the raw exception at Error
                    // severity, and once as a localized message that carries the exception text.
                    SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Error);
                    SPSO12Log.Information(message, "SPSO12BrowseManager.GenerateFarmTopology() Exception");
                    SPSO12Log.Log(message);

                    SPSO12Message details = new SPSO12Message(SPSO12MessageId.SPSO12BrowseBeforeFirstStartingBrowseGenerateErr,
                        SPSO12MessageSeverity.Error, SPSO12LocalizedMessageCatalog.SPSO12BrowseBeforeFirstStartingBrowseGenerateErr, ex.Message);
                    SPSO12Log.Log(details);

                    // delete previous console
                    if (Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.CurrentlyRunning == null)
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() SPBackupRestoreConsole.CurrentlyRunning is null");
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() SPBackupRestoreConsole.CurrentlyRunning is not null");
                        // The running entry is aborted only when its id is non-empty. A null
                        // CurrentlyRunning, or an empty id, goes straight to the retry.
                        Guid abortId = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.CurrentlyRunning.Id;
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() abortId = {0}", abortId);
                        if (!abortId.Equals(System.Guid.Empty))
                        {
                            bool result = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.Abort(abortId);
                            SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() abortResult = {0}", result);
                            // A failed abort ends the method with an exception naming the
                            // SharePoint API that returned false, and no retry is made. browseId
                            // is still Empty at that point, so the finally block removes nothing.
                            if (!result)
                            {
                                throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup", "SPBackupRestoreConsole",
                                    "public static bool Abort(Guid id);");
                            }
                        }
                    }

                    // start again
                    SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Execute SPBackupRestoreConsole.CreateBackupRestore() For the Second Time");
                    // Exception might be also thrown in this place, should let it fall to common exception handler
                    browseId = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.CreateBackupRestore(spBackupSettings);
                }

                // get farm top node, only with "-list" flag
                Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObjectCollection properties = Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.FindItems(browseId, null);

                // Only the first entry of the collection returned by FindItems is kept. It becomes
                // the root that every later browse call resolves against.
                m_spBRObjectTop = properties[0];
            }
            finally
            {
                // The console entry exists only to list objects, so it is removed whether or not
                // FindItems succeeded. The cached tree in m_spBRObjectTop stays in use after the
                // removal.
                if (browseId != System.Guid.Empty)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Remove Browse Guid = {0}", browseId);
                    // A false return from Remove is only logged at debug level and does not fail
                    // the reload.
                    if (!Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.Remove(browseId))
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.Remove({0}) return false", browseId);
                    }
                }
            }


            SPSO12Log.Verbose("SPSO12BrowseManager.GenerateFarmTopology() Exited");
        }

        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Initialize Browse Manager. Reload the farm inforamtion.
        /// </summary>
        /// <returns>
        /// The call result information.
        /// </returns>
        public ISPSO12CallResultInformation ReloadFarm()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.ReloadFarm() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            // Exceptions do not escape this method. Any failure from GenerateFarmTopology,
            // including a failed retry or a failed abort, becomes a Critical message on the
            // returned result, and the previously cached tree stays in place.
            try
            {
                GenerateFarmTopology();
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.ReloadFarm() Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            SPSO12Log.Verbose("SPSO12BrowseManager.ReloadFarm() Exited");
            return callResult;
        }
        /// <summary>
        /// Get property list of the farm object
        /// </summary>
        /// <param name="farmObjectIdentifier">
        /// The identifier of the farm object
        /// </param>
        /// <param name="propertyList">
        /// The property list
        /// </param>
        /// <returns>
        /// The call result information.
        /// </returns>
        public ISPSO12CallResultInformation GetPropertyList(ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodePropertyList propertyList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetPropertyList() Entered");
            // propertyList is assigned only at the end of a successful run. On any error it keeps
            // whatever the caller passed in, and the error is carried in the returned result.
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            try
            {
                // Both checks throw SPSO12InvalidParameterException, which the first catch below
                // turns into a message on the result with the exception's own severity.
                if (farmObjectIdentifier == null)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() input parameter \"farmObjectIdentifier\" Is null");
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetPropertyList", "farmObjectIdentifier");
                }
                if (!farmObjectIdentifier.IsGUID)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}", farmObjectIdentifier.IsGUID);
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetPropertyList", "farmObjectIdentifier.IsGUID");
                }
                // Resolves the identifier to a node in the cached tree, so this depends on
                // ReloadFarm having already set m_spBRObjectTop.
                Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject spBRObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(farmObjectIdentifier, m_spBRObjectTop, false);
                // For backup groups, the Id, Description and Full Path properties are omitted and
                // the display name is the object name. Several same-named group objects under one
                // parent appear as a single node in GetChildrenList, so no single object's values
                // would describe that node.
                bool isBackupGroup = SPSO12SPBackupRestoreObjectParserUtil.IsBackupGroup(spBRObject);
                // Properties are appended in this order: Id, full type name, name, display name,
                // description, type-specific entries, full path, the backup-selection and rename
                // flags, disk size, and the two configuration-only flags.
                SPSO12BrowseNodePropertyList spPropertyList = new SPSO12BrowseNodePropertyList();
                // property Id
                if (!isBackupGroup)
                {
                    // The Id property holds the object's own Id, not the volatile id that
                    // GetChildrenList may have given the same node.
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectID.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(spBRObject.Id.ToString());
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property Full Type Name
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectFullTypeName.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(SPSO12SPBackupRestoreObjectParserUtil.GetObjectFullTypeName(spBRObject));
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property Name
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectName.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRObject));
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property Display Name
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectDisplayName.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = null;
                    if (isBackupGroup)
                    {
                        propertyValue = new SPSO12BrowseNodePropertyValue(SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRObject));
                    }
                    else
                    {
                        propertyValue = new SPSO12BrowseNodePropertyValue(spBRObject.DisplayName);
                    }
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property Description
                if (!isBackupGroup)
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectDescription.ToString();
                    // The description is read from the SPDescription parameter of the object's
                    // Information.
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(spBRObject.Information.GetParameter("SPDescription"));
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property specified for specified object
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPFarm(spBRObject))
                {
                    // Only farms and databases get extra properties. Other object types go
                    // straight to Full Path.
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() Object Is A Farm");

                    // The cast relies on IsSPFarm having confirmed that the wrapped object is an
                    // SPFarm.
                    SPFarm farm = (SPFarm)spBRObject.IBackupRestore;

                    {
                        // SharePoint build version
                        string propertyName = SPSO12ResourceID.BrowseField_SharePointBuildVersion.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(farm.BuildVersion.ToString());
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                    {
                        // Farm administrator
                        string propertyName = SPSO12ResourceID.BrowseField_FarmAdministrator.ToString();
                        // The farm administrator shown is the account that runs the Central
                        // Administration application pool of the local farm.
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(SPAdministrationWebApplication.Local.ApplicationPool.Username);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                    {
                        // Servers list
                        string propertyName = SPSO12ResourceID.BrowseField_FarmServersList.ToString();
                        SPSO12StringArrayList serversList = new SPSO12StringArrayList(false);
                        // Each server in the farm adds its address to the list, in the order the
                        // farm's Servers collection yields them.
                        foreach (SPServer eachServer in farm.Servers)
                        {
                            serversList.AddString(eachServer.Address);
                        }
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(serversList);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }

                    {
                        // Backup restore shared folder permission user list
                        string propertyName = SPSO12ResourceID.BrowseField_BackupRestoreSharedFolderPermissionUserList.ToString();
                        ISPSO12StringArrayList groupUserList = null;
                        SPSO12FolderManager folderManager = new SPSO12FolderManager(false);
                        // The permission account list is built for the farm's top object,
                        // identified by its GUID, with this manager passed in. The list comes back
                        // through the ref argument and is stored as the property value as
                        // returned.
                        folderManager.GenerateSharedFolderPermissionAccountListForBackup(this, new SPSO12FarmObjectIdentifier(m_spBRObjectTop.Id.ToString(), true), string.Empty, true, false, ref groupUserList);
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(groupUserList);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                }
                else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() Object Is A Database");

                    // The cast relies on IsSPDatabase having matched the wrapped object.
                    SPDatabase database = (SPDatabase)spBRObject.IBackupRestore;
                    {
                        // Database server address
                        string propertyName = SPSO12ResourceID.BrowseField_SQLDatabaseServerAddress.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(database.Server.Address);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                    {
                        // Database service instance name
                        string propertyName = SPSO12ResourceID.BrowseField_SQLDatabaseServiceInstanceName.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(database.ServiceInstance.Name);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                    {
                        // Database name
                        string propertyName = SPSO12ResourceID.BrowseField_SQLDatabaseName.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(database.Name);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                    // Stays null when the lookup fails. In that case the four SQL instance
                    // properties are left out, but the rest of the list is still produced.
                    SPSO12SQLServerInstanceInformation si = null;
                    try
                    {
                        // SQL Server information
                        si = SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation(database);
                    }
                    catch (SPSO12Exception ex)
                    {
                        // Lookup failures of either kind are only logged as warnings. They do not
                        // reach the outer handlers, so GetPropertyList itself still succeeds.
                        SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Warning);
                        SPSO12Log.Warning(message, "SPSO12BrowseManager.GetPropertyList() SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation() SPSO12Exception");
                        SPSO12Log.Log(message);
                        // let exception through, because we directly use catalog output to find SQL server version
                    }
                    catch (Exception ex)
                    {
                        SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Warning);
                        SPSO12Log.Warning(message, "SPSO12BrowseManager.GetPropertyList() SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation() Exception");
                        SPSO12Log.Log(message);
                        // let exception through, because we directly use catalog output to find SQL server version
                    }
                    if (si != null)
                    {
                        {
                            // Database instance machine name
                            string propertyName = SPSO12ResourceID.BrowseField_SQLInstanceMachineName.ToString();
                            SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(si.MachineName);
                            SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                            spPropertyList.AddProperty(propertyType);
                        }
                        {
                            // Database instance name
                            string propertyName = SPSO12ResourceID.BrowseField_SQLInstanceName.ToString();
                            SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(si.InstanceName);
                            SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                            spPropertyList.AddProperty(propertyType);
                        }
                        {
                            // Database instance service name
                            string propertyName = SPSO12ResourceID.BrowseField_SQLInstanceServiceName.ToString();
                            SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(si.ServiceName);
                            SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                            spPropertyList.AddProperty(propertyType);
                        }
                        {
                            // Database instance service launcher name
                            string propertyName = SPSO12ResourceID.BrowseField_SQLInstanceServiceLauncherName.ToString();
                            SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(si.LauncherName);
                            SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                            spPropertyList.AddProperty(propertyType);
                        }
                    }
                }

                // property Full Path
                if (!isBackupGroup)
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectFullPathName.ToString();
                    // Full Path is the console's path string for the object, the same value logged
                    // when a volatile id is substituted.
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(spBRObject.FullPath);
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }

                // property Can be selected for backup or not
                bool canSelectForBackup = SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRObject);
                // The flag is shown as localized text from the True or False catalog entry, not as
                // a raw bool.
                SPSO12LocalizedMessageCatalog localizedMessageCatalog = canSelectForBackup ?
                    SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_True : SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_False;
                SPSO12LocalizedMessage localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(localizedMessageCatalog) as SPSO12LocalizedMessage;
                string messageString = localizedMessage.LocalizedMessage;
                // A missing translation shows up as an empty string and falls back to
                // bool.ToString, giving "True" or "False".
                if (messageString == string.Empty)
                {
                    // en-US
                    messageString = canSelectForBackup.ToString();
                }
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectCanSelectForBackup.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(messageString);
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }

                // property Can be renamed on restore or not
                bool canRenameOnRestore = SPSO12SPBackupRestoreObjectParserUtil.CanRenameOnRestore(spBRObject);
                // Uses the same localized True/False scheme, with the same empty-string fallback,
                // as the backup-selection flag above.
                localizedMessageCatalog = canRenameOnRestore ?
                    SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_True : SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_False;
                localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(localizedMessageCatalog) as SPSO12LocalizedMessage;
                messageString = localizedMessage.LocalizedMessage;
                if (messageString == string.Empty)
                {
                    // en-US
                    messageString = canRenameOnRestore.ToString();
                }
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectCanRenameOnRestore.ToString();
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(messageString);
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    spPropertyList.AddProperty(propertyType);
                }
                // property Disk Size
                localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_Bytes) as SPSO12LocalizedMessage;
                // The unit word appended to the size falls back to "Bytes" when the catalog has no
                // text for it.
                messageString = localizedMessage.LocalizedMessage;
                if (messageString == string.Empty)
                {
                    // en-US
                    messageString = "Bytes";
                }
                {
                    string propertyName = SPSO12ResourceID.BrowseField_ObjectDiskSizeRequired.ToString();
                    // Sizes are added up in a ulong. The false argument to GetDiskSizeRequiredSum
                    // here differs from the true that GetFarmInuseSizeInfo passes.
                    ulong diskSizeRequired = 0;
                    if (isBackupGroup)
                    {
                        // Backup Group
                        string groupName = SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRObject);
                        // A group's size is the total over every sibling group with the same name
                        // under the same parent, because GetChildrenList shows those siblings as
                        // one node. Two groups named G of 100 and 200 bytes report 300.
                        Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject parentSPBRObject = spBRObject.Parent;
                        foreach (Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject child in parentSPBRObject.Children)
                        {
                            // same name backup group is found
                            if (SPSO12SPBackupRestoreObjectParserUtil.IsBackupGroup(child) && groupName.Equals(SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(child)))
                            {
                                diskSizeRequired += SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(child, false);
                            }
                        }
                    }
                    else
                    {
                        // Non-group objects, the farm included, use the single sum
                        // GetDiskSizeRequiredSum returns for them.
                        diskSizeRequired = SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(spBRObject, false);
                    }
                    // N0 formats with the current culture's group separator and no decimals. Under
                    // en-US, 1234567 with the fallback unit becomes "1,234,567 Bytes".
                    SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(diskSizeRequired.ToString("N0") + " " + messageString);
                    SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                    // SPFarm must has this information
                    spPropertyList.AddProperty(propertyType);
                }

                // Can be selected for Configuration-Only Backup / Configuration-Only Restore
                // can select configuration only backup for display
                {
                    bool canselectForBackupConfigurationOnlyDisp = false;
                    // An object whose wrapped IBackupRestore does not implement
                    // IBackupRestoreConfiguration counts as not selectable for configuration-only
                    // backup.
                    Microsoft.SharePoint.Administration.Backup.IBackupRestoreConfiguration iBackupRestoreConfiguration = spBRObject.IBackupRestore as Microsoft.SharePoint.Administration.Backup.IBackupRestoreConfiguration;
                    if (iBackupRestoreConfiguration != null)
                    {
                        if (iBackupRestoreConfiguration.CanBackupRestoreAsConfiguration)
                        {
                            canselectForBackupConfigurationOnlyDisp = true;
                        }
                    }
                    localizedMessageCatalog = canselectForBackupConfigurationOnlyDisp ?
                        SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_True : SPSO12LocalizedMessageCatalog.SPSO12PropertyValue_False;
                    localizedMessage = LocalizedMessageRepository.GetLocalizedMessage(localizedMessageCatalog) as SPSO12LocalizedMessage;
                    messageString = localizedMessage.LocalizedMessage;
                    if (messageString == string.Empty)
                    {
                        // en-US
                        messageString = canselectForBackupConfigurationOnlyDisp.ToString();
                    }
                    {
                        string propertyName = SPSO12ResourceID.BrowseField_ObjectCanSelectForBackupConfigurationOnlyDisp.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(messageString);
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                }
                // can select configuration only backup
                {
                    // Computed the same way as the display flag above, but stored as the plain
                    // bool text "True" or "False" instead of the catalog text.
                    bool canselectForBackupConfigurationOnly = false;
                    Microsoft.SharePoint.Administration.Backup.IBackupRestoreConfiguration iBackupRestoreConfiguration = spBRObject.IBackupRestore as Microsoft.SharePoint.Administration.Backup.IBackupRestoreConfiguration;
                    if (iBackupRestoreConfiguration != null)
                    {
                        if (iBackupRestoreConfiguration.CanBackupRestoreAsConfiguration)
                        {
                            canselectForBackupConfigurationOnly = true;
                        }
                    }
                    {
                        string propertyName = SPSO12ResourceID.BrowseField_ObjectCanSelectForBackupConfigurationOnly.ToString();
                        SPSO12BrowseNodePropertyValue propertyValue = new SPSO12BrowseNodePropertyValue(canselectForBackupConfigurationOnly.ToString());
                        SPSO12BrowseNodeProperty propertyType = new SPSO12BrowseNodeProperty(propertyName, propertyValue);
                        spPropertyList.AddProperty(propertyType);
                    }
                }

                // end
                propertyList = spPropertyList;
            }
            catch (SPSO12Exception ex)
            {
                // An SPSO12Exception keeps the severity it carries, while any other exception is
                // recorded as Critical. In both cases propertyList is left unassigned.
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetPropertyList() SPSO12Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetPropertyList() Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            SPSO12Log.Verbose("SPSO12BrowseManager.GetPropertyList() Exited");
            return callResult;
        }
        /// <summary>
        /// Get children list of the farm object
        /// </summary>
        /// <param name="farmObjectIdentifier">
        /// The identifier of the farm object
        /// </param>
        /// <param name="childrenList">
        /// The children list
        /// </param>
        /// <returns>
        /// The call result information.
        /// </returns>
        public ISPSO12CallResultInformation GetChildrenList(ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodeList childrenList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetChildrenList() Entered");
            // childrenList is assigned only after the listing is built. It becomes null for
            // leaves, and for an empty path that resolved to no object; it stays untouched when an
            // exception is caught.
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            try
            {
                // change all PathID and ObjectID to GUID in ISPSO12FarmObjectIdentifier
                if (farmObjectIdentifier == null)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() input parameter \"farmObjectIdentifier\" Is null");
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetChildrenList", "farmObjectIdentifier");
                }
                if (!farmObjectIdentifier.IsGUID)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}", farmObjectIdentifier.IsGUID);
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetChildrenList", "farmObjectIdentifier.IsGUID");
                }
                // Get Children List
                Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject spBRObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(farmObjectIdentifier, m_spBRObjectTop, false);

                SPSO12BrowseNodeList spBRObjectList = null;
                // An empty path addresses the top itself. The result is then a one-node list
                // holding the top object under its own Id rather than a volatile id, marked
                // selectable according to CanSelectForBackup.
                if (farmObjectIdentifier.Path.Equals(String.Empty))
                {
                    // farmObjectIdentifier is pointed to the Top
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() farmObjectIdentifier.Path is Empty. Return \"Farm\"");
                    if (spBRObject != null)
                    {
                        spBRObjectList = new SPSO12BrowseNodeList();
                        SPSO12BrowseNode spNode = new SPSO12BrowseNode(spBRObject.Id.ToString(), SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRObject),
                            SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRObject), SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRObject));
                        spBRObjectList.AddBrowseNode(spNode);
                    }
                }
                else if (spBRObject.Children.Count == 0)
                {
                    // spBRObject is a leaf
                    // Do Nothing
                }
                else
                {
                    spBRObjectList = new SPSO12BrowseNodeList();
                    // get parent Guid for backup group
                    Guid parentId = spBRObject.Id;
                    string childName = null;
                    // Add child to the list
                    foreach (Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject spBRChild in spBRObject.Children)
                    {
                        childName = SPSO12SPBackupRestoreObjectParserUtil.GetObjectName(spBRChild);
                        // Deal with backup group with same name, there will be only one backup group within the children list
                        if (SPSO12SPBackupRestoreObjectParserUtil.IsBackupGroup(spBRChild))
                        {
                            // Backup groups are deduplicated by name per parent: the first child
                            // with a given group name is listed and later ones are skipped. With
                            // children A and B both in group G, plus a non-group C, the list holds
                            // A and C.
                            ArrayList groupNameList = null;
                            // The dictionary is keyed by the parent's id. Because it is cleared
                            // after each call, it only ever holds an entry for the current parent.
                            bool getResult = m_BackupGroupDictionary.TryGetValue(parentId, out groupNameList);
                            if (!getResult)
                            {
                                // add parent to the dictionary
                                groupNameList = new ArrayList();
                                groupNameList.Add(childName);
                                m_BackupGroupDictionary.Add(parentId, groupNameList);
                            }
                            else
                            {
                                if (groupNameList.Contains(childName))
                                {
                                    // skip this group
                                    continue;
                                }
                                else
                                {
                                    groupNameList.Add(childName);
                                }
                            }
                        }

                        // Volatile guid are used here
                        Guid childId = TryGetVolatileObjectId(spBRChild);
                        // The node carries the volatile id for types in the table and the child's
                        // own Id otherwise, together with the object name, detail type and
                        // backup-selectable flag.
                        SPSO12BrowseNode spNode = new SPSO12BrowseNode(childId.ToString(), childName,
                            SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRChild), SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRChild));
                        spBRObjectList.AddBrowseNode(spNode);
                    }
                }
                childrenList = spBRObjectList;
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetChildrenList() SPSO12Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetChildrenList() Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            // Clear backup group records
            m_BackupGroupDictionary.Clear();
            // The Clear just above runs after success and after caught failures alike, so a later
            // listing never sees group names recorded by this one.
            SPSO12Log.Verbose("SPSO12BrowseManager.GetChildrenList() Exited");
            return callResult;
        }

        // doc level API

        /// <summary>
        /// Get property list of the doc level object
        /// </summary>
        public ISPSO12CallResultInformation GetDocLevelPropertyList(string strPath, ref ISPSO12BrowseNodePropertyList propertyList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetDocLevelPropertyList() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            return callResult;
        }

        /// <summary>
        /// Get children list of the doc level object
        /// </summary>
        /// <param name="strPath">
        /// The path of the object
        /// </param>
        /// <param name="childrenList">
        /// The children list
        /// </param>
        /// <returns>
        /// The call result information
        /// </returns>
        public ISPSO12CallResultInformation GetDocLevelChildrenList(string strPath, ref ISPSO12BrowseNodeList childrenList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetDocLevelChildrenList() Entered");

            // Errors are returned as messages in this result rather than thrown. childrenList is
            // assigned only when the whole loop succeeds.
            SPSO12CallResultInformation returnResult = new SPSO12CallResultInformation();
            try
            {
                SPSO12BrowseNodeList spBRObjectList = new SPSO12BrowseNodeList();

                // The children for strPath must come back as a List<object>. Any other runtime
                // type makes the cast throw InvalidCastException, which the general catch records
                // as Critical.
                IEnumerable<object> listObject = (List<object>)DstBrowseForPellaRa.GetChildObjects(strPath);

                // Each object becomes a node according to its runtime type. Objects of any other
                // type are skipped without a message.
                foreach (object o in listObject)
                {
                    // if it is a SPSite object , get its relative url.
                    if (o is SPSite)
                    {
                        // The using blocks dispose SPSite and SPWeb objects once their node is
                        // built. Lists, list items and versions are not disposed here.
                        using (SPSite site = o as SPSite)
                        {
                            string urlString = site.RootWeb.ServerRelativeUrl;
                            // A site is listed by its root web's server-relative URL. An empty or
                            // null URL is shown as "/".
                            string siteDisplayName = String.IsNullOrEmpty(urlString) ? "/" : urlString;
                            // Every document-level node passes false for the backup-selectable
                            // flag, unlike the farm-level nodes.
                            SPSO12BrowseNode spNode = new SPSO12BrowseNode(site.ID.ToString(), siteDisplayName, SPSO12SPBackupRestoreObjectDetailType.Site, false);
                            spBRObjectList.AddBrowseNode(spNode);
                        }
                    }
                    else if (o is SPWeb)
                    {
                        using (SPWeb web = o as SPWeb)
                        {
                            SPSO12BrowseNode spNode = new SPSO12BrowseNode(web.ID.ToString(), web.Title, SPSO12SPBackupRestoreObjectDetailType.Web, false);
                            spBRObjectList.AddBrowseNode(spNode);
                        }
                    }
                    else if (o is SPList)
                    {
                        SPList liste = o as SPList;

                        SPSO12BrowseNode spNode = new SPSO12BrowseNode(liste.ID.ToString(), liste.Title, SPSO12SPBackupRestoreObjectDetailType.GeneralList, false);
                        spBRObjectList.AddBrowseNode(spNode);
                    }
                    else if (o is SPListItem)
                    {
                        SPListItem item = o as SPListItem;

                        // Only folder and file items are listed. An item with any other
                        // FileSystemObjectType is dropped.
                        if (item.FileSystemObjectType == SPFileSystemObjectType.Folder)
                        {
                            Microsoft.SharePoint.SPFolder spFolder = item.Folder;
                            // A folder item without an SPFolder is skipped. Folder nodes use the
                            // folder's UniqueId, not the item's.
                            if (spFolder != null)
                            {
                                SPSO12BrowseNode spNode = new SPSO12BrowseNode(spFolder.UniqueId.ToString(), spFolder.Name, SPSO12SPBackupRestoreObjectDetailType.Folder, false);
                                spBRObjectList.AddBrowseNode(spNode);
                            }
                        }
                        else if (item.FileSystemObjectType == SPFileSystemObjectType.File)
                        {
                            // for list item without a file we append ID after the name to avoid such kind of name is same to folder name
                            // but this will result in we can not get the corresponding file by item name
                            string itemName = item.Name;
                            if (item.File == null)
                            {
                                itemName = itemName + "_" + item.ID + strListItemsuffix;
                            }
                                // File nodes use the item's UniqueId whether or not a file is
                                // attached.
                                SPSO12BrowseNode spNode = new SPSO12BrowseNode(item.UniqueId.ToString(), itemName, SPSO12SPBackupRestoreObjectDetailType.File, false);
                                spBRObjectList.AddBrowseNode(spNode);
                        }
                    }
                    else if (o is SPListItemVersion)
                    {
                        SPListItemVersion vertion = o as SPListItemVersion;

                        // Each version gets a fresh random GUID on every call, so the same version
                        // has a different id in each listing. Its node is labelled with the
                        // version label.
                        string versionId = System.Guid.NewGuid().ToString();
                        SPSO12BrowseNode spNode = new SPSO12BrowseNode(versionId, vertion.VersionLabel, SPSO12SPBackupRestoreObjectDetailType.Version, false);
                        spBRObjectList.AddBrowseNode(spNode);
                    }
                }
                childrenList = spBRObjectList;
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetDocLevelChildrenList() SPSO12Exception");
                SPSO12Log.Log(message);
                // Besides the normal logging, both catch blocks write the exception's stack trace
                // as a warning.
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                returnResult.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetDocLevelChildrenList() Exception");
                SPSO12Log.Log(message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                returnResult.AddMessage(message);
            }

            return returnResult;
        }

        #endregion Public Methods

        // for ObmeLix.Agent.SPSO12.DocLevel assembly to use
        internal Microsoft.SharePoint.Administration.Backup.SPBackupRestoreObject spBRObjectTop
        {
            // Returns the cached top object as is. It is null until ReloadFarm has succeeded.
            get { return m_spBRObjectTop; }
        }

        // retrieve farm SQL server size
        public ISPSO12CallResultInformation GetFarmInuseSizeInfo(ref ulong farmInuseSize)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetFarmInuseSizeInfo() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            // Any exception is recorded as Critical, and farmInuseSize then keeps the value the
            // caller passed in.
            try
            {
                // Sums from the cached top object with the flag set to true, unlike the false used
                // for property-list sizes. The byte count is divided by 2^20 as a double and the
                // cast truncates, so 5,000,000 bytes becomes 4 and anything under 1,048,576 bytes
                // becomes 0.
                ulong diskInuseSize = SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(m_spBRObjectTop, true);
                // convert byte to MB: bytes/1024*1024=bytes/1048576
                farmInuseSize = (ulong)((double)diskInuseSize / Math.Pow(2, 20));
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetFarmInuseSizeInfo() Exception");
                SPSO12Log.Log(message);
                callResult.AddMessage(message);
            }
            SPSO12Log.Verbose("SPSO12BrowseManager.GetFarmInuseSizeInfo() Exited");
            return callResult;
        }

    }
}
