namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IUserRoleTransaction
    {
        /// <summary>The panel's user roles; with a flag, only the roles the caller may give (those under its own).</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.User.UserRoleDto> GetAllUserRoles(string flag, int apiUserId);
    }
}
