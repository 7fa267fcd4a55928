namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrencyDetailsResult
    {
    }
}
