/*
 * Fixed integer resource ids in two groups named by prefix: fields shown when browsing objects and
 * fields used to prompt for catalog data. Both groups share one range of numbers without overlap.
 * Because the values are static readonly rather than const, callers read them at run time instead
 * of copying the numbers in.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12ResourceID
    {
        /// <summary>
        /// Browse field ids run from 1 to 16 and continue from 26 to 29 further down.
        /// </summary>
        internal static readonly Int32 BrowseField_ObjectID = 1;
        internal static readonly Int32 BrowseField_ObjectFullTypeName = 2;
        internal static readonly Int32 BrowseField_ObjectName = 3;
        internal static readonly Int32 BrowseField_ObjectDisplayName = 4;
        internal static readonly Int32 BrowseField_SharePointBuildVersion = 5;
        internal static readonly Int32 BrowseField_FarmServersList = 6;
        internal static readonly Int32 BrowseField_SQLDatabaseServerAddress = 7;
        internal static readonly Int32 BrowseField_SQLDatabaseName = 8;
        internal static readonly Int32 BrowseField_SQLInstanceMachineName = 9;
        internal static readonly Int32 BrowseField_SQLInstanceName = 10;
        internal static readonly Int32 BrowseField_SQLInstanceServiceName = 11;
        internal static readonly Int32 BrowseField_SQLInstanceServiceLauncherName = 12;
        internal static readonly Int32 BrowseField_ObjectFullPathName = 13;
        internal static readonly Int32 BrowseField_ObjectCanRenameOnRestore = 14;
        internal static readonly Int32 BrowseField_ObjectDiskSizeRequired = 15;
        internal static readonly Int32 BrowseField_ObjectCanSelectForBackup = 16;
        /// <summary>
        /// The description id is 26, after the catalog prompt ids 17 to 25.
        /// </summary>
        internal static readonly Int32 BrowseField_ObjectDescription = 26;

        /// <summary>
        /// These three browse field ids, 27 to 29, follow on from the description id.
        /// </summary>
        internal static readonly Int32 BrowseField_SQLDatabaseServiceInstanceName = 27;
        internal static readonly Int32 BrowseField_BackupRestoreSharedFolderPermissionUserList = 28;
        internal static readonly Int32 BrowseField_FarmAdministrator = 29;

        /// <summary>
        /// Catalog prompt ids run from 17 to 25: server fields 17 to 19, location 20, name fields
        /// 21 to 23 and credential fields 24 and 25.
        /// </summary>
        internal static readonly Int32 CatalogDataPromptField_DatabaseServer = 17;
        internal static readonly Int32 CatalogDataPromptField_WebApplicationServer = 18;
        internal static readonly Int32 CatalogDataPromptField_OthersServer = 19;

        internal static readonly Int32 CatalogDataPromptField_Location = 20;

        internal static readonly Int32 CatalogDataPromptField_DatabaseName = 21;
        internal static readonly Int32 CatalogDataPromptField_WebApplicationName = 22;
        internal static readonly Int32 CatalogDataPromptField_OthersName = 23;

        /// <summary>
        /// The last two catalog prompt ids, 24 and 25, which close the gap before the description
        /// id.
        /// </summary>
        internal static readonly Int32 CatalogDataPromptField_UserName = 24;
        internal static readonly Int32 CatalogDataPromptField_Password = 25;
    }
}
