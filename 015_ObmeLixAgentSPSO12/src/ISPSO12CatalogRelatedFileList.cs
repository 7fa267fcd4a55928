/*
 * Related files under one directory name, indexed by int, with a long TotalFileSize.
 */
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("0C4CEBE3-349E-434c-BB89-C6CEADACE17D")]
    public interface ISPSO12CatalogRelatedFileList
    {
        string DirectoryName { get;}
        int Count{ get; }
        ISPSO12CatalogRelatedFile this[int index] { get; }
        long TotalFileSize { get; }
    }
}
