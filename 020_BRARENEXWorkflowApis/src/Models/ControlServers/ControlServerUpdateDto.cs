/*
 * Control server changes, where a nullable IsActive lets a request leave it unset.
 */
namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServerUpdateDto
    {
        public bool? IsActive { get; set; }
        public string UserName { get; set; }
        public string ApiKey { get; set; }
    }
}
