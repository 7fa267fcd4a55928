// Stand-in for the control panel's backend (see InMemoryBackend.cs): SharePoint sites of the panel
// and their users, and the SharePoint farms (servers of InMemoryBackend.Servers.cs reached by host
// name, or the servers of a server role).
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos.FarmConfiguration;
using FarmSiteDto = BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSiteDto;
using SharePointSiteUserDto = BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSiteUserDto;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.SharePoint;
using BRARENEX.Workflow.Apis.Models.SharePointServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    /// <summary>
    /// A SharePoint site of the panel, the roles it offers, and its users with their roles.
    /// </summary>
    public class SharePointSiteRecord : IRecord
    {
        public int Id { get; set; }
        public string Url { get; set; }
        public int OwnerId { get; set; }
        public List<SharePointRoleDto> Roles { get; set; } = new List<SharePointRoleDto>();
        public Table<SharePointSiteUserRecord> Users { get; } = new Table<SharePointSiteUserRecord>();
    }

    public class SharePointSiteUserRecord : IRecord
    {
        public int Id { get => User.Id; set => User.Id = value; }
        public SharePointUserDto User { get; set; } = new SharePointUserDto();
        public List<int> RoleIds { get; set; } = new List<int>();
        public SharePointGeneralProfileDto Profile { get; set; } = new SharePointGeneralProfileDto();
        public string TemporaryPassword { get; set; }
    }

    public partial class InMemoryBackend : ISharePointSiteTransaction, ISharePointUserTransaction, ISharePointServerTransaction
    {
        public Table<SharePointSiteRecord> SharePointSites { get; } = new Table<SharePointSiteRecord>();

        private static ServiceResult<T> Failed<T>(string message) => new ServiceResult<T> { Success = false, HcException = new NotFoundException(message) };

        /// <summary>Runs the call on the site's user, or fails as the transactions do (Success false with the reason).</summary>
        private ServiceResult<T> OnUser<T>(int siteId, int userId, Func<SharePointSiteRecord, SharePointSiteUserRecord, T> call)
        {
            var site = SharePointSites.Find(siteId);
            var user = site?.Users.Find(userId);
            return site == null ? Failed<T>($"Site {siteId} was not found.") : user == null ? Failed<T>($"User {userId} is no user of site {siteId}.") : Served(call(site, user));
        }

        public ServiceResult<SharePointSiteDto> GetSharePointSite(int siteId) =>
            SharePointSites.Find(siteId) is SharePointSiteRecord s ? Served(new SharePointSiteDto { SiteId = s.Id, Url = s.Url, OwnerId = s.OwnerId }) : Failed<SharePointSiteDto>($"Site {siteId} was not found.");

        public ServiceResult<SharePointUserDto> AddSharePointUser(int siteId, SharePointUserDto input)
        {
            var site = SharePointSites.Find(siteId);
            if (site == null)
                return Failed<SharePointUserDto>($"Site {siteId} was not found.");
            if (site.Users.All().Any(u => string.Equals(u.User.UserName, input.UserName, StringComparison.OrdinalIgnoreCase)))
                return new ServiceResult<SharePointUserDto> { HcException = new ConflictException($"{input.UserName} is a user of the site.") };
            site.Users.Add(new SharePointSiteUserRecord { User = input });
            return Served(input);
        }

        public ServiceResult<SharePointUserDto> GetSharePointUserDetails(int siteId, int sharePointUserId) => OnUser(siteId, sharePointUserId, (s, u) => u.User);

        public ServiceResult<List<SharePointUserDto>> GetSharePointUsers(int siteId, string searchString, int currentPage, int pageSize, string sortColumn, OrderNames order, bool getPaging, int getTotalCount)
        {
            var site = SharePointSites.Find(siteId);
            if (site == null)
                return Failed<List<SharePointUserDto>>($"Site {siteId} was not found.");
            var users = site.Users.All().Select(u => u.User)
                .Where(u => Contains(u.UserName + " " + u.DisplayName, searchString));
            var property = typeof(SharePointUserDto).GetProperty(sortColumn ?? "", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                           ?? typeof(SharePointUserDto).GetProperty(nameof(SharePointUserDto.Id));
            users = order == OrderNames.Desc ? users.OrderByDescending(u => property.GetValue(u)) : users.OrderBy(u => property.GetValue(u));
            var all = users.ToList();
            var page = getPaging ? Page(all, currentPage, pageSize) : all;
            return Served(page, all.Count);
        }

        public ServiceResult<bool> DeleteSharePointSiteUser(int siteId, int userId, int actingUserId) => OnUser(siteId, userId, (s, u) => s.Users.Remove(u.Id));

        public ServiceResult<List<SharePointRoleDto>> GetSharePointUserRoles(int siteId, int userId) =>
            OnUser(siteId, userId, (s, u) => s.Roles.Where(r => u.RoleIds.Contains(r.RoleId)).ToList());

        /// <summary>Gives the user the site's roles of the ids (comma separated); an id the site has no role of fails the call.</summary>
        public ServiceResult<bool> UpdateSharePointUserRoles(int siteId, int userId, string roleIds)
        {
            var ids = (roleIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            var site = SharePointSites.Find(siteId);
            var unknown = ids.Where(id => site != null && site.Roles.All(r => r.RoleId != id)).ToList();
            if (unknown.Any())
                return new ServiceResult<bool> { HcException = new BadRequestException($"Site {siteId} has no role {string.Join(", ", unknown)}.") };
            return OnUser(siteId, userId, (s, u) => (u.RoleIds = ids) != null);
        }

        public ServiceResult<bool> ResetSharePointUserPassword(int siteId, int userId, int actingUserId, string temporaryPassword) =>
            OnUser(siteId, userId, (s, u) => (u.TemporaryPassword = temporaryPassword) != null);

        public ServiceResult<bool> UpdateSharePointUserGeneralProfile(int siteId, int userId, SharePointGeneralProfileDto userProfileDto) =>
            OnUser(siteId, userId, (s, u) => (u.Profile = userProfileDto) != null);

        public ServiceResult<SharePointGeneralProfileDto> GetSharePointUserGeneralProfile(int siteId, int userId) => OnUser(siteId, userId, (s, u) => u.Profile);

        /// <summary>The users the site has.</summary>
        public ServiceResult<List<SharePointUserDto>> GetExistingSharePointUsers(int siteId) =>
            SharePointSites.Find(siteId) is SharePointSiteRecord s ? Served(s.Users.All().Select(u => u.User).ToList()) : Failed<List<SharePointUserDto>>($"Site {siteId} was not found.");

        // The farms: their web applications are their servers' "SharePointWebApplication" settings.

        private ServerRecord SharePointServer(SharePointSettingsDto settings) =>
            Servers.All().FirstOrDefault(s => string.Equals(s.HostName, settings?.HostName, StringComparison.OrdinalIgnoreCase))
            ?? throw new BadRequestException($"The SharePoint server {settings?.HostName} cannot be reached.");

        private static List<SPWebApplicationDto> WebApplications(IEnumerable<ServerRecord> servers) =>
            servers.SelectMany(s => s.Settings).Where(k => k.Key == "SharePointWebApplication").Select(k => k.Value).Distinct()
                .Select(url => new SPWebApplicationDto { SharePointWebApplicationName = new Uri(url).Host, Url = url }).ToList();

        public void CheckConnection(SharePointSettingsDto settings) => SharePointServer(settings);
        public List<SPWebApplicationDto> GetWebApplications(SharePointSettingsDto settings) => WebApplications(new[] { SharePointServer(settings) });
        public List<SPWebApplicationDto> GetWebApplications(int serverRoleId) => WebApplications(Servers.All().Where(s => s.Roles.Any(r => r.ServerRoleId == serverRoleId)));

        public List<string> GetLocales(int serverRoleId) => WebTemplates.All().Where(t => t.ServerRoleId == serverRoleId).Select(t => t.Template.LocaleId).Distinct().ToList();

        public List<SharePointWebTemplateDto> GetWebTemplates(int serverRoleId, string localeId) =>
            WebTemplates.All().Where(t => t.ServerRoleId == serverRoleId && t.Template.LocaleId == localeId).Select(t => t.Template).ToList();

        // The organizations' SharePoint endpoints (by portal address) and the sites of their farms.

        public Dictionary<string, List<FarmSiteDto>> SharePointFarms { get; } = new Dictionary<string, List<FarmSiteDto>>(StringComparer.OrdinalIgnoreCase);

        private static EndpointStatusDto EndpointStatus(string failure) =>
            new EndpointStatusDto { StatusID = failure == null ? EndpointResponseStatus.Success : EndpointResponseStatus.Failed, StatusMessage = failure };

        /// <summary>Why the endpoint refuses the call (null: it does not): no permission, or no farm at the address.</summary>
        private string EndpointRefusal(EndpointsData data, string portalUrl) =>
            string.IsNullOrEmpty(data?.OrgEndpointPermissionRequestToken) ? "No permission to call the endpoint."
            : portalUrl == null || !SharePointFarms.ContainsKey(portalUrl) ? $"No SharePoint endpoint at {portalUrl}." : null;

        private FarmSiteDto FarmSite(string portalUrl, string siteUrl) =>
            SharePointFarms[portalUrl].FirstOrDefault(s => string.Equals(s.Url, siteUrl, StringComparison.OrdinalIgnoreCase));

        public SharePointFarmSitesDto GetSPWebApplications(EndpointsData data, string portalUrl)
        {
            var refusal = EndpointRefusal(data, portalUrl);
            return new SharePointFarmSitesDto { Status = EndpointStatus(refusal), SharePointSites = refusal == null ? SharePointFarms[portalUrl].ToList() : new List<FarmSiteDto>() };
        }

        public SharePointFarmUsersDto GetSPSiteUsers(EndpointsData data, string portalUrl, string siteUrl)
        {
            var refusal = EndpointRefusal(data, portalUrl) ?? (FarmSite(portalUrl, siteUrl) == null ? $"No site {siteUrl}." : null);
            return new SharePointFarmUsersDto { Status = EndpointStatus(refusal), SharePointUsers = refusal == null ? FarmSite(portalUrl, siteUrl).SharePointUsers.ToList() : new List<SharePointSiteUserDto>() };
        }

        public SharePointFarmUsersDto CreateSPUser(EndpointsData data, string portalUrl, string siteUrl, SharePointSiteUserDto user)
        {
            var refusal = EndpointRefusal(data, portalUrl) ?? (FarmSite(portalUrl, siteUrl) == null ? $"No site {siteUrl}." : null);
            if (refusal == null && FarmSite(portalUrl, siteUrl).SharePointUsers.All(u => !string.Equals(u.UserName, user.UserName, StringComparison.OrdinalIgnoreCase)))
                FarmSite(portalUrl, siteUrl).SharePointUsers.Add(user);
            return GetSPSiteUsers(data, portalUrl, siteUrl);
        }
    }
}
