/*
 * The new user name and API key for a control server.
 */
namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServerCredentialsUpdateDto
    {
        public string UserName { get; set; }
        public string ApiKey { get; set; }
    }
}
