/*
 * One key and value pair of a browse node's properties; the value may nest.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("9593DBD1-64C2-4eaa-A4E2-CF459B7A9899")]
    public interface ISPSO12BrowseNodeProperty
    {
        String Key { get; }
        ISPSO12BrowseNodePropertyValue Value { get; }
    }
}
