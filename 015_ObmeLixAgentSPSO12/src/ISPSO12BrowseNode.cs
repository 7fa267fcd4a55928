/*
 * One browse tree entry: string ID and name, detail type, and whether backup can select it.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("22CEA762-B1E2-469c-81E8-251857FF9848")]
    public interface ISPSO12BrowseNode
    {
        String Id { get; }
        String Name { get; }
        SPSO12SPBackupRestoreObjectDetailType Type { get; }
        Boolean CanSelectForBackup { get; }
    }
}
