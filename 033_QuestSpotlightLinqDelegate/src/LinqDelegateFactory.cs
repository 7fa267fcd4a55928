/*
 * COM-creatable entry point whose one method returns a new LinqDelegateDatasetProcessor, so each
 * caller gets its own assembly cache and must call Dispose on it.
 */
using System;
 

namespace Quest.Spotlight.LinqDelegate
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("6B0108EB-E1A2-40eb-A9CA-EC7FE9AE1E2A")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ILinqDelegateFactory))]
    public class LinqDelegateFactory : ILinqDelegateFactory
    {
        public ILinqDelegateDatasetProcessor CreateLinqDelegateProcessor() 
        {
            return new LinqDelegateDatasetProcessor();
        }

    }
}
