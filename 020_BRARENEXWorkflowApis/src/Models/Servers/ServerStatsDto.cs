namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// What runs on a server.
    /// </summary>
    public class ServerStatsDto
    {
        public int SitesCount { get; set; }
        public int LoadBalancerServersCount { get; set; }
    }
}
