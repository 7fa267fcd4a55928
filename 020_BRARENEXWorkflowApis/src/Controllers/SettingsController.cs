/*
 * Serves read-only lookup lists over HTTP GET under the "system-entities" prefix. Each action
 * passes a fixed key string to ISettingsTransaction.GetSystemEntities, sometimes with an id and a
 * text filter, and wraps the result in a 200 response through BaseController.CreateResponse. The
 * key string matches the action's route suffix, so a new lookup needs both a route here and a key
 * the transaction recognizes. The injected transaction is the only state the actions share, and no
 * action depends on another being called first.
 */
using System.Net;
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
    /// Declared on the class, so this filter covers every action below; GetAllLanguages also
    /// carries AllowAnonymous.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("system-entities")]
    public class SettingsController : BaseController
    {
        /// <summary>
        /// Every action reads through this dependency, and nothing here caches or changes its
        /// results.
        /// </summary>
        private readonly ISettingsTransaction _settingsTransaction;

        public SettingsController(ISettingsTransaction settingsTransaction)
        {
            _settingsTransaction = settingsTransaction;
        }


        /// <summary>
        /// The int:min(1) constraint means a path such as "states/0" or "states/abc" matches no
        /// route, so this action is never reached with a country id below 1.
        /// </summary>
        [HttpGet]
        [Route("states/{countryId:int:min(1)}")]
        public HttpResponseMessage GetAllStates(int countryId)
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("states", countryId));
        }

        [HttpGet]
        [Route("countries")]
        public HttpResponseMessage GetAllCountries([FromUri] CountrySearchDto searchModel)
        {
            // Countries take no id, so null fills the second argument and the name goes third as a
            // filter. The null-conditional passes a null filter instead of throwing when no search
            // model is bound.
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("countries", null, searchModel?.Name));
        }

        /// <summary>
        /// Marked AllowAnonymous, unlike the language lookup by name below, which shares the same
        /// action name but has its own route.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        [Route("languages")]
        public HttpResponseMessage GetAllLanguages()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("languages"));
        }

        [HttpGet]
        [Route("languages/{langName}")]
        public HttpResponseMessage GetAllLanguages(string langName)
        {
            // The path segment is passed as the third argument with a null id, in the same slot as
            // the country name filter above.
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("languages", null, langName));
        }

        [HttpGet]
        [Route("credit-card-types")]
        public HttpResponseMessage GetCreditCardTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("credit-card-types"));
        }

        [HttpGet]
        [Route("user-credit-card-types")]
        public HttpResponseMessage GetUserCreditCardTypes()
        {
            // ApiUserId from BaseController fills the id argument, so the list depends on the
            // calling user, unlike the shared "credit-card-types" list.
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("user-credit-card-types", ApiUserId));
        }

        [HttpGet]
        [Route("credit-card-types/{creditCardNo}")]
        public HttpResponseMessage GetCreditCardTypeId(string creditCardNo)
        {
            // The card number comes straight from the path segment and goes to a separate
            // transaction method, not to GetSystemEntities.
            var creditCardTypeId = _settingsTransaction.GetCreditCardTypeId(creditCardNo);
            // A null result becomes the BaseController NotFound response; any non-null id is
            // returned with 200.
            return creditCardTypeId == null ? NotFound() : CreateResponse(HttpStatusCode.OK, creditCardTypeId);
        }

        [HttpGet]
        [Route("resource-quota-types")]
        public HttpResponseMessage GetAllResourceQuotaTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("resource-quota-types"));
        }

        [HttpGet]
        [Route("resource-provisioning-types")]
        public HttpResponseMessage GetAllResourceProvisioningTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("resource-provisioning-types"));
        }

        [HttpGet]
        [Route("progress")]
        public HttpResponseMessage ProgressBar([FromUri] ProgressBarSearchDto progressBar)
        {
            // Both filters come from the query string; when no model is bound, EntityId and
            // EntityType are both passed as null.
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("progress", progressBar?.EntityId, progressBar?.EntityType));
        }

        [HttpGet]
        [Route("vm-status-types")]
        public HttpResponseMessage GetVmStatusTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("vm-status-types"));
        }

        [HttpGet]
        [Route("ticket-statuses")]
        public HttpResponseMessage GetTicketStatus()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("ticket-statuses"));
        }

        [HttpGet]
        [Route("email-tags")]
        public HttpResponseMessage GetEmailTagsSectionHeading()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("email-tags"));
        }

        /// <summary>
        /// Keys under exchange/ and skype/ include the slash, so the key always equals the full
        /// route suffix. The order of Route and HttpGet has no effect.
        /// </summary>
        [Route("exchange/mailbox-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeMailboxTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/mailbox-types"));
        }

        [Route("office365-locales")]
        [HttpGet]
        public HttpResponseMessage GetOffice365Locales()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("office365-locales"));
        }

        [Route("office365-time-zones")]
        [HttpGet]
        public HttpResponseMessage GetOffice365TimeZones()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("office365-time-zones"));
        }

        [Route("exchange/resource-mailbox-types")]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/resource-mailbox-types"));
        }

        [Route("exchange/mail-domain-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeMailDomainTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/mail-domain-types"));
        }

        /// <summary>
        /// The route says recipient-types even though the method name spells it differently;
        /// clients depend only on the route.
        /// </summary>
        [Route("exchange/recipient-types")]
        [HttpGet]
        public HttpResponseMessage GetExchangeRecpientsTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/recipient-types"));
        }

        [Route("exchange/recipient-locations")]
        [HttpGet]
        public HttpResponseMessage GetExchangeBlockedDomainRuleRecipientLocation()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/recipient-locations"));
        }

        [HttpGet]
        [Route("exchange/public-folder-types")]
        public HttpResponseMessage GetPublicFolderTypes()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("exchange/public-folder-types"));
        }

        /// <summary>
        /// The skype/ lookups below follow the same pattern: the key alone is passed, and no id or
        /// filter argument is given.
        /// </summary>
        [Route("skype/telephony-options")]
        [HttpGet]
        public HttpResponseMessage GetTelephonyOptions()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/telephony-options"));
        }

        [Route("skype/routing-methods")]
        [HttpGet]
        public HttpResponseMessage GetRoutingMethods()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/routing-methods"));
        }

        [Route("skype/participation-policy-types")]
        [HttpGet]
        public HttpResponseMessage GetParticipationPolicy()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/participation-policy-types"));
        }

        [Route("skype/response-group-call-actions")]
        [HttpGet]
        public HttpResponseMessage GetResponseGroupCallActions()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/response-group-call-actions"));
        }

        [Route("skype/workflow-call-actions")]
        [HttpGet]
        public HttpResponseMessage GetWorkflowCallActions()
        {
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/workflow-call-actions"));
        }

        [Route("skype/workflow-languages")]
        [HttpGet]
        public HttpResponseMessage GetWorkflowLanguages()
        {
            // As with the other key-only lookups, any filtering or ordering of the returned list
            // happens inside the transaction.
            return CreateResponse(HttpStatusCode.OK, _settingsTransaction.GetSystemEntities("skype/workflow-languages"));
        }
    }
}
