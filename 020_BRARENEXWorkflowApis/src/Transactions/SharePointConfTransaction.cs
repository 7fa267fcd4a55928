/*
 * Serves the current API user's SharePoint view and site assignments, with every lookup keyed on
 * ApiSecurityContext.Current.ApiUserID and that user's organization. GetUserSPWebApplications
 * pages the organization's active web applications. For each application it builds site DTOs whose
 * site types and users are filtered down to those the caller holds through ApiUserSiteType and
 * ApiUserSiteRole rows. AssignSPWebApp2User calls CreateSPUser for one site, then adds or removes
 * the caller's ApiUserSite link to it. Both methods report their outcome in a StatusDto, but only
 * the assignment method catches exceptions. The AutoMapper maps they use are registered in the
 * static Mapper before mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public partial class SharePointConfTransaction : TransactionBase, ISharePointConfTransaction
    {
        public IEndpointsTransaction Endpoints { get; set; }

        // The mapper's configuration is static and shared by concurrent requests, so it is made
        // once, before the first request maps, and not changed while another one maps.
        private static readonly object MapsLock = new object();
        /// <summary>
        /// Read and set only inside the lock on MapsLock, so the maps below are registered at most
        /// once for the lifetime of the type.
        /// </summary>
        private static bool _mapsCreated;

        /// <summary>
        /// Returns one page of the caller's organization's active web applications, sorted by name,
        /// with each site's types and users trimmed to what the caller holds. A caller without an
        /// organization gets an error status and no data.
        /// </summary>
        public SharePointUserWebApplicationListDto GetUserSPWebApplications(SharePointUserWebApplicationSearchDto webAppSearch) {
            
            using (var unitOfWork = new UnitOfWork())  {

                // The organization on this active user scopes every query below.
                var user = unitOfWork.Repository<ApiUser>().Get(p => p.ApiUserID == ApiSecurityContext.Current.ApiUserID && p.IsActive, null);
                if (user.OrganizationID != null) {
                    var spwaRepo = unitOfWork.Repository<SharePointWebApplication>();

                    var spWebApps = spwaRepo.ReadOnly()
                        .GetAll(p =>
                        p.OrganizationID == user.OrganizationID
                        && p.IsActive).OrderBy(p => p.SharePointWebApplicationName).ToList();

                    // Counted before Skip and Take, so TotalItemsCount reflects the whole
                    // organization rather than the returned page.
                    var totalCount = spWebApps.Count;

                    int skip = 0;

                    // An explicit Skip wins over CurrentPage: with Skip 5, paging starts at the
                    // sixth item whatever the page. With Skip 0, CurrentPage 3 and DisplayLength
                    // 10, skip is 10 * 2 = 20, so the page holds items 21 to 30. A page of 1 or
                    // lower starts at 0.
                    if (webAppSearch.Skip > 0)
                    {
                        skip = webAppSearch.Skip;
                    }
                    else
                    {
                        if (webAppSearch.CurrentPage > 1)
                        {
                            skip = webAppSearch.DisplayLength * (webAppSearch.CurrentPage - 1);
                        }
                    }

                    // A DisplayLength of 0 or less yields an empty page, because Take returns no
                    // items for such counts.
                    int take = webAppSearch.DisplayLength < Int32.MaxValue ? webAppSearch.DisplayLength : Int32.MaxValue;

                    if (spWebApps.Count > 0)
                    {
                        totalCount = spWebApps.Count;
                        spWebApps = spWebApps.Skip(skip).Take(take).ToList();
                    }

                    lock (MapsLock)
                    {
                        if (!_mapsCreated)
                        {
                            Mapper.CreateMap<SharePointWebApplication, SPWebApplicationDto>();
                            Mapper.CreateMap< SharePointSite,SharepointSitesDto>()
                                .ForMember(x => x.SiteTypes, options => options.Ignore());
                            Mapper.CreateMap<SharePointUser, SharepointUserDto>()
                            .ForMember(x => x.SharePointSiteRoles, options => options.Ignore());
                            Mapper.CreateMap<SharePointSiteRole, SharePointSiteRoleDto>();
                            // This self-map leaves SharePointUsers out, so mapping a site DTO onto
                            // itself below does not touch its user list.
                            Mapper.CreateMap<SharepointSitesDto, SharepointSitesDto>()
                                        .ForMember(man => man.SharePointUsers, opt => opt.Ignore());
                            _mapsCreated = true;
                        }
                    }

                    // Sites are queried once per paged application, site types once per site, and
                    // roles once per user role, so the number of queries grows with sites times
                    // roles.
                    spWebApps.ForEach(p =>
                    {
                        var spSites = unitOfWork.Repository<SharePointSite>().ReadOnly()
                            .GetAll(s => s.SharePointWebApplicationID == p.SharePointWebApplicationID);


                        spSites.ToList().ForEach(x =>
                        {
                            EventLogger.LogEvent(string.IsNullOrEmpty(x.Url)
                                        ? "Site Url Null"
                                        : x.Url);
                            // These are the site types the caller may search for this site's
                            // SharePoint type: the link must belong to the caller, and the type
                            // must be active and marked IncludeInSearch.
                            var siteTypes = unitOfWork.Repository<ApiUserSiteType>().ReadOnly()
                                .GetAll(st => st.ApiUserID == ApiSecurityContext.Current.ApiUserID
                                    && st.ApiSiteType.IncludeInSearch
                                    && st.ApiSiteType.IsActive
                                    && st.ApiSiteType.SharePointSiteTypeID == x.SharePointSiteTypeID);

                            var spSite = Mapper.Map<SharePointSite, SharepointSitesDto>(x);

                            // SiteTypes is ignored by the map and filled here with the names of
                            // the permitted types. A site with none gets an empty list but is
                            // still added below.
                            spSite.SiteTypes = siteTypes.Select(sst => sst.ApiSiteType.Name).ToList();

                            AutoMapper.Mapper.Map<SharepointSitesDto, SharepointSitesDto>(spSite, spSite);

                            var apiUserSiteType = siteTypes.FirstOrDefault();
                            if (apiUserSiteType != null) spSite.SharePointSiteTypeID = apiUserSiteType.ApiSiteType.SharePointSiteTypeID;

                            // Cleared so the list holds only the users rebuilt below from the
                            // entity, each carrying just the roles the caller holds.
                            spSite.SharePointUsers.Clear();
                            x.SharePointUsers.ToList().ForEach(u =>
                            {
                                var spUser = Mapper.Map<SharePointUser, SharepointUserDto>(u);

                                u.SharePointSiteRoles.ToList().ForEach(sr =>
                                {
                                    // A role is kept only if the caller has an ApiUserSiteRole row
                                    // for it, and users left with no kept role are never added to
                                    // the site.
                                    var apiSiteUserRoles = unitOfWork.Repository<ApiUserSiteRole>().ReadOnly()
                                        .GetAll(sur => sur.ApiUserID == ApiSecurityContext.Current.ApiUserID &&
                                                       sur.SharePointSiteRoleID == sr.SharePointSiteRoleID);


                                    if (apiSiteUserRoles != null && apiSiteUserRoles.Any())
                                    {
                                        var role = Mapper.Map<SharePointSiteRole, SharePointSiteRoleDto>(sr);
                                        spUser.SharePointSiteRoles.Add(role);

                                        // spUser, which carries the permitted roles, is added
                                        // once, on its first permitted role.
                                        if (spUser.SharePointSiteRoles.Count == 1) spSite.SharePointUsers.Add(spUser);
                                    }
                                });
                            });
                            EventLogger.LogEvent(string.Format("{0},{1} is added as a sharepoing site", spSite.Url, spSite.HostHeaderWebApplicationName));
                            // Every site of the application is added, whether or not the caller
                            // has any site types or roles on it.
                            p.SharepointSites.Add(spSite);
                        });
                    });


                    if (spWebApps != null)
                        return new SharePointUserWebApplicationListDto
                        {
                            Status = new StatusDto
                            {
                                StatusID = Status.Successful,
                                StatusMessage = "Successful Web Application and Sites Retrieved"
                            },

                            SPWebApplication = Mapper.Map<ICollection<SharePointWebApplication>, List<SPWebApplicationDto>>(spWebApps),
                            TotalItemsCount = totalCount
                        };
                }

                // Reached when the caller has no organization.
                return new SharePointUserWebApplicationListDto
                {
                    Status = new StatusDto
                    {
                        StatusID = Status.Error,
                        StatusMessage = "Failed to retrieve WebApplication and Site"
                    }
                };
            }
        }
        
        /// <summary>
        /// Links or unlinks the caller and one site of the caller's organization according to
        /// assignWebAppDto.Assign, and saves once. Any exception is logged and turned into an error
        /// status.
        /// </summary>
        public StatusDto AssignSPWebApp2User(AssignSharePointWebApplicationDto assignWebAppDto)
        {
           
                var status = new StatusDto();
                try
                {
                    using (var unitOfWork = new UnitOfWork())
                    {
                    var user = unitOfWork.Repository<ApiUser>().ReadOnly().Get(p => p.ApiUserID == ApiSecurityContext.Current.ApiUserID && p.IsActive, null);
                    if (user.OrganizationID != null)
                    {
                        // The site must belong to the caller's organization. If none matches, site
                        // is null, reading its SharePointWebApplicationID below throws, and the
                        // catch returns the error status.
                        var site = unitOfWork.Repository<SharePointSite>().Get(p => p.SharePointSiteID == assignWebAppDto.SiteId && p.OrganizationID == user.OrganizationID, null);
                        var org = unitOfWork.Repository<Organization>().ReadOnly().Get(p => p.OrganizationID == user.OrganizationID);
                        var spWebApp =
                            unitOfWork.Repository<SharePointWebApplication>()
                                .ReadOnly()
                                .Get(p => p.SharePointWebApplicationID == site.SharePointWebApplicationID);

                        // Runs before the local link changes, on both assign and unassign.
                        CreateSPUser(spWebApp, site, org.Code );

                        Mapper.CreateMap<UserDto, User>()
                        .ForMember(x => x.Organization, options => options.Ignore());

                        var userRepo = unitOfWork.Repository<ApiUser>();
                        var userToSave = userRepo.Get(p => p.ApiUserID == ApiSecurityContext.Current.ApiUserID);

                            var existingApiUserSite =
                                userToSave.ApiUserSites.FirstOrDefault(
                                    p => p.ApiUserID == user.ApiUserID 
                                    && p.SiteID == site.SharePointSiteID);

                            if (assignWebAppDto.Assign)
                            {
                                // Assigning a site that is already linked changes nothing, so
                                // repeated calls add no second row.
                                if (existingApiUserSite == null)
                                {
                                    userToSave.ApiUserSites.Add(new ApiUserSite
                                    {
                                        SiteID = site.SharePointSiteID,
                                        ApiUserID = ApiSecurityContext.Current.ApiUserID,
                                        Created = DateTime.UtcNow,
                                        CreatedUserID = ApiSecurityContext.Current.ApiUserID,
                                        Modified = DateTime.UtcNow,
                                        LastModifiedUserID = ApiSecurityContext.Current.ApiUserID
                                    });
                                }
                            }
                            else
                            {
                                // Unassigning a site that is not linked changes nothing and still
                                // reports success.
                                if (existingApiUserSite != null)
                                { 
                                    existingApiUserSite.Modified = DateTime.UtcNow;
                                    existingApiUserSite.LastModifiedUserID = ApiSecurityContext.Current.ApiUserID;

                                    // Iterates a ToList copy because removing from the collection
                                    // while enumerating it would throw. The roles are removed
                                    // before the site link itself.
                                    foreach (var roles in existingApiUserSite.ApiUserSiteRoles.ToList()) {
                                        existingApiUserSite.ApiUserSiteRoles.Remove(roles);
                                    }
                                    userToSave.ApiUserSites.Remove(existingApiUserSite);

                                 }
                            }
                       // One save covers either the new link or the role and link removals
                       // together.
                       unitOfWork.SaveChanges();

                        status = new StatusDto
                        {
                            StatusID = Status.Successful,
                            StatusMessage = "Site assignment to user succeeded"
                        };
                    }
                    else
                    {
                        status = new StatusDto
                        {
                            StatusID = Status.Error,
                            StatusMessage = "Site assignment to user failed"
                        };
                    }
                }
                    

                }
                catch (Exception ex)
                {
                    EventLogger.LogEvent(ex);
                    status.StatusID = Status.Error;
                    status.StatusMessage = "Failed to save Web Application user assignment";
                }

                return status;
            
        }
    }
}
