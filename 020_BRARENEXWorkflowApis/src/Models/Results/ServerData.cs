/*
 * Describes a server by its id, email address and Region, its cluster-provider and production
 * flags, and the id of its cluster opposite peer.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerData
    {
        public int Id { get; set; }
        public int ClusterOppositePeerId { get; set; }
        public string EmailAddress { get; set; }
        public bool IsClusterProvider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Region Region { get; set; }
        public bool IsProductionSystem { get; set; }
    }
}
