namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerData
    {
        public int Id { get; set; }
        public object ClusterOppositePeerId { get; set; }
        public object EmailAddress { get; set; }
        public bool IsClusterProvider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Region Region { get; set; }
        public bool IsProductionSystem { get; set; }
    }
}
