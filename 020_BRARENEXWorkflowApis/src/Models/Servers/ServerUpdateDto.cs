namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class ServerUpdateDto
    {
    }
}
