/*
 * Marks catalog nodes as Directory, 6, or File, 7, in UInt32.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("26FFCA4E-096F-4455-845F-6D656AA4CBCB")]
    public enum SPSO12ObjectDirectoryOrFileType : UInt32
    {
        Directory = 6,
        File = 7,
    }
}
