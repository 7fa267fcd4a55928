using System;

namespace BRARENEX.Workflow.Apis.Models.Organization
{
    /// <summary>
    /// The caller may not do this (answered 401, see ApiExceptionFilterAttribute).
    /// </summary>
    public class UnauthorizedException : Exception
    {
        public UnauthorizedException() : base("You are not authorized to do this.")
        {
        }
    }
}
