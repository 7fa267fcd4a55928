/*
 * Restore-side catalog: GenerateCatalogInformation returns a call result, and lookups by restore
 * object ID return a farm object identifier by full name or full ID path, the catalog node list,
 * and related files.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("01EF91E7-E491-464a-8F72-0F46F35001AE")]
    public interface ISPSO12RestoreCatalogManager
    {
        ISPSO12CallResultInformation GenerateCatalogInformation();
        ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathName(String restoreObjectId);
        ISPSO12FarmObjectIdentifier RetrieveRestoreObjectFarmObjectIdentifierFullPathId(String restoreObjectId);
        ISPSO12CatalogNodeList RetrieveRestoreObjectCatalogNodeList(String restoreObjectId);
        ISPSO12CatalogRelatedFileList RetrieveRestoreObjectCatalogRelatedFileList(String restoreObjectId);
        ISPSO12CatalogRelatedFileList CatalogRelatedFileListNeedAll { get; }
        String DirectoryName { get; }
    }
}
