/*
 * Handles account permissions on shared folders for backup and restore. The two list methods
 * return account names through a ref string list, the backup variant also taking a farm object
 * identifier. SetFolderPermission and SetFolderSharedWithPermission apply such a list to a folder
 * path, the latter also taking a share name and description.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("414FC698-EA69-4046-B03E-CA0C6C810855")]
    public interface ISPSO12FolderManager
    {
        ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForBackup(
           ISPSO12FarmObjectIdentifier farmObjectIdentifier,
           String sharedFolderResidenceMachineName,
           ref ISPSO12StringArrayList accountList);
        ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForRestore(
           String sharedFolderResidenceMachineName,
           ref ISPSO12StringArrayList accountList);
        ISPSO12CallResultInformation SetFolderPermission(String folderPath, ISPSO12StringArrayList accountList);
        ISPSO12CallResultInformation SetFolderSharedWithPermission(String folderPath, String sharedName, String sharedDescription,ISPSO12StringArrayList accountList, Boolean removeExisting, Boolean errorIfNotFound);
        ISPSO12CallResultInformation RemoveFolderShared(String sharedName, Boolean errorIfNotFound);
    }
}
