/*
 * Settings a backup is created with; all are read-only except BackupMethod and
 * PurgeDataAfterBackup, whose setters let them change after creation.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("EA18018B-F35D-4c1e-998E-8B62A5326A93")]
    public interface ISPSO12BackupOption
    {
        ISPSO12FarmObjectIdentifier FarmObjectIdentifier { get; }
        String SharedFolderPath { get; }
        SPSO12BackupMethod BackupMethod { get;set; }
        Int32 BackupThreads { get; }
        Boolean IsVerbose { get; }
        Int32 UpdateProgress { get; }
        Boolean PurgeDataAfterBackup { get;set; }
        Boolean ConfigurationOnly { get; }
    }
}
