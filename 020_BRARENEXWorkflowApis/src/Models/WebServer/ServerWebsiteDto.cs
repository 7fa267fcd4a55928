/*
 * Carries only a server id, the one input this request takes.
 */
namespace BRARENEX.Workflow.Apis.Models.WebServer
{
    public partial class ServerWebsiteDto
    {
        public int ServerId { get; set; }
    }
}
