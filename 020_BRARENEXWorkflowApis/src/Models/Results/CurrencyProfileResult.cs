/*
 * Currency profile with a decimal factor and two strings, a format and a view.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrencyProfileResult
    {
        public decimal CurrencyFactor { get; set; }
        public string CurrencyFormat { get; set; }
        public string CurrencyView { get; set; }
    }
}
