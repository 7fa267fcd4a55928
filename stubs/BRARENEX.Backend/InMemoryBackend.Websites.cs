// Stand-in for the control panel's backend (see InMemoryBackend.cs): the websites of the web
// servers and everything set on them. A website's DNS zone and its FTP accounts are made on the
// provisioning endpoints (DnsServerService, FtpServerService); the rest is kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using AutoMapper;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Provisioning.Endpoints.DnsServerService;
using BRARENEX.Provisioning.Endpoints.FtpServerService;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Mappers;
using BRARENEX.Workflow.Apis.Models.FtpUser;
using BRARENEX.Workflow.Apis.Models.Provider;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Servers;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Models.Website;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace BRARENEX.Backend
{
    public class WebsiteRecord : WebsiteDto, IRecord
    {
        public string SystemUserPassword { get; set; }
        public string ApplicationHostingMode { get; set; }
        public bool Cdn { get; set; }
        public bool NonWwwToWwwRedirect { get; set; }
        public bool IsWarmupAllSlots { get; set; }
        public string CacheWarmupUrl { get; set; }
        public List<int> MailDomainIds { get; set; } = new List<int>();
        public List<SslDto> SharedSsls { get; set; } = new List<SslDto>();
        public DedicatedSslDto DedicatedSsl { get; set; }
        /// <summary>The private key of the last signing request (PEM).</summary>
        public string PendingPrivateKey { get; set; }
        public List<ParkedDomainDto> ParkedDomains { get; set; } = new List<ParkedDomainDto>();
        public List<HostHeaderDto> HostHeaders { get; set; } = new List<HostHeaderDto>();
        public List<VirtualDirectoryDto> VirtualDirectories { get; set; } = new List<VirtualDirectoryDto>();
        public List<ApplicationPoolDto> ApplicationPools { get; set; } = new List<ApplicationPoolDto>();
        public UrlRedirectionDto UrlRedirection { get; set; }
        public AccessPermissionDto AccessPermission { get; set; }
        public List<CustomErrorDto> CustomErrors { get; set; } = new List<CustomErrorDto>();
        public List<FtpUserDto> FtpUsers { get; set; } = new List<FtpUserDto>();
        public Dictionary<string, ScriptingInputModel> Scripting { get; set; } = new Dictionary<string, ScriptingInputModel>(StringComparer.OrdinalIgnoreCase);
        public List<CronJobDto> CronJobs { get; set; } = new List<CronJobDto>();
    }

    public partial class InMemoryBackend : IWebsitesTransaction
    {
        public Table<WebsiteRecord> Websites { get; } = new Table<WebsiteRecord>();
        private int _lastWebsiteItemId;

        private int NextItemId() => Interlocked.Increment(ref _lastWebsiteItemId);

        /// <summary>The website (of the owner, unless conditionalApiUserId is 0); missing: 404 "No Website found".</summary>
        private WebsiteRecord Site(int conditionalApiUserId, int websiteId) =>
            Websites.Find(websiteId) is WebsiteRecord site && Owns(conditionalApiUserId, site.OwnerId)
                ? site
                : throw new ErrorResponseException(null, HttpStatusCode.NotFound, "Website", $"No Website found with id {websiteId}.");

        private static SiteDto SiteOf(WebsiteRecord site) =>
            new SiteDto { Id = site.Id, Name = site.WebsiteName, ServerId = site.ServerId, OwnerId = site.OwnerId, Status = site.Status, IpAddress = site.IpAddress };

        private string ServerType(int serverId) => Servers.Find(serverId)?.PackageName;

        /// <summary>The FTP account's user name on the FTP server: the website's system user and the account's name.</summary>
        private static string FtpName(WebsiteRecord site, FtpUserDto user) => $"{site.SystemUserName}_{user.DisplayName}";

        private ApiResult<T> Ftp<T>(Func<IFtpServerService, bool> call, T data, string what) =>
            Provision<IFtpServerService, bool>("FtpServerService", call) ? Result(data) : Refused<T>(HttpStatusCode.Conflict, $"The FTP server refused {what}.");

        #region Websites

        public ApiResult<ListResultDto<SiteDto>> GetWebsites(WebsiteSearchDto searchDto)
        {
            var sites = Websites.All().Where(s => searchDto?.Filter == null || searchDto.Filter.ServerId == 0 || s.ServerId == searchDto.Filter.ServerId).Select(SiteOf);
            sites = string.Equals(searchDto?.SortExpression, "websites.name", StringComparison.OrdinalIgnoreCase) ? sites.OrderBy(s => s.Name) : sites;
            var items = sites.Take(searchDto?.MaxResults ?? int.MaxValue).ToList();
            return Result(new ListResultDto<SiteDto> { Items = items, TotalCount = Websites.All().Count });
        }

        public WebsiteDetailResult GetWebsiteDetail(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var detail = Mapper.Map<WebsiteDetailResult>(site);
            detail.Name = site.WebsiteName;
            return detail;
        }

        public void UpdateWebsite(int apiUserId, int websiteId, string applicationHostingMode, bool arg3, bool arg4, bool arg5, bool arg6, bool arg7, string name, string documentRoot,
            string applicationFramework, bool arg11, bool cdn, bool nonWwwToWwwRedirect, ApiResource apiResource, bool isWarmupAllSlots, string cacheWarmupUrl, MergeType replace)
        {
            var site = Site(0, websiteId);
            site.ApplicationHostingMode = applicationHostingMode;
            site.WebsiteName = name ?? site.WebsiteName;
            site.DocumentRoot = documentRoot;
            site.ApplicationFramework = applicationFramework;
            site.Cdn = cdn;
            site.NonWwwToWwwRedirect = nonWwwToWwwRedirect;
            site.IsWarmupAllSlots = isWarmupAllSlots;
            site.CacheWarmupUrl = cacheWarmupUrl;
            site.MailDomainIds = MailDomainsOf(site.MailDomainIds, apiResource, replace);
        }

        /// <summary>The mail domains of an application or website after an update with the resource.</summary>
        private static List<int> MailDomainsOf(List<int> current, ApiResource apiResource, MergeType replace)
        {
            var mailDomainIds = apiResource?.Mail.MailDomainIds.Concat(apiResource.MailDomainIds) ?? Enumerable.Empty<int>();
            return (replace == MergeType.Replace ? mailDomainIds : current.Concat(mailDomainIds)).Distinct().ToList();
        }

        public ApiResult<SiteDto> AddWebsite(int ownerId, WebsiteDto input)
        {
            var server = Servers.Find(input.ServerId);
            if (server == null)
                return NotFound<SiteDto>($"No server {input.ServerId}.");
            if (Websites.All().Any(s => string.Equals(s.WebsiteName, input.WebsiteName, StringComparison.OrdinalIgnoreCase)))
                return Refused<SiteDto>(HttpStatusCode.Conflict, $"A website named {input.WebsiteName} exists.");
            var zone = Provision<IDnsServerService, bool>("DnsServerService", dns => dns.CreateDnsZone(new DnsServerPDto { DnsServerType = server.PackageName, ZoneName = input.WebsiteName }).Success);
            if (!zone)
                return Refused<SiteDto>(HttpStatusCode.Conflict, $"The DNS server holds a zone {input.WebsiteName} already.");
            var site = Mapper.Map<WebsiteRecord>(input);
            site.Id = 0;
            site.OwnerId = ownerId;
            site.Status = "Started";
            site.IpAddress = input.IpAddress ?? server.InternalIp;
            site.DocumentRoot = input.DocumentRoot ?? $"/sites/{input.WebsiteName}";
            site.SystemUserName = "web" + Guid.NewGuid().ToString("N").Substring(0, 8);
            site.SystemUserPassword = Guid.NewGuid().ToString("N");
            site.ApplicationPools.Add(new ApplicationPoolDto { ApplicationPoolName = input.WebsiteName, RuntimeVersion = "v4.0", PipelineMode = "Integrated", State = "Started", LastRecycled = DateTime.UtcNow });
            RestoreDefaults(site);
            Websites.Add(site);
            if (!server.SystemWebsites.Contains(site.WebsiteName))
                server.SystemWebsites.Add(site.WebsiteName);
            return Result(SiteOf(site));
        }

        public ApiResult<bool> DeleteWebsite(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var type = ServerType(site.ServerId);
            Provision<IDnsServerService, bool>("DnsServerService", dns => dns.DeleteDnsZone(new DnsServerPDto { DnsServerType = type, ZoneName = site.WebsiteName }).Success);
            foreach (var user in site.FtpUsers)
                Provision<IFtpServerService, bool>("FtpServerService", ftp => ftp.DeleteFtpUser(type, FtpName(site, user)).Success);
            Servers.Find(site.ServerId)?.SystemWebsites.Remove(site.WebsiteName);
            return Result(Websites.Remove(websiteId));
        }

        public ApiResult<SiteDto> SetWebsiteState(int conditionalApiUserId, int websiteId, bool started)
        {
            var site = Site(conditionalApiUserId, websiteId);
            site.Status = started ? "Started" : "Stopped";
            return Result(SiteOf(site));
        }

        public ApiResult<List<string>> GetSystemWebsites(ImportWebsiteSearchDto searchDto) => Servers.Find(searchDto.ServerId) is ServerRecord server
            ? Result(server.SystemWebsites.Where(name => !Websites.All().Any(s => s.ServerId == server.Id && s.WebsiteName == name)
                && Contains(name, searchDto.WebsiteName)).ToList())
            : NotFound<List<string>>($"No server {searchDto.ServerId}.");

        public ApiResult<WebsiteDto> GetSystemWebsiteDetails(ImportWebsiteSearchDto searchDto)
        {
            var server = Servers.Find(searchDto.ServerId);
            if (server?.SystemWebsites.Contains(searchDto.WebsiteName ?? "", StringComparer.OrdinalIgnoreCase) != true)
                return NotFound<WebsiteDto>($"The server holds no website {searchDto.WebsiteName}.");
            return Result(Websites.All().FirstOrDefault(s => s.ServerId == server.Id && s.WebsiteName == searchDto.WebsiteName) is WebsiteRecord site
                ? Mapper.Map<WebsiteDto>(site)
                : new WebsiteDto { WebsiteName = searchDto.WebsiteName, ServerId = server.Id, IpAddress = server.InternalIp });
        }

        public ApiResult<SiteDto> ImportWebsite(int ownerId, ImportWebsiteDto input)
        {
            var server = Servers.Find(input.ServerId);
            if (server?.SystemWebsites.Contains(input.DisplayName, StringComparer.OrdinalIgnoreCase) != true)
                return NotFound<SiteDto>($"The server holds no website {input.DisplayName}.");
            if (Websites.All().Any(s => string.Equals(s.WebsiteName, input.DisplayName, StringComparison.OrdinalIgnoreCase)))
                return Refused<SiteDto>(HttpStatusCode.Conflict, $"{input.DisplayName} is in the panel already.");
            var site = new WebsiteRecord { WebsiteName = input.DisplayName, ServerId = server.Id, OwnerId = ownerId, Status = "Started", IpAddress = server.InternalIp, SystemUserName = "web" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            RestoreDefaults(site);
            return Result(SiteOf(Websites.Add(site)));
        }

        public ApiResult<SiteDto> TransferWebsite(int conditionalApiUserId, int websiteId, int newOwnerId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            site.OwnerId = newOwnerId;
            return Result(SiteOf(site));
        }

        public ApiResult<bool> SetWebsiteStats(int conditionalApiUserId, int websiteId, bool enabled) => Result(Site(conditionalApiUserId, websiteId).StatsEnabled = enabled);

        public ApiResult<string> GetWebsiteStatsUrl(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            return site.StatsEnabled ? Result($"http://{site.WebsiteName}/stats/") : Refused<string>(HttpStatusCode.Conflict, $"Statistics of {site.WebsiteName} are off.");
        }

        public ApiResult<SiteDto> UpdateIpAddress(int conditionalApiUserId, int websiteId, string ipAddress)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var address = IpAddresses.All().FirstOrDefault(a => a.InternetAddress == ipAddress || a.InternalAddress == ipAddress);
            if (address != null && !address.IsNameBased && Websites.All().Any(s => s.Id != websiteId && s.IpAddress == ipAddress))
                return Refused<SiteDto>(HttpStatusCode.Conflict, $"{ipAddress} is held by another website.");
            site.IpAddress = ipAddress;
            return Result(SiteOf(site));
        }

        public ApiResult<SiteDto> EditWebsite(int conditionalApiUserId, int websiteId, WebsiteUpdateDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            site.DocumentRoot = input.DocumentRoot ?? site.DocumentRoot;
            site.ApplicationFramework = input.ApplicationFramework ?? site.ApplicationFramework;
            return Result(SiteOf(site));
        }

        public ApiResult<List<WindowsServerDotNetVersionDto>> GetDotNetVersions(int conditionalApiUserId, int websiteId, string vdirName)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (!string.IsNullOrEmpty(vdirName) && !site.VirtualDirectories.Any(v => v.VirtualDirectoryName == vdirName))
                return NotFound<List<WindowsServerDotNetVersionDto>>($"{site.WebsiteName} has no virtual directory {vdirName}.");
            return Result(Servers.Find(site.ServerId)?.DotNetVersions.ToList() ?? new List<WindowsServerDotNetVersionDto>());
        }

        public ApiResult<ScriptingInputModel> SetScripting(int conditionalApiUserId, int websiteId, string scriptingType, ScriptingInputModel input) =>
            Result(Site(conditionalApiUserId, websiteId).Scripting[scriptingType] = input);

        private static void RestoreDefaults(WebsiteRecord site)
        {
            site.UrlRedirection = new UrlRedirectionDto { WebsiteId = site.Id };
            site.AccessPermission = new AccessPermissionDto { WebsiteId = site.Id };
            site.CustomErrors.Clear();
            site.Scripting.Clear();
        }

        public ApiResult<WebsiteDto> RestoreDefaultSettings(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            RestoreDefaults(site);
            return Result(Mapper.Map<WebsiteDto>(site));
        }

        public ApiResult<List<string>> GetSystemUsers(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            return Result(new[] { site.SystemUserName }.Concat(site.FtpUsers.Select(u => FtpName(site, u))).ToList());
        }

        public ApiResult<bool> ChangeSystemUserPassword(int conditionalApiUserId, int websiteId, string password)
        {
            Site(conditionalApiUserId, websiteId).SystemUserPassword = password;
            return Result(true);
        }

        #endregion

        #region Certificates

        public ApiResult<SslDto> AddSharedSsl(int conditionalApiUserId, int websiteId, SslDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (site.SharedSsls.Any(s => string.Equals(s.HostName, input.HostName, StringComparison.OrdinalIgnoreCase)))
                return Refused<SslDto>(HttpStatusCode.Conflict, $"{input.HostName} is set already.");
            input.Id = NextItemId();
            site.SharedSsls.Add(input);
            return Result(input);
        }

        public ApiResult<bool> DeleteSharedSsl(int conditionalApiUserId, int websiteId, int sslId) =>
            Site(conditionalApiUserId, websiteId).SharedSsls.RemoveAll(s => s.Id == sslId) > 0 ? Result(true) : NotFound<bool>($"No shared certificate {sslId}.");

        public ApiResult<List<SslDto>> GetSharedSsls(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).SharedSsls.ToList());

        /// <summary>Takes the certificate when it is a readable X.509 certificate (PEM or base64) for the website's name.</summary>
        public ApiResult<bool> AddDedicatedSsl(int conditionalApiUserId, int websiteId, DedicatedSslDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            X509Certificate2 certificate;
            try
            {
                var base64 = string.Concat(input.Certificate.Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("-----")));
                certificate = new X509Certificate2(Convert.FromBase64String(base64));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return Refused<bool>(HttpStatusCode.BadRequest, "The certificate cannot be read.");
            }
            if (!string.Equals(certificate.GetNameInfo(X509NameType.DnsName, false), site.WebsiteName, StringComparison.OrdinalIgnoreCase))
                return Refused<bool>(HttpStatusCode.BadRequest, $"The certificate is not for {site.WebsiteName}.");
            input.PrivateKey = input.PrivateKey ?? site.PendingPrivateKey;
            site.DedicatedSsl = input;
            return Result(true);
        }

        /// <summary>A new key of the website (kept for the certificate to come) and its signing request.</summary>
        public ApiResult<string> GenerateCsr(int conditionalApiUserId, int websiteId, CSRDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var subject = "CN=" + input.CommonName + (string.IsNullOrEmpty(input.Organization) ? "" : ", O=" + input.Organization)
                + (string.IsNullOrEmpty(input.City) ? "" : ", L=" + input.City) + (string.IsNullOrEmpty(input.Country) ? "" : ", C=" + input.Country);
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            var key = generator.GenerateKeyPair();
            site.PendingPrivateKey = Pem(key.Private);
            return Result(Pem(new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name(subject), key.Public, null, key.Private)));
        }

        private static string Pem(object value)
        {
            using (var text = new StringWriter())
            {
                new PemWriter(text).WriteObject(value);
                return text.ToString();
            }
        }

        public ApiResult<bool> DeleteDedicatedSsl(int conditionalApiUserId, int websiteId)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (site.DedicatedSsl == null)
                return NotFound<bool>($"{site.WebsiteName} has no certificate of its own.");
            site.DedicatedSsl = null;
            return Result(true);
        }

        #endregion

        #region Names, directories, pools and settings

        public ApiResult<ParkedDomainDto> AddParkedDomain(int conditionalApiUserId, int websiteId, ParkedDomainDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (Websites.All().Any(s => s.WebsiteName == input.ParkedDomainName || s.ParkedDomains.Any(p => string.Equals(p.ParkedDomainName, input.ParkedDomainName, StringComparison.OrdinalIgnoreCase))))
                return Refused<ParkedDomainDto>(HttpStatusCode.Conflict, $"{input.ParkedDomainName} points to a website already.");
            input.Id = NextItemId();
            site.ParkedDomains.Add(input);
            return Result(input);
        }

        public ApiResult<List<ParkedDomainDto>> GetParkedDomains(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).ParkedDomains.ToList());

        public ApiResult<bool> DeleteParkedDomain(int conditionalApiUserId, int websiteId, int parkedDomainId) =>
            Site(conditionalApiUserId, websiteId).ParkedDomains.RemoveAll(p => p.Id == parkedDomainId) > 0 ? Result(true) : NotFound<bool>($"No parked domain {parkedDomainId}.");

        public ApiResult<HostHeaderDto> AddHostHeader(int conditionalApiUserId, int websiteId, HostHeaderDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (Websites.All().Any(s => s.ServerId == site.ServerId && s.HostHeaders.Any(h => string.Equals(h.HostHeaderName, input.HostHeaderName, StringComparison.OrdinalIgnoreCase) && h.Port == input.Port)))
                return Refused<HostHeaderDto>(HttpStatusCode.Conflict, $"{input.HostHeaderName}:{input.Port} is bound on the server already.");
            site.HostHeaders.Add(input);
            return Result(input);
        }

        public ApiResult<List<HostHeaderDto>> GetHostHeaders(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).HostHeaders.ToList());

        public ApiResult<bool> DeleteHostHeader(int conditionalApiUserId, int websiteId, string hostHeaderName) =>
            Site(conditionalApiUserId, websiteId).HostHeaders.RemoveAll(h => string.Equals(h.HostHeaderName, hostHeaderName, StringComparison.OrdinalIgnoreCase)) > 0
                ? Result(true) : NotFound<bool>($"No host header {hostHeaderName}.");

        public ApiResult<VirtualDirectoryDto> SaveVirtualDirectory(int conditionalApiUserId, int websiteId, VirtualDirectoryDto input, bool add)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var existing = site.VirtualDirectories.FindIndex(v => string.Equals(v.VirtualDirectoryName, input.VirtualDirectoryName, StringComparison.OrdinalIgnoreCase));
            if (add == (existing >= 0))
                return add ? Refused<VirtualDirectoryDto>(HttpStatusCode.Conflict, $"{input.VirtualDirectoryName} exists.") : NotFound<VirtualDirectoryDto>($"No virtual directory {input.VirtualDirectoryName}.");
            if (!string.IsNullOrEmpty(input.ApplicationPoolName) && !site.ApplicationPools.Any(p => p.ApplicationPoolName == input.ApplicationPoolName))
                return NotFound<VirtualDirectoryDto>($"No application pool {input.ApplicationPoolName}.");
            if (add)
                site.VirtualDirectories.Add(input);
            else
                site.VirtualDirectories[existing] = input;
            return Result(input);
        }

        public ApiResult<List<VirtualDirectoryDto>> GetVirtualDirectories(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).VirtualDirectories.ToList());

        public ApiResult<VirtualDirectoryDto> GetVirtualDirectory(int conditionalApiUserId, int websiteId, string virtualDirectoryName) =>
            Site(conditionalApiUserId, websiteId).VirtualDirectories.FirstOrDefault(v => string.Equals(v.VirtualDirectoryName, virtualDirectoryName, StringComparison.OrdinalIgnoreCase)) is VirtualDirectoryDto directory
                ? Result(directory) : NotFound<VirtualDirectoryDto>($"No virtual directory {virtualDirectoryName}.");

        public ApiResult<bool> DeleteVirtualDirectory(int conditionalApiUserId, int websiteId, string virtualDirectoryName) =>
            Site(conditionalApiUserId, websiteId).VirtualDirectories.RemoveAll(v => string.Equals(v.VirtualDirectoryName, virtualDirectoryName, StringComparison.OrdinalIgnoreCase)) > 0
                ? Result(true) : NotFound<bool>($"No virtual directory {virtualDirectoryName}.");

        public ApiResult<List<ApplicationPoolDto>> GetApplicationPools(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).ApplicationPools.ToList());

        public ApiResult<ApplicationPoolDto> GetApplicationPool(int conditionalApiUserId, int websiteId, string appPoolName) =>
            Site(conditionalApiUserId, websiteId).ApplicationPools.FirstOrDefault(p => p.ApplicationPoolName == appPoolName) is ApplicationPoolDto pool
                ? Result(pool) : NotFound<ApplicationPoolDto>($"No application pool {appPoolName}.");

        public ApiResult<ApplicationPoolDto> UpdateApplicationPool(int conditionalApiUserId, int websiteId, ApplicationPoolDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var pool = site.ApplicationPools.FirstOrDefault(p => p.ApplicationPoolName == input.ApplicationPoolName);
            if (pool == null)
                site.ApplicationPools.Add(pool = new ApplicationPoolDto { ApplicationPoolName = input.ApplicationPoolName, State = "Started", LastRecycled = DateTime.UtcNow });
            pool.RuntimeVersion = input.RuntimeVersion ?? pool.RuntimeVersion;
            pool.PipelineMode = input.PipelineMode ?? pool.PipelineMode;
            pool.Enable32Bit = input.Enable32Bit;
            return Result(pool);
        }

        public ApiResult<bool> RecycleApplicationPool(int conditionalApiUserId, int websiteId, string appPoolName)
        {
            var pools = Site(conditionalApiUserId, websiteId).ApplicationPools.Where(p => appPoolName == null || p.ApplicationPoolName == appPoolName).ToList();
            if (pools.Count == 0)
                return NotFound<bool>($"No application pool {appPoolName}.");
            pools.ForEach(p => { p.State = "Started"; p.LastRecycled = DateTime.UtcNow; });
            return Result(true);
        }

        public ApiResult<UrlRedirectionDto> SaveUrlRedirection(int conditionalApiUserId, int websiteId, UrlRedirectionDto input)
        {
            if (input.Enabled && !Uri.IsWellFormedUriString(input.DestinationUrl, UriKind.Absolute))
                return Refused<UrlRedirectionDto>(HttpStatusCode.BadRequest, "The destination must be an absolute URL.");
            input.WebsiteId = websiteId;
            return Result(Site(conditionalApiUserId, websiteId).UrlRedirection = input);
        }

        public ApiResult<UrlRedirectionDto> GetUrlRedirection(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).UrlRedirection);

        public ApiResult<AccessPermissionDto> SaveAccessPermissions(int conditionalApiUserId, int websiteId, AccessPermissionDto input)
        {
            input.WebsiteId = websiteId;
            return Result(Site(conditionalApiUserId, websiteId).AccessPermission = input);
        }

        public ApiResult<AccessPermissionDto> GetAccessPermissions(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).AccessPermission);

        public ApiResult<CustomErrorDto> UpdateCustomError(int conditionalApiUserId, int websiteId, CustomErrorDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            site.CustomErrors.RemoveAll(e => e.StatusCode == input.StatusCode);
            input.WebsiteId = websiteId;
            site.CustomErrors.Add(input);
            return Result(input);
        }

        public ApiResult<List<CustomErrorDto>> GetCustomErrors(int conditionalApiUserId, int websiteId) =>
            Result(Site(conditionalApiUserId, websiteId).CustomErrors.OrderBy(e => e.StatusCode).ToList());

        public ApiResult<CronJobDto> SaveCronJob(int conditionalApiUserId, int websiteId, int cronJobId, CronJobDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            if (input.Schedule.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length != 5)
                return Refused<CronJobDto>(HttpStatusCode.BadRequest, "A schedule has five fields (minute hour day month weekday).");
            if (cronJobId != 0 && site.CronJobs.RemoveAll(j => j.Id == cronJobId) == 0)
                return NotFound<CronJobDto>($"No cron job {cronJobId}.");
            input.Id = cronJobId != 0 ? cronJobId : NextItemId();
            site.CronJobs.Add(input);
            return Result(input);
        }

        public ApiResult<List<CronJobDto>> GetCronJobs(int conditionalApiUserId, int websiteId) => Result(Site(conditionalApiUserId, websiteId).CronJobs.OrderBy(j => j.Id).ToList());

        public ApiResult<bool> DeleteCronJob(int conditionalApiUserId, int websiteId, int cronJobId) =>
            Site(conditionalApiUserId, websiteId).CronJobs.RemoveAll(j => j.Id == cronJobId) > 0 ? Result(true) : NotFound<bool>($"No cron job {cronJobId}.");

        public ApiResult<CronJobDto> GetCronJob(int conditionalApiUserId, int websiteId, int cronJobId) =>
            Site(conditionalApiUserId, websiteId).CronJobs.FirstOrDefault(j => j.Id == cronJobId) is CronJobDto job ? Result(job) : NotFound<CronJobDto>($"No cron job {cronJobId}.");

        #endregion

        #region FTP accounts

        public ApiResult<FtpUserDto> AddFtpUser(int conditionalApiUserId, int websiteId, FtpUserDto input)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var user = new FtpUserDto { Id = NextItemId(), DisplayName = input.DisplayName, Folder = input.Folder ?? "/", CanWrite = input.CanWrite, Enabled = input.Enabled };
            var added = Provision<IFtpServerService, bool>("FtpServerService", ftp => ftp.CreateFtpUser(new FtpUserPDto
            {
                FtpServerType = ServerType(site.ServerId), UserName = FtpName(site, user), Password = input.Password, HomeDirectory = site.DocumentRoot + user.Folder, Enabled = user.Enabled
            }).Success);
            if (!added)
                return Refused<FtpUserDto>(HttpStatusCode.Conflict, $"The FTP server has a user {FtpName(site, user)} already.");
            site.FtpUsers.Add(user);
            return Result(user);
        }

        public ApiResult<List<FtpUserDto>> GetFtpUsers(int conditionalApiUserId, int websiteId, FtpUserSearchDto searchDto) =>
            Result(Site(conditionalApiUserId, websiteId).FtpUsers.Where(u => Contains(u.DisplayName, searchDto.DisplayName)).ToList());

        public ApiResult<FtpUserDto> GetFtpUser(int conditionalApiUserId, int websiteId, int ftpUserId) =>
            Site(conditionalApiUserId, websiteId).FtpUsers.FirstOrDefault(u => u.Id == ftpUserId) is FtpUserDto user ? Result(user) : NotFound<FtpUserDto>($"No FTP user {ftpUserId}.");

        public ApiResult<FtpUserDto> UpdateFtpUser(int conditionalApiUserId, int websiteId, int ftpUserId, bool? enabled = null, string password = null, UpdateFtpUserPermissionDto permission = null)
        {
            var site = Site(conditionalApiUserId, websiteId);
            var user = site.FtpUsers.FirstOrDefault(u => u.Id == ftpUserId);
            if (user == null)
                return NotFound<FtpUserDto>($"No FTP user {ftpUserId}.");
            var type = ServerType(site.ServerId);
            var name = FtpName(site, user);
            if (enabled.HasValue)
                return Ftp(ftp => ftp.EnableDisableFtpUser(new FtpUserPDto { FtpServerType = type, UserName = name, Enabled = (user.Enabled = enabled.Value) }).Result, user, "the change");
            if (password != null)
                return Ftp(ftp => ftp.ChangeFtpUserPassword(new FtpUserPDto { FtpServerType = type, UserName = name, Password = password }).Result, user, "the password");
            user.Folder = permission.Folder ?? user.Folder;
            user.CanWrite = permission.CanWrite;
            return Ftp(ftp => ftp.SetFtpPermissions(new FolderSecurityPDto { FtpServerType = type, UserName = name, FolderPath = site.DocumentRoot + user.Folder, CanRead = true, CanWrite = user.CanWrite }).Success, user, "the rights");
        }

        public ApiResult<bool> DeleteFtpUser(int conditionalApiUserId, int ftpUserId)
        {
            var site = Websites.All().FirstOrDefault(s => Owns(conditionalApiUserId, s.OwnerId) && s.FtpUsers.Any(u => u.Id == ftpUserId));
            if (site == null)
                return NotFound<bool>($"No FTP user {ftpUserId}.");
            var user = site.FtpUsers.First(u => u.Id == ftpUserId);
            var type = ServerType(site.ServerId);
            site.FtpUsers.Remove(user);
            return Ftp(ftp => ftp.DeleteFtpUser(type, FtpName(site, user)).Success, true, "the removal");
        }

        #endregion
    }
}
