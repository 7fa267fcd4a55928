namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ClusterConfiByIdResult
    {
        public object ActiveCluster { get; set; }
    }
}
