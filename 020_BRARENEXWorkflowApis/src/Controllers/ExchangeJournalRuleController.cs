/*
 * Exposes HTTP endpoints under exchange/organizations for adding, listing, deleting and enabling
 * or disabling Exchange journal rules. Every endpoint except the listing first validates the
 * organization and loads the caller's Exchange permissions for it. Add and enable/disable change
 * nothing directly: they queue an organization provisioning operation followed by a rule-specific
 * worker operation. Delete removes the rule through the journal rule transaction and then queues
 * only its worker operation. Each queued entry is encrypted with the controller's pass phrase and
 * carries the calling user id, the request correlation id and the organization id, so entries from
 * one request share a correlation id.
 */
using System.Net;
using System.Net.Http;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Routes that take an organization id constrain it with min(1), so an id of zero or below
    /// matches no route and never reaches an action.
    /// </summary>
    [RoutePrefix("exchange/organizations")]
    [ValidateRights]
    public class ExchangeJournalRuleController : BaseController
    {
        /// <summary>
        /// Used only by the listing and delete endpoints; add and enable/disable reach the rule
        /// solely through queued operations.
        /// </summary>
        private readonly IExchangeJournalRuleTransaction _exchangeJournalRuleTransaction;
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;
        /// <summary>
        /// Shared by add, delete and enable/disable to queue encrypted operations.
        /// </summary>
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeJournalRuleController" /> class.
        /// </summary>
        /// <param name="exchangeJournalRuleTransaction">The exchange journal rule transaction.</param>
        public ExchangeJournalRuleController(IExchangeJournalRuleTransaction exchangeJournalRuleTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IOrganizationTransaction orgTransaction,
            IQueuedOperationTransaction queuedOperationTransaction)
        {
            _userPermissionsTransaction = userPermTransaction;
            _exchangeJournalRuleTransaction = exchangeJournalRuleTransaction;
            _organizationTransaction = orgTransaction;
            _queuedOperationTransaction = queuedOperationTransaction;
        }

        /// <summary>
        /// add exchange journal rule
        /// </summary>
        [ValidateModel]
        [HttpPost]
        [Audit("ExchangeJournalRule", "AddJournalRule", "", "input.JournalingMailbox")]
        [Route("{organizationId:int:min(1)}/journal-rules")]
        public HttpResponseMessage AddExchangeJournalRule(int organizationId, ExchangeJournalRuleDto input)
        {
            // validate organization
            ValidateOrganization(_organizationTransaction, organizationId);

            // Permissions are looked up only after the organization has been validated, and are
            // then checked with the base controller's helper.
            var userPermissions = _userPermissionsTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId);

            // check if user has rights to manage organization
            ValidateUserRightsToManageOrganization(userPermissions, organizationId);

            // queue provisioning
            var operation = new BRARENEX.Workflow.Apis.Models.QueuedOperationDto()
            {
                OperationName = Common.Helpers.Constants.OperationNames.OrganizationProvisioning,
                CreatedByUserId = ConditionalApiUserId,
                CorrelationId = Request.GetCorrelationId(),
                OrganizationId = organizationId
            };

            // The provisioning entry is queued before the worker entry, so within this request it
            // is always recorded first. The pass phrase is passed by name here and by position
            // below, but both calls supply the same value.
            _queuedOperationTransaction.QueueOperation(operation, encryptionPassPhrase: EncryptionPassPhrase, encryptMessage: true);

            // queue worker operation
            var workerOperation = new BRARENEX.Workflow.Apis.Models.QueuedOperationDto()
            {
                OperationName = Common.Helpers.Constants.OperationNames.EditExchangeJournalRule,
                CreatedByUserId = ConditionalApiUserId,
                CorrelationId = Request.GetCorrelationId(),
                OrganizationId = organizationId
            };

            // The worker entry uses the EditExchangeJournalRule operation name, so the add
            // endpoint and any edit share that queued operation type.
            _queuedOperationTransaction.QueueOperation(workerOperation, EncryptionPassPhrase, encryptMessage: true);

            // A plain 200 with no body; success means only that both entries were queued.
            return Request.CreateResponse(HttpStatusCode.OK);
        }
        /// <summary>
        /// get all exchange journal rules
        /// </summary>
        [ValidateModel]
        [HttpGet]
        [Route("journal-rules")]
        public HttpResponseMessage GetAllExchangeJournalRules([FromUri] ExchangeJournalRuleSearchDto searchDto)
        {
            
                // The search object is bound from the query string. The route carries no
                // organization id, so any filtering depends entirely on what the search object
                // holds.
                var result = _exchangeJournalRuleTransaction.GetAllExchangeJournalRules(searchDto);
               
               // The transaction result is returned as the body with status 200.
               return Request.CreateResponse(HttpStatusCode.OK, result);  
        }
        /// <summary>
        /// delete exchange journal rule
        /// </summary>
        [ValidateModel]
        [HttpDelete]
        [Audit("ExchangeJournalRule", "DeleteExchangeJournalRule", "organizationId", "")]
        [Route("{organizationId:int:min(1)}/journal-rules")]
        public HttpResponseMessage DeleteExchangeJournalRule(int organizationId)
        {
            // Here permissions are fetched before the organization is validated, the reverse of
            // the other write endpoints.
            var userPermissions = _userPermissionsTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId);
            // validate organization
            ValidateOrganization(_organizationTransaction, organizationId);
           // The manage right is checked inline, so a caller without it gets the explicit 403
           // response from the else branch instead of going through
           // ValidateUserRightsToManageOrganization.
           if (userPermissions.CanManageOrganization)
            {
                // The rule is deleted synchronously before anything is queued. If this call
                // throws, no worker operation is recorded.
                _exchangeJournalRuleTransaction.DeleteExchangeJournalRule(organizationId);
                // queue worker operation
                var operation = new BRARENEX.Workflow.Apis.Models.QueuedOperationDto()
                {
                    OperationName = Common.Helpers.Constants.OperationNames.DeleteExchangeJournalRule,
                    CreatedByUserId = ConditionalApiUserId,
                    CorrelationId = Request.GetCorrelationId(),
                    OrganizationId = organizationId
                };

                // Unlike add and enable/disable, delete queues no provisioning operation, only the
                // delete worker entry.
                _queuedOperationTransaction.QueueOperation(operation, EncryptionPassPhrase, encryptMessage: true);
                // 200 is returned only after both the delete and the queueing have completed.
                return Request.CreateResponse(HttpStatusCode.OK);

            }else
            {
                // user not allowed to perform this action, return FORBIDDEN
                return Request.CreateResponse(HttpStatusCode.Forbidden, Common.Helpers.Utility.GetApiResponse(HttpStatusCode.Forbidden, Common.Constants.ErrorMessages.NotAllowed));
            }
            
        }
        /// <summary>
        /// enable/disable exchange journal rule
        /// </summary>
        [ValidateModel]
        [HttpPut]
        [Audit("ExchangeJournalRule", "EnableDisableExchangeJournalRule", "organizationId", "")]
        [Route("{organizationId:int:min(1)}/journal-rules/enable-disable")]
        public HttpResponseMessage EnableDisableExchangeJournalRule(int organizationId, ExchangeJournalRuleEnableDisableDto input)
        {
            // validate organization
            ValidateOrganization(_organizationTransaction, organizationId);
            
            // Same order as add: organization validation, then permission lookup, then the rights
            // check.
            var userPermissions = _userPermissionsTransaction.GetExchangeUserPermissions(ConditionalApiUserId, organizationId);

            // check if user has rights to manage organization
            ValidateUserRightsToManageOrganization(userPermissions, organizationId);

            // queue provisioning
            var operation = new BRARENEX.Workflow.Apis.Models.QueuedOperationDto()
            {
                OperationName = Common.Helpers.Constants.OperationNames.OrganizationProvisioning,
                CreatedByUserId = ConditionalApiUserId,
                CorrelationId = Request.GetCorrelationId(),
                OrganizationId = organizationId
            };

            // Provisioning is queued first here as well, mirroring the add endpoint.
            _queuedOperationTransaction.QueueOperation(operation, encryptionPassPhrase: EncryptionPassPhrase, encryptMessage: true);

            // queue worker operation
            var workerOperation = new BRARENEX.Workflow.Apis.Models.QueuedOperationDto()
            {
                OperationName = Common.Helpers.Constants.OperationNames.EnableDisableExchangeJournalRule,
                CreatedByUserId = ConditionalApiUserId,
                CorrelationId = Request.GetCorrelationId(),
                OrganizationId = organizationId
            };

            // Only the operation name distinguishes this worker entry from the one queued by add.
            _queuedOperationTransaction.QueueOperation(workerOperation, EncryptionPassPhrase, encryptMessage: true);

            // A 200 with no body, returned once both entries are queued.
            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
