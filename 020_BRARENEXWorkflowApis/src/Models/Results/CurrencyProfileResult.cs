namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrencyProfileResult
    {
        public object CurrencyFactor { get; set; }
        public string CurrencyFormat { get; set; }
        public object CurrencyView { get; set; }
    }
}
