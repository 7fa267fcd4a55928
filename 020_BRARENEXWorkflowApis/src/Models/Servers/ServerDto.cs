using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A server of the panel, with the counts of what runs on it when its details are asked for.
    /// </summary>
    public class ServerDto
    {
        public int Id { get; set; }
        public string SystemName { get; set; }
        public string InternalIp { get; set; }
        public string Status { get; set; }
        public string PackageName { get; set; }
        public int EndpointsCount { get; set; }
        public int SitesCount { get; set; }
        public int LoadBalancerServersCount { get; set; }
        public List<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> Sites { get; set; }
    }
}
