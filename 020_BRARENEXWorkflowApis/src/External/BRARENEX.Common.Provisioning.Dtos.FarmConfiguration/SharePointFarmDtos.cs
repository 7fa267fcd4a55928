using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Provisioning.Endpoints;

namespace BRARENEX.Common.Provisioning.Dtos.FarmConfiguration
{
    /// <summary>The sites an organization's SharePoint farm has, as its endpoint answers.</summary>
    public class SharePointFarmSitesDto
    {
        public EndpointStatusDto Status { get; set; }
        public List<SharePointSiteDto> SharePointSites { get; set; } = new List<SharePointSiteDto>();
    }

    /// <summary>The users of a site of an organization's SharePoint farm, as its endpoint answers.</summary>
    public class SharePointFarmUsersDto
    {
        public EndpointStatusDto Status { get; set; }
        public List<SharePointSiteUserDto> SharePointUsers { get; set; } = new List<SharePointSiteUserDto>();
    }
}
