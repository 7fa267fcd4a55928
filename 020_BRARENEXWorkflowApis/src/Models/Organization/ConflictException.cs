using System;

namespace BRARENEX.Workflow.Apis.Models.Organization
{
    /// <summary>
    /// A refusal the API answers with its status (see ApiExceptionFilterAttribute).
    /// </summary>
    public class ConflictException : Exception
    {
        public ConflictException(string message) : base(message)
        {
        }
    }
}
