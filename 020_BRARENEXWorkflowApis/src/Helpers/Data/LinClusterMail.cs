namespace BRARENEX.Workflow.Apis.Helpers.Data
{
    public partial class LinClusterMail : ClusterBase
    {
    }
}
