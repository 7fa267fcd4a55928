/*
 * Declares the website operations of the transaction layer: listing and detail, add, import, edit,
 * transfer, delete and start or stop. It also covers each website's parts: certificates, parked
 * domains, host headers, virtual directories, application pools, redirection, permissions, custom
 * errors, FTP accounts, scripting and cron jobs. Most members take conditionalApiUserId and
 * websiteId first and answer with an ApiResult; deletes and toggles answer ApiResult<bool>. Import
 * is split across three members: GetSystemWebsites and GetSystemWebsiteDetails share
 * ImportWebsiteSearchDto, and ImportWebsite takes the owner and an ImportWebsiteDto.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IWebsitesTransaction
    {
        /// <summary>
        /// Wraps the matching sites in a ListResultDto rather than a bare list, filtered by
        /// WebsiteSearchDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.SiteDto>> GetWebsites(BRARENEX.Workflow.Apis.Attributes.Filters.WebsiteSearchDto arg0);
        /// <summary>
        /// Returns a WebsiteDetailResult directly, not wrapped in ApiResult like most members here.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.WebsiteDetailResult GetWebsiteDetail(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// Returns void and takes apiUserId rather than conditionalApiUserId; its unnamed bool
        /// flags are positional, so callers must keep the exact argument order, and replace is
        /// passed as a MergeType.
        /// </summary>
        void UpdateWebsite(int apiUserId, int websiteId, string applicationHostingMode, bool arg3, bool arg4, bool arg5, bool arg6, bool arg7, string name, string documentRoot, string applicationFramework, bool arg11, bool cdn, bool nonWwwToWwwRedirect, BRARENEX.Provisioning.Endpoints.ApiResource apiResource, bool isWarmupAllSlots, string cacheWarmupUrl, BRARENEX.Workflow.Apis.Mappers.MergeType replace);
        /// <summary>Makes the website on its server (and its DNS zone on the DNS server) for the owner.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> AddWebsite(int ownerId, BRARENEX.Workflow.Apis.Models.Website.WebsiteDto input);
        /// <summary>
        /// Returns ApiResult&lt;bool&gt;, as the other deletes here do.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteWebsite(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// started gives the wanted state; the site comes back as a SiteDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> SetWebsiteState(int conditionalApiUserId, int websiteId, bool started);
        /// <summary>The websites the server's web engine holds that the panel does not know.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<string>> GetSystemWebsites(BRARENEX.Workflow.Apis.Models.Website.ImportWebsiteSearchDto searchDto);
        /// <summary>
        /// Takes the same search model as GetSystemWebsites and returns a WebsiteDto, the model
        /// AddWebsite also takes.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Website.WebsiteDto> GetSystemWebsiteDetails(BRARENEX.Workflow.Apis.Models.Website.ImportWebsiteSearchDto searchDto);
        /// <summary>
        /// Takes ownerId rather than conditionalApiUserId, like AddWebsite, and answers with the
        /// SiteDto of the imported site.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> ImportWebsite(int ownerId, BRARENEX.Workflow.Apis.Models.Website.ImportWebsiteDto input);
        /// <summary>
        /// newOwnerId is the account the website moves to; the result is the site's SiteDto.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> TransferWebsite(int conditionalApiUserId, int websiteId, int newOwnerId);
        /// <summary>
        /// GetWebsiteStatsUrl answers 409 while statistics are off, so this must be called with
        /// enabled true before the URL can be read.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> SetWebsiteStats(int conditionalApiUserId, int websiteId, bool enabled);
        /// <summary>Where the website's statistics are read (409 while they are off).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<string> GetWebsiteStatsUrl(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// GetSharedSsls returns a list of shared certificates per website, and DeleteSharedSsl
        /// removes one by its int id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.SslDto> AddSharedSsl(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.SslDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteSharedSsl(int conditionalApiUserId, int websiteId, int sslId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.SslDto>> GetSharedSsls(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// The dedicated certificate has no id of its own: DeleteDedicatedSsl is addressed by the
        /// website alone.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> AddDedicatedSsl(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.DedicatedSslDto input);
        /// <summary>A certificate signing request (PEM) for a new key of the website.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<string> GenerateCsr(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.CSRDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteDedicatedSsl(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// The new address is given as text, not as an address id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> UpdateIpAddress(int conditionalApiUserId, int websiteId, string ipAddress);
        /// <summary>
        /// Changes the site from a WebsiteUpdateDto and returns a SiteDto, while UpdateWebsite
        /// takes each setting as its own argument.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.SiteDto> EditWebsite(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Website.WebsiteUpdateDto input);
        /// <summary>
        /// Parked domains are deleted by int id, while host headers and virtual directories are
        /// deleted by name.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.ParkedDomainDto> AddParkedDomain(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.ParkedDomainDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.ParkedDomainDto>> GetParkedDomains(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteParkedDomain(int conditionalApiUserId, int websiteId, int parkedDomainId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.HostHeaderDto> AddHostHeader(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.HostHeaderDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.HostHeaderDto>> GetHostHeaders(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteHostHeader(int conditionalApiUserId, int websiteId, string hostHeaderName);
        /// <summary>Adds the virtual directory (add) or changes the one of its name.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.VirtualDirectoryDto> SaveVirtualDirectory(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.VirtualDirectoryDto input, bool add);
        /// <summary>
        /// Virtual directories are looked up and deleted by name, not by id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.VirtualDirectoryDto>> GetVirtualDirectories(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.VirtualDirectoryDto> GetVirtualDirectory(int conditionalApiUserId, int websiteId, string virtualDirectoryName);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteVirtualDirectory(int conditionalApiUserId, int websiteId, string virtualDirectoryName);
        /// <summary>
        /// GetSystemUsers lists the system users of the website, its own and those of its FTP
        /// accounts.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> ChangeSystemUserPassword(int conditionalApiUserId, int websiteId, string password);
        /// <summary>
        /// Pools are read and recycled by name; UpdateApplicationPool takes only the pool model.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.ApplicationPoolDto>> GetApplicationPools(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.ApplicationPoolDto> GetApplicationPool(int conditionalApiUserId, int websiteId, string appPoolName);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.ApplicationPoolDto> UpdateApplicationPool(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.ApplicationPoolDto input);
        /// <summary>Recycles the pool of that name, or every pool of the website when the name is null.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> RecycleApplicationPool(int conditionalApiUserId, int websiteId, string appPoolName);
        /// <summary>
        /// Redirection and access permissions are one setting per website: each has a save and a
        /// get with no id, and RestoreDefaultSettings resets both.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.UrlRedirectionDto> SaveUrlRedirection(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.UrlRedirectionDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.UrlRedirectionDto> GetUrlRedirection(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.AccessPermissionDto> SaveAccessPermissions(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.AccessPermissionDto input);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.AccessPermissionDto> GetAccessPermissions(int conditionalApiUserId, int websiteId);
        /// <summary>Sets the page of the error's status code.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.CustomErrorDto> UpdateCustomError(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.Provider.CustomErrorDto input);
        /// <summary>
        /// Lists every custom error; UpdateCustomError changes one, keyed by its status code.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.CustomErrorDto>> GetCustomErrors(int conditionalApiUserId, int websiteId);
        /// <summary>Makes the FTP account on the FTP server and keeps it with the website.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserDto> AddFtpUser(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserDto input);
        /// <summary>
        /// Filtered by FtpUserSearchDto; single accounts are addressed by int ftpUserId.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserDto>> GetFtpUsers(int conditionalApiUserId, int websiteId, BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserSearchDto searchDto);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserDto> GetFtpUser(int conditionalApiUserId, int websiteId, int ftpUserId);
        /// <summary>Changes what is given of the FTP account (enabled, password, folder and rights) on the FTP server.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.FtpUser.FtpUserDto> UpdateFtpUser(int conditionalApiUserId, int websiteId, int ftpUserId, bool? enabled = null, string password = null, BRARENEX.Workflow.Apis.Models.FtpUser.UpdateFtpUserPermissionDto permission = null);
        /// <summary>
        /// Takes no websiteId: the FTP account is found by ftpUserId alone.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteFtpUser(int conditionalApiUserId, int ftpUserId);
        /// <summary>The .NET versions of the website's server (vdirName: the virtual directory asked about).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Servers.WindowsServerDotNetVersionDto>> GetDotNetVersions(int conditionalApiUserId, int websiteId, string vdirName);
        /// <summary>
        /// scriptingType is passed as a string beside the model, and the result is of the model's
        /// type.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.ScriptingInputModel> SetScripting(int conditionalApiUserId, int websiteId, string scriptingType, BRARENEX.Workflow.Apis.Models.Provider.ScriptingInputModel input);
        /// <summary>Puts the website's settings (redirection, permissions, errors, scripting) back to their defaults.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Website.WebsiteDto> RestoreDefaultSettings(int conditionalApiUserId, int websiteId);
        /// <summary>The system users of the website: its own and those of its FTP accounts.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<string>> GetSystemUsers(int conditionalApiUserId, int websiteId);
        /// <summary>Adds the cron job (cronJobId 0) or changes it.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.CronJobDto> SaveCronJob(int conditionalApiUserId, int websiteId, int cronJobId, BRARENEX.Workflow.Apis.Models.Provider.CronJobDto input);
        /// <summary>
        /// Cron jobs are read and deleted by int id, the same id SaveCronJob takes.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Provider.CronJobDto>> GetCronJobs(int conditionalApiUserId, int websiteId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DeleteCronJob(int conditionalApiUserId, int websiteId, int cronJobId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Provider.CronJobDto> GetCronJob(int conditionalApiUserId, int websiteId, int cronJobId);
        /// <summary>Updates the statistics of the websites that keep them; the websites updated.</summary>
        System.Collections.Generic.List<int> UpdateWebStats();
    }
}
