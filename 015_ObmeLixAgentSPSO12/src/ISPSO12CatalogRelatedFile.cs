/*
 * One file or directory tied to a catalog entry, with name, long size and common or config-only
 * flags; only ChunkNumber and ChunkOffset are writable.
 */
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("E89F0400-BD6A-4713-9596-949C29451354")]
    public interface ISPSO12CatalogRelatedFile
    {
        bool IsCommonFile { get; }
        bool IsDirectory { get; }
        string FileName { get; }
        long FileSize { get; }
        long ChunkNumber { get; set; }
        long ChunkOffset { get; set; }
        bool IsConfigOnlyCommonFile { get; }
        bool IsConfigOnlyRestoreChildNeedFile { get; }
    }
}
