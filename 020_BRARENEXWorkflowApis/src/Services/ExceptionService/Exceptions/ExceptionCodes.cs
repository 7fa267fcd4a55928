namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public static partial class ExceptionCodes
    {
        public static BRARENEX.Workflow.Apis.Models.Results.ExchangeDistributionListExceptionCodes ExchangeDistributionListExceptionCodes { get; set; }
    }
}
