/*
 * Cluster configuration reference that carries only its id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ClusterConfiguration
    {
        public int Id { get; set; }
    }
}
