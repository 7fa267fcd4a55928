/*
 * Read-only list of node properties, Count plus Int32 indexer; values can nest another list.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("8F165F16-1DDD-45fb-A4FE-25F7F650A44F")]
    public interface ISPSO12BrowseNodePropertyList
    {
        Int32 Count { get; }
        ISPSO12BrowseNodeProperty this[Int32 index] {get;}
    }
}
