namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrenciesResult
    {
        public string Item1 { get; set; }
        public string Item2 { get; set; }
    }
}
