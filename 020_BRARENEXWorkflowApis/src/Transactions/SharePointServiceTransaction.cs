/*
 * Pulls the SharePoint sites reported for an organization's portal and mirrors them into that
 * organization's SharePointSite rows, then syncs each site's users. SyncSharePointResources loads
 * the given active user and reads the organization's PortalUrl. It then asks
 * Endpoints.GetSPWebApplications for the sites, using the request's
 * OrgEndpointPermissionRequestToken. Each returned site is matched to an active stored one by
 * organization and Url; matched rows are updated and new ones inserted. Each row is saved before
 * SyncSharePointUserResources runs for its SharePointSiteID.
 */
using System;
using BRARENEX.Common.Logging;
using BRARENEX.DAL;
using BRARENEX.DAL.Core;
using BRARENEX.DAL.Entities;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Common.Provisioning.Dtos.FarmConfiguration;
using BRARENEX.Helpers;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using AutoMapper;
using BRARENEX.Workflow.Apis.Security;
using BRARENEX.Workflow.Apis.Models.SharePointServer;
using Microsoft.Win32.TaskScheduler;
using Task = Microsoft.Win32.TaskScheduler.Task;

namespace BRARENEX.Workflow.Apis.Transactions
{
    public partial class SharePointServiceTransaction : TransactionBase, ISharePointServiceTransaction
    {
        public IEndpointsTransaction Endpoints { get; set; }
        public IOrganizationTransaction OrganizationTransaction { get; set; }

        /// <summary>
        /// Returns success only when the user has an organization and the endpoint call succeeds;
        /// either failure falls through to the error status at the end. Any exception, including
        /// one from a per-site user sync, returns the "Syncing Users" error instead.
        /// </summary>
        public StatusDto SyncSharePointResources(int apiUserId)
        {
            
                
                try
                {
                    using (var unitOfWork = new UnitOfWork())
                    {

                        var user = unitOfWork.Repository<ApiUser>().Get(p => p.ApiUserID == apiUserId && p.IsActive, null);

                        if (user.OrganizationID != null)
                        {

                            var orgRepo = unitOfWork.Repository<Organization>();
                            // reLogger holds the Organization row, and its PortalUrl is passed to
                            // the endpoint call and to every user sync below.
                            var reLogger = orgRepo.ReadOnly().Get(p => p.OrganizationID == user.OrganizationID);

                            // The token comes from the current request's security context, not
                            // from apiUserId.
                            var data = new EndpointsData
                            {
                                OrgEndpointPermissionRequestToken =
                                    ApiSecurityContext.Current.OrgEndpointPermissionRequestToken
                            };

                            var endpoints = Endpoints.GetSPWebApplications(data, reLogger.PortalUrl);

                            if (endpoints.Status.StatusID == EndpointResponseStatus.Success)
                            {
                                // SharePointUsers is left out of the map, so new rows take no
                                // users from the DTO and users are left to the per-site sync call.
                                Mapper.CreateMap<SharePointSiteDto, SharePointSite>()
                                .ForMember(x => x.SharePointUsers, options => options.Ignore());

                                var siteRepository = unitOfWork.Repository<SharePointSite>();

                                foreach (var site in endpoints.SharePointSites)
                                {
                                    EventLogger.LogEvent(
                                        string.IsNullOrEmpty(site.Url)
                                            ? "Org Site Retrieved"
                                            : site.Url + "org " + reLogger.PortalUrl);

                                    // A site counts as existing only when an active row of the
                                    // same organization has the same Url. Inactive rows never
                                    // match, so a returned site whose only stored row is inactive
                                    // is inserted anew.
                                    var dataBaseSite = siteRepository.Get(p => p.OrganizationID == user.OrganizationID && p.Url == site.Url && p.IsActive, null);

                                    if (dataBaseSite != null)
                                    {
                                        // Update
                                        dataBaseSite.SharePointID = site.SharePointID;
                                        EventLogger.LogEvent(
                                        string.IsNullOrEmpty(site.Url)
                                            ? "Org Site Exists db"
                                            : site.Url);
                                        // Only these fields and the audit pair are refreshed; Url
                                        // and OrganizationID keep their stored values.
                                        dataBaseSite.HostHeaderWebApplicationName = site.HostHeaderWebApplicationName;
                                        dataBaseSite.SharePointFarmConfigurationID = site.SharePointFarmConfigurationID;
                                        dataBaseSite.SharePointUsersModified = site.SharePointUsersModified;
                                        
                                        dataBaseSite.LastModifiedUserID = apiUserId;
                                        dataBaseSite.Modified = DateTime.UtcNow;

                                        // Each site is saved on its own, so sites handled before a
                                        // later exception stay saved.
                                        unitOfWork.SaveChanges();

                                        SyncSharePointUserResources(unitOfWork, apiUserId, dataBaseSite.SharePointSiteID, reLogger.PortalUrl);
                                    }
                                    else
                                    {
                                        var s = Mapper.Map<SharePointSiteDto, SharePointSite>(site);
                                        // OrganizationID comes from the user, not the DTO, and the
                                        // null case was ruled out by the check above.
                                        s.OrganizationID = (int)user.OrganizationID;
                                        EventLogger.LogEvent(
                                        string.IsNullOrEmpty(site.Url)
                                            ? "Org Site New db"
                                            : site.Url);
                                        s.Created = DateTime.UtcNow;
                                        s.CreatedUserID = apiUserId;
                                        s.Modified = DateTime.UtcNow;
                                        s.LastModifiedUserID = apiUserId;

                                        siteRepository.Insert(s);
                                        // Saved before the user sync, which receives
                                        // s.SharePointSiteID.
                                        unitOfWork.SaveChanges();
                                        SyncSharePointUserResources(unitOfWork, apiUserId,s.SharePointSiteID, reLogger.PortalUrl);
                                    }
                                }

                                // Stored sites that are absent from the endpoint result are
                                // neither deactivated nor removed here.
                                return new StatusDto
                                {
                                    StatusID = Status.Successful,
                                    StatusMessage = "User synced"
                                };
                               
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.LogEvent(ex);
                    return new StatusDto
                    {
                        StatusID = Status.Error,
                        StatusMessage = "Error Occurred while Syncing Users"
                    };
                }



            return new StatusDto
            {
                StatusID = Status.Error,
                StatusMessage = "Error Occurred while Syncing SP Resources"
            };
        }
    }
}
