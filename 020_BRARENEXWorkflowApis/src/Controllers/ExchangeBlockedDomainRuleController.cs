/*
 * Exposes HTTP endpoints under exchange/organizations for an organization's blocked-domain rule:
 * add, list, read details, update, enable or disable, and delete. Each action that changes a rule
 * follows the same order: it checks that the organization is valid, checks that the calling user
 * may manage it, calls the rule transaction, and then has QueueRuleOperation queue two encrypted
 * operations for background processing. The read actions skip the rights check. The listing action
 * also skips the organization check and goes straight to the transaction. The injected
 * transactions are held in read-only fields that every action of the instance uses.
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
    /// ValidateRights applies to every action here. The prefix joins each action's route, so adding
    /// a rule is POST exchange/organizations/5/blocked-domain-rules.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("exchange/organizations")]
    public class ExchangeBlockedDomainRuleController : BaseController
    {
        /// <summary>
        /// Supplies the caller's permissions in an organization, which
        /// ValidateUserRightsToManageOrganization checks before any change.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IExchangeBlockedDomainRuleTransaction _exchangeblockedDomainRuleTransaction;

        private readonly IOrganizationTransaction _orgTransaction;
        /// <summary>
        /// Read only by QueueRuleOperation, which hands rule changes to background processing.
        /// </summary>
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;
        public ExchangeBlockedDomainRuleController(
            IExchangeBlockedDomainRuleTransaction exchangeblockedDomainRuleTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IOrganizationTransaction orgTransaction,
            IQueuedOperationTransaction queuedOperationTransaction)
        {
            _exchangeblockedDomainRuleTransaction = exchangeblockedDomainRuleTransaction;
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
            _queuedOperationTransaction = queuedOperationTransaction;
        }

        [HttpPost]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule", "AddExchangeBlockedDomainRule", "input.OrganizationId", "")]
        public HttpResponseMessage AddExchangeBlockedDomainRule(int organizationId, ExchangeBlockedDomainRuleDto input)
        {
            // The route's organization id overwrites any value sent in the body, so the stored
            // rule, the checks and the queued operations agree. For example, a POST to
            // /7/blocked-domain-rules with OrganizationId 3 in the body stores the rule for 7.
            input.OrganizationId = organizationId;
            // The organization is validated before permissions are looked up for it, and both run
            // before anything is written or queued.
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            var rule = _exchangeblockedDomainRuleTransaction.AddExchangeBlockedDomainRule(input);
            // Queued only after the add call returns; an addition reuses the edit operation name.
            QueueRuleOperation(Common.Helpers.Constants.OperationNames.EditExchangeBlockedDomainRule, organizationId);
            return Request.CreateResponse(HttpStatusCode.Created, rule);
        }

        [HttpGet]
        [Route("blocked-domain-rules")]
        [ValidateModel]
        public HttpResponseMessage GetExchangeBlockedDomainRules([FromUri] ExchangeBlockedDomainRuleSearchDto searchDto)
        {
            // No organization segment or rights check applies here, and a null searchDto is
            // replaced by an empty search object before the transaction runs.
            return Request.CreateResponse(HttpStatusCode.OK, _exchangeblockedDomainRuleTransaction.GetExchangeBlockedDomainRules(searchDto ?? new ExchangeBlockedDomainRuleSearchDto()));
        }

        [HttpDelete]
        [ValidateModel]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [Audit("ExchangeBlockedDomainRule", "DeleteExchangeBlockedDomainRule", "organizationId", "")]
        public HttpResponseMessage DeleteExchangeBlockedDomainRule(int organizationId)
        {
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // The rule is identified by organization alone; no rule id is taken.
            _exchangeblockedDomainRuleTransaction.DeleteExchangeBlockedDomainRule(organizationId);
            QueueRuleOperation(Common.Helpers.Constants.OperationNames.DeleteExchangeBlockedDomainRule, organizationId);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPut]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules/enable-disable")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule", "EnableDisableExchangeBlockedDomainRule", "organizationId", "")]
        public HttpResponseMessage EnableDisableExchangeBlockedDomainRule(int organizationId, ExchangeBlockedDomainEnableDisableDto input)
        {
            ValidateOrganization(_orgTransaction, organizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId), organizationId);
            // Only IsEnabled is read from the body; the enable-disable segment keeps this PUT
            // apart from the update PUT on the same base route.
            _exchangeblockedDomainRuleTransaction.EnableDisableExchangeBlockedDomainRule(organizationId, input.IsEnabled);
            QueueRuleOperation(Common.Helpers.Constants.OperationNames.EnableDisableExchangeBlockedDomainRule, organizationId);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPut]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule","UpdateExchangeBlockedDomainRule", "input.OrganizationId", "") ]
        public HttpResponseMessage UpdateExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input)
        {
            // The organization validated, checked for rights, updated and queued comes from
            // input.OrganizationId in the request body.
            ValidateOrganization(_orgTransaction, input.OrganizationId);
            ValidateUserRightsToManageOrganization(_userPermTransaction.GetExchangeUserPermissions(ConditionalApiUserId, input.OrganizationId), input.OrganizationId);
            var rule = _exchangeblockedDomainRuleTransaction.UpdateExchangeBlockedDomainRule(input);
            QueueRuleOperation(Common.Helpers.Constants.OperationNames.EditExchangeBlockedDomainRule, input.OrganizationId);
            return Request.CreateResponse(HttpStatusCode.OK, rule);
        }

        [HttpGet]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        public HttpResponseMessage GetBlockedDomainRuleDetails(int organizationId)
        {
            // Reading details only validates the organization; no management rights are checked.
            ValidateOrganization(_orgTransaction, organizationId);
            return Request.CreateResponse(HttpStatusCode.OK, _exchangeblockedDomainRuleTransaction.GetBlockedDomainRuleDetails(organizationId));
        }

        /// <summary>Queues the organization's provisioning, then the worker operation that applies the rule change.</summary>
        private void QueueRuleOperation(string operationName, int organizationId)
        {
            // Provisioning is queued before the rule operation, giving two messages per call in
            // that order. For example, a delete queues OrganizationProvisioning and then
            // DeleteExchangeBlockedDomainRule.
            foreach (var name in new[] { Common.Helpers.Constants.OperationNames.OrganizationProvisioning, operationName })
            {
                // Both messages carry the same caller, correlation id and organization, and each
                // is encrypted with EncryptionPassPhrase.
                _queuedOperationTransaction.QueueOperation(new BRARENEX.Workflow.Apis.Models.QueuedOperationDto
                {
                    OperationName = name,
                    CreatedByUserId = ConditionalApiUserId,
                    CorrelationId = Request.GetCorrelationId(),
                    OrganizationId = organizationId
                }, EncryptionPassPhrase, encryptMessage: true);
            }
        }
    }
}
