/*
 * Registers the calling API user as a user of a SharePoint site through the provisioning endpoint
 * and then records the user in the database, in that order, so a site user row is written only
 * after the farm accepted it.
 */
using System;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.DAL.Core;
using BRARENEX.DAL.Entities;
using BRARENEX.Helpers;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Security;

namespace BRARENEX.Workflow.Apis.Transactions
{
    public partial class SharePointConfTransaction
    {
        /// <summary>
        /// Makes the caller a user of the site on the organisation's farm (as "organisation
        /// code\user name") unless the site has that user already, and stores the user with the
        /// site.
        /// </summary>
        private void CreateSPUser(SharePointWebApplication spWebApp, SharePointSite site, string orgCode)
        {
            using (var unitOfWork = new UnitOfWork())
            {
                var user = unitOfWork.Repository<ApiUser>().ReadOnly().Get(p => p.ApiUserID == ApiSecurityContext.Current.ApiUserID);
                var org = unitOfWork.Repository<Organization>().ReadOnly().Get(p => p.Code == orgCode);
                var userName = orgCode + "\\" + user.UserName;
                // The match ignores case, so ORG1\User1 counts as present and no endpoint call is
                // made.
                if (site.SharePointUsers.Any(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)))
                    return;

                var data = new EndpointsData { OrgEndpointPermissionRequestToken = ApiSecurityContext.Current.OrgEndpointPermissionRequestToken };
                var result = Endpoints.CreateSPUser(data, org.PortalUrl, site.Url, new SharePointSiteUserDto { UserName = userName });
                // On failure nothing is stored, so a later call for the same site tries the
                // endpoint again.
                if (result.Status.StatusID != EndpointResponseStatus.Success)
                {
                    EventLogger.LogEvent(userName + " not created on " + site.Url + " of " + spWebApp.SharePointWebApplicationName + ": " + result.Status.StatusMessage);
                    return;
                }

                var spUser = new SharePointUser { SharePointSiteID = site.SharePointSiteID, UserName = userName, Created = DateTime.UtcNow, Modified = DateTime.UtcNow };
                site.SharePointUsers.Add(spUser);
                // The new user is added to the site's collection and inserted, then saved at once.
                unitOfWork.Repository<SharePointUser>().Insert(spUser);
                unitOfWork.SaveChanges();
            }
        }
    }
}
