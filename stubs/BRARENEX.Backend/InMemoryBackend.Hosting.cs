// Stand-in for the control panel's backend (see InMemoryBackend.cs): the rest of the hosting area:
// mail domains with their mailboxes, aliases and lists; applications; the Sitepro and SpamExperts
// accounts and filtered domains; log rotation; the hosting service categories; the users' DNS zones
// (those of their websites); what the web servers hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Mappers;
using BRARENEX.Workflow.Apis.Models.Attachments;
using BRARENEX.Workflow.Apis.Models.LogRotation;
using BRARENEX.Workflow.Apis.Models.MailDomain;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Response;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.ServerInfo;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Models.WebServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public class MailDomainRecord : MailDomainDto, IRecord
    {
        public List<MailBoxRecord> MailBoxes { get; set; } = new List<MailBoxRecord>();
        public List<DistributionListDto> DistributionLists { get; set; } = new List<DistributionListDto>();
    }

    public class MailBoxRecord : MailBoxDetailSelectDto
    {
        public string Password { get; set; }
        public List<string> Aliases { get; set; } = new List<string>();
    }

    public class ApplicationRecord : ApplicationDetailResult, IRecord
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public List<int> MailDomainIds { get; set; } = new List<int>();
    }

    public class SpamExpertsDomainRecord : SpamExpertsDomainDto, IRecord
    {
    }

    public class LogRotationRecord : LogRotationDto, IRecord
    {
        public int Id { get; set; }
    }

    public class CategoryRecord : CategoryDto, IRecord
    {
    }

    public partial class InMemoryBackend : IMailDomainTransaction, IApplicationsTransaction, IExchangeMailDomainTransaction, ILogRotationTransaction, IHostingServiceTransaction, IDnsTransaction, IWebServerTransaction
    {
        public Table<MailDomainRecord> MailDomains { get; } = new Table<MailDomainRecord>();
        public Table<ApplicationRecord> Applications { get; } = new Table<ApplicationRecord>();
        public Table<SpamExpertsDomainRecord> SpamExpertsDomains { get; } = new Table<SpamExpertsDomainRecord>();
        public Table<LogRotationRecord> LogRotations { get; } = new Table<LogRotationRecord>();
        public Table<CategoryRecord> HostingServiceCategories { get; } = new Table<CategoryRecord>();
        public Dictionary<int, SiteproDto> SiteproAccounts { get; } = new Dictionary<int, SiteproDto>();
        public Dictionary<int, SpamExpertsConfigDto> SpamExpertsAccounts { get; } = new Dictionary<int, SpamExpertsConfigDto>();
        /// <summary>The primary domain flag each organization's Exchange details were last stored with.</summary>
        public Dictionary<int, string> OrganizationPrimaryDomains { get; } = new Dictionary<int, string>();
        private int _lastMailBoxId;

        #region Mail domains

        private MailDomainRecord MailDomain(int conditionalApiUserId, int mailDomainId) =>
            MailDomains.Find(mailDomainId) is MailDomainRecord d && Owns(conditionalApiUserId, d.OwnerId)
                ? d : throw new ErrorResponseException(null, HttpStatusCode.NotFound, "Mail domain", $"No mail domain {mailDomainId}.");

        private MailBoxRecord MailBox(int conditionalApiUserId, int mailBoxId) =>
            MailDomains.All().Where(d => Owns(conditionalApiUserId, d.OwnerId)).SelectMany(d => d.MailBoxes).FirstOrDefault(b => b.Id == mailBoxId)
            ?? throw new ErrorResponseException(null, HttpStatusCode.NotFound, "Mailbox", $"No mailbox {mailBoxId}.");

        public List<MailDomainDto> ListAllMailDomains(int conditionalApiUserId, int serverId, int vpsId, int appId, int websiteId) =>
            MailDomains.All().Where(d => Owns(conditionalApiUserId, d.OwnerId) && (serverId == 0 || d.ServerId == serverId)
                && (vpsId == 0 || d.VpsId == vpsId) && (appId == 0 || d.AppId == appId) && (websiteId == 0 || d.WebsiteId == websiteId)).Select(Mapper.Map<MailDomainDto>).ToList();

        /// <summary>The mail domain resources the owner uses on servers of the role.</summary>
        public int ListAllConsumedResourcesCount(int conditionalApiUserId, int serverCapacity, int serverRoleId) =>
            MailDomains.All().Where(d => d.OwnerId == conditionalApiUserId && Servers.Find(d.ServerId)?.Roles.Any(r => r.ServerRoleId == serverRoleId) == true).Sum(d => d.ResourceCount);

        public int AddMailDomain(int conditionalApiUserId, int serverId, int vpsId, int appId, int websiteId, string displayName, int mailDomainId, int resourceCount)
        {
            if (MailDomains.All().Any(d => string.Equals(d.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)))
                throw new ConflictException($"The mail domain {displayName} exists.");
            return MailDomains.Add(new MailDomainRecord
            {
                Id = mailDomainId, OwnerId = conditionalApiUserId, ServerId = serverId, VpsId = vpsId, AppId = appId, WebsiteId = websiteId,
                DisplayName = displayName, ResourceCount = resourceCount, Status = "Active"
            }).Id;
        }

        public MailDomainDto GetMailDomainDetail(int conditionalApiUserId, int mailDomainId) => Mapper.Map<MailDomainDto>(MailDomain(conditionalApiUserId, mailDomainId));

        public void DeleteMailDomain(int conditionalApiUserId, int serverId, int mailDomainOwnerId, int mailDomainId, int serverCapacity, int serverRoleId)
        {
            MailDomain(conditionalApiUserId, mailDomainId);
            MailDomains.Remove(mailDomainId);
            foreach (var site in Websites.All())
                site.MailDomainIds.Remove(mailDomainId);
            foreach (var application in Applications.All())
                application.MailDomainIds.Remove(mailDomainId);
        }

        public void ImportMailDomain(int conditionalApiUserId, string mailDomainName, int serverId, int serverOwnerId, int vpsId, int appId, int websiteId, string mailDomainStatus, int resourceCount)
        {
            var id = AddMailDomain(serverOwnerId > 0 ? serverOwnerId : conditionalApiUserId, serverId, vpsId, appId, websiteId, mailDomainName, 0, Math.Max(resourceCount, 1));
            MailDomains.Find(id).Status = mailDomainStatus ?? "Active";
        }

        private static List<T> Slice<T>(IEnumerable<T> items, Func<T, string> field, string sortField, int offset, int limit) =>
            (string.IsNullOrEmpty(sortField) ? items : items.OrderBy(field)).Skip(Math.Max(offset, 0)).Take(limit > 0 ? limit : int.MaxValue).ToList();

        public List<MailBoxDetailSelectDto> ListAllMailBoxes(int conditionalApiUserId, int mailDomainId, int offset, int limit, string sortField) =>
            Slice(MailDomain(conditionalApiUserId, mailDomainId).MailBoxes, b => b.Email, sortField, offset, limit).Select(Mapper.Map<MailBoxDetailSelectDto>).ToList();

        public int AddMailBox(int conditionalApiUserId, string email, int mailDomainId, string displayName, string password, int mailQuota, int mailBoxId)
        {
            var domain = MailDomain(conditionalApiUserId, mailDomainId);
            if (!email.EndsWith("@" + domain.DisplayName, StringComparison.OrdinalIgnoreCase))
                throw new BadRequestException($"{email} is not an address of {domain.DisplayName}.");
            if (domain.MailBoxes.Any(b => string.Equals(b.Email, email, StringComparison.OrdinalIgnoreCase) || b.Aliases.Contains(email, StringComparer.OrdinalIgnoreCase)))
                throw new ConflictException($"{email} exists.");
            var box = new MailBoxRecord
            {
                Id = mailBoxId > 0 ? mailBoxId : System.Threading.Interlocked.Increment(ref _lastMailBoxId),
                MailDomainId = mailDomainId, Email = email, DisplayName = displayName, Password = password, MailQuota = mailQuota
            };
            domain.MailBoxes.Add(box);
            return box.Id;
        }

        public MailBoxDetailSelectDto GetMailBox(int conditionalApiUserId, int mailBoxId) => Mapper.Map<MailBoxDetailSelectDto>(MailBox(conditionalApiUserId, mailBoxId));

        /// <summary>The mailboxes whose password is the one given (the current password of a change).</summary>
        public ServiceResult<List<MailBoxDetailSelectDto>> GetMailBoxDatails(int conditionalApiUserId, List<int> mailBoxIds, string selectedPassword) =>
            Served(mailBoxIds.Select(id => MailBox(conditionalApiUserId, id)).Where(b => b.Password == selectedPassword).Select(Mapper.Map<MailBoxDetailSelectDto>).ToList());

        public void UpdateMailBox(int conditionalApiUserId, int mailBoxId, string password, string displayName, int mailQuota, string emailForwardingRules, MailBoxDetailSelectDto mailBox)
        {
            var box = MailBox(conditionalApiUserId, mailBoxId);
            if (!string.IsNullOrWhiteSpace(password))
            {
                if (mailBox?.Id != mailBoxId)
                    throw new BadRequestException("The current password of the mailbox is wrong.");
                box.Password = password;
            }
            box.DisplayName = displayName ?? box.DisplayName;
            box.MailQuota = mailQuota > 0 ? mailQuota : box.MailQuota;
            box.EmailForwardingRules = emailForwardingRules;
        }

        public void DeleteMailBox(int conditionalApiUserId, int mailBoxId)
        {
            var box = MailBox(conditionalApiUserId, mailBoxId);
            MailDomains.Find(box.MailDomainId).MailBoxes.Remove(box);
        }

        public List<string> ListAllEmailAddresses(int conditionalApiUserId, int mailDomainId, int mailBoxId, int offset, int limit, string sortField)
        {
            MailDomain(conditionalApiUserId, mailDomainId);
            return Slice(MailBox(conditionalApiUserId, mailBoxId).Aliases, a => a, sortField, offset, limit);
        }

        public int AddEmailAlias(int conditionalApiUserId, string emailAddress, int mailBoxId)
        {
            var box = MailBox(conditionalApiUserId, mailBoxId);
            var domain = MailDomains.Find(box.MailDomainId);
            if (!emailAddress.EndsWith("@" + domain.DisplayName, StringComparison.OrdinalIgnoreCase))
                throw new BadRequestException($"{emailAddress} is not an address of {domain.DisplayName}.");
            if (domain.MailBoxes.Any(b => string.Equals(b.Email, emailAddress, StringComparison.OrdinalIgnoreCase) || b.Aliases.Contains(emailAddress, StringComparer.OrdinalIgnoreCase)))
                throw new ConflictException($"{emailAddress} exists.");
            box.Aliases.Add(emailAddress);
            return box.Aliases.Count;
        }

        public void DeleteEmailAddress(int conditionalApiUserId, int mailDomainId, string emailAddress)
        {
            if (MailDomain(conditionalApiUserId, mailDomainId).MailBoxes.Sum(b => b.Aliases.RemoveAll(a => string.Equals(a, emailAddress, StringComparison.OrdinalIgnoreCase))) == 0)
                throw new NotFoundException($"No alias {emailAddress}.");
        }

        public List<DistributionListDto> ListAllDistributionLists(int conditionalApiUserId, int mailDomainId) => MailDomain(conditionalApiUserId, mailDomainId).DistributionLists.ToList();

        /// <summary>Sets the list of that name (adding it when there is none) to the items.</summary>
        public void AddDistributionList(int conditionalApiUserId, string displayName, int mailDomainId, List<string> items)
        {
            var domain = MailDomain(conditionalApiUserId, mailDomainId);
            domain.DistributionLists.RemoveAll(l => string.Equals(l.DisplayName, displayName, StringComparison.OrdinalIgnoreCase));
            var list = new DistributionListDto { DisplayName = displayName };
            for (var i = 0; i < items.Count; i++)
                typeof(DistributionListDto).GetProperty("ListItem" + (i + 1)).SetValue(list, items[i]);
            domain.DistributionLists.Add(list);
        }

        public DistributionListDto GetDistributionListDetail(int conditionalApiUserId, int mailDomainId, string listName) =>
            MailDomain(conditionalApiUserId, mailDomainId).DistributionLists.FirstOrDefault(l => string.Equals(l.DisplayName, listName, StringComparison.OrdinalIgnoreCase))
            ?? throw new NotFoundException($"No distribution list {listName}.");

        public void DeleteDistributionList(int conditionalApiUserId, int mailDomainId, string listName)
        {
            if (MailDomain(conditionalApiUserId, mailDomainId).DistributionLists.RemoveAll(l => string.Equals(l.DisplayName, listName, StringComparison.OrdinalIgnoreCase)) == 0)
                throw new NotFoundException($"No distribution list {listName}.");
        }

        #endregion

        #region Applications, Sitepro and SpamExperts

        public ApplicationDetailResult GetApplicationDetail(int conditionalApiUserId, int appId) =>
            Applications.Find(appId) is ApplicationRecord application && Owns(conditionalApiUserId, application.OwnerId)
                ? application : throw new ErrorResponseException(null, HttpStatusCode.NotFound, "Application", $"No Application found with id {appId}.");

        public void UpdateApplication(int apiUserId, string name, string url, string cacheWarmupUrl, string environmentVariables, bool environmentVariablesMerge, string cronTasks, bool cronTasksMerge,
            bool isWarmupAllSlots, bool useChrome, string startupFile, int appId, bool arg12, string applicationMode, ApiResource apiResource, MergeType replace)
        {
            var application = (ApplicationRecord)GetApplicationDetail(0, appId);
            application.Name = name;
            application.Url = url;
            application.CacheWarmupUrl = cacheWarmupUrl;
            application.EnvironmentVariables = environmentVariables;
            application.CronTasks = cronTasks;
            application.IsWarmupAllSlots = isWarmupAllSlots;
            application.UseChrome = useChrome;
            application.StartupFile = startupFile;
            application.ApplicationMode = applicationMode;
            application.MailDomainIds = MailDomainsOf(application.MailDomainIds, apiResource, replace);
        }

        public ApiResult<SiteproDto> GetWebsiteSitepro(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (!SiteproAccounts.TryGetValue(site.OwnerId, out var account))
                return NotFound<SiteproDto>($"The owner of {site.WebsiteName} has no Sitepro account.");
            var details = Mapper.Map<SiteproDto>(account);
            details.ApiPassword = null;
            details.BuilderUrl = $"{account.ApiUrl?.TrimEnd('/')}/builder?domain={Uri.EscapeDataString(site.WebsiteName)}";
            return Result(details);
        }

        public ApiResult<SiteproDto> SaveSiteproConfiguration(int userId, SiteproDto sitepro)
        {
            if (!Uri.IsWellFormedUriString(sitepro.ApiUrl, UriKind.Absolute))
                return Refused<SiteproDto>(HttpStatusCode.BadRequest, "The Sitepro API URL must be an absolute URL.");
            sitepro.UserId = userId;
            return Result(SiteproAccounts[userId] = sitepro);
        }

        public ApiResult<SiteproDto> GetSiteproConfiguration(int userId) =>
            SiteproAccounts.TryGetValue(userId, out var account) ? Result(account) : NotFound<SiteproDto>($"User {userId} has no Sitepro account.");

        public ApiResult<SpamExpertsConfigDto> SaveSpamExpertsConfiguration(int userId, SpamExpertsConfigDto spamExperts)
        {
            if (!Uri.IsWellFormedUriString(spamExperts.ApiUrl, UriKind.Absolute))
                return Refused<SpamExpertsConfigDto>(HttpStatusCode.BadRequest, "The SpamExperts API URL must be an absolute URL.");
            spamExperts.UserId = userId;
            return Result(SpamExpertsAccounts[userId] = spamExperts);
        }

        public ApiResult<SpamExpertsConfigDto> GetSpamExpertsConfiguration(int userId) =>
            SpamExpertsAccounts.TryGetValue(userId, out var account) ? Result(account) : NotFound<SpamExpertsConfigDto>($"User {userId} has no SpamExperts account.");

        private SpamExpertsDomainRecord Filtered(int conditionalApiUserId, Func<SpamExpertsDomainRecord, bool> which) =>
            SpamExpertsDomains.All().FirstOrDefault(d => Owns(conditionalApiUserId, d.OwnerId) && which(d));

        public ApiResult<List<SpamExpertsDomainDto>> GetSpamExpertsDomains(int conditionalApiUserId, SpamExpertsDomainsSearchDto domainsSearchDto) =>
            Result(SpamExpertsDomains.All().Where(d => Owns(conditionalApiUserId, d.OwnerId)
                && Contains(d.DomainName, domainsSearchDto.DomainName)).Cast<SpamExpertsDomainDto>().ToList());

        public ApiResult<SpamExpertsDomainDto> EnableSpamExpertsDomain(int apiUserId, EnableSpamExpertsDomainDto enableMailDto)
        {
            if (!SpamExpertsAccounts.ContainsKey(apiUserId))
                return Refused<SpamExpertsDomainDto>(HttpStatusCode.PreconditionFailed, "Set up the SpamExperts account first.");
            var domain = MailDomains.All().FirstOrDefault(d => string.Equals(d.DisplayName, enableMailDto.MailDomainName, StringComparison.OrdinalIgnoreCase));
            if (domain == null)
                return NotFound<SpamExpertsDomainDto>($"No mail domain {enableMailDto.MailDomainName}.");
            if (Filtered(0, d => d.DomainName == domain.DisplayName) != null)
                return Refused<SpamExpertsDomainDto>(HttpStatusCode.Conflict, $"{domain.DisplayName} is filtered already.");
            return Result<SpamExpertsDomainDto>(SpamExpertsDomains.Add(new SpamExpertsDomainRecord { DomainName = domain.DisplayName, OwnerId = apiUserId, WebAccessToken = Guid.NewGuid().ToString("N") }));
        }

        public ApiResult<SpamExpertsDomainDto> RefreshSpamExpertsWebAccess(int conditionalApiUserId, string mailDomainName)
        {
            var domain = Filtered(conditionalApiUserId, d => string.Equals(d.DomainName, mailDomainName, StringComparison.OrdinalIgnoreCase));
            if (domain == null)
                return NotFound<SpamExpertsDomainDto>($"{mailDomainName} is not filtered.");
            domain.WebAccessToken = Guid.NewGuid().ToString("N");
            return Result<SpamExpertsDomainDto>(domain);
        }

        public ApiResult<SpamExpertsDomainDto> GetSpamExpertsDomain(int conditionalApiUserId, int spamExpertsDomainId) =>
            Filtered(conditionalApiUserId, d => d.Id == spamExpertsDomainId) is SpamExpertsDomainRecord domain ? Result<SpamExpertsDomainDto>(domain) : NotFound<SpamExpertsDomainDto>($"No filtered domain {spamExpertsDomainId}.");

        public ApiResult<bool> DisableSpamExpertsDomain(int conditionalApiUserId, int spamExpertsDomainId) =>
            Filtered(conditionalApiUserId, d => d.Id == spamExpertsDomainId) != null ? Result(SpamExpertsDomains.Remove(spamExpertsDomainId)) : NotFound<bool>($"No filtered domain {spamExpertsDomainId}.");

        /// <summary>Stores the account the organization's Exchange is reached with.</summary>
        public void UdpateOrAddOrganizationImpDetails(int apiUserId, int organizationId, string gallaLorUserName, string gallaLorUserPass, int subscriptionId, string asPrimaryDomain)
        {
            var organization = Organizations.Find(organizationId) ?? throw new NotFoundException($"No organization {organizationId}.");
            organization.GallaLorUserName = gallaLorUserName;
            organization.GallaLorUserPass = gallaLorUserPass;
            organization.SubscriptionId = subscriptionId;
            OrganizationPrimaryDomains[organizationId] = asPrimaryDomain;
        }

        #endregion

        #region Log rotation, categories, DNS zones

        private LogRotationRecord RotationOf(int ownerId) => LogRotations.All().FirstOrDefault(r => r.Id == ownerId);

        public ApiResult<LogRotationDto> AddLogRotation(int ownerId, LogRotationDto input)
        {
            if (RotationOf(ownerId) != null)
                return Refused<LogRotationDto>(HttpStatusCode.Conflict, "The log rotation is set already.");
            var record = Mapper.Map<LogRotationRecord>(input);
            record.Id = ownerId;
            return Result(Mapper.Map<LogRotationDto>(LogRotations.Add(record)));
        }

        public ApiResult<LogRotationDto> GetLogRotation(int ownerId) =>
            RotationOf(ownerId) is LogRotationRecord r ? Result(Mapper.Map<LogRotationDto>(r)) : NotFound<LogRotationDto>("No log rotation is set.");

        public ApiResult<LogRotationDto> UpdateLogRotation(int ownerId, LogRotationDto input)
        {
            if (RotationOf(ownerId) == null)
                return NotFound<LogRotationDto>("No log rotation is set.");
            var record = Mapper.Map<LogRotationRecord>(input);
            record.Id = ownerId;
            return Result(Mapper.Map<LogRotationDto>(LogRotations.Add(record)));
        }

        public ApiResult<bool> DeleteLogRotation(int ownerId) => LogRotations.Remove(ownerId) ? Result(true) : NotFound<bool>("No log rotation is set.");

        public List<CategoryDto> GetAllHostingServices() => HostingServiceCategories.All().Cast<CategoryDto>().ToList();

        /// <summary>The zones of the user's websites (each website has its zone).</summary>
        public List<DnsZoneDto> ListAllZones(int conditionalApiUserId) =>
            Websites.All().Where(s => Owns(conditionalApiUserId, s.OwnerId)).Select(s => new DnsZoneDto { Id = s.Id, DomainName = s.WebsiteName }).ToList();

        #endregion

        #region Web servers

        public ApiResult<List<SiteDto>> GetAllWebsites(int serverId) => Servers.Find(serverId) != null
            ? Result(Websites.All().Where(s => s.ServerId == serverId).Select(SiteOf).ToList())
            : NotFound<List<SiteDto>>($"No server {serverId}.");

        private List<IpAddressDto> Unused(IEnumerable<IpAddressRecord> addresses) =>
            addresses.Where(a => !Websites.All().Any(s => s.IpAddress == a.InternetAddress || s.IpAddress == a.InternalAddress)).Select(Mapper.Map<IpAddressDto>).ToList();

        public ApiResult<List<IpAddressDto>> GetServerIps(ServerIpDto serverIpDto) => Servers.Find(serverIpDto.ServerId) is ServerRecord server
            ? Result(Unused(IpAddresses.All().Where(a => server.Roles.Any(r => r.ServerRoleId == a.ServerRoleId))))
            : NotFound<List<IpAddressDto>>($"No server {serverIpDto.ServerId}.");

        public ApiResult<List<string>> GetServerWebsites(ServerWebsiteDto serverWebsiteDto) =>
            Servers.Find(serverWebsiteDto.ServerId) is ServerRecord server ? Result(server.SystemWebsites.ToList()) : NotFound<List<string>>($"No server {serverWebsiteDto.ServerId}.");

        /// <summary>The servers whose setting "DomainController" names the domain they serve.</summary>
        public ApiResult<List<ServerInfoDto>> GetDomainControllers(DomainControllerDto domainControllerDto) =>
            Result(Servers.All().Where(s => s.Settings.Any(k => k.Key == "DomainController"
                && (string.IsNullOrEmpty(domainControllerDto.DomainName) || string.Equals(k.Value, domainControllerDto.DomainName, StringComparison.OrdinalIgnoreCase))))
                .Select(Mapper.Map<ServerInfoDto>).ToList());

        public ApiResult<List<IpAddressDto>> GetFreeIps(int serverRoleId, bool nameBased)
        {
            var addresses = IpAddresses.All().Where(a => a.ServerRoleId == serverRoleId && a.IsNameBased == nameBased);
            return Result(nameBased ? addresses.Select(Mapper.Map<IpAddressDto>).ToList() : Unused(addresses));
        }

        #endregion
    }
}
