/*
 * One node of a catalog tree. Nodes point to their parent by integer SelfId and ParentId, not by
 * object reference. Each carries an object ID, a detail type and a directory-or-file type, restore
 * and selection flags, a UInt64 size, and its own catalog data.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("9014EF09-2ECD-4ae2-BE3C-F49934B59C31")]
    public interface ISPSO12CatalogNode
    {
        String Name { get; }
        String FullPath { get; }
        Int32 ParentId { get; }
        Int32 SelfId { get; }
        String ObjectId { get; }
        SPSO12SPBackupRestoreObjectDetailType ObjectDetailType{ get; }
        SPSO12ObjectDirectoryOrFileType ObjectDirectoryOrFileType { get; }
        Boolean CanRestore { get; }
        Boolean CanSelectForRestore { get; }
        Boolean IsBackupTopNode { get; }
        Boolean IfChildNodeBackup { get; }
        ISPSO12CatalogData CatalogData { get; }
        UInt64 Size { get; }
        Boolean CanRestoreAsConfiguration { get; }
        Boolean IfShowBackGroup { get; }
    }
}
