using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    /// <summary>
    /// A service call's outcome: whether it worked, its result (and the count of all results of a
    /// list), or the exception it failed with.
    /// </summary>
    public class ServiceResult<T>
    {
        public bool Success { get; set; }
        public T Result { get; set; }
        public int TotalCount { get; set; }
        public Exception HcException { get; set; }
    }
}
