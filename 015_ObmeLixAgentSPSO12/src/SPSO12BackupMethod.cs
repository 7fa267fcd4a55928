/*
 * Backup kinds as UInt32: full is 1, differential is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("204F7962-E178-4971-B547-08082B922AC0")]
    public enum SPSO12BackupMethod : UInt32
    {
        FullBackup = 1,
        DifferentialBackup = 2,
    }
}
