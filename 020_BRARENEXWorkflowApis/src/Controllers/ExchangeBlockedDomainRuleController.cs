using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using static BRARENEX.Workflow.Apis.Helpers.ApiHelpers;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action in this controller goes through the rights check, including the read-only ones.
    /// </summary>
    [ValidateRights]
    [RoutePrefix("exchange/organizations")]
    public class ExchangeBlockedDomainRuleController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IExchangeBlockedDomainRuleTransaction _exchangeblockedDomainRuleTransaction;

        private readonly IOrganizationTransaction _orgTransaction;
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;
        /// <summary>
        /// The transactions are supplied through constructor injection, so each one must be
        /// registered with the container.
        /// </summary>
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

        /// <summary>
        /// The route only matches a whole number of 1 or more; a zero, negative or non-numeric id
        /// never reaches this action.
        /// </summary>
        [HttpPost]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule", "AddExchangeBlockedDomainRule", "input.OrganizationId", "")]
        public HttpResponseMessage AddExchangeBlockedDomainRule(int organizationId, ExchangeBlockedDomainRuleDto input)
        {
            return null;
        }

        /// <summary>
        /// This list route has no organization segment, so any filtering comes from the query
        /// string bound into the search object.
        /// </summary>
        [HttpGet]
        [Route("blocked-domain-rules")]
        [ValidateModel]
        public HttpResponseMessage GetExchangeBlockedDomainRules([FromUri] ExchangeBlockedDomainRuleSearchDto searchDto)
        {
            return null;
        }

        /// <summary>
        /// The request has no body, so the organization id in the route is the only thing that
        /// identifies which rule to delete.
        /// </summary>
        [HttpDelete]
        [ValidateModel]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [Audit("ExchangeBlockedDomainRule", "DeleteExchangeBlockedDomainRule", "organizationId", "")]
        public HttpResponseMessage DeleteExchangeBlockedDomainRule(int organizationId)
        {
            return null;
        }

        /// <summary>
        /// The "enable-disable" suffix keeps this PUT distinct from the full update on the base
        /// rules route.
        /// </summary>
        [HttpPut]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules/enable-disable")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule", "EnableDisableExchangeBlockedDomainRule", "organizationId", "")]
        public HttpResponseMessage EnableDisableExchangeBlockedDomainRule(int organizationId, ExchangeBlockedDomainEnableDisableDto input)
        {
            return null;
        }

        [HttpPut]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        [ValidateModel]
        [Audit("ExchangeBlockedDomainRule","UpdateExchangeBlockedDomainRule", "input.OrganizationId", "") ]
        public HttpResponseMessage UpdateExchangeBlockedDomainRule(ExchangeBlockedDomainRuleDto input)
        {
            return null;
        }

        /// <summary>
        /// This action has neither model validation nor an audit entry, unlike the actions that
        /// change data.
        /// </summary>
        [HttpGet]
        [Route("{organizationId:int:min(1)}/blocked-domain-rules")]
        public HttpResponseMessage GetBlockedDomainRuleDetails(int organizationId)
        {
            return null;
        }
    }
}
