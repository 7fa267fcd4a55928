using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    /// <summary>
    /// A site of an organization's SharePoint farm as its endpoint lists it.
    /// </summary>
    public class SharePointSiteDto
    {
        public string Url { get; set; }
        public string SharePointID { get; set; }
        public string HostHeaderWebApplicationName { get; set; }
        public int SharePointWebApplicationID { get; set; }
        public int? SharePointFarmConfigurationID { get; set; }
        public int? SharePointSiteTypeID { get; set; }
        public DateTime? SharePointUsersModified { get; set; }
        public List<SharePointSiteUserDto> SharePointUsers { get; set; } = new List<SharePointSiteUserDto>();
    }

    /// <summary>A user of a site of a SharePoint farm and the names of the roles it holds there.</summary>
    public class SharePointSiteUserDto
    {
        public string UserName { get; set; }
        public List<string> Roles { get; set; } = new List<string>();
    }
}
