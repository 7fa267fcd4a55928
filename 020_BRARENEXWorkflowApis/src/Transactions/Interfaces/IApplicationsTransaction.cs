/*
 * Application, Sitepro and SpamExperts operations that the panel carries out for a user. Most
 * methods wrap their payload in ApiResult<T>, but GetApplicationDetail returns its result directly
 * and UpdateApplication returns nothing. Methods are scoped to a user through a
 * conditionalApiUserId, an apiUserId or a userId, depending on the method.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IApplicationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ApplicationDetailResult GetApplicationDetail(int conditionalApiUserId, int appId);
        /// <summary>
        /// Takes sixteen arguments by position, with many strings and bools next to each other, so
        /// swapped arguments still compile. Each Merge bool follows the string with the same stem,
        /// and arg12 comes straight after appId.
        /// </summary>
        void UpdateApplication(int apiUserId, string name, string url, string cacheWarmupUrl, string environmentVariables, bool environmentVariablesMerge, string cronTasks, bool cronTasksMerge, bool isWarmupAllSlots, bool useChrome, string startupFile, int appId, bool arg12, string applicationMode, BRARENEX.Provisioning.Endpoints.ApiResource apiResource, BRARENEX.Workflow.Apis.Mappers.MergeType replace);
        /// <summary>The Sitepro account of the website's owner, with where the website's builder opens.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SiteproDto> GetWebsiteSitepro(int conditionalApiUserId, int websiteId);
        /// <summary>
        /// The save and get methods form a pair keyed by the same user id.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SiteproDto> SaveSiteproConfiguration(int userId, BRARENEX.Common.Provisioning.Dtos.SiteproDto sitepro);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SiteproDto> GetSiteproConfiguration(int userId);
        /// <summary>
        /// This save and get pair works the same way for the SpamExperts configuration.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SpamExpertsConfigDto> SaveSpamExpertsConfiguration(int userId, BRARENEX.Common.Provisioning.Dtos.SpamExpertsConfigDto spamExperts);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SpamExpertsConfigDto> GetSpamExpertsConfiguration(int userId);
        /// <summary>
        /// Lists a user's SpamExperts domains according to the search input.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SpamExpertsDomainDto>> GetSpamExpertsDomains(int conditionalApiUserId, BRARENEX.Common.Provisioning.Dtos.SpamExpertsDomainsSearchDto domainsSearchDto);
        /// <summary>Has the user's SpamExperts account filter one of the panel's mail domains.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SpamExpertsDomainDto> EnableSpamExpertsDomain(int apiUserId, BRARENEX.Common.Provisioning.Dtos.EnableSpamExpertsDomainDto enableMailDto);
        /// <summary>Gives the domain's web access a new token.</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SpamExpertsDomainDto> RefreshSpamExpertsWebAccess(int conditionalApiUserId, string mailDomainName);
        /// <summary>
        /// Get and Disable address a SpamExperts domain by its numeric id, while
        /// RefreshSpamExpertsWebAccess addresses it by mail domain name.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Common.Provisioning.Dtos.SpamExpertsDomainDto> GetSpamExpertsDomain(int conditionalApiUserId, int spamExpertsDomainId);
        /// <summary>
        /// The answer carries a bool inside ApiResult rather than the domain itself.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<bool> DisableSpamExpertsDomain(int conditionalApiUserId, int spamExpertsDomainId);
    }
}
