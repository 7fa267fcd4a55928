using System;
using BRARENEX.Common.Provisioning.Dtos.Commands;

namespace BRARENEX.Workflow.Apis.Helpers.Exceptions
{
    /// <summary>
    /// A refusal whose message may be shown to the caller as it is.
    /// </summary>
    public class UserFriendlyException : Exception
    {
        public UserFriendlyException(ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public UserFriendlyException(ErrorCode errorCode) : this(errorCode, errorCode.ToString())
        {
        }

        public ErrorCode ErrorCode { get; }
    }
}
