/*
 * Holds fixed integer identifiers that other code reads by name rather than by number. They are
 * grouped into fields for a browse view and fields for two catalog data prompt forms. The class is
 * static and has no methods, so these values are its only content. The using alias below points
 * the SPSO12ModuleValue name at this same class, matching the alias declared in
 * SPSO12BackupRestoreMessage.
 */
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;

// Declare module name for using Log Code Number. Cannot remove it.
using SPSO12ModuleValue = ObmeLix.Agent.SPSO12.SPSO12ResourceID;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// The values run from 1 to 53 across all regions, and each number is used exactly once. They
    /// are not in declaration order, though: 17 to 25 sit in the second region, while 26 to 29
    /// follow 16 in the first. A new field therefore needs the next free number, 54, rather than
    /// the next number within its own region.
    /// </summary>
    static class SPSO12ResourceID
    {
        #region SPSO12ServiceBrowse Field
        /// <summary>
        /// Each field acts as a key, so two fields sharing a number could not be told apart by
        /// value; keep every number unique when adding or renumbering.
        /// </summary>
        internal readonly static int BrowseField_ObjectID = 1;
        internal readonly static int BrowseField_ObjectFullTypeName = 2;
        internal readonly static int BrowseField_ObjectName = 3;
        internal readonly static int BrowseField_ObjectDisplayName = 4;
        internal readonly static int BrowseField_SharePointBuildVersion = 5;
        internal readonly static int BrowseField_FarmServersList = 6;
        internal readonly static int BrowseField_SQLDatabaseServerAddress = 7;
        internal readonly static int BrowseField_SQLDatabaseName = 8;
        internal readonly static int BrowseField_SQLInstanceMachineName = 9;
        internal readonly static int BrowseField_SQLInstanceName = 10;
        internal readonly static int BrowseField_SQLInstanceServiceName = 11;
        internal readonly static int BrowseField_SQLInstanceServiceLauncherName = 12;
        internal readonly static int BrowseField_ObjectFullPathName = 13;
        internal readonly static int BrowseField_ObjectCanRenameOnRestore = 14;
        internal readonly static int BrowseField_ObjectDiskSizeRequired = 15;
        internal readonly static int BrowseField_ObjectCanSelectForBackup = 16;

        /// <summary>
        /// These continue at 26, after the prompt fields' 17 to 25 rather than after 16, so the
        /// browse region's numbers are not contiguous.
        /// </summary>
        internal readonly static int BrowseField_ObjectDescription = 26;
        internal readonly static int BrowseField_SQLDatabaseServiceInstanceName = 27;

        /// <summary>
        /// These take 28 and 29, the last numbers before the ungrouped pair further down.
        /// </summary>
        internal readonly static int BrowseField_BackupRestoreSharedFolderPermissionUserList = 28;
        internal readonly static int BrowseField_FarmAdministrator = 29;

        #endregion

        #region SPSO12ServiceCatalogDataPromptUI Field
        /// <summary>
        /// The nine prompt fields take 17 to 25 in declaration order, filling the gap between 16
        /// and 26 in the browse region.
        /// </summary>
        internal readonly static int CatalogDataPromptField_DatabaseServer = 17;
        internal readonly static int CatalogDataPromptField_WebApplicationServer = 18;
        internal readonly static int CatalogDataPromptField_OthersServer = 19;
        internal readonly static int CatalogDataPromptField_Location = 20;
        internal readonly static int CatalogDataPromptField_DatabaseName = 21;
        internal readonly static int CatalogDataPromptField_WebApplicationName = 22;
        internal readonly static int CatalogDataPromptField_OthersName = 23;
        internal readonly static int CatalogDataPromptField_UserName = 24;
        internal readonly static int CatalogDataPromptField_Password = 25;
        #endregion

        /// <summary>
        /// These two browse fields sit outside any region and take 30 and 31, the numbers right
        /// after 29.
        /// </summary>
        internal readonly static int BrowseField_ObjectCanSelectForBackupConfigurationOnly = 30;
        internal readonly static int BrowseField_ObjectCanSelectForBackupConfigurationOnlyDisp = 31;

        #region SPSO15ServiceCatalogDataPromptUI Field

        /// <summary>
        /// The 22 fields of this region take 32 to 53 in declaration order; 53 is the highest
        /// number in the class, so the next free identifier is 54.
        /// </summary>
        internal readonly static int O14CatalogDataPromptField_DatabaseServerName = 32;
        internal readonly static int O14CatalogDataPromptField_WebApplicationServerName = 33;
        internal readonly static int O14CatalogDataPromptField_OthersServerName = 34;
        internal readonly static int O14CatalogDataPromptField_Location = 35;
        internal readonly static int O14CatalogDataPromptField_DatabaseName = 36;
        internal readonly static int O14CatalogDataPromptField_WebApplicationName = 37;
        internal readonly static int O14CatalogDataPromptField_OthersName = 38;
        internal readonly static int O14CatalogDataPromptField_InternalLogLocation = 39;
        internal readonly static int O14CatalogDataPromptField_SqlPhysicalFile = 40;
        internal readonly static int O14CatalogDataPromptField_WHostHeader = 41;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderPort = 42;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderInternet = 43;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderInternetPort = 44;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderIntranet = 45;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderIntranetPort = 46;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderCustom = 47;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderCustomPort = 48;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderExtranet = 49;
        internal readonly static int O14CatalogDataPromptField_WHostHeaderExtranetPort = 50;
        internal readonly static int O14CatalogDataPromptField_SearchServiceApplicationName = 51; 
        internal readonly static int O14CatalogDataPromptField_IISServiceEndpointUriKey = 52;
        internal readonly static int O14CatalogDataPromptField_SqlFileStreamFile = 53;
        #endregion
    }
}
