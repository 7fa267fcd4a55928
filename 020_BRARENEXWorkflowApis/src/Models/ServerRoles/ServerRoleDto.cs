namespace BRARENEX.Workflow.Apis.Models.ServerRoles
{
    public partial class ServerRoleDto
    {
    }
}
