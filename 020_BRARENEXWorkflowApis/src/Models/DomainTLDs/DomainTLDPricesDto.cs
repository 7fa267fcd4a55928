namespace BRARENEX.Workflow.Apis.Models.DomainTLDs
{
    public partial class DomainTLDPricesDto
    {
    }
}
