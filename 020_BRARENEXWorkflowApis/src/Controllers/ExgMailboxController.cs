/*
 * Serves the HTTP endpoints under exchange/mailboxes that create, delete and change Exchange
 * mailboxes, including their archives, addresses, delegate and sender lists, forwarding, group
 * memberships, hold settings and auto-replies. Most write endpoints follow the same sequence:
 * CanUserAccessResource with an endpoint-specific resource key and the route id, then
 * GetOrganizationFromResource with that same key to find the owning organization, then
 * IsSubscribedService for that organization. After that they call either InvokeApi or an
 * IExgMailboxTransaction method, and many then read the mailbox details to write a queued
 * operation record. Most read endpoints hand the id straight to the mailbox transaction. Failed
 * checks answer 403 with a resource message, and exceptions from each action's main work are
 * logged through LoggingManager and answered with a 500. The only state is the set of transactions
 * injected at construction.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using System.Web.Http.Description;
using System.Web.Http.ModelBinding;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Amazon;
using BRARENEX.Workflow.Apis.Models.ServerRoles;

namespace BRARENEX.Workflow.Apis.Controllers
{
    [RoutePrefix("exchange/mailboxes")]
    [ValidateRights]
    public partial class ExgMailboxController : BaseController
    {
        /// <summary>
        /// Maps a resource key and an id to the organization that owns the resource. Most id-based
        /// write endpoints call it right after the access check, with the same key, so that the
        /// subscription check runs against the mailbox's own organization rather than against
        /// anything the client sent.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermissionsTransaction;
        /// <summary>
        /// Main mailbox store. Apart from the per-feature reads and writes, GetExgMailBoxDetails is
        /// called after many writes to fetch the type, friendly name or primary address for the
        /// queued operation description. IsDomainPartOfOrganization and SetExchangeStatus serve the
        /// single and bulk add paths.
        /// </summary>
        private readonly IExgMailboxTransaction _mailboxTransaction;
        /// <summary>
        /// Answers the organization-level questions of the add and feasibility paths: whether
        /// Exchange is provisioned, whether more users are allowed, and whether a mailbox policy
        /// has room for a given number of mailboxes.
        /// </summary>
        private readonly IOrganizationTransaction _organizationTransaction;
        /// <summary>
        /// Writes an entry after a successful change. Each call passes, in this order: a client id,
        /// a number, the application name, the operation name, the acting user, false, another
        /// number and a description. The operation name is the string that identifies the entry.
        /// </summary>
        private readonly IQueuedOperationTransaction _queuedOperationTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IExchangePublicFolderTransaction _exgPublicFolderTransaction;

        /// <summary>
        /// Takes all seven transactions through the constructor, so whatever builds this controller
        /// must supply every one of them. They are stored without null checks, so a null dependency
        /// fails only when an endpoint first uses that field, and that endpoint's catch block then
        /// turns the failure into a 500.
        /// </summary>
        public ExgMailboxController(IExgMailboxTransaction imailboxTransaction, IUserPermissionsTransaction userPermTransaction
                                    , IOrganizationTransaction organizationTransaction, IServerResourcesReportTransaction serverResourceTransaction
                                    , IServersTransaction serversTransaction, IQueuedOperationTransaction queuedOperationTransaction
                                    , IExchangePublicFolderTransaction exgPublicFolderTransaction)
        {
            _userPermissionsTransaction = userPermTransaction;
            _mailboxTransaction = imailboxTransaction;
            _organizationTransaction = organizationTransaction;
            _queuedOperationTransaction = queuedOperationTransaction;
            _serverResourceTransaction = serverResourceTransaction;
            _serversTransaction = serversTransaction;
            _exgPublicFolderTransaction = exgPublicFolderTransaction;
        }

        #region Mailboxes

        [HttpPost]
        [ValidateModel]
        [Route("")]
        [Audit("ExgMailbox", "AddExgMailbox", "", "input.DisplayName")]
        public HttpResponseMessage AddExgMailbox(ExgAddMailboxDto input)
        {
            // responseCode changes only in the failed-check branches. On success the method
            // returns OK with whatever AddExgMailbox stored and returned.
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            // Both ids are converted before the try block, so an exception thrown by
            // Convert.ToInt32 here escapes the catch handlers below instead of becoming the logged
            // 500 response. A null value converts to 0, and 0 then goes into the access and quota
            // checks as an ordinary id.
            int organizationId = Convert.ToInt32(input.OrganizationId);
            int exchangePolicyId = Convert.ToInt32(input.AccountPolicyId);

            // Runs only when input.Identity is false, before every check and outside the try. The
            // ids above are already converted, so if this call changes input.OrganizationId or
            // input.AccountPolicyId, the checks below still see the original numbers. InvokeApi
            // further down, however, receives the changed input object.
            if (!input.Identity) UpDateRequestWithSuitableMbxPolicyAndLocationForOmo(input);

            try
            {
                // Checks run in a fixed order and the first failure returns from inside the try.
                // The tail return at the end of the method is reached only when every check, the
                // API call and the store succeed. The policy access check uses AccountPolicyId as
                // the resource id, while the next checks use the organization id.
                if (!CanUserAccessResource("bdfb8b55-57d7-4c85-ab06-b622ce165cbc", exchangePolicyId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToAssignMailboxPolicy };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The subscription is tested before the caller's right to the organization. For
                // example, a caller with no rights to an unsubscribed organization gets the
                // not-enabled message, not the no-right message.
                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // Same organization resource key as the bulk feasibility endpoint, so the two
                // endpoints grant or refuse a given organization to a caller in the same way.
                if (!CanUserAccessResource("46F12489-6ACE-4A93-93F7-23E470C87BAF", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToAssignOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // Provisioning is queried only after both access checks pass, so callers who fail
                // those checks never cause this lookup.
                if (!_organizationTransaction.IsOrganizationExchangeProvisioned(organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotProvisionedForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // input.Domain must belong to the organization given in input.OrganizationId. A
                // domain of another organization is refused here even if the caller may manage
                // both organizations.
                if (!_mailboxTransaction.IsDomainPartOfOrganization(input.Domain, organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.DomainNotPartOfOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The user limit and the policy quota are separate checks with separate messages.
                // An organization can still take users while the chosen policy is full, and the
                // reverse is also possible.
                if (!_organizationTransaction.AreMoreUsersAllowed(organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeMailbox.OrgAddLimit };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The last argument asks for room for exactly one mailbox. The bulk feasibility
                // endpoint passes the number of requested mailboxes per policy in the same
                // position.
                bool resourceCheck = _organizationTransaction.AreMailboxesAllowedForAccountUsage(organizationId, exchangePolicyId, 1);
                if (!resourceCheck)
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeMailbox.NoQouteForMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The DTO that InvokeApi returns, not the original input, is what gets stored. Any
                // fields that call fills in therefore reach storage and the response.
                var newMailbox = InvokeApi<ExgAddMailboxDto, ExgAddMailboxDto>(HttpMethod.Post, input);
                // The stored result is also the response body. The queue insert below runs only
                // after this call returns, so an exception here leaves no queued record.
                dataToReturn = _mailboxTransaction.AddExgMailbox(newMailbox, input.ApiUserId);
                // The description is input.ChildFriendlyName. If this insert throws, the client
                // receives a 500 even though the mailbox has already been created and stored by
                // the two calls above.
                _queuedOperationTransaction.InsertOperation(input.ApiClientId, 11, input.ApplicationName, "AddExgMailbox", input.ApiUserId, false, 11, input.ChildFriendlyName);

            }
            catch (FormatException formatException)
            {
                // A FormatException from any step inside the try, including one raised inside a
                // transaction, is answered as an invalid GUID format with status 500. Every other
                // exception gets the generic message.
                LoggingManager.Error("Error in AddExgMailbox ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Enables or disables one mailbox. After the access and subscription checks, InvokeApi
        /// sends the body for the route id, and its result is what the client gets back. The
        /// mailbox details are read only after the change succeeds, and only to choose the
        /// description for the queued operation.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Route("{exgMailboxId:int:min(1)}/enable-disable")]
        [Audit("ExgMailbox", "UpdateExgMailbox", "exgMailboxId", "")]
        public HttpResponseMessage UpdateExgMailbox(int exgMailboxId, ExgMailboxEnableDisableDto input)
        {

            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                if (!CanUserAccessResource("7b113405-8178-4c0d-8ea8-27f31ec932cc", exgMailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The organization is derived from the mailbox resource, not from the request
                // body, so a client cannot steer the subscription check to a different
                // organization by editing the input.
                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("7b113405-8178-4c0d-8ea8-27f31ec932cc", exgMailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // If InvokeApi throws, nothing below runs and the catch blocks pick the status.
                // The details lookup and the queue insert happen only after a normal return.
                ExgMailboxEnableDisableDto updatedMailbox = InvokeApi<ExgMailboxEnableDisableDto, ExgMailboxEnableDisableDto>(HttpMethod.Put, input, exgMailboxId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(exgMailboxId);
                dataToReturn = updatedMailbox;

                // A mailbox with MailboxTypeId 5 is recorded under its primary SMTP address; every
                // other type is recorded under its friendly name. DeleteExgMailbox makes the same
                // choice with a conditional expression.
                if (exgInfo.MailboxTypeId == 5)
                    _queuedOperationTransaction.InsertOperation(input.ApiClientId, 11, input.ApplicationName, "UpdateExgMailboxEnableDisableStatus", input.ApiUserId, false, 11, exgInfo.MailboxPrimarySmtpAddress);
                else
                    _queuedOperationTransaction.InsertOperation(input.ApiClientId, 11, input.ApplicationName, "UpdateExgMailboxEnableDisableStatus", input.ApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (UnauthorizedAccessException unauthorizedAccessException)
            {
                // An UnauthorizedAccessException from any step becomes 403 with
                // NoRightToMakeChange. Unlike the generic handler below, this path writes nothing
                // to the log.
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, Messages.NoRightToMakeChange);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }


        /// <summary>
        /// Returns the stored details for the id unchanged. The int:min(1) constraint means only
        /// integers of 1 or more match this route. The route name lets link generation refer to
        /// this endpoint.
        /// </summary>
        [HttpGet]
        [Route("{exgMailboxId:int:min(1)}", Name = "GetExgMailboxDetails")]
        public HttpResponseMessage GetExgMailboxDetails(int exgMailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                // The record returned here is the same one the write endpoints read to build their
                // queued descriptions. Changes to its shape therefore affect both this response
                // and those records.
                dataToReturn = _mailboxTransaction.GetExgMailBoxDetails(exgMailboxId);
            }
            catch (FormatException formatException)
            {
                // A FormatException gets the invalid-GUID message; any other exception gets the
                // generic one. Both are answered with 500.
                LoggingManager.Error("Error in GetExgMailboxDetails ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetExgMailboxDetails ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Deletes a mailbox after the access check, the subscription check and a check of its
        /// stored details. There is no request body, so the client id, application name and user
        /// for the queued record come from HeaderApiClientId, HeaderApplicationName and
        /// HeaderApiUserId.
        /// </summary>
        [HttpDelete]
        [Route("{exgMailboxId:int:min(1)}")]
        [Audit("ExgMailbox", "DeleteExgMailbox", "exgMailboxId", "")]
        public HttpResponseMessage DeleteExgMailbox(int exgMailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {

                // The same resource key is used for the access check and for the organization
                // lookup below. If the key changes, both calls must change together.
                if (!CanUserAccessResource("c42c1c4f-4ef5-43df-893c-6a39ace12358", exgMailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("c42c1c4f-4ef5-43df-893c-6a39ace12358", exgMailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }



                // The details are read before the delete, so both the migration check and the
                // later description are built from the mailbox as it was before removal.
                var exg = _mailboxTransaction.GetExgMailBoxDetails(exgMailboxId);
                // Mailboxes carrying the migration flag are refused with 403 and a fixed English
                // message instead of a resource string. InvokeApi is never called for them.
                if (exg.IsHiveMailMigrationMailbox)
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = "Sorry you are unable to perform this operation on HiveMail migration mailboxes" };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }
                // The boolean that InvokeApi returns becomes the response body. The queued record
                // is written only after this call returns normally.
                bool response = InvokeApi(HttpMethod.Delete, exgMailboxId);
                dataToReturn = response;
                // For example, a type-5 mailbox is recorded by its primary SMTP address, and any
                // other type by its friendly name.
                string operationDescription = exg.MailboxTypeId == 5 ? exg.MailboxPrimarySmtpAddress : exg.MailboxFriendlyName;
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "RemoveExgMailbox", HeaderApiUserId, false, 11, operationDescription);
            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in DeleteExgMailbox ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (ApiException apiException)
            {
                // An ApiException with ErrorCode 404 becomes 404 ResourceNotFound and is not
                // logged. Any other code is logged and answered with a generic 500.
                if (apiException.ErrorCode == 404)
                    return ActionContext.Request.CreateErrorResponse(HttpStatusCode.NotFound, Messages.ResourceNotFound);
                LoggingManager.Error("Error in DeleteExgMailbox ", apiException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in DeleteExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Lists mailboxes. The query-string values are bound into ExgMailboxSearchDto and passed
        /// unchanged to GetAllExgMailBoxs, whose result is returned as is.
        /// </summary>
        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllExgMailboxs([FromUri] ExgMailboxSearchDto searchDto)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {

                // This is the only call in the action. Any exception it raises is logged under
                // 'Error in GetAllExgMailbox' and answered with the generic 500.
                dataToReturn = _mailboxTransaction.GetAllExgMailBoxs(searchDto);

            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetAllExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        #endregion

        #region ActiveSync

        /// <summary>
        /// Sets the mailbox's ActiveSync policy through InvokeApi and returns the DTO it gets back.
        /// Nothing is stored or queued here. The id segment has no int or min constraint, so 0 and
        /// negative integers reach the method and go to the access check unchanged.
        /// </summary>
        [HttpPut]
        [Route("{exgMailboxId}/async-policies")]
        [ValidateModel]
        [Audit("ExgMailbox", "UpdateExgMailboxASyncPolicy", "exgMailboxId", "input.ActiveSyncMailboxPolicy")]
        public HttpResponseMessage UpdateExgMailboxASyncPolicy(int exgMailboxId, UpdateMailboxASyncDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                if (!CanUserAccessResource("2a05f0b3-c572-4b16-b7d5-cf86030de204", exgMailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The organization lookup uses the same key as the access check above it, so both
                // resolve the route id against the same kind of resource.
                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("2a05f0b3-c572-4b16-b7d5-cf86030de204", exgMailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The same DTO type is sent and returned. A FormatException gives the invalid-GUID
                // 500, and any other exception gives the generic 500.
                UpdateMailboxASyncDto updatedMailbox = InvokeApi<UpdateMailboxASyncDto, UpdateMailboxASyncDto>(HttpMethod.Put, input, exgMailboxId);

                dataToReturn = updatedMailbox;
            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in UpdateExgMailboxASyncPolicy ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateExgMailboxASyncPolicy ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }


        /// <summary>
        /// Reads the ActiveSync settings through InvokeApi instead of the mailbox transaction,
        /// which is why an ApiException with ErrorCode 404 becomes 404 here. Both failure paths are
        /// logged as 'Error in GetExgMailboxDetails', the same text the details endpoint uses. As
        /// with the update route, the id segment has no int or min constraint.
        /// </summary>
        [HttpGet]
        [Route("{exgMailboxId}/async-policies", Name = "GetExgMailboxASyncPolicy")]
        public HttpResponseMessage GetExgMailboxASyncPolicy(int exgMailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                var mailboxDetails = InvokeApi<MailboxAsyncDto>(HttpMethod.Get, exgMailboxId);

                dataToReturn = mailboxDetails;
            }
            catch (ApiException apiException)
            {
                if (apiException.ErrorCode == 404)
                    return ActionContext.Request.CreateErrorResponse(HttpStatusCode.NotFound, Messages.ResourceNotFound);
                LoggingManager.Error("Error in GetExgMailboxDetails ", apiException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetExgMailboxDetails ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }


            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }



        #endregion

        #region Archive Mailboxes

        /// <summary>
        /// Creates the archive for a mailbox. The route id, the body and HeaderApiUserId go to
        /// AddArchiveMailbox once the access and subscription checks pass. The transaction's return
        /// value becomes the response body, and no operation is queued.
        /// </summary>
        [HttpPost]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [Audit("ExgMailbox", "AddArchiveMailbox", "mailboxId", "")]
        public HttpResponseMessage AddArchiveMailbox(int mailboxId, CreateArchiveMailboxDto arcMbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                if (!CanUserAccessResource("be6fda1f-5fd7-4011-a4db-852b54839a9e", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("be6fda1f-5fd7-4011-a4db-852b54839a9e", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The acting user comes from HeaderApiUserId rather than from the DTO, so a user
                // id inside the body does not decide who is recorded as making the change.
                dataToReturn = _mailboxTransaction.AddArchiveMailbox(mailboxId, arcMbxDet, HeaderApiUserId);

            }
            catch (FormatException formatException)
            {
                // A FormatException gives the invalid-GUID 500. The update and status endpoints
                // below have only the generic handler, so their format errors get the generic
                // message instead.
                LoggingManager.Error("Error in AddArchiveMailbox ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddArchiveMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the archive settings that GetArchiveMailboxSettings produces for the id. Any
        /// exception is logged and answered with the generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        public HttpResponseMessage GetArchiveMailboxSettings(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetArchiveMailboxSettings(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetArchiveMailboxSettings ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Changes archive settings through UpdateArchiveMailbox, using its own resource key and
        /// the same checks as the create path. Audit entries for this endpoint carry the action
        /// name AddArchiveMailbox, so they are found under that name.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [Audit("ExgMailbox", "AddArchiveMailbox", "mailboxId", "")]
        public HttpResponseMessage UpdateArchiveMailbox(int mailboxId, UpdateArchiveMailboxDto arcMbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {

                if (!CanUserAccessResource("645d76da-73dd-40dd-a67f-beb7dda500da", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("645d76da-73dd-40dd-a67f-beb7dda500da", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The transaction result is returned directly, and no operation is queued for
                // archive changes.
                dataToReturn = _mailboxTransaction.UpdateArchiveMailbox(mailboxId, arcMbxDet, HeaderApiUserId);

            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateArchiveMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Enables or disables the archive of the route's mailbox through
        /// UpdateArchiveMailboxStatus after the usual access and subscription checks, and returns
        /// the transaction's result.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/archive-mailbox/enable-disable")]
        [Audit("ExgMailbox", "UpdateArchiveMailboxStatus", "mailboxId", "")]
        public HttpResponseMessage UpdateArchiveMailboxStatus(int mailboxId, UpdateArchiveMailboxStatusDto arcMbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {

                if (!CanUserAccessResource("16529346-afa5-47d7-be85-6a8ded09ae80", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("16529346-afa5-47d7-be85-6a8ded09ae80", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // Every exception from the checks or this call gets the generic 500, including a
                // FormatException.
                dataToReturn = _mailboxTransaction.UpdateArchiveMailboxStatus(mailboxId, arcMbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateArchiveMailboxStatus ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        #endregion

        #region User Mailbox Management

        /// <summary>
        /// Writes the general properties through the transaction, then reads the details to queue
        /// an operation under the mailbox's friendly name. The details are read after the write, so
        /// a change to the friendly name is reflected in the recorded description.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Audit("ExgMailbox", "UpdateExgMailboxGeneralProperties", "exgMailboxId", "")]
        [Route("{mailboxId:int:min(1)}/general-properties")]
        public HttpResponseMessage UpdateExgMailboxGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("8c8b3c3f-85c8-4454-b908-32b342dad571", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("8c8b3c3f-85c8-4454-b908-32b342dad571", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The transaction's return value is the response body. The details lookup is a
                // second call, made only after this one returns normally.
                dataToReturn = _mailboxTransaction.UpdateUserGeneralProperties(mailboxId, input, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "UpdateExgMailboxGeneralProperties", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);

            }
            catch (Exception exception)
            {
                // Every exception is logged first. An UnauthorizedAccessException is then answered
                // with 403 carrying that exception's own message; anything else gets the generic
                // 500.
                LoggingManager.Error("Error in UpdateExgMailboxGeneralProperties ", exception);
                if (exception is UnauthorizedAccessException)
                    return ActionContext.Request.CreateErrorResponse(HttpStatusCode.Forbidden, exception.Message);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the general properties for the id. Unlike most read endpoints, the error
        /// response carries exception.Message instead of the generic message, and the log text is
        /// 'Error in GetExgMailbox'.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/general-properties", Name = "GetUserMailboxGeneralProperties")]
        public HttpResponseMessage GetUserMailboxGeneralProperties(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserMailboxGeneralProperties(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, exception.Message);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Sends the new password for the route's mailbox through InvokeApi and returns what
        /// InvokeApi gives back. The details lookup and the queued record follow only if that call
        /// returns normally.
        /// </summary>
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/change-password")]
        [ValidateModel]
        [Audit("ExgMailbox", "ChangeUserMailboxPassword", "exgMailboxId", "")]
        public HttpResponseMessage ChangeUserMailboxPassword(int mailboxId, UserMailboxPasswordDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("2a05f0b3-c572-4b16-b7d5-cf86030de204", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("2a05f0b3-c572-4b16-b7d5-cf86030de204", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // Only InvokeApi sees the password DTO. The details read and the queued record
                // that follow carry just the mailbox's friendly name.
                dataToReturn = InvokeApi<UserMailboxPasswordDto, UpdateMailboxAutoReplyDto>(HttpMethod.Put, input, mailboxId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "ChangeUserMailboxPassword", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);

            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in ChangeUserMailboxPassword ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in ChangeUserMailboxPassword ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns all addresses of the mailbox as GetUserMailboxEmailAddresses produces them. Any
        /// failure gives a logged generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        public HttpResponseMessage GetUserMailboxEmailAddresses(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserMailboxEmailAddresses(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserMailboxEmailAddresses ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Adds addresses to a mailbox after the access and subscription checks. A FormatException
        /// gives the invalid-GUID 500. Nothing is queued.
        /// </summary>
        [HttpPost]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [Audit("ExgMailbox", "AddUserMailboxEmailAddresses", "mailboxId", "")]
        public HttpResponseMessage AddUserMailboxEmailAddresses(int mailboxId, AddUserMailboxEmailAddressDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("a84b4265-8165-4df3-a36c-a77521ca9e7c", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("a84b4265-8165-4df3-a36c-a77521ca9e7c", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserMailboxEmailAddresses(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in AddUserMailboxEmailAddresses ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserMailboxEmailAddresses ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Removes addresses. Because of [FromUri], the DTO is bound from the query string; the
        /// other DELETE endpoints in this class read theirs from the body. Any exception gives the
        /// generic 500.
        /// </summary>
        [HttpDelete]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [Audit("ExgMailbox", "DeleteUserMailboxEmailAddresses", "mailboxId", "")]
        public HttpResponseMessage DeleteUserMailboxEmailAddresses(int mailboxId, [FromUri]DeleteUserMailboxEmailAddressDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("c56495f6-366a-4383-ac74-b61eb26d8d4b", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("c56495f6-366a-4383-ac74-b61eb26d8d4b", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.DeleteUserMailboxEmailAddresses(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in DeleteUserMailboxEmailAddresses ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Shares its route with the address add (POST) and delete (DELETE) endpoints, so the HTTP
        /// verb alone decides which one runs. After setting the primary address, it queues an
        /// operation under the friendly name read after the change.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [Audit("ExgMailbox", "SetPrimaryEmailAddresses", "mailboxId", "")]
        public HttpResponseMessage SetPrimaryEmailAddresses(int mailboxId, SetPrimaryEmailAddressDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("67b1bff4-5bbb-4719-9918-e62276c1d37e", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("67b1bff4-5bbb-4719-9918-e62276c1d37e", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The details are read after this write, so if the change affects what
                // GetExgMailBoxDetails reports, the queued description shows the new state.
                dataToReturn = _mailboxTransaction.SetPrimaryEmailAddresses(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "SetPrimaryEmailAddresses", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in SetPrimaryEmailAddresses ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in SetPrimaryEmailAddresses ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the users who may send on behalf of the mailbox, as the transaction reports
        /// them. Any failure gives a logged generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage GetUserSendOnBehalfUsers(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserSendOnBehalfUsers(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserSendOnBehalfUsers ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Adds send-on-behalf users listed in ExchangeRecipientListDto after the access and
        /// subscription checks. The transaction's result is returned, and no operation is queued.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserSendOnBehalfUsers", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage AddUserSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                if (!CanUserAccessResource("dcb3de0b-e55f-43c6-9c3b-008e0298b731", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("dcb3de0b-e55f-43c6-9c3b-008e0298b731", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserSendOnBehalfUsers(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserSendOnBehalfUsers ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Removes send-on-behalf users. [FromBody] makes the recipient list come from the body of
        /// the DELETE request, so clients must send one. The resource key differs from the add
        /// endpoint, so the two rights are checked separately.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserSendOnBehalfUsers", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage RemoveUserSendOnBehalfUsers(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                if (!CanUserAccessResource("cbba47a9-d389-42ae-963b-813ac9b7aec3", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("cbba47a9-d389-42ae-963b-813ac9b7aec3", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserSendOnBehalfUsers(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserSendOnBehalfUsers ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the advanced properties for the id. Any exception gives a logged generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/advanced-properties", Name = "GetUserMailboxAdvancedProperties")]
        public HttpResponseMessage GetUserMailboxAdvancedProperties(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserMailboxAdvancedProperties(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserMailboxAdvancedProperties ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Updates advanced properties, then reads the details to queue an operation under the
        /// friendly name. Exceptions are logged under the text 'Error in GetExgMailbox'.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Audit("ExgMailbox", "UpdateUserMailboxAdvancedProperties", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/advanced-properties")]
        public HttpResponseMessage UpdateUserMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("07abdf81-73c5-42cd-b587-b6bedf1890e4", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("07abdf81-73c5-42cd-b587-b6bedf1890e4", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The queue insert depends on this call and on the details read both returning
                // normally. A failure in either leaves the client with a 500, even if this write
                // has already been applied.
                dataToReturn = _mailboxTransaction.UpdateUserMailboxAdvancedProperties(mailboxId, input, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "UpdateUserMailboxAdvancedProperties", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetExgMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the accepted-senders list for the mailbox.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        public HttpResponseMessage GetUserAcceptedSenders(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserAcceptedSenders(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserAcceptedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Adds accepted senders after the access and subscription checks and returns the
        /// transaction's result. Unlike the rejected-senders endpoints, nothing is queued.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserAcceptedSenders", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        public HttpResponseMessage AddUserAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("f03c1a83-1b27-44ba-86df-dc115cb79743", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("f03c1a83-1b27-44ba-86df-dc115cb79743", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserAcceptedSenders(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserAcceptedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Removes accepted senders read from the body of the DELETE request. It uses its own
        /// resource key and queues nothing.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserAcceptedSenders", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserAcceptedSenders(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("cc303976-c4f8-4424-8215-720f3614da37", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("cc303976-c4f8-4424-8215-720f3614da37", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserAcceptedSenders(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserAcceptedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        //UserRejectedSenders
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        public HttpResponseMessage GetUserRejectedSenders(int mailboxId)
        {
            // Returns the rejected-senders list. Failures are logged under the text 'Error in
            // GetUserAcceptedSenders', so log searches for this endpoint must use that string.
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserRejectedSenders(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserAcceptedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Adds rejected senders, then reads the details and queues an operation under the friendly
        /// name. The record is written only if both the add and the read return normally.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserRejectedSenders", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [ValidateModel]
        public HttpResponseMessage AddUserRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("f0c9db13-e8e4-41aa-a1ae-4b7b36cf2b35", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("f0c9db13-e8e4-41aa-a1ae-4b7b36cf2b35", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The transaction's result is the response body. The details read that follows
                // serves only to build the queued description.
                dataToReturn = _mailboxTransaction.AddUserRejectedSenders(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "AddUserRejectedSenders", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserRejectedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Removes rejected senders listed in the DELETE body, and queues an operation under the
        /// friendly name read after the removal.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserRejectedSenders", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserRejectedSenders(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("9fefea09-93ed-40ee-a328-f40e9e1cd920", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("9fefea09-93ed-40ee-a328-f40e9e1cd920", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserRejectedSenders(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "RemoveUserRejectedSenders", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserRejectedSenders ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the full-access permissions of the mailbox. Any failure gives a logged generic
        /// 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        public HttpResponseMessage GetUserFullAccessPermission(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserFullAccessPermission(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserFullAccessPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Grants full access to the recipients in the body. After the access and subscription
        /// checks, it writes through the transaction and queues an operation under the mailbox's
        /// friendly name.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserFullAccessPermission", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [ValidateModel]
        public HttpResponseMessage AddUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("993f43f0-0087-43ac-9ff6-cd4696df188c", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("993f43f0-0087-43ac-9ff6-cd4696df188c", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserFullAccessPermission(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "AddUserFullAccessPermission", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserFullAccessPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Revokes full access for the recipients in the DELETE body. It uses a resource key of its
        /// own, separate from the grant endpoint's, and queues an operation under the friendly
        /// name.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserFullAccessPermission", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserFullAccessPermission(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("e41dd747-54a6-49ca-8ff9-f2aef3abd413", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("e41dd747-54a6-49ca-8ff9-f2aef3abd413", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserFullAccessPermission(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "RemoveUserFullAccessPermission", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserFullAccessPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Grants send-as permission to the recipients in the body, then queues an operation under
        /// the friendly name read after the change.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserSendAsPermission", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [ValidateModel]
        public HttpResponseMessage AddUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("e232e6af-e33e-4a47-a512-7d4fdca25641", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("e232e6af-e33e-4a47-a512-7d4fdca25641", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserSendAsPermission(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "AddUserSendAsPermission", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserSendAsPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Revokes send-as permission for the recipients in the DELETE body. It uses its own
        /// resource key and also queues an operation under the friendly name.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserSendAsPermission", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserSendAsPermission(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("aad2fb89-350b-43c7-b273-93ce54bc3c8a", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("aad2fb89-350b-43c7-b273-93ce54bc3c8a", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserSendAsPermission(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "RemoveUserSendAsPermission", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserSendAsPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the send-as permissions of the mailbox.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        public HttpResponseMessage GetUserSendAsPermission(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserSendAsPermission(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserSendAsPermission ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the forwarding address settings for the mailbox.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        public HttpResponseMessage GetUserForwardingAddress(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserForwardingAddress(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserForwardingAddress ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Sets forwarding through UpdateUserForwardingAddress after the access and subscription
        /// checks and returns its result. Nothing is queued.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "UpdateUserForwardingAddress", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        [ValidateModel]
        public HttpResponseMessage UpdateUserForwardingAddress(int mailboxId, ExchangeMailboxForwardingDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("fe814299-a83c-4378-9848-1aa77bfc39de", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("fe814299-a83c-4378-9848-1aa77bfc39de", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.UpdateUserForwardingAddress(mailboxId, mbxDet, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateUserForwardingAddress ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the statistics that GetUserStatistics produces for the id. Any failure gives a
        /// logged generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/stats")]
        public HttpResponseMessage GetUserStatistics(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetUserStatistics(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetUserStatistics ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the litigation hold settings for the mailbox.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/litigation-hold")]
        public HttpResponseMessage GetMailboxLitigationHoldSettings(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetMailboxLitigationHoldSettings(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetMailboxLitigationHoldSettings ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Passes the route id, the body and HeaderApiUserId to UpdateMailboxLitigationHoldSettings
        /// and returns its result. No operation is queued.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "UpdateMailboxLitigationHoldSettings", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/litigation-hold")]
        [ValidateModel]
        public HttpResponseMessage UpdateMailboxLitigationHoldSettings(int mailboxId, LitigationHoldSettingsDto mbxLitigationHoldSettingsDto)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.UpdateMailboxLitigationHoldSettings(mailboxId, mbxLitigationHoldSettingsDto, HeaderApiUserId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in UpdateMailboxLitigationHoldSettings ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        #endregion

        #region User DDList Management

        /// <summary>
        /// Returns the lists the mailbox belongs to, as GetAllListsOfUserMailbox reports them.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/memberships")]
        public HttpResponseMessage GetAllListsOfUserMailbox(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                dataToReturn = _mailboxTransaction.GetAllListsOfUserMailbox(mailboxId);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetAllListsOfUserMailbox ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Adds the mailbox to the lists named in the body, then queues an operation under the
        /// mailbox's friendly name. The id in the route is the mailbox, and the lists come from the
        /// DTO.
        /// </summary>
        [HttpPut]
        [Audit("ExgMailbox", "AddUserMailboxToList", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/memberships")]
        [ValidateModel]
        public HttpResponseMessage AddUserMailboxToList(int mailboxId, ExchangeRecipientListDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("1f0f905b-3d32-4683-8624-414344c6d60a", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("1f0f905b-3d32-4683-8624-414344c6d60a", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.AddUserMailboxToList(mailboxId, input, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "AddUserMailboxToList", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in AddUserMailboxToList ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Removes the mailbox from the lists in the DELETE body and queues an operation under its
        /// friendly name. Failures are logged as 'Error in RemoveUserMailboxToList'.
        /// </summary>
        [HttpDelete]
        [Audit("ExgMailbox", "RemoveUserMailboxFromList", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/memberships")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserMailboxFromList(int mailboxId, [FromBody]ExchangeRecipientListDto input)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("f87dd870-5c02-40fa-9e30-1877d467afd3", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("f87dd870-5c02-40fa-9e30-1877d467afd3", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                dataToReturn = _mailboxTransaction.RemoveUserMailboxFromList(mailboxId, input, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "RemoveUserMailboxFromList", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in RemoveUserMailboxToList ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        #endregion

        #region Omo Mailbox Location

        /// <summary>
        /// Tells whether a planned batch of mailboxes would fit, without changing anything. The
        /// first route segment is an organization id even though the prefix is exchange/mailboxes.
        /// A caller without rights to the organization gets 403; otherwise the answer is 200 with
        /// an IsFeasible flag.
        /// </summary>
        [HttpPut]
        [Route("{organizationId:int:min(1)}/bulk/feasibility")]
        public HttpResponseMessage CheckBulkMailboxFeasibility(int organizationId, ExchangeRecipientListDto inputDto)
        {

            try
            {
                if (!CanUserAccessResource("46F12489-6ACE-4A93-93F7-23E470C87BAF", organizationId))
                    return ActionContext.Request.CreateResponse(HttpStatusCode.Forbidden, new { Message = Resources.ExchangeServer.NoRightToAssignOrganization });

                // Each id of the list is the mailbox policy of one mailbox to add: the organization must
                // take more users, and each policy as many mailboxes as the list holds of it.
                var policies = (inputDto.IdList ?? new System.Collections.Generic.List<int>()).GroupBy(policyId => policyId);
                // && short-circuits, so if no more users are allowed, no policy is queried. All
                // stops at the first policy without room. For example, IdList [3, 3, 7] asks
                // policy 3 for 2 mailboxes and policy 7 for 1. A null or empty list has no groups,
                // so All is true and the result equals AreMoreUsersAllowed.
                var feasible = _organizationTransaction.AreMoreUsersAllowed(organizationId)
                               && policies.All(policy => _organizationTransaction.AreMailboxesAllowedForAccountUsage(organizationId, policy.Key, policy.Count()));
                return ActionContext.Request.CreateResponse(HttpStatusCode.OK, new { IsFeasible = feasible });
            }
            catch (Exception exception)
            {
                // Any exception from either organization query gives the generic 500, not
                // IsFeasible false.
                LoggingManager.Error("Error in CheckBulkMailboxFeasibility ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
        }

        /// <summary>
        /// Creates many mailboxes in one request. It fills in organization and role details on the
        /// input, runs InvokeOperationChecks, marks the organization status, and sends the input
        /// through an ApiRequest. Only on a success status does it store the batch and queue an
        /// operation.
        /// </summary>
        [HttpPost]
        [ValidateModel]
        [Route("bulk")]
        [Audit("ExgMailbox", "AddExgBulkMailbox", "", "")]
        public HttpResponseMessage AddExgBulkMailbox(ExgBulkMailboxesDto input)
        {
            HttpResponseMessage response;
            Object dataToReturn;
            try
            {
                // The conversion is inside the try here, so a bad value ends in the logged generic
                // 500, unlike the single-mailbox add.
                int exchangePolicyId = Convert.ToInt32(input.AccountPolicyId);
                int organizationId = Convert.ToInt32(input.OrganizationId);

                // The ApiRequest is disposed when the block ends, both on the early return below
                // and on normal completion. response is assigned only through InvokeApi's out
                // argument, so any path that reaches the status test after the block has gone
                // through that call.
                using (var requestClient = new ApiRequest(HttpMethod.Post, input))
                {
                    // Organization details are written onto the same input object that is later
                    // passed to InvokeApi, and this happens before the checks run.
                    input.OrganizationDetails = SetOrganizationDetails(organizationId);
                    // InvokeOperationChecks returns a status and a message. OK and Accepted both
                    // let the request go on; any other status is sent back as an error response
                    // carrying Item2.
                    var responseCode = InvokeOperationChecks(organizationId, exchangePolicyId);
                    if (responseCode.Item1 != HttpStatusCode.OK && responseCode.Item1 != HttpStatusCode.Accepted) return ActionContext.Request.CreateErrorResponse(responseCode.Item1, responseCode.Item2);
                    // Status 37 is written for the organization only after the checks pass and
                    // before the request is sent. When the response is unsuccessful, the method
                    // returns without any further status write.
                    _mailboxTransaction.SetExchangeStatus(37, organizationId);
                    // The default server role configuration for the organization supplies the role
                    // name sent with the batch. The update path also copies the server id.
                    var serverRoleSettings = GetDefaultExchangeServerRoleConfig(organizationId, 1);
                    input.AssignedExchangeRoleName = serverRoleSettings.ServerRoleName;
                    // The outcome is judged from response, the HttpResponseMessage filled through
                    // the out parameter.
                    var bulkMailboxResponse = requestClient.InvokeApi<ExgBulkMailboxesDto, HttpResponseMessage>(input, out response);
                }

                // A success status leads to AddExgBulkMailbox storing the batch and an operation
                // being queued under ChildFriendlyName. Otherwise the status and reason phrase of
                // response are returned unchanged; for example, a 409 there becomes a 409 here.
                if (response.IsSuccessStatusCode)
                {
                    dataToReturn = _mailboxTransaction.AddExgBulkMailbox(input, HeaderApiUserId);
                    _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "AddExgBulkMailbox", HeaderApiUserId, false, 11, input.ChildFriendlyName);
                }
                else
                    return ActionContext.Request.CreateErrorResponse(response.StatusCode, response.ReasonPhrase);
            }
            catch (Exception exception)
            {
                // Failures are logged under the text 'Error in AddExgAutoGroup', the same text the
                // update path uses.
                LoggingManager.Error("Error in AddExgAutoGroup", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(HttpStatusCode.OK, dataToReturn);
        }


        /// <summary>
        /// Changes mailboxes in bulk for the organization in the route. The steps mirror the bulk
        /// add: role details, organization details, InvokeOperationChecks, the status write, then
        /// the request. The change is stored and queued only when the response has a success
        /// status.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Audit("ExgMailbox", "UpdateExgBulkMailbox", "organizationId", "")]
        [Route("{organizationId:int:min(1)}/bulk")]
        public HttpResponseMessage UpdateExgBulkMailbox(int organizationId, ExgEditBulkMailboxDto inputDto)
        {
            HttpResponseMessage response;
            Object dataToReturn;
            try
            {
                int exchangePolicyId = Convert.ToInt32(inputDto.AccountPolicyId);
                // Unlike the add path, the role configuration is fetched before the ApiRequest is
                // built, and both the role name and the server id are copied onto the DTO.
                var serverRoleSettings = GetDefaultExchangeServerRoleConfig(organizationId, 1);
                inputDto.AssignedExchangeRoleName = serverRoleSettings.ServerRoleName;
                inputDto.AssignedExchangeServerId = serverRoleSettings.ServerId;

                using (var requestClient = new ApiRequest(HttpMethod.Put, inputDto, organizationId))
                {
                    // The organization details go onto the DTO inside the using block, just before
                    // the checks. The DTO is then passed again to InvokeApi.
                    inputDto.OrganizationDetails = SetOrganizationDetails(organizationId);
                    // The third argument 50 is passed here, while the add path gives only two. As
                    // there, OK or Accepted lets the request continue.
                    var responseCode = InvokeOperationChecks(organizationId, exchangePolicyId, 50);
                    if (responseCode.Item1 != HttpStatusCode.OK && responseCode.Item1 != HttpStatusCode.Accepted) return ActionContext.Request.CreateErrorResponse(responseCode.Item1, responseCode.Item2);
                    // Same status write as the add path: made after the checks pass and before the
                    // request is sent.
                    _mailboxTransaction.SetExchangeStatus(37, organizationId);
                    var bulkMailboxResponse = requestClient.InvokeApi<ExgEditBulkMailboxDto, HttpResponseMessage>(inputDto, out response);
                }

                if (response.IsSuccessStatusCode)
                {
                    dataToReturn = _mailboxTransaction.UpdateExgBulkMailbox(organizationId, inputDto, HeaderApiUserId);
                    // Here the organization id takes the second argument, where the other calls
                    // pass 11, and the description is an empty string.
                    _queuedOperationTransaction.InsertOperation(HeaderApiClientId, organizationId, HeaderApplicationName, "UpdateExgBulkMailbox", HeaderApiUserId, false, 11, "");
                }
                else
                {
                    return ActionContext.Request.CreateErrorResponse(response.StatusCode, response.ReasonPhrase);
                }
            }
            catch (Exception exception)
            {
                // Logged under the text 'Error in AddExgAutoGroup', like the bulk add.
                LoggingManager.Error("Error in AddExgAutoGroup", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(HttpStatusCode.OK, dataToReturn);
        }

        #endregion

        #region Spark Connect User Management

        /// <summary>
        /// Stores the auto-reply message through AddAutoReplyMessage after the access and
        /// subscription checks, then queues an operation under the friendly name read after the
        /// change.
        /// </summary>
        [HttpPut]
        [ValidateModel]
        [Audit("ExgMailbox", "SetUserAutoReplyConfiguration", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/auto-reply")]
        public HttpResponseMessage SetUserAutoReplyConfiguration(int mailboxId, ExchangeMailboxOutOfOfficeDto mbxDet)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;
            try
            {
                if (!CanUserAccessResource("52b84165-3b8b-4742-9d3b-a729f2370e52", mailboxId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.NoRightToManageExchangeMailbox };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                var organizationId = _userPermissionsTransaction.GetOrganizationFromResource("52b84165-3b8b-4742-9d3b-a729f2370e52", mailboxId);

                if (!IsSubscribedService("77119FA0-4EAB-4446-A07A-A0F0FAB5D172", organizationId))
                {
                    responseCode = HttpStatusCode.Forbidden;
                    dataToReturn = new { Message = Resources.ExchangeServer.ExchangeServiceNotEnabledForOrganization };
                    return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
                }

                // The transaction's return value becomes the response body. The details read and
                // the queue insert run only after it returns normally.
                dataToReturn = _mailboxTransaction.AddAutoReplyMessage(mailboxId, mbxDet, HeaderApiUserId);
                var exgInfo = _mailboxTransaction.GetExgMailBoxDetails(mailboxId);
                _queuedOperationTransaction.InsertOperation(HeaderApiClientId, 11, HeaderApplicationName, "SetUserAutoReplyConfiguration", HeaderApiUserId, false, 11, exgInfo.MailboxFriendlyName);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in SetUserAutoReplyConfiguration ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }
            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }

        /// <summary>
        /// Returns the auto-reply configuration for the mailbox. A FormatException gives the
        /// invalid-GUID 500, and anything else the generic 500.
        /// </summary>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/auto-reply")]
        public HttpResponseMessage GetMailboxAutoReplyConfiguration(int mailboxId)
        {
            var responseCode = HttpStatusCode.OK;
            Object dataToReturn;

            try
            {
                dataToReturn = _mailboxTransaction.GetMailboxAutoReplyConfiguration(mailboxId);

            }
            catch (FormatException formatException)
            {
                LoggingManager.Error("Error in GetMailboxAutoReplyConfiguration ", formatException);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.InvalidGuidFormat);
            }
            catch (Exception exception)
            {
                LoggingManager.Error("Error in GetMailboxAutoReplyConfiguration ", exception);
                return ActionContext.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, Messages.ErrorOccurred);
            }

            return ActionContext.Request.CreateResponse(responseCode, dataToReturn);
        }
        #endregion
    }
}
