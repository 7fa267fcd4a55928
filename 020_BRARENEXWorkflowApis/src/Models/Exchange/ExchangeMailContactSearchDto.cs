namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailContactSearchDto
    {
        public object OrganizationId { get; set; }
        public object AccessiblePlaces { get; set; }
    }
}
