namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrencyDetailsResult : BRARENEX.Common.Provisioning.Dtos.CurrencyDto
    {
    }
}
