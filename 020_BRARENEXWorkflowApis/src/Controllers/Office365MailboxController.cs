using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net.Http.Headers;
using BRARENEX.Common.Constants;


namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action here is reached under this prefix, so a template like
    /// "{mailboxId:int:min(1)}/stats" answers at office365/mailboxes/{id}/stats. ValidateRights
    /// sits on the class, so it runs before every action below and none can opt out of it.
    /// </summary>
    [RoutePrefix("office365/mailboxes")]

    [ValidateRights]
    public class Office365MailboxController : BaseController
    {
        /// <summary>
        /// The dependencies are set once in the constructor and never reassigned, so the controller
        /// holds no state between requests beyond these references.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IOffice365MailboxTransaction _mailboxTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;
        private readonly IQueuedOperationTransaction _iQueuedOperationTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        private readonly IServersTransaction _serversTransaction;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="imailboxTransaction"></param>
        /// <param name="userPermTransaction"></param>
        public Office365MailboxController(IOffice365MailboxTransaction imailboxTransaction, IUserPermissionsTransaction userPermTransaction, 
            IOrganizationTransaction organizationTransaction, IServerResourcesReportTransaction serverResourceTransaction, IServersTransaction serversTransaction,
            IQueuedOperationTransaction queuedOperationTransaction)
        {
            // The container passes these in by interface, so a registration must exist for each of
            // the six types or the controller cannot be built at all.
            _userPermTransaction = userPermTransaction;
            _mailboxTransaction = imailboxTransaction;
            _organizationTransaction = organizationTransaction;
            _serverResourceTransaction = serverResourceTransaction;
            _serversTransaction = serversTransaction;
            _iQueuedOperationTransaction = queuedOperationTransaction;
        }


        /// <summary>
        /// Gets information about Exchange Online user mailbox.
        /// </summary>
        /// <param name="exgMailboxId">The unique identifier.</param>
        /// <returns>
        ///   <see cref="HttpResponseMessage" />
        /// </returns>
        /// <exception cref="System.Net.Http.HttpResponseException">404, Not Found</exception>
        /// <remarks>
        /// ### Remarks ###
        /// Get the mailbox details using the exg user mailboxid
        /// </remarks>
        [HttpGet]
        [Route("{exgMailboxId:int:min(1)}", Name = "GetOffice365MailboxDetails")]
        public HttpResponseMessage GetOffice365MailboxDetails(int exgMailboxId)
        {
            // The int:min(1) constraint keeps ids of zero or below from matching this route, so
            // such requests get a routing 404 before the action runs. The route Name lets link
            // generation find this action, so renaming it changes what those lookups resolve to.
            return ActionContext.SuccessOKWithValueContent(new { UserMailboxDetails = _mailboxTransaction.GetExgMailBoxDetails(exgMailboxId) });
        }

        /// <summary>
        /// Get mailbox size, quota information and total number of messages for a particular user mailbox
        /// </summary>
        /// <param name="mailboxId">The unique identifier.</param>
        /// <response code="200">Returning a single mailbox object</response>
        /// <response code="204">No mailbox found with the specified mailboxId</response>
        /// <returns>Mailbox object</returns>
        [Route("{mailboxId:int:min(1)}/stats")]
        [HttpGet]
        public HttpResponseMessage GetUserStatistics(int mailboxId)
        {
            // The route and the GET verb together decide which action runs. The templates under
            // {mailboxId} differ only by their last segment, so each segment must stay unique per
            // verb.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserStatistics(mailboxId));
        }


        /// <summary>
        /// Gets information about mailbox general properties.
        /// </summary>
        /// <param name="mailboxId">The unique identifier.</param>
        /// <returns>
        ///   <see cref="HttpResponseMessage" />
        /// </returns>
        /// <exception cref="System.Net.Http.HttpResponseException">404, Not Found</exception>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/general-properties", Name = "GetOffice365MailboxGeneralProperties")]
        public HttpResponseMessage GetOffice365MailboxGeneralProperties(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserMailboxGeneralProperties(mailboxId));
        }

        /// <summary>
        /// Update the mailbox general properties using the exg user mailboxid
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <param name="input">UpdateUserGeneralPropertiesDto</param>
        /// <response code="200">Updated mailbox general properties successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/general-properties")]
        [HttpPut]
        [Audit("Office365Mailbox", "UpdateExgMailboxGeneralProperties", "exgMailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateExgMailboxGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input)
        {
            // ValidateModel checks the body before the action runs. The Audit entry names the
            // action, so changing that string changes how these updates are grouped in the audit
            // trail.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateUserGeneralProperties(mailboxId, input, ApiUserId));
        }

        /// <summary>
        /// Change the mailbox password using the exgmailbox id
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <param name="input">UserMailboxPasswordDto</param>
        /// <response code="200">Reset mailbox password successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [HttpPut]
        [Audit("Office365Mailbox", "ChangeUserMailboxPassword", "exgMailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/change-password")]
        public HttpResponseMessage ChangeUserMailboxPassword(int mailboxId, UserMailboxPasswordDto input)
        {
            // PUT, rather than POST, carries the new password here. A request whose model fails
            // ValidateModel never reaches this body.
            _mailboxTransaction.ChangeUserMailboxPassword(mailboxId, input, ApiUserId);
            return ActionContext.SuccessOKMessage("Office365Manager.Mailboxes.PasswordChangedSuccessMessage");
        }

        /// <summary>
        /// Get the all exchange user mailbox based on the search criteria given.
        /// </summary>
        /// <param name="searchDto">The searchInputDto</param>
        /// <response code="200">Returning a user mailbox list</response>
        /// <response code="204">No data found based on the specified criteria</response>
        /// <returns>User mailboxes matching the input criteria</returns>
        [Route("")]
        [HttpGet]
        public HttpResponseMessage GetAllExgMailboxs([FromUri]ExgMailboxSearchDto searchDto)
        {
            // FromUri builds the search criteria from the query string because a GET carries no
            // body. Leaving every criterion out binds a DTO with default values rather than
            // failing the route.
            return ActionContext.SuccessResult(_mailboxTransaction.GetAllExgMailBoxs(searchDto ?? new ExgMailboxSearchDto()));
        }

        /// <summary>
        /// Adding the archive mailbox
        /// </summary>
        /// <param name="mailboxId">mailboxId</param>
        /// <param name="arcMbxDet">input</param>
        /// <response code="200">Added Archive mailbox successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        /// <returns>returns the status of the outcome</returns>
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [Audit("Office365Mailbox", "AddArchiveMailbox", "mailboxId", "")]
        [ValidateModel]
        [HttpPost]
        public HttpResponseMessage AddArchiveMailbox(int mailboxId, CreateArchiveMailboxDto arcMbxDet)
        {
            // POST here and GET on the same template are told apart only by verb. The status
            // change uses its own enable-disable segment so that it does not clash with these two.
            if (mailboxId != arcMbxDet.MailboxId)
                return ActionContext.BadRequest("Mailbox ID does not match");
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddArchiveMailbox(mailboxId, arcMbxDet, ApiUserId));
        }


        /// <summary>
        /// Get the arachive mailbox Details
        /// </summary>
        /// <param name="mailboxId"></param>
        /// <response code="200">Get Archive mailbox enabled and disabled status</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        /// <returns></returns>
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [HttpGet]
        public HttpResponseMessage GetArchiveMailboxSettings(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetArchiveMailboxSettings(mailboxId));
        }


        /// <summary>
        /// Update Archive Mailbox Status Details United Mailboxes Only
        /// </summary>
        /// <param name="mailboxId"></param>
        /// <response code="200">Updated Archive mailbox enabled and disabled status</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        /// <returns></returns>
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/archive-mailbox/enable-disable")]
        [Audit("Office365Mailbox", "UpdateArchiveMailboxStatus", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateArchiveMailboxStatus(int mailboxId, UpdateArchiveMailboxStatusDto arcMbxDet)
        {
            if (mailboxId != arcMbxDet.MailboxId)
                return ActionContext.BadRequest("Mailbox ID does not match");
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateArchiveMailboxStatus(mailboxId, arcMbxDet, ApiUserId));
        }

        /// <summary>
        /// Get the email addresses configured in the user mailbox
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <response code="200">Get UserMailbox EmailAddress Settings Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [HttpGet]
        public HttpResponseMessage GetUserMailboxEmailAddresses(int mailboxId)
        {
            // This template is shared by GET, POST, DELETE and PUT. The HTTP verb alone picks the
            // action, so adding a second action with one of these verbs on this template would
            // make the route ambiguous.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserMailboxEmailAddresses(mailboxId));
        }

        /// <summary>
        /// Add an email address to the user mailbox
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <param name="mbxDet">AddUserMailboxEmailAddressDto</param>
        /// <response code="200">Added UserMailbox EmailAddress Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [ValidateModel]
        [Audit("Office365Mailbox", "AddUserMailboxEmailAddresses", "mailboxId", "")]
        [HttpPost]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        public HttpResponseMessage AddUserMailboxEmailAddresses(int mailboxId, AddUserMailboxEmailAddressDto mbxDet)
        {
            if (mailboxId != mbxDet.MailboxId)
                return ActionContext.BadRequest("Mailbox ID does not match");
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserMailboxEmailAddresses(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Delete the email address from the user mailbox 
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <param name="mbxDet">DeleteUserMailboxEmailAddressDto</param>
        /// <response code="200">Deleted UserMailbox EmailAddress Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [Audit("Office365Mailbox", "DeleteUserMailboxEmailAddresses", "mailboxId", "")]
        [HttpDelete]
        public HttpResponseMessage DeleteUserMailboxEmailAddresses(int mailboxId, [FromUri]DeleteUserMailboxEmailAddressDto mbxDet)
        {
            // This DELETE binds its DTO from the query string. The DELETE actions on
            // send-on-behalf, senders, permissions and memberships read a body instead, so clients
            // have to send the data differently for each.
            if (mailboxId != mbxDet.MailboxId)
                return ActionContext.BadRequest("Mailbox ID does not match");
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.DeleteUserMailboxEmailAddresses(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Set the primary email address for the user mailbox
        /// </summary>
        /// <param name="mailboxId">exgmailboxid</param>
        /// <param name="mbxDet">SetPrimaryEmailAddressDto</param>
        /// <response code="200">Set Primary EmailAddress Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [Audit("Office365Mailbox", "SetPrimaryEmailAddresses", "mailboxId", "")]
        [HttpPut]
        public HttpResponseMessage SetPrimaryEmailAddresses(int mailboxId, SetPrimaryEmailAddressDto mbxDet)
        {
            // Setting the primary address uses PUT on the collection template rather than a
            // separate segment, which keeps it apart from POST, the verb that adds an address.
            if (mailboxId != mbxDet.MailboxId)
                return ActionContext.BadRequest("Mailbox ID does not match");
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.SetPrimaryEmailAddresses(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Gets the send behalf user mailboxes.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage GetUserSendOnBehalfUsers(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserSendOnBehalfUsers(mailboxId));
        }

        /// <summary>
        /// Adds the send behalf user mailboxes.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Set User Mailbox Send on behalf Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [HttpPut]
        [Audit("Office365Mailbox", "AddUserSendOnBehalfUsers", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage AddUserSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            // The add and remove actions for delegates share one template and one DTO type and
            // differ only by verb. PUT adds names and DELETE removes them.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserSendOnBehalfUsers(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Removes the send behalf user mailboxes.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Remove the User Mailbox Send on behalf Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserSendOnBehalfUsers", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage RemoveUserSendOnBehalfUsers(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            // FromBody on a DELETE means the recipient list must travel in the request body.
            // Clients or proxies that drop DELETE bodies leave the DTO empty, and ValidateModel
            // then judges that empty value.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.RemoveUserSendOnBehalfUsers(mailboxId, mbxDet, ApiUserId));
        }


        /// <summary>
        /// Gets the user mailbox advanced properties.
        /// </summary>
        /// <param name="mailboxId">The unique identifier.</param>
        /// <returns>
        ///   <see cref="HttpResponseMessage" />
        /// </returns>
        /// <exception cref="System.Net.Http.HttpResponseException">404, Not Found</exception>
        [Route("{mailboxId:int:min(1)}/advanced-properties", Name = "GetOffice365UserMailboxAdvancedProperties")]
        [HttpGet]
        public HttpResponseMessage GetOffice365UserMailboxAdvancedProperties(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserMailboxAdvancedProperties(mailboxId));
        }


        /// <summary>
        /// Updates the user mailbox advanced properties.
        /// </summary>
        /// <param name="mailboxId">The unique identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>
        ///   <see cref="HttpResponseMessage" />
        /// </returns>
        [HttpPut]
        [Audit("Office365Mailbox", "UpdateUserMailboxAdvancedProperties", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/advanced-properties")]
        [ValidateModel]
        public HttpResponseMessage UpdateUserMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input)
        {
            // GET and PUT on this template share the advanced-properties segment. The Audit entry
            // records each PUT under its own action name.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateUserMailboxAdvancedProperties(mailboxId, input, ApiUserId));
        }


        /// <summary>
        /// Gets the user accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [HttpGet]
        public HttpResponseMessage GetUserAcceptedSenders(int mailboxId)
        {
            // The accepted-senders and rejected-senders endpoints mirror each other: GET reads the
            // list, PUT adds entries and DELETE with a body removes them.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserAcceptedSenders(mailboxId));
        }
        
        /// <summary>
        /// Adds the user accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Set User Mailbox Accepted Senders Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365Mailbox", "AddUserAcceptedSenders", "mailboxId", "")]
        public HttpResponseMessage AddUserAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserAcceptedSenders(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Removes the user accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Remove User Mailbox Accepted Senders Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserAcceptedSenders", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserAcceptedSenders(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.RemoveUserAcceptedSenders(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Gets the user rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [HttpGet]
        public HttpResponseMessage GetUserRejectedSenders(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserRejectedSenders(mailboxId));
        }

        /// <summary>
        /// Adds the user rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Added User Mailbox Rejected Senders Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365Mailbox", "AddUserRejectedSenders", "mailboxId", "")]
        public HttpResponseMessage AddUserRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserRejectedSenders(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Removes the user rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Remove User Mailbox Rejected Senders Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserRejectedSenders", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserRejectedSenders(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.RemoveUserRejectedSenders(mailboxId, mbxDet, ApiUserId));
        }



        /// <summary>
        /// Gets the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [HttpGet]
        public HttpResponseMessage GetUserFullAccessPermission(int mailboxId)
        {
           // Full-access and send-as permissions both use the PUT, DELETE and GET pattern, each on
           // its own segment, so the two kinds of rights never share a route.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserFullAccessPermission(mailboxId));
        }


        /// <summary>
        /// Adds the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Added User FullAccess Permissions Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [HttpPut]
        [Audit("Office365Mailbox", "AddUserFullAccessPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage AddUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserFullAccessPermission(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Removes the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Removed User FullAccess Permissions Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserFullAccessPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserFullAccessPermission(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.RemoveUserFullAccessPermission(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Adds the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Added UserMailbox SendAs Permission Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [HttpPut]
        [Audit("Office365Mailbox", "AddUserSendAsPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage AddUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.AddUserSendAsPermission(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Removes the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Removed UserMailbox SendAs Permission Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserSendAsPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserSendAsPermission(int mailboxId, [FromBody]ExchangeRecipientListDto mbxDet)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.RemoveUserSendAsPermission(mailboxId, mbxDet, ApiUserId));
        }

        /// <summary>
        /// Gets the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        public HttpResponseMessage GetUserSendAsPermission(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserSendAsPermission(mailboxId));
        }


        /// <summary>
        /// Gets the user forwarding address.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        public HttpResponseMessage GetUserForwardingAddress(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetUserForwardingAddress(mailboxId));
        }

        /// <summary>
        /// Updates the user forwarding address.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxDet">The mbx det.</param>
        /// <returns></returns>
        /// <response code="200">Update UserMailbox Forwarding Address Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        [HttpPut]
        [Audit("Office365Mailbox", "UpdateUserForwardingAddress", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateUserForwardingAddress(int mailboxId, ExchangeMailboxForwardingDto mbxDet)
        {
            // Forwarding is replaced as a whole through PUT with a single DTO. No DELETE is
            // declared on this template, so a DELETE request does not match any action here.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateUserForwardingAddress(mailboxId, mbxDet, ApiUserId));
        }



        /// <summary>
        /// Getting all lists of user mailbox
        /// </summary>
        /// <param name="mailboxId">mailboxId</param>
        /// <response code="200">Returning all lists of user mailbox</response>
        /// <response code="204">No user mailbox found with the specified mailboxId</response>
        /// <returns>exchange mailbox lists</returns>
        [Route("{mailboxId:int:min(1)}/memberships")]
        [HttpGet]
        public HttpResponseMessage GetAllListsOfUserMailbox(int mailboxId)
        {
            // The memberships GET documents 204 when nothing is found, while the PUT and DELETE on
            // the same template document 400 for a mailbox that cannot be found.
            return ActionContext.SuccessOKWithValueContent(new { Memberships = _mailboxTransaction.GetAllListsOfUserMailbox(mailboxId) });
        }


        /// <summary>
        /// Adding a mailbox to list
        /// </summary>
        /// <param name="mailboxId">mailboxId</param>
        /// <param name="input">ExchangeRecipientListDto</param>
        /// <response code="200">Adding user mailbox to list successfully</response>
        /// <response code="400">No user mailbox found with the specified mailboxId</response>
        /// <returns>Just status code as a response</returns>
        [Route("{mailboxId:int:min(1)}/memberships")]
        [HttpPut]
        [ValidateModel]
        [Audit("Office365Mailbox", "AddUserMailboxToList", "mailboxId", "")]
        public HttpResponseMessage AddUserMailboxToList(int mailboxId, ExchangeRecipientListDto input)
        {
            return ActionContext.SuccessOKWithValueContent(new { Memberships = _mailboxTransaction.AddUserMailboxToList(mailboxId, input, ApiUserId) });
        }

        /// <summary>
        /// Deleting a mailbox to list
        /// </summary>
        /// <param name="mailboxId">mailboxId</param>
        /// <param name="input">ExchangeRecipientListDto</param>
        /// <response code="200">Removing an user mailbox to list successfully</response>
        /// <response code="400">No user mailbox found with the specified mailboxId</response>
        /// <returns>Just status code as a response</returns>
        [Route("{mailboxId:int:min(1)}/memberships")]
        [HttpDelete]
        [Audit("Office365Mailbox", "RemoveUserMailboxFromList", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserMailboxFromList(int mailboxId, [FromBody]ExchangeRecipientListDto input)
        {
            return ActionContext.SuccessOKWithValueContent(new { Memberships = _mailboxTransaction.RemoveUserMailboxFromList(mailboxId, input, ApiUserId) });
        }


        /// <summary>
        /// Gets the user litigation hold information.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <returns></returns>
        /// <response code="200">Get UserMailbox LitigationHold Settings Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [Route("{mailboxId:int:min(1)}/litigation-hold")]
        [HttpGet]
        public HttpResponseMessage GetMailboxLitigationHoldSettings(int mailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetMailboxLitigationHoldSettings(mailboxId));
        }


        /// <summary>
        /// Update litigation hold information.
        /// </summary>
        /// <param name="mailboxId">The mailboxid.</param>
        /// <param name="mbxLitigationHoldSettingsDto">The mbx litigation hold settings dto.</param>
        /// <returns></returns>
        /// <response code="200">Updated UserMailbox LitigationHold Settings Successfully</response>
        /// <response code="404">No logical mailboxes found with the specified mailboxId</response>
        [HttpPut]
        [ValidateModel]
        [Audit("Office365Mailbox", "UpdateMailboxLitigationHoldSettings", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/litigation-hold")]
        public HttpResponseMessage UpdateMailboxLitigationHoldSettings(int mailboxId, LitigationHoldSettingsDto mbxLitigationHoldSettingsDto)
        {
            // Litigation hold offers only GET and PUT. A change is sent as a full settings DTO.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateMailboxLitigationHoldSettings(mailboxId, mbxLitigationHoldSettingsDto, ApiUserId));
        }


        /// <summary>
        /// Update archive mailbox Async policy
        /// </summary>
        /// <param name="exgMailboxId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut]
        [Audit("Office365Mailbox", "UpdateExgMailboxASyncPolicy", "exgMailboxId", "input.ActiveSyncMailboxPolicy")]
        [ValidateModel]
        [Route("{exgMailboxId}/async-policies")]
        public HttpResponseMessage UpdateExgMailboxASyncPolicy(int exgMailboxId, UpdateMailboxASyncDto input)
        {
            // Unlike the other templates, this one has no int:min(1) constraint, so any segment
            // matches it. A zero or negative id reaches the action, and non-numeric text is left
            // for parameter binding to reject. This Audit entry also passes
            // "input.ActiveSyncMailboxPolicy" as its last argument where the other entries pass an
            // empty string.
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.UpdateMailboxASyncPolicy(exgMailboxId, input, ApiUserId));
        }

        /// <summary>
        /// This GET shares the unconstrained template with the PUT above. Its route Name is the
        /// only one in this controller on a template without the int constraint.
        /// </summary>
        [HttpGet]
        [Route("{exgMailboxId}/async-policies", Name = "GetOffice365MailboxASyncPolicy")]
        public HttpResponseMessage GetOffice365MailboxASyncPolicy(int exgMailboxId)
        {
            return ActionContext.SuccessOKWithValueContent(_mailboxTransaction.GetMailboxASyncPolicy(exgMailboxId));
        }
    }
}
