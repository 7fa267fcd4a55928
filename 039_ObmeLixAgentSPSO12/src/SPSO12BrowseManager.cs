/*
 * Browses a SharePoint farm's backup and restore object tree for a client and also lists
 * document-level content below a path. ReloadFarm calls GenerateFarmTopology, which registers a
 * backup operation only to read its object tree, caches the tree's top object in m_spBRObjectTop
 * and then removes the operation again. GetPropertyList, GetChildrenList and GetFarmInuseSizeInfo
 * all search from that cached top object, which is null until ReloadFarm has loaded it, so
 * ReloadFarm is expected to run first. Each public method catches its own exceptions and returns
 * them as messages in a call-result object, handing data back through a ref parameter that is
 * assigned only after the work has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration.Backup;
using Microsoft.SharePoint.Administration;

using ObmeLix.Agent.SPSO12.DocLevel.Catalog;
using ObmeLix.Agent.SPSO12.DocLevel.Export;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Instances are marked serializable; their only instance state is the cached top object held
    /// in m_spBRObjectTop.
    /// </summary>
    [Serializable]
    class SPSO12BrowseManager : ISPSO12BrowseManager
    {
        /// <summary>
        /// The constructor only logs. No topology is loaded here, so m_spBRObjectTop stays null
        /// until ReloadFarm or GenerateFarmTopology succeeds.
        /// </summary>
        public SPSO12BrowseManager()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.SPSO12BrowseManager() Entered");
            SPSO12Log.Verbose("SPSO12BrowseManager.SPSO12BrowseManager() Exited");
        }

        /// <summary>
        /// Builds backup settings and registers a backup and restore operation with the console,
        /// but never runs it; the operation exists only so FindItems can return the farm's object
        /// tree. If registration fails, the error is logged, any operation the console reports as
        /// currently running is aborted, and registration is tried exactly once more. The finally
        /// block unregisters whatever operation was created, so the console is not left holding
        /// this browse operation. Any exception from the retry or from a failed abort reaches the
        /// caller, which is ReloadFarm.
        /// </summary>
        internal void GenerateFarmTopology()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GenerateFarmTopology() Entered");

            // This starts empty so the finally block can tell whether an operation was actually
            // registered and needs to be removed.
            Guid backupId = Guid.Empty;
            try
            {
                // The settings use "\\" as the location and the Differential method name. Verbose
                // output is turned off and a single thread is set, since the operation only has to
                // exist and is not run.
                SPBackupSettings settings = SPBackupRestoreSettings.GetBackupSettings("\\",
                    SPBackupMethodType.Differential.ToString());
                settings.IsVerbose = false;
                settings.BackupThreads = 1;                
                try
                {
                    SPFarm farm = SPFarm.Local;
                    // On success this returns the id of the new operation, which is needed both
                    // for FindItems and for the removal in the finally block.
                    backupId = SPBackupRestoreConsole.CreateBackupRestore(settings);
                }
                catch (Exception ex1)
                {
                    // The first failure is logged at Information severity and is not rethrown,
                    // because the recovery steps below follow and only a failure of those reaches
                    // the caller.
                    SPSO12Message exceptionMessage = new SPSO12Message(ex1, SPSO12MessageSeverity.Information);
                    SPSO12Log.Information(exceptionMessage, "SPSO12BrowseManager.GenerateFarmTopology() Exception");
                    SPSO12Log.Log(exceptionMessage);
                    SPSO12Message message = new SPSO12Message(SPSO12MessageId.AlertMessage_BrowsingFarmTree_Exception,
                        SPSO12MessageSeverity.Information, SPSO12ResourceID.AlertMessage_BrowsingFarmTree_Exception, ex1.Message);
                    SPSO12Log.Log(message);

                    // When the console reports no running operation, nothing is aborted and the
                    // code goes straight to the second registration attempt.
                    if (SPBackupRestoreConsole.CurrentlyRunning == null)
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() SPBackupRestoreConsole.CurrentlyRunning is null");
                    }
                    else
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() SPBackupRestoreConsole.CurrentlyRunning is not null");

                        Guid abortId = SPBackupRestoreConsole.CurrentlyRunning.Id;
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() abortId = {0}", abortId);

                        // An empty id is never passed to Abort; in that case the code also falls
                        // through to the retry.
                        if (!abortId.Equals(Guid.Empty))
                        {
                            bool abortResult = SPBackupRestoreConsole.Abort(abortId);
                            SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() abortResult = {0}", abortResult);
                            // A failed abort is turned into an API error exception, so the retry
                            // is skipped. backupId is still empty at that point, so the finally
                            // block removes nothing, and ReloadFarm reports the exception as a
                            // Critical message.
                            if (!abortResult)
                            {
                                throw new SPSO12MSSPSAPIErrorException("Microsoft.SharePoint.Administration.Backup",
                                    "SPBackupRestoreConsole", "public static bool Abort(Guid id);");
                            }
                        }
                    }

                    SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Execute SPBackupRestoreConsole.CreateBackupRestore() For the Second Time");
                    // This is the only retry. An exception here leaves backupId empty and
                    // propagates through the finally block to the caller.
                    backupId = SPBackupRestoreConsole.CreateBackupRestore(settings);
                }
                // The first element of the collection returned for the registered operation is
                // cached as the top of the tree that every later lookup in this class searches.
                SPBackupRestoreObjectCollection backupObjectCollection =
                        SPBackupRestoreConsole.FindItems(backupId, null);
                m_spBRObjectTop = backupObjectCollection[0];
            }
            finally
            {
                // Removal runs whether or not the lookup above succeeded. The cached top object
                // stays in m_spBRObjectTop after its operation has been removed.
                if (backupId != Guid.Empty)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Remove Browse Guid = {0}", backupId);

                    // A false return from Remove is only logged at debug level and does not fail
                    // the reload.
                    if (!SPBackupRestoreConsole.Remove(backupId))
                    {
                        SPSO12Log.Debug("SPSO12BrowseManager.GenerateFarmTopology() Microsoft.SharePoint.Administration.Backup.SPBackupRestoreConsole.Remove({0}) return false",
                            backupId);
                    }
                }
            }

            SPSO12Log.Verbose("SPSO12BrowseManager.GenerateFarmTopology() Exited");
        }

        /// <summary>
        /// Reloads the cached farm tree by calling GenerateFarmTopology. Any exception is returned
        /// as a Critical message instead of being thrown. If the failure happens before the top
        /// object is assigned, m_spBRObjectTop keeps its previous value, which is null on a fresh
        /// instance.
        /// </summary>
        public ISPSO12CallResultInformation ReloadFarm()
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.ReloadFarm() Entered");

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                GenerateFarmTopology();
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.ReloadFarm() Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12BrowseManager.ReloadFarm() Exited");

            return result;
        }

        /// <summary>
        /// Describes one farm object as a list of named properties. The identifier is validated,
        /// the object is located under the cached top object, and the properties are added in a
        /// fixed order: common fields first, then farm-only or database-only fields, then full
        /// path, the two localized yes/no flags and the disk size. propertyList is assigned only at
        /// the very end, so any failure leaves the caller's list as it was and reports the error in
        /// the result.
        /// </summary>
        public ISPSO12CallResultInformation GetPropertyList(ISPSO12FarmObjectIdentifier farmObjectIdentifier,
            ref ISPSO12BrowseNodePropertyList propertyList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetPropertyList() Entered");

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                // A null identifier is reported as an invalid-parameter exception. The first catch
                // turns it into a message in the result.
                if (farmObjectIdentifier == null)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() input parameter \"farmObjectIdentifier\" Is null");
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetPropertyList",
                        "farmObjectIdentifier");
                }
                // Only identifiers flagged as GUIDs are accepted. Any other kind is rejected in
                // the same way as a null identifier.
                if (!farmObjectIdentifier.IsGUID)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}",
                        farmObjectIdentifier.IsGUID);
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetPropertyList",
                        "farmObjectIdentifier.IsGUID");
                }

                // The search starts at m_spBRObjectTop, so it depends on an earlier successful
                // ReloadFarm.
                SPBackupRestoreObject spBRObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(
                    farmObjectIdentifier, m_spBRObjectTop, false);

                SPSO12BrowseNodePropertyList pList = new SPSO12BrowseNodePropertyList();

                // Each property is keyed by the ToString of its resource id and holds a value
                // object. The same pattern of key, value and property, then AddProperty, repeats
                // for every field below.
                string id = SPSO12ResourceID.BrowseField_ObjectID.ToString();
                SPSO12BrowseNodePropertyValue idValue = new SPSO12BrowseNodePropertyValue(spBRObject.Id.ToString());
                SPSO12BrowseNodeProperty idProperty = new SPSO12BrowseNodeProperty(id, idValue);
                pList.AddProperty(idProperty);

                string objectFullTypeName = SPSO12ResourceID.BrowseField_ObjectFullTypeName.ToString();
                SPSO12BrowseNodePropertyValue objectFullTypeNameValue = new SPSO12BrowseNodePropertyValue(
                    SPSO12SPBackupRestoreObjectParserUtil.GetObjectFullTypeName(spBRObject));
                SPSO12BrowseNodeProperty objectFullTypeNameProperty = new SPSO12BrowseNodeProperty(objectFullTypeName,
                    objectFullTypeNameValue);
                pList.AddProperty(objectFullTypeNameProperty);

                string objectName = SPSO12ResourceID.BrowseField_ObjectName.ToString();
                SPSO12BrowseNodePropertyValue objectNameValue = new SPSO12BrowseNodePropertyValue(spBRObject.Name);
                SPSO12BrowseNodeProperty objectNameProperty = new SPSO12BrowseNodeProperty(objectName, objectNameValue);
                pList.AddProperty(objectNameProperty);

                string objectDisplayName = SPSO12ResourceID.BrowseField_ObjectDisplayName.ToString();
                SPSO12BrowseNodePropertyValue objectDisplayNameValue = new SPSO12BrowseNodePropertyValue(
                    spBRObject.DisplayName);
                SPSO12BrowseNodeProperty objectDisplayNameProperty = new SPSO12BrowseNodeProperty(objectDisplayName,
                    objectDisplayNameValue);
                pList.AddProperty(objectDisplayNameProperty);

                string objectDescription = SPSO12ResourceID.BrowseField_ObjectDescription.ToString();
                SPSO12BrowseNodePropertyValue objectDescriptionValue = new SPSO12BrowseNodePropertyValue(
                    spBRObject.Information.GetParameter("SPDescription"));
                SPSO12BrowseNodeProperty objectDescriptionProperty = new SPSO12BrowseNodeProperty(
                    objectDescription, objectDescriptionValue);
                pList.AddProperty(objectDescriptionProperty);

                // Only a farm object gets the build version, administrator account, server list
                // and share permission account list.
                if (SPSO12SPBackupRestoreObjectParserUtil.IsSPFarm(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() Object Is A Farm");

                    // The IsSPFarm check above is what allows the underlying object to be cast to
                    // SPFarm here.
                    SPFarm spFarm = (SPFarm)spBRObject.IBackupRestore;

                    string sharePointBuildVersion = SPSO12ResourceID.BrowseField_SharePointBuildVersion.ToString();
                    SPSO12BrowseNodePropertyValue sharePointBuildVersionValue = new SPSO12BrowseNodePropertyValue(
                        spFarm.BuildVersion.ToString());
                    SPSO12BrowseNodeProperty sharePointBuildVersionProperty = new SPSO12BrowseNodeProperty(sharePointBuildVersion,
                        sharePointBuildVersionValue);
                    pList.AddProperty(sharePointBuildVersionProperty);

                    string farmAdministrator = SPSO12ResourceID.BrowseField_FarmAdministrator.ToString();
                    // The farm administrator value is the user name of the application pool that
                    // runs the local Central Administration web application.
                    SPSO12BrowseNodePropertyValue farmAdministratorValue = new SPSO12BrowseNodePropertyValue(
                        SPAdministrationWebApplication.Local.ApplicationPool.Username);
                    SPSO12BrowseNodeProperty farmAdministratorProperty = new SPSO12BrowseNodeProperty(farmAdministrator,
                        farmAdministratorValue);
                    pList.AddProperty(farmAdministratorProperty);

                    string farmServersList = SPSO12ResourceID.BrowseField_FarmServersList.ToString();
                    SPSO12StringArrayList farmServersListStringArray = new SPSO12StringArrayList(false);
                    // One address is added for each server in the farm, in the order the Servers
                    // collection enumerates them.
                    foreach (SPServer spServer in spFarm.Servers)
                    {
                        farmServersListStringArray.AddString(spServer.Address);
                    }
                    SPSO12BrowseNodePropertyValue farmServersListValue = new SPSO12BrowseNodePropertyValue(
                        (ISPSO12StringArrayList)farmServersListStringArray);
                    SPSO12BrowseNodeProperty farmServersListProperty = new SPSO12BrowseNodeProperty(
                        farmServersList, farmServersListValue);
                    pList.AddProperty(farmServersListProperty);

                    string backupRestoreSharedFolderPermissionUserList = SPSO12ResourceID.BrowseField_BackupRestoreSharedFolderPermissionUserList.ToString();
                    // This starts null and is filled in through the ref parameter of the folder
                    // manager call below. If it stays null, the property value is built from null.
                    ISPSO12StringArrayList spFarmAccountList = null;

                    SPSO12FolderManager folderManager = new SPSO12FolderManager(false);

                    // The folder manager receives this browse manager and an identifier built from
                    // the top object's id. This lets it work against the same cached tree, and the
                    // resulting account list is stored as this farm property.
                    folderManager.GenerateSharedFolderPermissionAccountListForBackup(this,
                        new SPSO12FarmObjectIdentifier(
                        m_spBRObjectTop.Id.ToString(), true), string.Empty,
                        true, false, ref spFarmAccountList);

                    SPSO12BrowseNodePropertyValue backupRestoreSharedFolderPermissionUserValue = new SPSO12BrowseNodePropertyValue(
                        spFarmAccountList);
                    SPSO12BrowseNodeProperty backupRestoreSharedFolderPermissionUserProperty = new SPSO12BrowseNodeProperty(
                        backupRestoreSharedFolderPermissionUserList, backupRestoreSharedFolderPermissionUserValue);
                    pList.AddProperty(backupRestoreSharedFolderPermissionUserProperty);
                }
                else if (SPSO12SPBackupRestoreObjectParserUtil.IsSPDatabase(spBRObject))
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetPropertyList() Object Is A Database");

                    // The IsSPDatabase check above is what allows the underlying object to be cast
                    // to SPDatabase here.
                    SPDatabase spDatabase = (SPDatabase)spBRObject.IBackupRestore;
                    string sqlDatabaseServerAddress = SPSO12ResourceID.BrowseField_SQLDatabaseServerAddress.ToString();
                    SPSO12BrowseNodePropertyValue sqlDatabaseServerAddressValue = new SPSO12BrowseNodePropertyValue(
                        spDatabase.Server.Address);
                    SPSO12BrowseNodeProperty sqlDatabaseServerAddressProperty = new SPSO12BrowseNodeProperty(sqlDatabaseServerAddress,
                        sqlDatabaseServerAddressValue);
                    pList.AddProperty(sqlDatabaseServerAddressProperty);

                    string sqlDatabaseServiceInstanceName = SPSO12ResourceID.BrowseField_SQLDatabaseServiceInstanceName.ToString();
                    SPSO12BrowseNodePropertyValue sqlDatabaseServiceInstanceNameValue = new SPSO12BrowseNodePropertyValue(
                        spDatabase.ServiceInstance.Name);
                    SPSO12BrowseNodeProperty sqlDatabaseServiceInstanceNameProperty = new SPSO12BrowseNodeProperty(
                        sqlDatabaseServiceInstanceName, sqlDatabaseServiceInstanceNameValue);
                    pList.AddProperty(sqlDatabaseServiceInstanceNameProperty);

                    string sqlDatabaseName = SPSO12ResourceID.BrowseField_SQLDatabaseName.ToString();
                    SPSO12BrowseNodePropertyValue sqlDatabaseNameValue = new SPSO12BrowseNodePropertyValue(spDatabase.Name);
                    SPSO12BrowseNodeProperty sqlDatabaseNameProperty = new SPSO12BrowseNodeProperty(sqlDatabaseName,
                        sqlDatabaseNameValue);
                    pList.AddProperty(sqlDatabaseNameProperty);

                    // The SQL instance details are optional. If looking them up fails, both catch
                    // blocks log a warning and the four instance properties are left out, and the
                    // rest of the property list is still returned.
                    SPSO12SQLServerInstanceInformation sqlInstanceInfo = null;

                    try
                    {
                        sqlInstanceInfo = SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation(
                            spDatabase);
                    }
                    catch (SPSO12Exception ex)
                    {
                        SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Warning);
                        SPSO12Log.Warning(message, "SPSO12BrowseManager.GetPropertyList() SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation() SPSO12Exception");
                        SPSO12Log.Log(message);
                    }
                    catch (Exception ex)
                    {
                        SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Warning);
                        SPSO12Log.Warning(message, "SPSO12BrowseManager.GetPropertyList() SPSO12SPBackupRestoreObjectParserUtil.GetSQLServerInstanceInformation() Exception");
                        SPSO12Log.Log(message);
                    }

                    // sqlInstanceInfo is non-null only when the lookup returned a value without
                    // throwing. Only then are the machine, instance, service and launcher names
                    // added.
                    if (sqlInstanceInfo != null)
                    {
                        string sqlInstanceMachineName = SPSO12ResourceID.BrowseField_SQLInstanceMachineName.ToString();
                        SPSO12BrowseNodePropertyValue sqlInstanceMachineNameValue =
                            new SPSO12BrowseNodePropertyValue(sqlInstanceInfo.MachineName);
                        SPSO12BrowseNodeProperty sqlInstanceMachineNameProperty = new SPSO12BrowseNodeProperty(
                            sqlInstanceMachineName, sqlInstanceMachineNameValue);
                        pList.AddProperty(sqlInstanceMachineNameProperty);

                        string sqlInstanceName = SPSO12ResourceID.BrowseField_SQLInstanceName.ToString();
                        SPSO12BrowseNodePropertyValue sqlInstanceNameValue =
                            new SPSO12BrowseNodePropertyValue(sqlInstanceInfo.InstanceName);
                        SPSO12BrowseNodeProperty sqlInstanceNameProperty = new SPSO12BrowseNodeProperty(
                            sqlInstanceName, sqlInstanceNameValue);
                        pList.AddProperty(sqlInstanceNameProperty);

                        string sqlInstanceServiceName = SPSO12ResourceID.BrowseField_SQLInstanceServiceName.ToString();
                        SPSO12BrowseNodePropertyValue sqlInstanceServiceNameValue =
                            new SPSO12BrowseNodePropertyValue(sqlInstanceInfo.ServiceName);
                        SPSO12BrowseNodeProperty sqlInstanceServiceNameProperty = new SPSO12BrowseNodeProperty(
                            sqlInstanceServiceName, sqlInstanceServiceNameValue);
                        pList.AddProperty(sqlInstanceServiceNameProperty);

                        string sqlInstanceServiceLauncherName = SPSO12ResourceID.BrowseField_SQLInstanceServiceLauncherName.ToString();
                        SPSO12BrowseNodePropertyValue sqlInstanceServiceLauncherNameValue =
                            new SPSO12BrowseNodePropertyValue(sqlInstanceInfo.LauncherName);
                        SPSO12BrowseNodeProperty sqlInstanceServiceLauncherNameProperty = new SPSO12BrowseNodeProperty(
                            sqlInstanceServiceLauncherName, sqlInstanceServiceLauncherNameValue);
                        pList.AddProperty(sqlInstanceServiceLauncherNameProperty);
                    }
                }

                // From here on, the properties are added for every kind of object, after any
                // farm-only or database-only fields.
                string objectFullPathName = SPSO12ResourceID.BrowseField_ObjectFullPathName.ToString();
                SPSO12BrowseNodePropertyValue objectFullPathNameValue = new SPSO12BrowseNodePropertyValue(
                    spBRObject.FullPath);
                SPSO12BrowseNodeProperty objectFullPathNameProperty = new SPSO12BrowseNodeProperty(objectFullPathName,
                    objectFullPathNameValue);
                pList.AddProperty(objectFullPathNameProperty);

                // Each boolean is shown as the localized YES or NO message. When that message is
                // empty, bool.ToString is used instead, giving "True" or "False".
                bool canUseSelectForBackup = SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRObject);
                SPSO12LocalizedMessageCatalog localizedMessageIdForUse = canUseSelectForBackup ?
                    SPSO12ResourceID.UI_MessageBox_YES : SPSO12ResourceID.UI_MessageBox_NO;
                SPSO12LocalizedMessage localizedMessageForUse =
                        LocalizedMessageRepository.GetLocalizedMessage(localizedMessageIdForUse)
                        as SPSO12LocalizedMessage;
                string canUseSelectForBackupString = localizedMessageForUse.LocalizedMessage;
                if (canUseSelectForBackupString == string.Empty)
                {
                    canUseSelectForBackupString = canUseSelectForBackup.ToString();
                }
                string objectCanSelectForBackup = SPSO12ResourceID.BrowseField_ObjectCanSelectForBackup.ToString();
                SPSO12BrowseNodePropertyValue objectCanSelectForBackupValue = new SPSO12BrowseNodePropertyValue(
                    canUseSelectForBackupString);
                SPSO12BrowseNodeProperty objectCanSelectForBackupProperty = new SPSO12BrowseNodeProperty(
                    objectCanSelectForBackup, objectCanSelectForBackupValue);
                pList.AddProperty(objectCanSelectForBackupProperty);

                // This uses the same localized YES/NO display, with the same "True"/"False"
                // fallback, as the backup-selection flag above.
                bool canRenameOnRestore = SPSO12SPBackupRestoreObjectParserUtil.CanRenameOnRestore(spBRObject);
                SPSO12LocalizedMessageCatalog localizedMessageIdForRename = canRenameOnRestore ?
                    SPSO12ResourceID.UI_MessageBox_YES : SPSO12ResourceID.UI_MessageBox_NO;
                SPSO12LocalizedMessage localizedMessageForRename =
                        LocalizedMessageRepository.GetLocalizedMessage(localizedMessageIdForRename)
                        as SPSO12LocalizedMessage;
                string canRenameOnRestoreString = localizedMessageForRename.LocalizedMessage;
                if (canRenameOnRestoreString == string.Empty)
                {
                    canRenameOnRestoreString = canRenameOnRestore.ToString();
                }
                string objectCanRenameOnRestore = SPSO12ResourceID.BrowseField_ObjectCanRenameOnRestore.ToString();
                SPSO12BrowseNodePropertyValue objectCanRenameOnRestoreValue = new SPSO12BrowseNodePropertyValue(
                    canRenameOnRestoreString);
                SPSO12BrowseNodeProperty objectCanRenameOnRestoreProperty = new SPSO12BrowseNodeProperty(
                    objectCanRenameOnRestore, objectCanRenameOnRestoreValue);
                pList.AddProperty(objectCanRenameOnRestoreProperty);

                // This is the localized unit label for the size field. It falls back to the
                // literal "Bytes" when the localized text is empty.
                SPSO12LocalizedMessage bytesUnit =
                    LocalizedMessageRepository.GetLocalizedMessage(SPSO12ResourceID.General_Bytes)
                    as SPSO12LocalizedMessage;
                string bytesUnitString = bytesUnit.LocalizedMessage;
                if (bytesUnitString == string.Empty)
                {
                    bytesUnitString = "Bytes";
                }

                string objectDiskSizeRequired = SPSO12ResourceID.BrowseField_ObjectDiskSizeRequired.ToString();
                // The required size is formatted with "N0", which groups digits by the current
                // culture and shows no decimals. For example, 1234567 with a comma group separator
                // becomes "1,234,567 Bytes".
                ulong diskSizeRequired = SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(
                    spBRObject, false);
                SPSO12BrowseNodePropertyValue objectDiskSizeRequiredValue = new SPSO12BrowseNodePropertyValue(
                    diskSizeRequired.ToString("N0") + " " + bytesUnitString);
                SPSO12BrowseNodeProperty objectDiskSizeRequiredProperty = new SPSO12BrowseNodeProperty(
                    objectDiskSizeRequired, objectDiskSizeRequiredValue);
                pList.AddProperty(objectDiskSizeRequiredProperty);

                // The list is handed out only after every property has been added, so a partial
                // list never reaches the caller.
                propertyList = pList;
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetPropertyList() SPSO12Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetPropertyList() Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12BrowseManager.GetPropertyList() Exited");

            return result;
        }

        /// <summary>
        /// Lists browse nodes below a farm object. An empty Path means the root was requested, so
        /// the result is a one-node list containing the located object itself. Any other path
        /// returns one node for each direct child. Each node carries the id, name, detail type and
        /// whether the object can be selected for backup. Errors are returned as messages, and
        /// childrenList is left as it was.
        /// </summary>
        public ISPSO12CallResultInformation GetChildrenList(ISPSO12FarmObjectIdentifier farmObjectIdentifier,
            ref ISPSO12BrowseNodeList childrenList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetChildrenList() Entered");

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                if (farmObjectIdentifier == null)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() input parameter \"farmObjectIdentifier\" Is null");
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetChildrenList",
                        "farmObjectIdentifier");
                }
                if (!farmObjectIdentifier.IsGUID)
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}",
                        farmObjectIdentifier.IsGUID);
                    throw new SPSO12InvalidParameterException("SPSO12BrowseManager.GetChildrenList",
                        "farmObjectIdentifier.IsGUID");
                }

                // This lookup uses the same search from the cached top object as GetPropertyList,
                // so it also depends on an earlier successful ReloadFarm.
                SPBackupRestoreObject spBRObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(
                    farmObjectIdentifier, m_spBRObjectTop, false);

                SPSO12BrowseNodeList bList = null;
                // An empty path stands for the root. Here the located object is returned as its
                // own single node rather than its children.
                if (farmObjectIdentifier.Path.Equals(String.Empty))
                {
                    SPSO12Log.Debug("SPSO12BrowseManager.GetChildrenList() farmObjectIdentifier.Path is Empty. Return \"Farm\"");
                    //return the Farm Selectable Children List
                    if (spBRObject != null)
                    {
                        bList = new SPSO12BrowseNodeList();
                        SPSO12BrowseNode bNode = new SPSO12BrowseNode(spBRObject.Id.ToString(), spBRObject.Name,
                            SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRObject),
                            SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRObject));
                        bList.AddBrowseNode(bNode);
                    }
                }
                else
                {
                    // When the object has no children, bList stays null, so the caller receives
                    // null rather than an empty list. The same happens on the root path when no
                    // object was found.
                    if (spBRObject.Children.Count != 0)
                    {
                        bList = new SPSO12BrowseNodeList();
                        foreach (SPBackupRestoreObject spBRChildObject in spBRObject.Children)
                        {
                            SPSO12BrowseNode bNode = new SPSO12BrowseNode(spBRChildObject.Id.ToString(),
                                spBRChildObject.Name,
                                SPSO12SPBackupRestoreObjectParserUtil.GetObjectDetailType(spBRChildObject),
                                SPSO12SPBackupRestoreObjectParserUtil.CanSelectForBackup(spBRChildObject));
                            bList.AddBrowseNode(bNode);
                        }
                    }
                }
                childrenList = bList;
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetChildrenList() SPSO12Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetChildrenList() Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12BrowseManager.GetChildrenList() Exited");

            return result;
        }

        /// <summary>
		/// Get Property List For Doc Level Browse
		/// </summary>
        public ISPSO12CallResultInformation GetDocLevelPropertyList(
            String strPath,
            ref ISPSO12BrowseNodePropertyList propertyList)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetDocLevelPropertyList() Entered");

            // This returns a fresh result with no messages and does not assign propertyList, so
            // the caller gets back whatever it passed in.
            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            return result;
        }

        /// <summary>
        /// Get Children List For Doc Level Browse
        /// </summary>
        public ISPSO12CallResultInformation GetDocLevelChildrenList(
            String strPath,
            ref ISPSO12BrowseNodeList childrenList)
        {
            // Turns the mixed objects returned for a document-level path into browse nodes. Sites,
            // webs, lists, folder items, file items and item versions are each matched by type,
            // and objects of any other type are skipped. No node here is marked as selectable for
            // backup. Failures are logged together with their stack trace and returned as
            // messages.
            SPSO12Log.Verbose("SPSO12BrowseManager.GetDocLevelChildrenList() Entered");
            SPSO12CallResultInformation result = new SPSO12CallResultInformation();

            try
            {
                // The list is created before the loop, so unlike GetChildrenList a path with
                // nothing below it returns an empty list rather than null.
                SPSO12BrowseNodeList bList = new SPSO12BrowseNodeList();

                List<Object> objS = DstBrowseForPellaRa.GetChildObjects(strPath);

                foreach (object o in objS)
                {
                    // Site objects are disposed in the finally block once their node has been
                    // built. The node name is the root web's server-relative URL, or "/" when that
                    // URL is null or empty.
                    if (o is SPSite)
                    {
                        SPSite site = o as SPSite;
                        try 
                        {
                            string str = site.RootWeb.ServerRelativeUrl;

                            string name = string.IsNullOrEmpty(str) ? "/" : str;

                            SPSO12BrowseNode bNode =
                                new SPSO12BrowseNode(Convert.ToString(site.ID), name, SPSO12SPBackupRestoreObjectDetailType.Site,
                                    false);
                            bList.AddBrowseNode(bNode);
                            // The continue skips the remaining type checks for this object. The
                            // finally block still runs first, so the site is disposed before the
                            // next iteration.
                            continue;
                        }
                        finally
                        {
                            if (site != null)
                                site.Dispose();
                        }
                    }

                    if (o is SPWeb)
                    {
                        // Web objects get the same treatment as sites: the node is named by the
                        // web's title, and the web is disposed in the finally block even though
                        // continue leaves the try.
                        SPWeb web = o as SPWeb;
                        try
                        {
                            SPSO12BrowseNode bNode =
                                new SPSO12BrowseNode(Convert.ToString(web.ID), web.Title, SPSO12SPBackupRestoreObjectDetailType.Web,
                                    false);
                            bList.AddBrowseNode(bNode);
                            continue;
                        }
                        finally
                        {
                            if (web != null)
                                web.Dispose();
                        }
                    }

                    // Lists are not disposed here. The node uses the list's ID and title.
                    if (o is SPList)
                    {
                        SPList l = o as SPList;
                        SPSO12BrowseNode bNode =
                            new SPSO12BrowseNode(Convert.ToString(l.ID), l.Title, SPSO12SPBackupRestoreObjectDetailType.GeneralList,
                                false);
                        bList.AddBrowseNode(bNode);
                    }
                    else if (o is SPListItem)
                    {
                        SPListItem li = o as SPListItem;

                        // A folder item produces a node from its folder's UniqueId and name. An
                        // item whose Folder is null produces no node.
                        if (li.FileSystemObjectType == SPFileSystemObjectType.Folder)
                        {
                            SPFolder folder = li.Folder;
                            if (folder != null)
                            {
                                SPSO12BrowseNode bNode = new SPSO12BrowseNode(folder.UniqueId.ToString(), folder.Name,
                                    SPSO12SPBackupRestoreObjectDetailType.Folder, false);
                                bList.AddBrowseNode(bNode);
                            }
                        }
                        else if (li.FileSystemObjectType == SPFileSystemObjectType.File)
                        {
                            // A file item is named by its Name. When the item has no File, the
                            // name is extended with "_", the item ID and strListItemsuffix, so an
                            // item named "Task" with ID 7 becomes "Task_7_.000". Items that are
                            // neither folders nor files produce no node.
                            string id = li.Name;
                            if (li.File == null)
                                id = String.Concat(id, "_", li.ID, strListItemsuffix);

                            SPSO12BrowseNode bNode =
                                new SPSO12BrowseNode(li.UniqueId.ToString(), id,// Required to be unique, use li.ID for uniqueness. 
                                    SPSO12SPBackupRestoreObjectDetailType.File, false);
                            bList.AddBrowseNode(bNode);
                        }
                    }
                    else if (o is SPListItemVersion)
                    {
                        SPListItemVersion lv = o as SPListItemVersion;

                        // The VersionLabel is not unique enough, so a GUID is used to make it unique.
                        string tmpId = Guid.NewGuid().ToString();
                        SPSO12BrowseNode bNode =
                            new SPSO12BrowseNode(tmpId, lv.VersionLabel,
                            SPSO12SPBackupRestoreObjectDetailType.Version, false);
                        bList.AddBrowseNode(bNode);
                    }
                }
                childrenList = bList;
            }
            catch (SPSO12Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetDocLevelChildrenList() SPSO12Exception");
                SPSO12Log.Log(message);
                // The stack trace is logged separately at warning level, in addition to the error
                // message added to the result.
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                result.AddMessage(message);
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetDocLevelChildrenList() Exception");
                SPSO12Log.Log(message);
                SPSO12Log.Warning("The exception call stack: {0}", ex.StackTrace);
                result.AddMessage(message);
            }
            return result;
        }

        /// <summary>
        /// Gives other code in the assembly read-only access to the cached top object. It is null
        /// until a reload has succeeded.
        /// </summary>
        internal SPBackupRestoreObject spBRObjectTop
        {
            get
            {
                return m_spBRObjectTop;
            }
        }

        /// <summary>
        /// Sums the disk size for the whole cached tree, passing true where GetPropertyList passes
        /// false, and converts the byte count to whole mebibytes. The division by 2^20 is done in
        /// double, and the cast truncates, so 3670016 bytes gives 3.5 and is returned as 3. On
        /// failure, farmInuseSize is left unchanged and a Critical message is returned.
        /// </summary>
        public ISPSO12CallResultInformation GetFarmInuseSizeInfo(ref ulong farmInuseSize)
        {
            SPSO12Log.Verbose("SPSO12BrowseManager.GetFarmInuseSizeInfo() Entered");

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                ulong inuseSize = SPSO12SPBackupRestoreObjectParserUtil.GetDiskSizeRequiredSum(
                    m_spBRObjectTop, true);
                farmInuseSize = (ulong)(inuseSize / Math.Pow(2, 20));
            }
            catch (Exception ex)
            {
                SPSO12Message message = new SPSO12Message(ex, SPSO12MessageSeverity.Critical);
                SPSO12Log.Error(message, "SPSO12BrowseManager.GetFarmInuseSizeInfo() Exception");
                SPSO12Log.Log(message);
                result.AddMessage(message);
            }

            SPSO12Log.Verbose("SPSO12BrowseManager.GetFarmInuseSizeInfo() Exited");

            return result;
        }

        /// <summary>
        /// This is the top of the backup and restore object tree. It is set only by
        /// GenerateFarmTopology and is the starting point for every lookup in this class.
        /// </summary>
        private SPBackupRestoreObject m_spBRObjectTop = null;

        /// <summary>
        /// This suffix is appended, after "_" and the item ID, to the names of file-type list items
        /// that have no File.
        /// </summary>
        private static readonly string strListItemsuffix = "_.000";
    }
}
