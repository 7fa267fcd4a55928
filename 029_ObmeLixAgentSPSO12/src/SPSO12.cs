/*
 * Builds a process-wide table that maps each SPSO12LocalizedMessageCatalog value to a message id
 * and a composite format text. The table is filled once by a static constructor and read through
 * GetLocalizedMessage, which hands back an empty message instead of null for a value that was
 * never registered. ContentDBUtil reads the version numbers and sizes of one document from a
 * SharePoint content database through a SqlSession. Its overloads that take a SqlConnInfo open a
 * session for a single call and dispose it, while the overloads that take a SqlSession reuse the
 * caller's open session. SqlConnInfo wraps SqlConnectionStringBuilder so callers get a connection
 * string with a timeout and either SQL or Windows authentication, and can clone it to point at
 * another database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SharePoint;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;


namespace ObmeLix.Agent.SPSO12
{
#region SPSO Log
    /// <summary>
    /// Static lookup of log and error messages. All entries are registered in the static
    /// constructor, so the set of known catalog values is fixed before the first lookup and never
    /// changes afterwards.
    /// </summary>
    public static class LocalizedMessageRepository
    {
        /// <summary>
        /// Keyed by SPSO12LocalizedMessageCatalog values, with SPSO12LocalizedMessage objects as
        /// values. It is assigned only inside the static constructor, so it is never null by the
        /// time GetLocalizedMessage can run.
        /// </summary>
        static Hashtable Repository;
        /// <summary>
        /// The CLR runs a static constructor once, before the class is first used. If anything in
        /// it throws, for example a duplicate key in Repository.Add, every later use of the class
        /// fails with TypeInitializationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static LocalizedMessageRepository()
        {
            // Entry and exit logging brackets the whole registration, so a missing "Exited" line
            // in a verbose log shows that the table was never completed.
            SPSO12Log.Verbose("Static LocalizedMessageRepository::" +
                                        "LocalizedMessageRepository() Entered");

            // Each id string is the text "MessageId_" followed by a suffix. Below, each id is
            // paired with the message_ text that has the same suffix, for example
            // messageId_InvalidParameter with message_InvalidParameter.
            string messageId_NotSharePoint2007Farm = "MessageId_NotSharePoint2007Farm";
            string messageId_PathNodeMatchFarmTopology = "MessageId_PathNodeMatchFarmTopology";
            string messageId_GetServiceInformationError = "MessageId_GetServiceInformationError";
            string messageId_BackupRestoreCatalogXmlFileFormatIncorrect = "MessageId_BackupRestoreCatalogXmlFileFormatIncorrect";
            string messageId_WindowsPermissionSettingError = "MessageId_WindowsPermissionSettingError";
            string messageId_WindowsShareSettingError = "MessageId_WindowsShareSettingError";
            string messageId_SQLDataClientError = "MessageId_SQLDataClientError";
            string messageId_InvalidParameter = "MessageId_InvalidParameter";
            string messageId_MSSPSAPIError = "MessageId_MSSPSAPIError";
            string messageId_DifferentialRestriction = "MessageId_DifferentialRestriction";
            string messageId_BackupRestoreOperationCouldNotRunParallelly = "MessageId_BackupRestoreOperationCouldNotRunParallelly";
            string messageId_BackupRestoreObjectFailure = "MessageId_BackupRestoreObjectFailure";
            string messageId_BackupComponentNotIntegrity = "MessageId_BackupComponentNotIntegrity";
            string messageId_FullBackupFarmIsNotTheSameAsDifferentialBackupFarm = "MessageId_FullBackupFarmIsNotTheSameAsDifferentialBackupFarm";
            string messageId_BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect = "MessageId_BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect";
            string messageId_True = "MessageId_True";
            string messageId_False = "MessageId_False";
            string messageId_Bytes = "MessageId_Bytes";
            string messageId_DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup = "MessageId_DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup";
            
            // These ids follow the same naming pattern as the block above. The blank line only
            // separates the groups and has no effect on the table.
            string messageId_MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime = "MessageId_MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime";
            string messageId_FoundNewTypeNotConsidered = "MessageId_FoundNewTypeNotConsidered";
            string messageId_BackupRestoreBeginPhase = "MessageId_BackupRestoreBeginPhase";
            string messageId_BackupRestoreObjectPhase = "MessageId_BackupRestoreObjectPhase";
            string messageId_BackupHistoryFileNotFoundException = "MessageId_BackupHistoryFileNotFoundException";
            string messageId_ConvertJobMethodToFullBackup = "MessageId_ConvertJobMethodToFullBackup";
            string messageId_NoEnoughFreeDiskSpaceInDestinationDisk = "MessageId_NoEnoughFreeDiskSpaceInDestinationDisk";
            string messageId_DBUTCTimeInvalidError = "MessageId_DBUTCTimeInvalidError";
            string messageId_DBBackupTimeInvalidError = "MessageId_DBBackupTimeInvalidError";
            string messageId_InvalidChangeEventTypeError = "MessageId_InvalidChangeEventTypeError";
            string messageId_XmlHasExistedError = "MessageId_XmlHasExistedError";
            string messageId_XmlNoExistError = "MessageId_XmlNoExistError";
            string messageId_XmlContentError = "MessageId_XmlContentError";
            string messageId_CannotHandleChange = "MessageId_CannotHandleChange";
            string messageId_InvalidCatalogObject = "MessageId_InvalidCatalogObject";
            string messageId_GR_NoSourceNode = "MessageId_GR_NoSourceNode";
            string messageId_GR_SourceNodesTypeInvalid = "MessageId_GR_SourceNodesTypeInvalid";
            string messageId_GR_NoDestSiteForSourceSite = "MessageId_GR_NoDestSiteForSourceSite";
            string messageId_GR_ConnectTmplSqlFailed = "MessageId_GR_ConnectTmplSqlFailed";
            string messageId_GR_OriginalSiteNotExist = "MessageId_GR_OriginalSiteNotExist";
            string messageId_GR_DstSiteAlreadyExist = "MessageId_GR_DstSiteAlreadyExist";
            string messageId_GR_TargetLocationNotExist = "MessageId_GR_TargetLocationNotExist";
            string messageId_GR_ParentLocationNotExist = "MessageId_GR_ParentLocationNotExist";
            string messageId_GR_DstCanotBeParentOfSource = "MessageId_GR_DstCanotBeParentOfSource";
            string messageId_GR_DstSrcListTypeDifferent = "MessageId_GR_DstSrcListTypeDifferent";
            string messageId_GR_DstSrcSiteTypeDifferent = "MessageId_GR_DstSrcSiteTypeDifferent";
            string messageId_GR_DstSrcSiteCollectionTypeDifferent = "MessageId_GR_DstSrcSiteCollectionTypeDifferent";
            string messageId_GR_FeatureNotFound = "MessageId_GR_FeatureNotFound";
            string messageId_GR_CreateSiteCollectionFailed = "MessageId_GR_CreateSiteCollectionFailed";
            string messageId_GR_DeleteSiteCollectionFailed = "MessageId_GR_DeleteSiteCollectionFailed";
            string messageId_UnexpectedError = "MessageId_UnexpectedError";

            // The texts are composite format strings. Whoever fills them in must pass arguments in
            // the order of the {n} indexes, which is not always the order in which they appear in
            // the sentence.
            string message_NotSharePoint2007Farm = "This is not a SharePoint 2007 Farm";
            string message_PathNodeMatchFarmTopology = "The Path {0} (is GUID?: {1}) is NOT Match the Farm Topology";
            // {1} comes before {0} here, so the first argument is the target and the second is the
            // service. Arguments ("X", "Y") give "Get the Information of Service Y on Target X
            // Error".
            string message_GetServiceInformationError = "Get the Information of Service {1} on Target {0} Error";
            string message_BackupRestoreCatalogXmlFileFormatIncorrect = "The SharePoint Backup Restore Metadata {0} Format Incorrect on Item Named {1}";
            string message_WindowsPermissionSettingError = "Windows Permission Setting on Server {0} Folder {1} Error, Error Code: {2}";
            string message_WindowsShareSettingError = "Windows Share Setting on Server {0} Folder {1} or Shared Folder {2} Error, Error Code: {3}";
            // The server address is {0} and the database is {1}, even though the database is named
            // first in the sentence.
            string message_SQLDataClientError = "SQL Data Client Error For Database {1} on Server Address {0}";
            string message_InvalidParameter = "The Input the Parameter {1} for Function {0} is Invalid";
            // Three arguments are needed: {0} the namespace, {1} the class and {2} the API, in
            // that order, while the sentence reads them backwards.
            string message_MSSPSAPIError = "The Microsoft SharePoint API {2} of the Class {1} in the Namespace {0} Error";
            // The text is joined from two literals. {0} occurs three times, so a single first
            // argument fills every one of those slots, and {1} fills the remaining one.
            string message_DifferentialRestriction = "The Object {0} Could not do Differential Backup Due to the Object {1} has do a Full Backup or the Object {0} has not done a successful Full Backup. Please Do a Full Backup on the Object" +
                                                     " Whose Scope Larger than or Equal to thee Object {0} First";
            string message_BackupRestoreOperationCouldNotRunParallelly = "Backup Restore Operation Could Not Run Parallelly. Please Wait For the Running Job Finish or Delete it in SharePoint Administrator Web Site";
            // Four arguments are needed. If filled with string.Format using (3, 10, "Db1",
            // "timeout"), it reads "Component (3/10)Db1 Failed, Failure Message: timeout", with no
            // space before the component name.
            string message_BackupRestoreObjectFailure = "Component ({0}/{1}){2} Failed, Failure Message: {3}";
            string message_BackupComponentNotIntegrity = "Get the Backup Component {0} Information Failed. Please Check the Integrity in the SharePoint Central Administration";
            string message_FullBackupFarmIsNotTheSameAsDifferentialBackupFarm = "The Full Backup Farm Object {0} (Id: {1}) is not the same as the object in the current Differential Backup Farm. If you restore a component, please do a full backup before perform a differential backup on it";
            string message_BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect = "The SharePoint Agent Backup Restore Metadata Format Incorrect on Item Named {0}";
            string message_True = "True";
            string message_False = "False";
            string message_Bytes = "Bytes";
            string message_DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup = "The Backup Restore Catalog Xml File {0} is Deleted due to Full Farm Backup Proceeding";

            // Has one slot, {0}, which takes the error text of the first failed attempt.
            string message_MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime = "The Microsoft API SPBackupRestoreConsole.CreateBackupRestore() For the First Time Failed. The Error Message: {0}. We Will Try the Second Time";
            string message_FoundNewTypeNotConsidered = "Found New Type {0} Not Considered, the Full Path is {1}";
            string message_BackupRestoreBeginPhase = "Begin {0} Phase";
            // Takes four arguments. {0} is the phase name, and {1}, {2} and {3} are laid out like
            // the failure message above, as "(a/b)name".
            string message_BackupRestoreObjectPhase = "Enter {0} Phase on Component ({1}/{2}){3}";
            string message_BackupHistoryFileNotFoundException = "There isn't backup history file";
            string message_ConvertJobMethodToFullBackup = "Backup method is converted to full backup from differential backup";
            string message_NoEnoughFreeDiskSpaceInDestinationDisk = "There is not enough space on the destination disk for the dump operation";
            string message_DBUTCTimeInvalidError = "UTC time which get from content database is invalid";
            string message_DBBackupTimeInvalidError = "Backup starttime which get from database is invalid";
            string message_InvalidChangeEventTypeError = "Event type is invalid, Event type is {0}";
            string message_XmlHasExistedError = "Xml file {0} has existed";
            string message_XmlNoExistError = "Xml file {0} isn't exist";
            // Has two slots: {0} is the file and {1} is the reason.
            string message_XmlContentError = "The content of xml file {0} error, the reason : {1}";
            string message_CannotHandleChange = "Don't Handle event type {0} for object {1}";
            string message_InvalidCatalogObject = "The catalog object can not match with db, objectID : {0}";
            string message_GR_NoSourceNode = "Source node is empty";
            string message_GR_SourceNodesTypeInvalid = "Restore different node type to alternative location is not support";
            string message_GR_NoDestSiteForSourceSite = "Not found destination site information for restore source site";
            string message_GR_ConnectTmplSqlFailed = "Connect to temporary SQL Server: {0} failed";
            string message_GR_OriginalSiteNotExist = "Site collection: {0} doesn't exist";
            string message_GR_DstSiteAlreadyExist = "Destination site collection {0} already exits";
            string message_GR_TargetLocationNotExist = "Target location {0} doesn't exist";
            string message_GR_ParentLocationNotExist = "Parent location for {0} doesn't exist";
            string message_GR_DstCanotBeParentOfSource = "Destination item can't be parent of source item";
            string message_GR_DstSrcListTypeDifferent = "The list type for source item {0} is different from destination. Item can only be restored to the same type of list";
            string message_GR_DstSrcSiteTypeDifferent = "The site template for source item {0} is different from destination, restore maybe failed";
            string message_GR_DstSrcSiteCollectionTypeDifferent = "The site collection template for source item {0} is different from destination, restore maybe failed";
            string message_GR_FeatureNotFound = "Could not find feature {0}";
            string message_GR_CreateSiteCollectionFailed = "Create site collection failed. Arguments: {0} Standard Error: {1}";
            string message_GR_DeleteSiteCollectionFailed = "Delete site collection failed. Url: {0} Standard Error: {1}";
            // The escaped quotes place {0} between literal double quotes in the output, for
            // example Exception Type: "IOException".
            string message_UnexpectedError = "Unexpected Error. Exception Type: \"{0}\", Message: {1}";




            // The table is created here, before the Add calls that fill it. Hashtable.Synchronized
            // wraps it so that all writes through the wrapper are serialized.
            Repository = Hashtable.Synchronized(new Hashtable());
            

            // Hashtable.Add throws ArgumentException when a key is already present. Registering
            // the same catalog value twice would therefore make the static constructor fail and
            // leave the whole class unusable.
            Repository.Add(SPSO12LocalizedMessageCatalog.NotSharePoint2007Farm, new SPSO12LocalizedMessage(
                                                    messageId_NotSharePoint2007Farm, 
                                                    message_NotSharePoint2007Farm));

            Repository.Add(SPSO12LocalizedMessageCatalog.PathNodeMatchFarmTopology, new SPSO12LocalizedMessage(
                                                    messageId_PathNodeMatchFarmTopology,
                                                    message_PathNodeMatchFarmTopology));

            Repository.Add(SPSO12LocalizedMessageCatalog.GetServiceInformationError, new SPSO12LocalizedMessage(
                                                    messageId_GetServiceInformationError,
                                                    message_GetServiceInformationError));

            // The texts of this entry and the next have no blank line between them; each Add call
            // stands on its own.
            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreCatalogXmlFileFormatIncorrect, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreCatalogXmlFileFormatIncorrect,
                                                    message_BackupRestoreCatalogXmlFileFormatIncorrect));
            Repository.Add(SPSO12LocalizedMessageCatalog.WindowsPermissionSettingError, new SPSO12LocalizedMessage(
                                                    messageId_WindowsPermissionSettingError,
                                                    message_WindowsPermissionSettingError));

            Repository.Add(SPSO12LocalizedMessageCatalog.WindowsShareSettingError, new SPSO12LocalizedMessage(
                                                    messageId_WindowsShareSettingError,
                                                    message_WindowsShareSettingError));

            Repository.Add(SPSO12LocalizedMessageCatalog.SQLDataClientError, new SPSO12LocalizedMessage(
                                                    messageId_SQLDataClientError,
                                                    message_SQLDataClientError));

            Repository.Add(SPSO12LocalizedMessageCatalog.InvalidParameter, new SPSO12LocalizedMessage(
                                                    messageId_InvalidParameter,
                                                    message_InvalidParameter));

            Repository.Add(SPSO12LocalizedMessageCatalog.MSSPSAPIError, new SPSO12LocalizedMessage(
                                                    messageId_MSSPSAPIError,
                                                    message_MSSPSAPIError));
            
            Repository.Add(SPSO12LocalizedMessageCatalog.DifferentialRestriction, new SPSO12LocalizedMessage(
                                                    messageId_DifferentialRestriction,
                                                    message_DifferentialRestriction));
                                                    
            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreOperationCouldNotRunParallelly, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreOperationCouldNotRunParallelly,
                                                    message_BackupRestoreOperationCouldNotRunParallelly));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreObjectFailure, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreObjectFailure,
                                                    message_BackupRestoreObjectFailure));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupComponentNotIntegrity, new SPSO12LocalizedMessage(
                                                    messageId_BackupComponentNotIntegrity,
                                                    message_BackupComponentNotIntegrity));
            
            Repository.Add(SPSO12LocalizedMessageCatalog.FullBackupFarmIsNotTheSameAsDifferentialBackupFarm, new SPSO12LocalizedMessage(
                                                    messageId_FullBackupFarmIsNotTheSameAsDifferentialBackupFarm,
                                                    message_FullBackupFarmIsNotTheSameAsDifferentialBackupFarm));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect,
                                                    message_BackupRestoreCatalogXmlFileInJobPackageFormatIncorrect));

            // This entry and the next two hold single words with no placeholders, so they can be
            // used as they are without formatting.
            Repository.Add(SPSO12LocalizedMessageCatalog.ProperyTrue, new SPSO12LocalizedMessage(
                                                    messageId_True,
                                                    message_True));

            Repository.Add(SPSO12LocalizedMessageCatalog.ProperyFalse, new SPSO12LocalizedMessage(
                                                    messageId_False,
                                                    message_False));

            Repository.Add(SPSO12LocalizedMessageCatalog.ProperyBytes, new SPSO12LocalizedMessage(
                                                    messageId_Bytes,
                                                    message_Bytes));

            Repository.Add(SPSO12LocalizedMessageCatalog.DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup, new SPSO12LocalizedMessage(
                                                    messageId_DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup,
                                                    message_DeleteBackupRestoreCatalogXmlFileDueToFullFarmBackup));

            Repository.Add(SPSO12LocalizedMessageCatalog.MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime, new SPSO12LocalizedMessage(
                                                    messageId_MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime,
                                                    message_MSAPICreateBackupRestoreFirstTimeFailAndTrySecondTime));
                                                    
            Repository.Add(SPSO12LocalizedMessageCatalog.FoundNewTypeNotConsidered, new SPSO12LocalizedMessage(
                                                    messageId_FoundNewTypeNotConsidered,
                                                    message_FoundNewTypeNotConsidered));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreBeginPhase, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreBeginPhase,
                                                    message_BackupRestoreBeginPhase));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupRestoreObjectPhase, new SPSO12LocalizedMessage(
                                                    messageId_BackupRestoreObjectPhase,
                                                    message_BackupRestoreObjectPhase));

            Repository.Add(SPSO12LocalizedMessageCatalog.BackupHistoryFileNotFoundException, new SPSO12LocalizedMessage(
                                                    messageId_BackupHistoryFileNotFoundException,
                                                    message_BackupHistoryFileNotFoundException));

            Repository.Add(SPSO12LocalizedMessageCatalog.ConvertJobMethodToFullBackup, new SPSO12LocalizedMessage(
                                                    messageId_ConvertJobMethodToFullBackup,
                                                    message_ConvertJobMethodToFullBackup));

            Repository.Add(SPSO12LocalizedMessageCatalog.NoEnoughFreeDiskSpaceInDestinationDisk, new SPSO12LocalizedMessage(
                                                    messageId_NoEnoughFreeDiskSpaceInDestinationDisk,
                                                    message_NoEnoughFreeDiskSpaceInDestinationDisk));

            // The order of the Add calls does not matter for lookup, so this entry can sit apart
            // from the id declaration order without any effect.
            Repository.Add(SPSO12LocalizedMessageCatalog.UnexpectedError, new SPSO12LocalizedMessage(
                                                    messageId_UnexpectedError,
                                                    message_UnexpectedError));

            // Each catalog value here is paired with an id and text whose names end in Error,
            // while the catalog value itself does not. The pairing is fixed only by these Add
            // calls.
            Repository.Add(SPSO12LocalizedMessageCatalog.DBUTCTimeInvalid, new SPSO12LocalizedMessage(
                                                    messageId_DBUTCTimeInvalidError,
                                                    message_DBUTCTimeInvalidError));

            Repository.Add(SPSO12LocalizedMessageCatalog.DBBackupTimeInvalid, new SPSO12LocalizedMessage(
                                                    messageId_DBBackupTimeInvalidError,
                                                    message_DBBackupTimeInvalidError));

            Repository.Add(SPSO12LocalizedMessageCatalog.EventTypeInvalid, new SPSO12LocalizedMessage(
                                                    messageId_InvalidChangeEventTypeError,
                                                    message_InvalidChangeEventTypeError));

            Repository.Add(SPSO12LocalizedMessageCatalog.XmlHasExisted, new SPSO12LocalizedMessage(
                                                    messageId_XmlHasExistedError,
                                                    message_XmlHasExistedError));

            Repository.Add(SPSO12LocalizedMessageCatalog.XmlNoExist, new SPSO12LocalizedMessage(
                                                    messageId_XmlNoExistError,
                                                    message_XmlNoExistError));

            Repository.Add(SPSO12LocalizedMessageCatalog.XmlFileContentError, new SPSO12LocalizedMessage(
                                                    messageId_XmlContentError,
                                                    message_XmlContentError));

            Repository.Add(SPSO12LocalizedMessageCatalog.CannotHandleChangeEvent, new SPSO12LocalizedMessage(
                                                    messageId_CannotHandleChange,
                                                    message_CannotHandleChange));

            Repository.Add(SPSO12LocalizedMessageCatalog.InvalidCatalogObject, new SPSO12LocalizedMessage(
                                                    messageId_InvalidCatalogObject,
                                                    message_InvalidCatalogObject));
          
            // The GR_ entries follow below. Some of their texts have no placeholders and some have
            // one or two, so callers must pass the number of arguments each text expects.
            Repository.Add(SPSO12LocalizedMessageCatalog.GR_NoSourceNode, new SPSO12LocalizedMessage(
                                                    messageId_GR_NoSourceNode,
                                                    message_GR_NoSourceNode));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_SourceNodesTypeInvalid, new SPSO12LocalizedMessage(
                                                    messageId_GR_SourceNodesTypeInvalid,
                                                    message_GR_SourceNodesTypeInvalid));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_NoDestSiteForSourceSite, new SPSO12LocalizedMessage(
                                                    messageId_GR_NoDestSiteForSourceSite,
                                                    message_GR_NoDestSiteForSourceSite));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_ConnectTmplSqlFailed, new SPSO12LocalizedMessage(
                                                    messageId_GR_ConnectTmplSqlFailed,
                                                    message_GR_ConnectTmplSqlFailed));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_OriginalSiteNotExist, new SPSO12LocalizedMessage(
                                                    messageId_GR_OriginalSiteNotExist,
                                                    message_GR_OriginalSiteNotExist));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DstSiteAlreadyExist, new SPSO12LocalizedMessage(
                                                    messageId_GR_DstSiteAlreadyExist,
                                                    message_GR_DstSiteAlreadyExist));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_TargetLocationNotExist, new SPSO12LocalizedMessage(
                                                    messageId_GR_TargetLocationNotExist,
                                                    message_GR_TargetLocationNotExist));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_ParentLocationNotExist, new SPSO12LocalizedMessage(
                                                    messageId_GR_ParentLocationNotExist,
                                                    message_GR_ParentLocationNotExist));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DstCanotBeParentOfSource, new SPSO12LocalizedMessage(
                                                    messageId_GR_DstCanotBeParentOfSource,
                                                    message_GR_DstCanotBeParentOfSource));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DstSrcListTypeDifferent, new SPSO12LocalizedMessage(
                                                    messageId_GR_DstSrcListTypeDifferent,
                                                    message_GR_DstSrcListTypeDifferent));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DstSrcSiteTypeDifferent, new SPSO12LocalizedMessage(
                                                    messageId_GR_DstSrcSiteTypeDifferent,
                                                    message_GR_DstSrcSiteTypeDifferent));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DstSrcSiteCollectionTypeDifferent, new SPSO12LocalizedMessage(
                                                    messageId_GR_DstSrcSiteCollectionTypeDifferent,
                                                    message_GR_DstSrcSiteCollectionTypeDifferent));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_FeatureNotFound, new SPSO12LocalizedMessage(
                                                    messageId_GR_FeatureNotFound,
                                                    message_GR_FeatureNotFound));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_CreateSiteCollectionFailed, new SPSO12LocalizedMessage(
                                                    messageId_GR_CreateSiteCollectionFailed,
                                                    message_GR_CreateSiteCollectionFailed));

            Repository.Add(SPSO12LocalizedMessageCatalog.GR_DeleteSiteCollectionFailed, new SPSO12LocalizedMessage(
                                                    messageId_GR_DeleteSiteCollectionFailed,
                                                    message_GR_DeleteSiteCollectionFailed));

            // This entry and the next pass their id and text as literals instead of through locals
            // declared above. The resulting table entry has the same shape.
            Repository.Add(SPSO12LocalizedMessageCatalog.C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED, new SPSO12LocalizedMessage(
                                                    "MessageId_C15023000_DOC_LEVEL_SOURCE_DEST_TYPE_NOT_MATCHED",
                                                    "The destination type does not match the type of the restore source"));

            // Has one slot, {0}, which takes the site collection.
            Repository.Add(SPSO12LocalizedMessageCatalog.C15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB, new SPSO12LocalizedMessage(
                                                    "MessageId_C15023008_DOC_LEVEL_CANNOT_RESTOER_SITE_COLLECTION_TO_SAME_CONTENT_DB",
                                                    "Site collection {0} still exists in the content database it was backed up from, so it cannot be restored into that database"));

            // Reached only when every Add call above has succeeded.
            SPSO12Log.Verbose("Static LocalizedMessageRepository::" +
                              "LocalizedMessageRepository() Exited");
        }

        /// <summary>
        /// Returns the registered message for catalog. For a value that was never registered it
        /// logs at Debug level and returns a new SPSO12LocalizedMessage with empty id and text, so
        /// callers never receive null. Each miss creates a separate object.
        /// </summary>
        public static ISPSO12LocalizedMessage GetLocalizedMessage(
                SPSO12LocalizedMessageCatalog catalog)
        {
            SPSO12Log.Verbose("LocalizedMessageRepository::" +
                              "GetLocalizedMessage() Entered");

            // The Hashtable indexer yields null for a missing key, and "as" also yields null if
            // the stored value were of another type. Both cases fall into the fallback below.
            ISPSO12LocalizedMessage result = Repository[catalog] as
                                                    SPSO12LocalizedMessage;

            if (null == result)
            {
                SPSO12Log.Debug("LocalizedMessageRepository::" +
                                "GetLocalizedMessage() " +
                                "Unregisted SPSO12LocalizedMessageCatalog: " +
                                "{0}",
                                catalog);
                // The fallback is built fresh each time and is not stored, so the table still
                // holds only the values registered in the constructor.
                result = new SPSO12LocalizedMessage(string.Empty, string.Empty);
            }

            SPSO12Log.Verbose("LocalizedMessageRepository::" +
                              "GetLocalizedMessage() Exited");
            return result;
        }
    }
#endregion

#region COMMON

    /// <summary>
    /// Static helpers that read document metadata straight from content database tables through
    /// SQL, rather than through the SharePoint object model.
    /// </summary>
    public static class ContentDBUtil
    {
        /// <summary>
        /// Splits a UI version number into major and minor parts by 512: the major part is
        /// uiVersion / 512 and the minor part is the remainder. For example, 1025 gives "2.1", 512
        /// gives "1.0" and 3 gives "0.3".
        /// </summary>
        public static String ToUIVersionString(int uiVersion)
        {
            return ((uiVersion / 512).ToString() + "." + (uiVersion % 512).ToString());
        }

        /// <summary>
        /// Opens its own session for this one lookup; the using block disposes it when the method
        /// returns.
        /// </summary>
        public static ulong GetFileSize(SqlConnInfo sqlConnInfo, Guid siteId, Guid docId, int uiVersion)
        {
            using (SqlSession sqlSess = new SqlSession(sqlConnInfo))
            {
                return GetFileSize(sqlSess, siteId, docId, uiVersion);
            }
        }

        /// <summary>
        /// Reads every version of the document and returns the size of the one requested. It
        /// returns 0 when uiVersion is not among them, so a missing version and a stored size of 0
        /// or NULL look the same to the caller.
        /// </summary>
        public static ulong GetFileSize(SqlSession sqlSess, Guid siteId, Guid docId, int uiVersion)
        {
            IDictionary<int, ulong> versionsAndSize = GetFileVersionsAndSize(sqlSess, siteId, docId);
            if (versionsAndSize.ContainsKey(uiVersion))
            {
                return versionsAndSize[uiVersion];
            }
            return 0;
        }

        /// <summary>
        /// Same as the overload below, but it opens a session for this call and disposes it
        /// afterwards.
        /// </summary>
        public static IDictionary<int, ulong> GetFileVersionsAndSize(SqlConnInfo sqlConnInfo, Guid siteId, Guid docId)
        {
            using (SqlSession sqlSess = new SqlSession(sqlConnInfo))
            {
                return GetFileVersionsAndSize(sqlSess, siteId, docId);
            }
        }

        public static IDictionary<int, ulong> GetFileVersionsAndSize(SqlSession sqlSess,Guid siteId, Guid docId)
        {
            //Assume
            //1. Ids are unique global identifiers for any node including Version folder and and File version.
            //2. DeleteTransaction marking is the always the Delete method for all Execution Code

            //Based on the above assumption, the latest Doc version is in the Docs table not in the AllDockVersions table
            string selQryTmpl = "(select d.UIVersion, d.Size from Docs d where Id = @DocId)" +
                                " union " +
                                "(select v.UIVersion, v.Size from AllDocVersions v where Id=@DocId and DeleteTransactionId = 0x)";

            // A SortedDictionary makes the returned versions enumerate in ascending UI version
            // order. Its Add throws ArgumentException if two rows share a UIVersion with different
            // sizes, because UNION collapses only rows that are identical in both columns.
            SortedDictionary<int, ulong> uiVersionAndSize = new SortedDictionary<int,ulong>();

            // The command runs on the caller's session, so that session must be open and usable
            // for the whole read.
            SqlCommand cmd = sqlSess.CreateSqlCommand(selQryTmpl);
            // AddWithValue infers the SQL type from the Guid, so @DocId is compared as a
            // uniqueidentifier in both halves of the UNION.
            cmd.Parameters.AddWithValue("@DocId", docId);

            using (SqlDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // GetInt32 expects both columns to be SQL int. A NULL size is read as 0
                    // instead of raising an exception.
                    int uiVer = rdr.GetInt32(0);
                    int size = rdr.IsDBNull(1) ? 0 : rdr.GetInt32(1);

                    // The int size is widened to ulong for the map value.
                    uiVersionAndSize.Add(uiVer, (ulong)size);
                }
            }

            // The result is returned through the IDictionary interface, but it is still the sorted
            // map, so callers see ascending versions when they enumerate it.
            return uiVersionAndSize;
        }

    }

    /// <summary>
    /// Holds SQL Server connection settings in a SqlConnectionStringBuilder. Every constructor
    /// fills the builder, and the properties read their values back from it.
    /// </summary>
    public class SqlConnInfo
    {
        /// <summary>
        /// The value is in seconds, the unit that SqlConnectionStringBuilder uses for Connection
        /// Timeout.
        /// </summary>
        private const int DefaultConnectTimeout = 60;
        /// <summary>
        /// The single store for all settings. ConnectionString, DataSource and DBName are all read
        /// from it, and CloneForNewDB copies it.
        /// </summary>
        private SqlConnectionStringBuilder m_scsb;

        /// <summary>
        /// Create an SQL Connection Information from data source account info.
        /// <param name="dbSource">the target SQL database's instance name</param>
        /// <param name="dbName">the SQL database's name if you know it, or empty string.</param>
        /// <param name="user">the SQL Database Connection user account</param>
        /// <param name="password">the SQL Database Connection User Account Password</param>
        /// </summary>
        public SqlConnInfo(string dbSource, string dbName, string user, string password)
        {
            // dbSource is used as the Data Source exactly as given, for example "srv" or
            // "srv\inst", with the default timeout.
            Init(dbSource, dbName, user, password, DefaultConnectTimeout);
        }

        /// <summary>
        /// Same as the constructor above, but with an explicit timeout in seconds.
        /// </summary>
        public SqlConnInfo(string dbSource, string dbName, string user, string password, int timeOut)
        {
            Init(dbSource, dbName, user, password, timeOut);
        }
        
        /// <summary>
        /// With five strings the first two are host and instance, while the four-string constructor
        /// takes a full data source first. The meaning of each argument therefore depends on how
        /// many strings are passed.
        /// </summary>
        public SqlConnInfo(string dbHost, string dbInstance, string dbName, string user, string password)
            : this(dbHost, dbInstance, dbName, user, password, DefaultConnectTimeout)
        {
        }

        public SqlConnInfo(string dbHost, string dbInstance, string dbName, string user, string password, int timeOut)
        {
            // Joins host and instance into one data source value before the shared Init runs.
            string dbSource = CreateDBSource(dbHost, dbInstance);
            Init(dbSource, dbName, user, password, timeOut);
        }

        /// <summary>
        /// Copies every setting from an existing connection string, then forces the timeout to
        /// DefaultConnectTimeout, replacing any timeout the string carried. A malformed string
        /// makes the builder throw an ArgumentException.
        /// </summary>
        public SqlConnInfo(string connStr)
        {
            m_scsb = new SqlConnectionStringBuilder(connStr);
            m_scsb["Connection Timeout"] = DefaultConnectTimeout;
        }

        private void Init(string dbSource, string dbName, string user, string password, int timeOut)
        {

            // Starts from an empty builder, so only the keys set below appear in ConnectionString.
            m_scsb = new SqlConnectionStringBuilder();
            m_scsb["Data Source"] = dbSource;
            // When dbName is null or empty, Database is left unset and the login's default
            // database applies when the connection opens.
            if (!string.IsNullOrEmpty(dbName))
            {
                m_scsb["Database"] = dbName;
            }
            // Windows authentication is chosen when user is null or empty, or when password is
            // null. A user given with an empty, non-null password still uses SQL authentication.
            // For example, ("sa", "") gives SQL authentication, while ("", "x") gives SSPI.
            if (string.IsNullOrEmpty(user) || password == null)
            {
                // The builder accepts "SSPI" for this key and treats it as Integrated Security
                // being on.
                m_scsb["Integrated Security"] = "SSPI";
            }
            else
            {
                m_scsb["User ID"] = user;
                m_scsb["Password"] = password;
            }
            // Set last, so every Init path ends up with an explicit timeout in seconds.
            m_scsb["Connection Timeout"] = timeOut;
        }

        /// <summary>
        /// Built by the builder from the keys set so far; the value is formatted by the builder and
        /// is not stored separately.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return m_scsb.ConnectionString;
            }
        }

        /// <summary>
        /// Joins the host and instance with a backslash. For example, ("srv", "inst") gives
        /// "srv\inst", while ("srv", null) or ("srv", "") gives just "srv".
        /// </summary>
        private string CreateDBSource(string hostName, string instanceName)
        {
            string dbSource;
            if (string.IsNullOrEmpty(instanceName))
            {
                dbSource = hostName;
            }
            else
            {
                dbSource = string.Format("{0}\\{1}", hostName, instanceName);
            }
            return dbSource;
        }

        /// <summary>
        /// Does the reverse of CreateDBSource and returns the results through the ref arguments.
        /// Because it splits at the last backslash, "a\b\c" yields host "a\b" and instance "c".
        /// </summary>
        private void SplitDBSource(string dbSource, ref string dbHost, ref string dbInstance)
        {
            int i = dbSource.LastIndexOf('\\');
            if (-1 == i)
            {
                //This instance of SQL is the default instance. "MSSQLSERVER" as the service name
                dbHost = dbSource;
                dbInstance = null;
            }
            else
            {
                //This instance of SQL is the named instance
                dbHost = dbSource.Substring(0, i);
                dbInstance = dbSource.Substring(i + 1);
            }
        }

        /// <summary>
        /// Copies every setting, including credentials, then replaces only the database name. The
        /// copy passes through the connection-string constructor, so the clone's timeout is
        /// DefaultConnectTimeout whatever timeout this instance had.
        /// </summary>
        public SqlConnInfo CloneForNewDB(string dbName)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(m_scsb.ConnectionString);
            b.InitialCatalog = dbName;
            return new SqlConnInfo(b.ConnectionString);
        }

        /// <summary>
        /// Returns the Data Source as it was stored, which is either a host or the "host\instance"
        /// form built by CreateDBSource.
        /// </summary>
        public string DataSource
        {
            get
            {
                return m_scsb.DataSource;
            }
        }

        /// <summary>
        /// Returns the builder's InitialCatalog, which is the same key that Init sets as
        /// "Database". It has no value when Init skipped an empty dbName.
        /// </summary>
        public string DBName
        {
            get
            {
                return m_scsb.InitialCatalog;
            }
        }
    }
#endregion
}
