namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IProviderTransaction
    {
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ProviderDto GetProviderById(int providerId);
        BRARENEX.Workflow.Apis.Models.Results.ProvidersByProviderTypeResult GetProvidersByProviderType(int arg0);
    }
}
