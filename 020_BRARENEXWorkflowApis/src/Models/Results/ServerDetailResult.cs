/*
 * Gives a server's roles as a list of ServerRoleDto, plus an integer server capacity.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerDetailResult
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto> Roles { get; set; }
        public int ServerCapacity { get; set; }
    }
}
