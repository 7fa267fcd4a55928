/*
 * Checks organization admin rights by asking the user permissions transaction, passing null as its
 * middle argument.
 */
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Common
{
    public static class SecUtility
    {
        /// <summary>Whether the user administers the organization.</summary>
        public static bool IsAdminOfOrganization(IUserPermissionsTransaction userPermissions, int organizationId, int conditionalApiUserId) =>
            userPermissions.CurrentUserIsAdmin(conditionalApiUserId, null, organizationId);
    }
}
