/*
 * Restore kinds as UInt32: overwrite is 1, new restore is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("B8119D12-7952-4feb-9322-2A4850312476")]
    public enum SPSO12RestoreMethod : UInt32
    {
        OverwriteRestore =1,
        NewRestore=2,
    }
}
