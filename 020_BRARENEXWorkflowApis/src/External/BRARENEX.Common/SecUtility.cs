namespace BRARENEX.Common
{
    public static partial class SecUtility
    {
        public static bool IsAdminOfOrganization(BRARENEX.Workflow.Apis.Transactions.Interfaces.IUserPermissionsTransaction iuserPermTransaction, object organizationId, object conditionalApiUserId) { throw new System.NotImplementedException(); }
    }
}
