using System;
using System.Runtime.InteropServices;
 

namespace Quest.Spotlight.LinqDelegate
{
   
    /// Summary
    /// Interopable .NET component invoked from COM client programs to access CodeDom compiler.
    /// Register .NET interop assembly using regasm with the /tlb and /codebase options.
    [Guid("4DC3F038-2164-4ddb-8F52-242D04265D2F"),
    ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinqDelegateFactory
    {
        /// <summary>
        /// COM entry point; each call returns a processor with its own assembly cache.
        /// </summary>
        ILinqDelegateDatasetProcessor CreateLinqDelegateProcessor();
    }
}
