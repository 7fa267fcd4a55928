/*
 * Declares paged reads of menu items and of an owner's custom menus, each filtered by display name
 * and URI. It also declares adding, updating, reading the details of and deleting a custom menu.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMenuTransaction
    {
        object GetAllMenuItems(int perPage, int pageNo, string displayName, string uri);
        /// <summary>
        /// Same paging and filters as GetAllMenuItems, scoped to an ownerId.
        /// </summary>
        object GetAllCustomMenus(int ownerId, int perPage, int pageNo, string displayName, string uri);
        BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto AddCustomMenu(BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, int ownerId, int apiUserId);
        /// <summary>
        /// Update, detail and delete each take the menu item id together with the owner and API
        /// user ids.
        /// </summary>
        void UpdateCustomMenu(int menuItemId, BRARENEX.Workflow.Apis.Models.CustomMenu.CustomMenuDto input, int ownerId, int apiUserId);
        object GetCustomMenuDetails(int menuItemId, int ownerId, int apiUserId);
        void DeleteCustomMenu(int menuItemId, int ownerId, int apiUserId);
    }
}
