namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public class ServerDto
    {
    }
}
