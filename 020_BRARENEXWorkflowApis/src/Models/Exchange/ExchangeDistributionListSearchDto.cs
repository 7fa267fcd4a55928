namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeDistributionListSearchDto
    {
        public object OwnerId { get; set; }
    }
}
