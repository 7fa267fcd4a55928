namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    public partial class UsersPermissions
    {
    }
}
