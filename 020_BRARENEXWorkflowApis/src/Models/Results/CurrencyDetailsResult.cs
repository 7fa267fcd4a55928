namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrencyDetailsResult
    {
        public object InjectFrom { get; set; }
    }
}
