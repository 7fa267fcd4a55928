namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ITaxRuleTransaction
    {
        object AddTaxRule(object entityId, object taxRuleName, object tax1Values, object tax1Checked, object tax2Values, object tax2Checked, object showTax1OnInvoice, object hashCode, object enableForDefaultItems, object hashCode2, object isDefault, object apiLoginId);
        void UpdateTaxRule(int taxRuleId, object taxRuleName, object tax1Checked, object tax2Checked, object tax1Values, object tax2Values, object showTax1OnInvoice, object hashCode, object enableForDefaultItems, object hashCode2, object isDefault, object apiLoginId);
        object GetTaxRuleDetails(int taxRuleId, object entityId, object userId);
        BRARENEX.Workflow.Apis.Models.Results.AllTaxRulesResult GetAllTaxRules(object arg0, int? selectedUserId, object userId);
        void DeleteTaxRule(int taxRuleId);
    }
}
