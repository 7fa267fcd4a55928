/*
 * Read-only list of browse nodes with Count and an Int32 indexer.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("180A61A7-5619-4729-8E44-C21AD9F9F472")]
    public interface ISPSO12BrowseNodeList
    {
        Int32 Count { get; }
        ISPSO12BrowseNode this[Int32 index] { get; }
    }
}
