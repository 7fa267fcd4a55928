using System;
using System.Linq;
using BRARENEX.DAL.Core;
using BRARENEX.DAL.Entities;
using BRARENEX.Helpers;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Security;

namespace BRARENEX.Workflow.Apis.Transactions
{
    public partial class SharePointServiceTransaction
    {
        /// <summary>
        /// Pulls the users of a stored site from the organisation's endpoint: a user the site lacks
        /// is added, a known one gets the roles the farm lists for it, and one the farm no longer
        /// lists is kept inactive. Roles are matched by name; a role not stored yet is added.
        /// </summary>
        private void SyncSharePointUserResources(UnitOfWork unitOfWork, int apiUserId, int siteId, string portalUrl)
        {
            var site = unitOfWork.Repository<SharePointSite>().Get(p => p.SharePointSiteID == siteId, null);
            var data = new EndpointsData { OrgEndpointPermissionRequestToken = ApiSecurityContext.Current.OrgEndpointPermissionRequestToken };
            var endpoints = Endpoints.GetSPSiteUsers(data, portalUrl, site.Url);
            if (endpoints.Status.StatusID != EndpointResponseStatus.Success)
            {
                EventLogger.LogEvent("Users of " + site.Url + " not retrieved: " + endpoints.Status.StatusMessage);
                return;
            }

            var roleRepository = unitOfWork.Repository<SharePointSiteRole>();
            foreach (var farmUser in endpoints.SharePointUsers)
            {
                var user = site.SharePointUsers.FirstOrDefault(u => string.Equals(u.UserName, farmUser.UserName, StringComparison.OrdinalIgnoreCase));
                if (user == null)
                {
                    user = new SharePointUser { SharePointSiteID = site.SharePointSiteID, UserName = farmUser.UserName, Created = DateTime.UtcNow };
                    site.SharePointUsers.Add(user);
                    unitOfWork.Repository<SharePointUser>().Insert(user);
                }
                user.IsActive = true;
                user.Modified = DateTime.UtcNow;
                user.SharePointSiteRoles = farmUser.Roles.Select(name => roleRepository.Get(r => r.Name == name) ?? NewRole(roleRepository, name)).ToList();
            }

            foreach (var user in site.SharePointUsers.Where(u => !endpoints.SharePointUsers.Any(f => string.Equals(f.UserName, u.UserName, StringComparison.OrdinalIgnoreCase))))
                user.IsActive = false;

            site.LastModifiedUserID = apiUserId;
            site.Modified = DateTime.UtcNow;
            unitOfWork.SaveChanges();
        }

        private static SharePointSiteRole NewRole(Repository<SharePointSiteRole> roleRepository, string name)
        {
            var role = new SharePointSiteRole { Name = name };
            roleRepository.Insert(role);
            return role;
        }
    }
}
