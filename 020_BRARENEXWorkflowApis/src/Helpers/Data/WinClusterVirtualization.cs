namespace BRARENEX.Workflow.Apis.Helpers.Data
{
    public partial class WinClusterVirtualization : ClusterBase
    {
    }
}
