using BRARENEX.Common.Provisioning.Dtos.FarmConfiguration;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Provisioning.Endpoints;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Calls of an organization's SharePoint endpoint (at the organization's portal address).
    /// </summary>
    public partial interface IEndpointsTransaction
    {
        SharePointFarmSitesDto GetSPWebApplications(EndpointsData data, string portalUrl);
        SharePointFarmUsersDto GetSPSiteUsers(EndpointsData data, string portalUrl, string siteUrl);
        /// <summary>Makes the user a user of the site; answers the site's users.</summary>
        SharePointFarmUsersDto CreateSPUser(EndpointsData data, string portalUrl, string siteUrl, SharePointSiteUserDto user);
    }
}
