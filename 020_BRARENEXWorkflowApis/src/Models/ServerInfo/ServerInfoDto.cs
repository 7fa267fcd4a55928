namespace BRARENEX.Workflow.Apis.Models.ServerInfo
{
    public partial class ServerInfoDto
    {
    }
}
