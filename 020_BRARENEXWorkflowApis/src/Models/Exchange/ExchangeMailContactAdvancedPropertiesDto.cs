namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailContactAdvancedPropertiesDto
    {
    }
}
