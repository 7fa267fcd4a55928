/*
 * Read-only string list with Count and an Int32 indexer, used for account lists.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("3526D633-3AC3-470b-9463-DBE871358A10")]
    public interface ISPSO12StringArrayList
    {
        Int32 Count { get; }
        String this[Int32 index] { get; }
    }
}
