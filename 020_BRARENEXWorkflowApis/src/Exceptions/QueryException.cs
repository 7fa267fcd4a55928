using System;

namespace BRARENEX.Workflow.Apis.Exceptions
{
    /// <summary>
    /// A query the data layer refused; a Code above 0 is the caller's fault.
    /// </summary>
    public class QueryException : Exception
    {
        public QueryException(string message, int code = 0) : base(message)
        {
            Code = code;
        }

        public int Code { get; }
    }
}
