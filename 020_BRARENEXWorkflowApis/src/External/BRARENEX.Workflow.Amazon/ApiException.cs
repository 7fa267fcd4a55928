using System;

namespace BRARENEX.Workflow.Amazon
{
    /// <summary>
    /// A provisioning API call that failed, with the HTTP status it answered.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
