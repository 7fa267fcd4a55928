using System;

namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    /// <summary>
    /// A distribution list change the Exchange service refused, with its code.
    /// </summary>
    public class ExchangeDistributionListException : Exception
    {
        public ExchangeDistributionListException(ExceptionCodes.ExchangeDistributionListExceptionCodes code, string message) : base(message)
        {
            Code = code;
        }

        public ExceptionCodes.ExchangeDistributionListExceptionCodes Code { get; }
    }
}
