/*
 * Backup-side catalog: GenerateCatalogInformation returns a call result, and the node list,
 * directory name, backup and parent IDs, related files and MaxSelfId are read-only properties.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("91756F88-E2F6-4c28-AB78-1735295394B8")]
    public interface ISPSO12BackupCatalogManager
    {
        ISPSO12CallResultInformation GenerateCatalogInformation();
        ISPSO12CatalogNodeList CatalogNodeList { get; }
        string DirectoryName { get; }
        string BackupId { get; }
        string BackupParentId { get; }
        ISPSO12CatalogRelatedFileList CatalogRelatedFileListAll { get; }
        int MaxSelfId { get; }
    }
}
