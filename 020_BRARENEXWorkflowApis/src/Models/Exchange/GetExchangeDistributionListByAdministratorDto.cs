namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class GetExchangeDistributionListByAdministratorDto
    {
        public object AdministratorAdId { get; set; }
        public object OwnerId { get; set; }
    }
}
