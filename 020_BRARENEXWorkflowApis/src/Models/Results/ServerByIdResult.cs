/*
 * Server lookup result with its id, email address, cluster-provider flag and Role. RoleId is typed
 * as VirtualizationServerRole, not as an integer.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerByIdResult
    {
        public bool IsClusterProvider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Role Role { get; set; }
        public int Id { get; set; }
        public string EmailAddress { get; set; }
        public BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerRole RoleId { get; set; }
    }
}
