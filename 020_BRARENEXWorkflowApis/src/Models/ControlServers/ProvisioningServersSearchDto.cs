namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ProvisioningServersSearchDto
    {
    }
}
