namespace BRARENEX.Workflow.Apis.Models.ClusterConfigurations
{
    public partial class ClusterConfigurationSearchDto
    {
    }
}
