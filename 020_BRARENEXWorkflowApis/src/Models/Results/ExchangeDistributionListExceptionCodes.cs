namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeDistributionListExceptionCodes
    {
        public object MaxReceiveSizeSholudBe0OrBetween2_1024 { get; set; }
    }
}
