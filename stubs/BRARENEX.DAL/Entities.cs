// Stand-in for the control panel's data layer (BRARENEX.DAL): the entities (rows) of its database
// that the SharePoint transactions use, with their related rows as navigation collections.
using System;
using System.Collections.Generic;

namespace BRARENEX.DAL.Entities
{
    public class ApiUser
    {
        public int ApiUserID { get; set; }
        public string UserName { get; set; }
        public bool IsActive { get; set; }
        public int? OrganizationID { get; set; }
        public ICollection<ApiUserSite> ApiUserSites { get; set; } = new List<ApiUserSite>();
    }

    public class Organization
    {
        public int OrganizationID { get; set; }
        public string Code { get; set; }
        /// <summary>The address of the organization's SharePoint endpoint.</summary>
        public string PortalUrl { get; set; }
    }

    public class User
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int? OrganizationID { get; set; }
        public Organization Organization { get; set; }
    }

    public class SharePointWebApplication
    {
        public int SharePointWebApplicationID { get; set; }
        public int? OrganizationID { get; set; }
        public string SharePointWebApplicationName { get; set; }
        public string Url { get; set; }
        public bool IsActive { get; set; }
        /// <summary>The sites of the web application as a user sees them (filled for an answer, not stored).</summary>
        public ICollection<SharepointSitesDto> SharepointSites { get; set; } = new List<SharepointSitesDto>();
    }

    public class SharePointSite
    {
        public int SharePointSiteID { get; set; }
        public int SharePointWebApplicationID { get; set; }
        public int OrganizationID { get; set; }
        public string Url { get; set; }
        public string SharePointID { get; set; }
        public string HostHeaderWebApplicationName { get; set; }
        public int? SharePointFarmConfigurationID { get; set; }
        public int? SharePointSiteTypeID { get; set; }
        public DateTime? SharePointUsersModified { get; set; }
        public bool IsActive { get; set; } = true;
        public DateTime Created { get; set; }
        public int CreatedUserID { get; set; }
        public DateTime Modified { get; set; }
        public int LastModifiedUserID { get; set; }
        public ICollection<SharePointUser> SharePointUsers { get; set; } = new List<SharePointUser>();
    }

    public class SharePointUser
    {
        public int SharePointUserID { get; set; }
        public int SharePointSiteID { get; set; }
        public string UserName { get; set; }
        public bool IsActive { get; set; } = true;
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }
        public ICollection<SharePointSiteRole> SharePointSiteRoles { get; set; } = new List<SharePointSiteRole>();
    }

    public class SharePointSiteRole
    {
        public int SharePointSiteRoleID { get; set; }
        public string Name { get; set; }
    }

    public class ApiSiteType
    {
        public int ApiSiteTypeID { get; set; }
        public string Name { get; set; }
        public bool IncludeInSearch { get; set; }
        public bool IsActive { get; set; }
        public int? SharePointSiteTypeID { get; set; }
    }

    /// <summary>A site type a user may see.</summary>
    public class ApiUserSiteType
    {
        public int ApiUserSiteTypeID { get; set; }
        public int ApiUserID { get; set; }
        public ApiSiteType ApiSiteType { get; set; }
    }

    /// <summary>A SharePoint site role a user is permitted to see.</summary>
    public class ApiUserSiteRole
    {
        public int ApiUserSiteRoleID { get; set; }
        public int ApiUserID { get; set; }
        public int SharePointSiteRoleID { get; set; }
    }

    /// <summary>A site a user is assigned to, and the roles the user holds on it.</summary>
    public class ApiUserSite
    {
        public int ApiUserSiteID { get; set; }
        public int ApiUserID { get; set; }
        public int SiteID { get; set; }
        public DateTime Created { get; set; }
        public int CreatedUserID { get; set; }
        public DateTime Modified { get; set; }
        public int LastModifiedUserID { get; set; }
        public ICollection<ApiUserSiteRole> ApiUserSiteRoles { get; set; } = new List<ApiUserSiteRole>();
    }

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
}

namespace BRARENEX.DAL
{
    /// <summary>A user as the data layer hands it out.</summary>
    public class UserDto
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int? OrganizationID { get; set; }
    }
}
