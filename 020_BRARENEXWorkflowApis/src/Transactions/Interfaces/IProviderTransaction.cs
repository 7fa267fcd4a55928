/*
 * Declares the provider lookups: one ProviderDto by id, or a list of them for an int provider
 * type.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IProviderTransaction
    {
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ProviderDto GetProviderById(int providerId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ProviderDto> GetProvidersByProviderType(int providerType);
    }
}
