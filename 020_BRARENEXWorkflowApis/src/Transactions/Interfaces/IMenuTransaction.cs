namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMenuTransaction
    {
        object GetAllMenuItems(int perPage, object pageNo, string displayName, object uri);
        object GetAllCustomMenus(int ownerId, int perPage, object pageNo, string displayName, object uri);
        BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto AddCustomMenu(BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, int ownerId, int apiUserId);
        void UpdateCustomMenu(int menuItemId, BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, int ownerId, int apiUserId);
        object GetCustomMenuDetails(int menuItemId, int ownerId, int apiUserId);
        void DeleteCustomMenu(int menuItemId, int ownerId, int apiUserId);
    }
}
