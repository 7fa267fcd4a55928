using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Shared;

namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    /// <summary>
    /// A site of a web application as its user sees it: the user's site type names and the users of
    /// the site with the roles the user is permitted.
    /// </summary>
    public class SharepointSitesDto
    {
        public int SharePointSiteID { get; set; }
        public int SharePointWebApplicationID { get; set; }
        public string Url { get; set; }
        public string HostHeaderWebApplicationName { get; set; }
        public int? SharePointSiteTypeID { get; set; }
        public List<string> SiteTypes { get; set; } = new List<string>();
        public List<SharepointUserDto> SharePointUsers { get; set; } = new List<SharepointUserDto>();
    }

    public class SharepointUserDto
    {
        public int SharePointUserID { get; set; }
        public string UserName { get; set; }
        public List<SharePointSiteRoleDto> SharePointSiteRoles { get; set; } = new List<SharePointSiteRoleDto>();
    }

    public class SharePointSiteRoleDto
    {
        public int SharePointSiteRoleID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A page of the caller's organization's web applications.</summary>
    public class SharePointUserWebApplicationListDto
    {
        public StatusDto Status { get; set; }
        public List<SPWebApplicationDto> SPWebApplication { get; set; } = new List<SPWebApplicationDto>();
        public int TotalItemsCount { get; set; }
    }

    /// <summary>Which page of web applications: Skip items, else page CurrentPage (from 1) of DisplayLength items.</summary>
    public class SharePointUserWebApplicationSearchDto
    {
        public int Skip { get; set; }
        public int CurrentPage { get; set; }
        public int DisplayLength { get; set; } = int.MaxValue;
    }

    /// <summary>Assigns the caller to a site (Assign true) or removes it.</summary>
    public class AssignSharePointWebApplicationDto
    {
        public int SiteId { get; set; }
        public bool Assign { get; set; }
    }
}
