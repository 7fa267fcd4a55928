namespace BRARENEX.Workflow.Apis.Models.WebServer
{
    public partial class ServerWebsiteDto
    {
    }
}
