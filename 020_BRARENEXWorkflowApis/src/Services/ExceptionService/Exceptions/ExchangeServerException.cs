using System;

namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    /// <summary>
    /// A command the Exchange server failed.
    /// </summary>
    public class ExchangeServerException : Exception
    {
        public ExchangeServerException(string message) : base(message)
        {
        }
    }
}
