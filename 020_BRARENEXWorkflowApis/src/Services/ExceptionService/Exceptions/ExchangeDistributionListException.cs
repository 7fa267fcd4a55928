namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public partial class ExchangeDistributionListException : System.Exception
    {
        public ExchangeDistributionListException(object maxReceiveSizeSholudBe0OrBetween2_1024, object maxReceiveSizeSholudBe0OrBetween2_10242) { }
        public string Message { get; set; }
    }
}
