using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every route below is prefixed with "system-entities/", and the class-level rights filter
    /// applies to every action unless an action opts out.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("system-entities")]
    public class SettingsController : BaseController
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so one instance serves every request
        /// this controller handles.
        /// </summary>
        private readonly ISettingsTransaction _settingsTransaction;

        /// <summary>
        /// Supplied by the dependency container when Web API creates the controller for each
        /// request.
        /// </summary>
        public SettingsController(ISettingsTransaction settingsTransaction)
        {
            _settingsTransaction = settingsTransaction;
        }


        /// <summary>
        /// The int:min(1) constraint keeps zero, negative or non-numeric ids from matching this
        /// route, so such requests never reach the action.
        /// </summary>
        [HttpGet]
        [Route("states/{countryId:int:min(1)}")]
        public HttpResponseMessage GetAllStates(int countryId)
        {
            return null;
        }

        /// <summary>
        /// [FromUri] binds the search object from query-string values. Any parameter left out keeps
        /// its type's default value.
        /// </summary>
        [HttpGet]
        [Route("countries")]
        public HttpResponseMessage GetAllCountries([FromUri] CountrySearchDto searchModel)
        {
            return null;
        }

        /// <summary>
        /// AllowAnonymous only takes effect in filters that check for it. Whether callers can skip
        /// the rights check here depends on ValidateRights doing so.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        [Route("languages")]
        public HttpResponseMessage GetAllLanguages()
        {
            return null;
        }

        /// <summary>
        /// Shares its name with the parameterless action. Web API tells them apart by route
        /// template, not by overload resolution, so "languages" and "languages/{langName}" must
        /// stay distinct.
        /// </summary>
        [HttpGet]
        [Route("languages/{langName}")]
        public HttpResponseMessage GetAllLanguages(string langName)
        {
            return null;
        }

        [HttpGet]
        [Route("credit-card-types")]
        public HttpResponseMessage GetCreditCardTypes()
        {
            return null;
        }

        [HttpGet]
        [Route("user-credit-card-types")]
        public HttpResponseMessage GetUserCreditCardTypes()
        {
            return null;
        }

        /// <summary>
        /// The card number travels in the URL path, so characters that are not valid in a path
        /// segment must be encoded by the caller.
        /// </summary>
        [HttpGet]
        [Route("credit-card-types/{creditCardNo}")]
        public HttpResponseMessage GetCreditCardTypeId(string creditCardNo)
        {
            return null;
        }

        [HttpGet]
        [Route("resource-quota-types")]
        public HttpResponseMessage GetAllResourceQuotaTypes()
        {
            return null;
        }

        [HttpGet]
        [Route("resource-provisioning-types")]
        public HttpResponseMessage GetAllResourceProvisioningTypes()
        {
            return null;
        }

        /// <summary>
        /// Bound from the query string in the same way as the country search.
        /// </summary>
        [HttpGet]
        [Route("progress")]
        public HttpResponseMessage ProgressBar([FromUri] ProgressBarSearchDto progressBar)
        {
            return null;
        }

        [HttpGet]
        [Route("vm-status-types")]
        public HttpResponseMessage GetVmStatusTypes()
        {
            return null;
        }

        [HttpGet]
        [Route("ticket-statuses")]
        public HttpResponseMessage GetTicketStatus()
        {
            return null;
        }

        [HttpGet]
        [Route("email-tags")]
        public HttpResponseMessage GetEmailTagsSectionHeading()
        {
            return null;
        }

        [Route("exchange/mailbox-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeMailboxTypes()
        {
            return null;
        }

        [Route("office365-locales")]
        [HttpGet]
        public HttpResponseMessage GetOffice365Locales()
        {
            return null;
        }

        [Route("office365-time-zones")]
        [HttpGet]
        public HttpResponseMessage GetOffice365TimeZones()
        {
            return null;
        }

        [Route("exchange/resource-mailbox-types")]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxTypes()
        {
            return null;
        }

        [Route("exchange/mail-domain-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeMailDomainTypes()
        {
            return null;
        }

        [Route("exchange/recipient-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeRecpientsTypes()
        {
            return null;
        }

        [Route("exchange/recipient-locations")]
        [HttpGet]
        public HttpResponseMessage GetExchangeBlockedDomainRuleRecipientLocation()
        {
            return null;
        }

        [HttpGet]
        [Route("exchange/public-folder-types")]
        public HttpResponseMessage GetPublicFolderTypes()
        {
            return null;
        }

        [Route("skype/telephony-options")]
        [HttpGet]
        public HttpResponseMessage GetTelephonyOptions()
        {
            return null;
        }

        [Route("skype/routing-methods")]
        [HttpGet]
        public HttpResponseMessage GetRoutingMethods()
        {
            return null;
        }

        [Route("skype/participation-policy-types")]
        [HttpGet]
        public HttpResponseMessage GetParticipationPolicy()
        {
            return null;
        }

        [Route("skype/response-group-call-actions")]
        [HttpGet]
        public HttpResponseMessage GetResponseGroupCallActions()
        {
            return null;
        }

        [Route("skype/workflow-call-actions")]
        [HttpGet]
        public HttpResponseMessage GetWorkflowCallActions()
        {
            return null;
        }

        [Route("skype/workflow-languages")]
        [HttpGet]
        public HttpResponseMessage GetWorkflowLanguages()
        {
            return null;
        }
    }
}
