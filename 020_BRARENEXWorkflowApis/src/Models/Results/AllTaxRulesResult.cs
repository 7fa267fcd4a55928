/*
 * Holds tax rules and a status, both typed as object, so callers must cast them to use them.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AllTaxRulesResult
    {
        public object TaxRuleDtos { get; set; }
        public object StatusDto { get; set; }
    }
}
