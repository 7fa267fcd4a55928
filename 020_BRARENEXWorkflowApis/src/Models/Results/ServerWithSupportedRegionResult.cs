/*
 * Describes a server by its id, email address and production flag, with its roles as a list of
 * ServerRoleDto.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerWithSupportedRegionResult
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ServerRoles.ServerRoleDto> Roles { get; set; }
        public int Id { get; set; }
        public string EmailAddress { get; set; }
        public bool IsProductionSystem { get; set; }
    }
}
