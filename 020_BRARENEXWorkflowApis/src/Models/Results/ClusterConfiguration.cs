namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ClusterConfiguration
    {
        public object Id { get; set; }
    }
}
