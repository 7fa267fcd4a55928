namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITaxRuleTransaction
    {
        object AddTaxRule(int? entityId, string taxRuleName, object tax1Values, object tax1Checked, object tax2Values, object tax2Checked, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId);
        void UpdateTaxRule(int taxRuleId, string taxRuleName, object tax1Checked, object tax2Checked, object tax1Values, object tax2Values, bool showTax1OnInvoice, int hashCode, bool enableForDefaultItems, int hashCode2, bool isDefault, int apiLoginId);
        object GetTaxRuleDetails(int taxRuleId, int? entityId, int userId);
        BRARENEX.Workflow.Apis.Models.Results.AllTaxRulesResult GetAllTaxRules(int arg0, int? selectedUserId, int userId);
        void DeleteTaxRule(int taxRuleId);
    }
}
