namespace BRARENEX.Common.Helpers.Log
{
    public partial class VerifyAuthSettingsDto
    {
        public void Validate(BRARENEX.Workflow.Apis.Transactions.Interfaces.IHcConfigurationsTransaction hcConfigurationsTransaction) { throw new System.NotImplementedException(); }
    }
}
