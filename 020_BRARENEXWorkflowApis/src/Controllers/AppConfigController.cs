/*
 * Exposes PUT and GET endpoints that save and read one user's sitepro and SpamExperts settings.
 * Each action hands its work to the applications transaction and wraps the result with
 * ProcessResponse. Every action picks the target user the same way: a positive user id from the
 * body or the route is used, and otherwise ApiUserId is used.
 */
using System.Data;
using System.Transactions;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Models;
using System.Net.Http;
using EntityState = System.Data.Entity.EntityState;
using BRARENEX.Common.Logging;
using static BRARENEX.Provisioning.Endpoints.SiteproProvisioning.SiteproProvisioningEndpoint;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Action routes are appended to configuration/applications. ValidateRights sits on the class,
    /// so it covers all four actions.
    /// </summary>
    [RoutePrefix("configuration/applications")]
    [ValidateRights]
    public class AppConfigController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IApplicationsTransaction _applicationsTransaction;

        /// <summary>
        /// Both dependencies come from the container; the actions keep the configurations through
        /// the applications transaction.
        /// </summary>
        public AppConfigController(IUserPermissionsTransaction userPermTransaction, IApplicationsTransaction applicationsTransaction) : base()
        {
            _userPermTransaction = userPermTransaction;
            _applicationsTransaction = applicationsTransaction;
        }

        /// <summary>
        /// Save the sitepro configuration.
        /// </summary>
        /// <param name="sitepro"></param>
        /// <returns></returns>
        [HttpPut]
        [Route("sitepro", Name = "SaveSiteproConf")]
        public HttpResponseMessage SaveSiteproConf(SiteproDto sitepro)
        {
            // A null body makes sitepro?.UserId null, so the comparison is false and ApiUserId is
            // chosen. The same null body is then swapped for an empty SiteproDto, so the
            // transaction never receives null. Example: UserId 7 saves for user 7, while UserId 0
            // or -3 saves for ApiUserId.
            return ProcessResponse(_applicationsTransaction.SaveSiteproConfiguration(sitepro?.UserId > 0 ? sitepro.UserId : ApiUserId, sitepro ?? new SiteproDto()));
        }

        /// <summary>
        /// Return the sitepro configuration details of the given user.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("sitepro/{userId:int}", Name = "GetSiteproDetails")]
        public HttpResponseMessage GetSiteproDetails(int userId = 0)
        {
            // The route needs an int segment, so the default of 0 comes into play only when 0 is
            // sent explicitly. A request such as sitepro/0 or sitepro/-1 returns ApiUserId's
            // configuration instead.
            return ProcessResponse(_applicationsTransaction.GetSiteproConfiguration(userId > 0 ? userId : ApiUserId));
        }

        /// <summary>
        /// Save spam experts conf
        /// </summary>
        /// <param name="spamExperts"></param>
        /// <returns></returns>
        [HttpPut]
        [Route("spamexperts", Name = "SaveSpamExpertsConf")]
        public HttpResponseMessage SaveSpamExpertsConf(SpamExpertsConfigDto spamExperts)
        {
            // Uses the same user choice as the sitepro save: a null body or a UserId of 0 or less
            // saves under ApiUserId. A null body also becomes an empty SpamExpertsConfigDto before
            // the call.
            return ProcessResponse(_applicationsTransaction.SaveSpamExpertsConfiguration(spamExperts?.UserId > 0 ? spamExperts.UserId : ApiUserId, spamExperts ?? new SpamExpertsConfigDto()));
        }

        /// <summary>
        /// spamExperts
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("spamexperts/{userId:int}", Name = "GetSpamExpertsDetails")]
        public HttpResponseMessage GetSpamExpertsDetails(int userId = 0)
        {
            // A userId of 0 or less, such as spamexperts/0, reads the configuration of ApiUserId.
            return ProcessResponse(_applicationsTransaction.GetSpamExpertsConfiguration(userId > 0 ? userId : ApiUserId));
        }
    }
}
