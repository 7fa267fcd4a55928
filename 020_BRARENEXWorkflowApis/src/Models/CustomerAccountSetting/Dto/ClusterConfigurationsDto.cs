namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ClusterConfigurationsDto
    {
        public int Id { get; set; }
        /// <summary>The kind of cluster (e.g. WinClusterDns).</summary>
        public string Type { get; set; }
        public int ProviderId { get; set; }
        public int ServerId { get; set; }
        public int PrimaryId { get; set; }
        public int? SecondaryId { get; set; }
        public string Name { get; set; }
        /// <summary>The node (server id) now serving the cluster; null when none is active.</summary>
        public int? ActiveCluster { get; set; }
    }
}
