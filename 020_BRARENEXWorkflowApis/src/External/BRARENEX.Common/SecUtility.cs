namespace BRARENEX.Common
{
    public static partial class SecUtility
    {
        public static bool IsAdminOfOrganization(BRARENEX.Workflow.Apis.Transactions.Interfaces.IUserPermissionsTransaction iuserPermTransaction, int organizationId, int conditionalApiUserId) { throw new System.NotImplementedException(); }
    }
}
