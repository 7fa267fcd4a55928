namespace BRARENEX.Workflow.Apis.Models.ClusterConfigurations
{
    public partial class ClusterConfigurationSearchDto
    {
        /// <summary>The kind of cluster (e.g. WinClusterDns), or all.</summary>
        public string Type { get; set; }
        public int? ServerId { get; set; }
    }
}
