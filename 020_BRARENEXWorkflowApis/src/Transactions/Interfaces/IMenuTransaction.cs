namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMenuTransaction
    {
        object GetAllMenuItems(object perPage, object pageNo, object displayName, object uri);
        object GetAllCustomMenus(object ownerId, object perPage, object pageNo, object displayName, object uri);
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.UpdateVLanDto AddCustomMenu(BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, object ownerId, object apiUserId);
        void UpdateCustomMenu(int menuItemId, BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, object ownerId, object apiUserId);
        object GetCustomMenuDetails(int menuItemId, object ownerId, object apiUserId);
        void DeleteCustomMenu(int menuItemId, object ownerId, object apiUserId);
    }
}
