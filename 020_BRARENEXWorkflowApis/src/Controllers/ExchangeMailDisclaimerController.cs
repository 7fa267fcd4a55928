/*
 * Exposes HTTP endpoints under exchange/organizations/{organizationId}/mail-disclaimers to add,
 * list, update, enable or disable, and delete an organization's mail disclaimers. Every action
 * first validates the organization. Actions that change data then check that the calling user may
 * manage it before calling the disclaimer transaction. The organization id always comes from the
 * route and is passed to the transaction next to the body. No background operation is queued, so
 * any follow-up work depends on the transaction itself.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using static BRARENEX.Workflow.Apis.Helpers.ApiHelpers;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// ValidateRights applies to every action; the prefix joins each action's route.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("exchange/organizations")]
    public class ExchangeMailDisclaimerController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IOrganizationTransaction _orgTransaction;
        /// <summary>
        /// Stores and reads disclaimers; every action hands its work to it after the checks.
        /// </summary>
        private readonly IExchangeMialDisclaimerTransaction _exchangeMailDisclaimerTransaction;
        public ExchangeMailDisclaimerController(
            IUserPermissionsTransaction userPermTransaction,
            IOrganizationTransaction orgTransaction, IExchangeMialDisclaimerTransaction exchangeMialDisclaimerTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
            _exchangeMailDisclaimerTransaction = exchangeMialDisclaimerTransaction;
        }

        [HttpPost]
        [Route("{organizationId:int:min(1)}/mail-disclaimers")]
        [ValidateModel]
        [Audit("ExchangeMailDisclaimer", "AddExchangeMailDisclaimer", "input.OrganizationId", "")]
        public HttpResponseMessage AddExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input)
        {
            // The organization is validated before permissions are loaded for it. The transaction
            // gets the route id separately from input, so input's own OrganizationId is not read
            // in this action.
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // Responds 201 Created with whatever the transaction returns for the new disclaimer.
            return Request.CreateResponse(HttpStatusCode.Created, _exchangeMailDisclaimerTransaction.AddExchangeMailDisclaimer(organizationId, input));
        }

        [HttpGet]
        [ValidateModel]
        [Route("{organizationId:int:min(1)}/mail-disclaimers")]
        public HttpResponseMessage GetAllExchangeMailDisclaimers(int organizationId, [FromUri] ExchangeMailDisclaimerSearchDto searchDto)
        {
            // Listing validates the organization but does not check management rights; searchDto
            // is bound from the query string and passed on as is.
            ValidateOrganization(_orgTransaction, organizationId);
            return Request.CreateResponse(HttpStatusCode.OK, _exchangeMailDisclaimerTransaction.GetAllExchangeMailDisclaimers(organizationId, searchDto));
        }

        [HttpDelete]
        [Route("{organizationId:int:min(1)}/mail-disclaimers")]
        [ValidateModel]
        [Audit("ExchangeMailDisclaimer", "DeleteExchangeMailDisclaimer", "organizationId", "")]
        public HttpResponseMessage DeleteExchangeMailDisclaimer(int organizationId)
        {
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // Only the organization id is passed; no disclaimer id is taken.
            _exchangeMailDisclaimerTransaction.DeleteExchangeMailDisclaimer(organizationId);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPut]
        [Route("{organizationId:int:min(1)}/mail-disclaimers/enable-disable")]
        [ValidateModel]
        [Audit("ExchangeMailDisclaimer", "EnableDisableExchangeMailDisclaimer", "organizationId", "")]
        public HttpResponseMessage EnableDisableExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerEnableDisableDto input)
        {
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // Only IsEnabled is read from the body; the enable-disable segment keeps this PUT
            // apart from the update PUT.
            _exchangeMailDisclaimerTransaction.EnableDisableExchangeMailDisclaimer(organizationId, input.IsEnabled);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPut]
        [Route("{organizationId:int:min(1)}/mail-disclaimers")]
        [ValidateModel]
        [Audit("ExchangeMailDisclaimer", "UpdateExchangeMailDisclaimer", "organizationId", "")]
        public HttpResponseMessage UpdateExchangeMailDisclaimer(int organizationId, ExchangeMailDisclaimerDto input)
        {
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // Responds 200 with whatever the transaction returns for the updated disclaimer.
            return Request.CreateResponse(HttpStatusCode.OK, _exchangeMailDisclaimerTransaction.UpdateExchangeMailDisclaimer(organizationId, input));
        }
    }
}
