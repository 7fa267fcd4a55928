namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IItemRecurringDurationsTransaction
    {
        object GetItemRecurringDurations(int sourceItemId, string sourceItemType, int? entityId, int userId);
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.UpdateVLanDto Get(int planId, bool arg1);
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.UpdateVLanDto Get(int sourceItemId);
        void DeleteById(int id);
    }
}
