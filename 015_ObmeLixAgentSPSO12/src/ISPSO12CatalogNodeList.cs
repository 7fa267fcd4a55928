/*
 * Read-only list of catalog nodes, with Count and an Int32 indexer.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("190F5ED7-7A93-47f7-B103-A7A070326DBC")]
    public interface ISPSO12CatalogNodeList
    {
        Int32 Count { get; }
        ISPSO12CatalogNode this[Int32 index] { get; }
    }
}
