/*
 * Declares adding, updating, reading, listing and deleting tax rules.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITaxRuleTransaction
    {
        /// <summary>
        /// Add and update take the same flat values in a different order: add puts each tax amount
        /// before its checkbox, while update puts both checkboxes before both amounts, so the
        /// arguments must follow each signature.
        /// </summary>
        object AddTaxRule(int? entityId, string taxRuleName, decimal tax1Values, bool tax1Checked, decimal tax2Values, bool tax2Checked, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId);
        void UpdateTaxRule(int taxRuleId, string taxRuleName, bool tax1Checked, bool tax2Checked, decimal tax1Values, decimal tax2Values, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId);
        object GetTaxRuleDetails(int taxRuleId, int? entityId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.AllTaxRulesResult GetAllTaxRules(int arg0, int? selectedUserId, int userId);
        void DeleteTaxRule(int taxRuleId);
    }
}
