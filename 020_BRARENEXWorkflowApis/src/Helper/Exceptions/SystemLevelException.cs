/*
 * An exception that carries an ErrorCode string alongside the message, which is passed to the base
 * Exception.
 */
using System;

namespace BRARENEX.Workflow.Apis.Helper.Exceptions
{
    public class SystemLevelException : Exception
    {

        public string ErrorCode { get; set; }
        public SystemLevelException(string msg, string errorCode) : base(msg) { ErrorCode = errorCode; }
    }
}
