using System;

namespace BRARENEX.Workflow.Apis.Models.Organization
{
    /// <summary>
    /// A refusal the API answers with its status (see ApiExceptionFilterAttribute).
    /// </summary>
    public class BadRequestException : Exception
    {
        public BadRequestException(string message) : base(message)
        {
        }
    }
}
