/*
 * Serves the applications routes that return a website's sitepro details and that list, enable,
 * refresh the web access of, read and disable SpamExperts domains. Each action forwards to the
 * applications transaction and returns that result through ProcessResponse. Most actions act for
 * ConditionalApiUserId, but enabling a domain passes ApiUserId. A null request body or query
 * object is replaced with an empty DTO before the call, so the transaction never gets null.
 */
using System.Data;
using System.Linq;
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
    /// Action routes are relative to applications unless they begin with ~. The ValidateRights
    /// attribute on the class applies to every action.
    /// </summary>
    [RoutePrefix("applications")]
    [ValidateRights]
    public class ApplicationsController : BaseController
    {
        private readonly IMailDomainTransaction _mailDomainTransaction;
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IApplicationsTransaction _applicationsTransaction;
        private readonly IWebsitesTransaction _webSiteTransaction;
        private readonly IExchangeMailDomainTransaction _exgMailDomainTransaction;
        private readonly IServersTransaction _serversTransaction;

        /// <summary>
        /// All six transactions come from the container and are kept in readonly fields for the
        /// life of the controller.
        /// </summary>
        public ApplicationsController(IMailDomainTransaction mailDomainTransaction,
            IServersTransaction serversTransaction,
            IExchangeMailDomainTransaction exgmailDomainTransaction,IUserPermissionsTransaction userPermTransaction, 
            IApplicationsTransaction applicationsTransaction, IWebsitesTransaction webSiteTransaction)
            : base()
        {
            _mailDomainTransaction = mailDomainTransaction;
            _userPermTransaction = userPermTransaction;
            _applicationsTransaction = applicationsTransaction;
            _webSiteTransaction = webSiteTransaction;
            _exgMailDomainTransaction = exgmailDomainTransaction;
            _serversTransaction = serversTransaction;
        }

        /// <summary>
        /// Returns the website sitepro details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <returns></returns>
        [Route("~/websites/{websiteId:int:min(1)}/sitepro")]
        [Route("sitepro/{websiteId:int:min(1)}")]
        [HttpGet]
        public HttpResponseMessage Sitepro(int websiteId)
        {
            // Two routes reach this action. One is websites/{id}/sitepro, where the ~ bypasses the
            // applications prefix, and the other is applications/sitepro/{id}. The min(1)
            // constraint stops ids of 0 or less from matching either route, so they never get
            // here.
            return ProcessResponse(_applicationsTransaction.GetWebsiteSitepro(ConditionalApiUserId, websiteId));
        }

        #region Spam Experts

        /// <summary>
        /// Gets SpamExperts domains of client using the SPX API.
        /// </summary>
        /// <param name="domainsSearchDto"></param>
        /// <returns></returns>
        [Route("spamexperts")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetAllSpamExpertsDomains([FromUri]SpamExpertsDomainsSearchDto domainsSearchDto)
        {
            // [FromUri] builds the search DTO from the query string, and ValidateModel runs on it
            // before this body executes. If binding still yields null, an empty
            // SpamExpertsDomainsSearchDto is sent, so the transaction always gets an object.
            return ProcessResponse(_applicationsTransaction.GetSpamExpertsDomains(ConditionalApiUserId, domainsSearchDto ?? new SpamExpertsDomainsSearchDto()));
        }

        /// <summary>
        /// Enables SpamExperts for a domain using the SPX API
        /// </summary>
        /// <param name="enableMailDto"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("spamexperts")]
        public HttpResponseMessage EnableSpamExpertsDomain(EnableSpamExpertsDomainDto enableMailDto)
        {
            // This action passes ApiUserId instead of ConditionalApiUserId, unlike the other
            // SpamExperts actions. A missing body becomes an empty EnableSpamExpertsDomainDto.
            return ProcessResponse(_applicationsTransaction.EnableSpamExpertsDomain(ApiUserId, enableMailDto ?? new EnableSpamExpertsDomainDto()));
        }

        /// <summary>
        /// Changes the SPX webaccess
        /// </summary>
        /// <param name="mailDomainName"></param>
        /// <returns></returns>
        [Route("spamexperts/{mailDomainName}/refresh-webaccess")]
        [Audit("applications", "RefreshOCA", "", "mailDomainName")]
        [HttpPut]
        public HttpResponseMessage RefreshOCA(string mailDomainName)
        {
            // The domain name is taken as a raw string from the route segment, with no constraint
            // on it. The Audit attribute gives mailDomainName as one of its arguments for this
            // action.
            return ProcessResponse(_applicationsTransaction.RefreshSpamExpertsWebAccess(ConditionalApiUserId, mailDomainName));
        }

        /// <summary>
        /// Gets SpamExperts domain details from database.
        /// </summary>
        /// <param name="spamexpertsDomainId"></param>
        /// <returns></returns>
        [Route("spamexperts/{spamexpertsDomainId:int}", Name = "GetSpamExpertsDomainsDetails")]
        [HttpGet]
        public HttpResponseMessage GetSpamExpertsDomainsDetails(int spamexpertsDomainId)
        {
            // The route name GetSpamExpertsDomainsDetails lets other code build a link to this
            // action. The int constraint here has no min(1), unlike the delete route, so ids of 0
            // or less still reach the transaction.
            return ProcessResponse(_applicationsTransaction.GetSpamExpertsDomain(ConditionalApiUserId, spamexpertsDomainId));
        }

        /// <summary>
        /// Disable the SpamExperts domain host server subscription
        /// </summary>
        /// <param name="spamExpertsDomainId"></param>
        /// <returns></returns>
        [Route("spamexperts/{spamExpertsDomainId:int:min(1)}")]
        [Audit("Applcations", "DisableSpamExpertsDomain", "spamExpertsDomainId", "")]
        [HttpDelete]
        public HttpResponseMessage DisableSpamExpertsDomain(int spamExpertsDomainId)
        {
            // The min(1) constraint rejects ids below 1 at routing, so the transaction only sees
            // positive ids. The Audit attribute names spamExpertsDomainId as one of its arguments.
            return ProcessResponse(_applicationsTransaction.DisableSpamExpertsDomain(ConditionalApiUserId, spamExpertsDomainId));
        }
        #endregion
    }
}
