/*
 * Exposes the resource-mailbox REST endpoints under office365/resource-mailboxes: create, list,
 * read and delete mailboxes, plus their archive, properties, email addresses, permissions,
 * delegates, booking policies and list memberships. Each action takes the route id and body or
 * query data, usually reads the caller's API user id from ActionContext, and hands the work to the
 * injected resource mailbox transaction. The result is then mapped to a response helper. Reads
 * return a bad request when the transaction yields null. Simple writes return a fixed message key.
 * Batch writes report partial failures through a returned string or tuple. The controller keeps no
 * state beyond the dependencies set in its constructor, so actions need no call order.
 */
using BRARENEX.Web.Models.Exchange;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Web.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action in the class is reached only through this prefix and passes the ValidateRights
    /// filter, because both attributes sit on the class rather than on single actions. Each action
    /// builds its reply through the ActionContext helpers inherited from BaseController.
    /// </summary>
    [RoutePrefix("office365/resource-mailboxes")]
    [ValidateRights]
    public class Office365ResourceMailboxController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IOffice365MailboxTransaction _o365MailboxTransaction;
        /// <summary>
        /// Every action in this controller delegates its work to this transaction, passing ids,
        /// DTOs and usually the caller's API user id.
        /// </summary>
        private readonly IOffice365ResourceMailboxTransaction _o365ResourceMailboxTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;

        /// <summary>
        /// Assigns the four injected dependencies without null checks, so a null argument only
        /// shows up when an action dereferences the matching field.
        /// </summary>
        public Office365ResourceMailboxController(IOffice365MailboxTransaction o365MailboxTransaction,
            IUserPermissionsTransaction userPermTransaction,
            IOffice365ResourceMailboxTransaction o365ResourceMailboxTransaction,
            IOrganizationTransaction organizationTransaction)
        {
            _o365MailboxTransaction = o365MailboxTransaction;
            _userPermTransaction = userPermTransaction;
            _o365ResourceMailboxTransaction = o365ResourceMailboxTransaction;
            _organizationTransaction = organizationTransaction;
        }

        /// <summary>
        /// Route("") binds this POST to the prefix itself, so creating a mailbox is a POST to
        /// office365/resource-mailboxes with the DTO in the body.
        /// </summary>
        [HttpPost, ValidateModel, Route(""),
        Audit("Office365ResourceMailbox", "AddExchangeResourceMailbox", "", "input.DisplayName")]
        #region AddExchangeResourceMailbox
        public HttpResponseMessage AddExchangeResourceMailbox(ExchangeResourceMailboxDto input)
        {
            // An empty or unparsable body binds to null, so this check runs before the transaction
            // and turns that case into a bad request.
            if (input == null)
                return ActionContext.BadRequest("Exchange Resource Mailbox model can't be empty");

            // The caller's id travels with the input so the transaction can act on behalf of the
            // requesting API user.
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // The transaction's return value is passed on unchanged as the created resource's
            // data.
            var details = _o365ResourceMailboxTransaction.AddExchangeResourceMailbox(input, conditionalApiUserId);

            // The second argument is a dotted message key, not literal text, and is returned
            // alongside the created details.
            return ActionContext.SuccessDataCreated(details, "Office365Manager.Mailboxes.SuccessInCreation");
        }
        #endregion

        /// <summary>
        /// The int:min(1) constraint stops ids of 0 or below from matching this route at all; for
        /// example, GET .../resource-mailboxes/0 never reaches this action. The route Name lets
        /// other code generate links to this endpoint.
        /// </summary>
        [HttpGet, Route("{exgMailboxId:int:min(1)}", Name = "GetOffice365ResourceMailboxDetails")]
        #region GetOffice365ResourceMailboxDetails
        public HttpResponseMessage GetOffice365ResourceMailboxDetails(int exgMailboxId)
        {
            // Only the mailbox id is passed here, with no caller id, unlike most other reads in
            // this controller.
            var assignedPkgsTemplate = _o365ResourceMailboxTransaction.GetOffice365ResourceMailboxDetails(exgMailboxId);

            // A null result becomes a bad request; otherwise the data is wrapped under the
            // UserMailboxDetails property of the response body.
            return AppRequest.Object.Compare(assignedPkgsTemplate, null) ? ActionContext.BadRequest("Exchange Resource Mailbox Details not found") : ActionContext.SuccessOKWithValueContent(new { UserMailboxDetails = assignedPkgsTemplate });
        }
        #endregion

        /// <summary>
        /// The GET on the bare prefix lists mailboxes; it shares the route with the create POST and
        /// is told apart by HTTP method.
        /// </summary>
        [HttpGet, Route("")]
        #region GetAllExchangeResourceMailboxs
        public HttpResponseMessage GetAllExchangeResourceMailboxs([FromUri] ExchangeResourceMailboxSearchDto searchDto)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // The search filters and the caller id together decide which mailboxes the transaction
            // returns.
            var o365ResourceMailboxlist = _o365ResourceMailboxTransaction.GetAllResourceMailboxsList(searchDto, conditionalApiUserId);

            // Only a null list is treated as an error; an empty but non-null list still goes out
            // as a success under ResourceMailboxlist.
            return AppRequest.Object.Compare(o365ResourceMailboxlist, null) ? ActionContext.BadRequest("Mailbox list is empty") : ActionContext.SuccessResult(new { ResourceMailboxlist = o365ResourceMailboxlist });
        }
        #endregion

        /// <summary>
        /// The delete shares its route template with the details GET and is selected by the DELETE
        /// verb.
        /// </summary>
        [HttpDelete, Route("{exgMailboxId:int:min(1)}"), Audit("Office365ResourceMailbox", "DeleteExchangeResourceMailbox", "exgMailboxId", "")]
        #region DeleteExchangeResourceMailbox
        public HttpResponseMessage DeleteExchangeResourceMailbox(int exgMailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Nothing is returned, so success is assumed whenever the transaction completes
            // without throwing.
            _o365ResourceMailboxTransaction.DeleteExchangeResourceMailbox(exgMailboxId, conditionalApiUserId);

            // This delete answers through SuccessCreatedMessage, whereas the other writes in this
            // controller answer through SuccessOKMessage or SuccessResult.
            return ActionContext.SuccessCreatedMessage("Office365Manager.ResourceMailboxModule.ResourceMailboxRemovedSuccessMessage");
        }
        #endregion

        [HttpPost, Route("{mailboxId:int:min(1)}/archive-mailbox"), ValidateModel, Audit("Office365ResourceMailbox", "AddArchiveResourceMailbox", "mailboxId", "")]
        #region AddArchiveResourceMailbox
        public HttpResponseMessage AddArchiveResourceMailbox(int mailboxId, CreateArchiveMailboxDto arcMbxDet)
        {
            // A missing body is rejected before the id comparison below, which would otherwise
            // read MailboxId from a null object.
            if (arcMbxDet == null)
                return ActionContext.BadRequest("Archive Mailbox model can't be empty");

            // The route id and the body id must agree. For example, route 5 with body MailboxId 7
            // yields NotEqual and a bad request, and the transaction is never called.
            if (AppRequest.Value.Compare(mailboxId, arcMbxDet.MailboxId) == AppRequest.ValueCompareResult.NotEqual)
                return ActionContext.BadRequest("Mailbox ID does not match");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Only the DTO goes to the transaction; once the check above has passed, its MailboxId
            // equals the route id.
            _o365ResourceMailboxTransaction.AddArchiveResourceMailbox(arcMbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.ArchiveMailboxCreationSuccessMessage");
        }
        #endregion

        /// <summary>
        /// Shares its route with the archive-creation POST and is chosen by the GET verb.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/archive-mailbox")]
        #region GetArchiveResourceMailboxSettings
        public HttpResponseMessage GetArchiveResourceMailboxSettings(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Only the mailbox id is given to the transaction here.
            var arcMbxDet = _o365ResourceMailboxTransaction.GetArchiveResourceMailboxSettings(mailboxId);

            // The result counts as empty when its ArchiveStatus is null. Otherwise the response
            // carries only the three listed properties, not the whole object.
            return AppRequest.Value.Compare(arcMbxDet.ArchiveStatus, null) == AppRequest.ValueCompareResult.Equal ? ActionContext.BadRequest("Archive Mailbox model can't be empty")
                : ActionContext.SuccessResult(new { arcMbxDet.ArchiveStatus, arcMbxDet.AutoExpandingArchive, arcMbxDet.ArchiveMailboxDetails });
        }
        #endregion

        /// <summary>
        /// Toggles the archive on or off for one mailbox; the direction comes from the body's
        /// IsEnabled flag, not from the route.
        /// </summary>
        [HttpPut, Route("{mailboxId:int:min(1)}/archive-mailbox/enable-disable"), ValidateModel,
        Audit("Office365ResourceMailbox", "UpdateArchiveResourceMailboxStatus", "mailboxId", "")]
        #region UpdateArchiveResourceMailboxStatus
        public HttpResponseMessage UpdateArchiveResourceMailboxStatus(int mailboxId, UpdateArchiveMailboxStatusDto arcMbxDet)
        {
            // Same route-versus-body id check as the archive POST, so a mismatch stops the request
            // before any change is made.
            if (AppRequest.Value.Compare(mailboxId, arcMbxDet.MailboxId) == AppRequest.ValueCompareResult.NotEqual)
                return ActionContext.BadRequest("Mailbox ID does not match");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            // The status change happens here, before the response is chosen, so both response
            // branches below follow a completed update.
            _o365ResourceMailboxTransaction.UpdateArchiveResourceMailboxStatus(arcMbxDet, conditionalApiUserId);

            // The response property name tells the outcome. IsEnabled equal to true gives {
            // enableMessage: ... }, and any other value gives { disableMessage: ... }, each
            // holding a message key.
            if (AppRequest.Value.Compare(arcMbxDet.IsEnabled, true) == AppRequest.ValueCompareResult.Equal)
                return ActionContext.SuccessResult(new { enableMessage = "Office365Manager.ResourceMailboxModule.ArchiveMailboxEnableSuccessMessage" });

            return ActionContext.SuccessResult(new { disableMessage = "Office365Manager.ResourceMailboxModule.ArchiveMailboxDisableSuccessMessage" });
        }
        #endregion

        /// <summary>
        /// Updates general properties. The route mailboxId is neither compared with the body nor
        /// passed on, so the mailbox that changes is the one the DTO identifies.
        /// </summary>
        [HttpPut, Route("{mailboxId:int:min(1)}/general-properties"), Audit("Office365ResourceMailbox", "UpdateExchangeResourceMailboxGeneralProperties", "exgMailboxId", ""),
        ValidateModel]
        #region UpdateExchangeResourceMailboxGeneralProperties
        public HttpResponseMessage UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input)
        {
            // A null body gets a bad request carrying a message key rather than a literal
            // sentence.
            if (input == null)
                return ActionContext.BadRequest("Office365Manager.ResourceMailboxModule.ResourceMailboxGeneralPropertyEmptyModelMessage");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            // The transaction receives the DTO and caller id; no value comes back, so reaching the
            // next line means success.
            _o365ResourceMailboxTransaction.UpdateExchangeResourceMailboxGeneralProperties(input, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.ResourceMailboxGeneralPropertySuccessMessage");
        }
        #endregion

        /// <summary>
        /// Named route for reading general properties; it shares the template with the PUT above
        /// and differs by verb.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/general-properties", Name = "GetOffice365ResourceMailboxGeneralProperties")]
        #region GetOffice365ResourceMailboxGeneralProperties
        public HttpResponseMessage GetOffice365ResourceMailboxGeneralProperties(int mailboxId)
        {
            // Looked up by mailbox id alone, without the caller id.
            var details = _o365ResourceMailboxTransaction.GetOffice365ResourceMailboxGeneralProperties(mailboxId);

            // A null result maps to a bad request with a no-data message key; otherwise the data
            // is wrapped under ResourceMailboxGeneralProperties.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("Office365Manager.ResourceMailboxModule.ResourceMailboxGeneralPropertyGetNoDataMessage") : ActionContext.SuccessOKWithValueContent(new { ResourceMailboxGeneralProperties = details });
        }
        #endregion

        /// <summary>
        /// Named route for advanced properties, paired by template with the PUT that follows.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/advanced-properties", Name = "GetOffice365ResourceMailboxAdvancedProperties")]
        #region GetOffice365ResourceMaiboxAdvancedProperties
        public HttpResponseMessage GetOffice365ResourceMailboxAdvancedProperties(int mailboxId)
        {
            // Like the general-properties read, this takes only the mailbox id.
            var details = _o365ResourceMailboxTransaction.GetOffice365ResourceMailboxAdvancedProperties(mailboxId);

            // A null result gives a bad request; otherwise the data is wrapped under
            // ResourceMailboxAdvancedProperties.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("Office365Manager.ResourceMailboxModule.ResourceMailboxAdvancedPropertyGetNoDataMessage") : ActionContext.SuccessOKWithValueContent(new { ResourceMailboxAdvancedProperties = details });
        }
        #endregion

        /// <summary>
        /// As with the general-properties PUT, the route id is not passed on, and the DTO alone
        /// tells the transaction which mailbox to update.
        /// </summary>
        [HttpPut, Route("{mailboxId:int:min(1)}/advanced-properties"), Audit("Office365ResourceMailbox", "UpdateExchangeResourceMailboxAdvancedProperties", "mailboxId", ""),
        ValidateModel]
        #region UpdateExchangeResourceMailboxAdvancedProperties
        public HttpResponseMessage UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input)
        {
            // Null-body guard with its own message key, run before the caller id is read.
            if (input == null)
                return ActionContext.BadRequest("Office365Manager.ResourceMailboxModule.ResourceMailboxAdvancedPropertyEmptyModelMessage");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            _o365ResourceMailboxTransaction.UpdateExchangeResourceMailboxAdvancedProperties(input, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.ResourceMailboxAdvancedPropertySuccessMessage");
        }
        #endregion

        /// <summary>
        /// Reads the mailbox's email addresses; the POST, DELETE and PUT on the same path add,
        /// remove and set the primary address.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/email-addresses")]
        #region GetResourceMailboxEmailAddresses
        public HttpResponseMessage GetResourceMailboxEmailAddresses(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // This read passes the caller id along with the mailbox id.
            var details = _o365ResourceMailboxTransaction.GetResourceMailboxEmailAddresses(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the addresses are returned under
            // resourceMailboxEmailAddresses.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox email addresses") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxEmailAddresses = details });
        }
        #endregion

        [HttpPost, Route("{mailboxId:int:min(1)}/email-addresses"),
        ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxEmailAddresses", "mailboxId", "")]
        #region AddResourceMailboxEmailAddresses
        public HttpResponseMessage AddResourceMailboxEmailAddresses(int mailboxId, AddUserMailboxEmailAddressDto mbxDet)
        {
            // The null check must come before the id comparison, which reads mbxDet.MailboxId.
            if (mbxDet == null)
                return ActionContext.BadRequest("Office365Manager.ResourceMailboxModule.EmptyEmailAddressModel");

            // A route id that differs from the DTO's MailboxId is rejected, so an address cannot
            // be added to a mailbox other than the one in the URL.
            if (AppRequest.Value.Compare(mailboxId, mbxDet.MailboxId) == AppRequest.ValueCompareResult.NotEqual)
                return ActionContext.BadRequest("Mailbox ID does not match");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            _o365ResourceMailboxTransaction.AddResourceMailboxEmailAddresses(mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.EmailAddressAddedSuccessMessage");
        }
        #endregion

        /// <summary>
        /// [FromUri] binds the removal DTO from the query string, so the address to delete and its
        /// MailboxId come from the URL rather than a body.
        /// </summary>
        [HttpDelete, Route("{mailboxId:int:min(1)}/email-addresses"), ValidateModel, Audit("Office365ResourceMailbox", "DeleteResourceMailboxEmailAddresses", "mailboxId", "")]
        #region DeleteResourceMailboxEmailAddresses
        public HttpResponseMessage DeleteResourceMailboxEmailAddresses(int mailboxId, [FromUri] DeleteUserMailboxEmailAddressDto mbxDet)
        {
            // The query-string MailboxId must equal the route id, or the request ends as a bad
            // request before anything is deleted.
            if (AppRequest.Value.Compare(mailboxId, mbxDet.MailboxId) == AppRequest.ValueCompareResult.NotEqual)
                return ActionContext.BadRequest("Mailbox ID does not match");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            _o365ResourceMailboxTransaction.DeleteResourceMailboxEmailAddresses(mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.EmailAddressRemovedSuccessMessage");
        }
        #endregion

        /// <summary>
        /// The PUT on the email-addresses path sets the primary address rather than replacing the
        /// address list.
        /// </summary>
        [HttpPut, Route("{mailboxId:int:min(1)}/email-addresses"), ValidateModel, Audit("Office365ResourceMailbox", "SetPrimaryEmailAddresses", "mailboxId", "")]
        #region SetPrimaryEmailAddresses
        public HttpResponseMessage SetPrimaryEmailAddresses(int mailboxId, SetPrimaryEmailAddressDto mbxDet)
        {
            // Same id agreement rule as the other email-address writes.
            if (AppRequest.Value.Compare(mailboxId, mbxDet.MailboxId) == AppRequest.ValueCompareResult.NotEqual)
                return ActionContext.BadRequest("Mailbox ID does not match");

            long conditionalApiUserId = ActionContext.GetApiUserId();

            _o365ResourceMailboxTransaction.SetPrimaryEmailAddresses(mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.EmailAddressPrimarySetSuccessMessage");
        }
        #endregion

        /// <summary>
        /// Reads the users allowed to send on behalf of the mailbox, scoped by the caller id.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/send-on-behalf")]
        #region GetResourceMailboxSendOnBehalfUsers
        public HttpResponseMessage GetResourceMailboxSendOnBehalfUsers(int mailboxId)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.GetResourceMailboxSendOnBehalfUsers(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the users are returned under
            // resourceMailboxSendOnBehalfUsers.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox send on behalf users") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxSendOnBehalfUsers = details });
        }
        #endregion

        /// <summary>
        /// PUT adds send-on-behalf users; the recipient list DTO carries no id that is checked
        /// against the route.
        /// </summary>
        [HttpPut, Route("{mailboxId:int:min(1)}/send-on-behalf"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxSendOnBehalfUsers", "mailboxId", "")]
        #region AddResourceMailboxSendOnBehalfUsers
        public HttpResponseMessage AddResourceMailboxSendOnBehalfUsers(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.AddResourceMailboxSendOnBehalfUsers(mailboxId, mbxDet, conditionalApiUserId);

            // The response does not depend on the transaction's return value; reaching this line
            // always yields the same success message key.
            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.SendOnBehalfAddedSuccessMessage");
        }
        #endregion

        /// <summary>
        /// [FromBody] reads the recipient list from the DELETE request's body, which Web API would
        /// not bind from the body for this verb by default without the attribute.
        /// </summary>
        [HttpDelete, Route("{mailboxId:int:min(1)}/send-on-behalf"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxSendOnBehalfUsers", "mailboxId", "")]
        #region RemoveResourceMailboxSendOnBehalfUsers
        public HttpResponseMessage RemoveResourceMailboxSendOnBehalfUsers(int mailboxId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // The transaction returns a pair: Item1 holds failure details and Item2 the message to
            // show with them.
            var failedMessage = _o365ResourceMailboxTransaction.RemoveResourceMailboxSendOnBehalfUsers(mailboxId, mbxDet, conditionalApiUserId);

            // A non-empty Item1 means some removals failed. The whole pair goes out under
            // failedSendOnBehalfUpnList with Item2 as the message; for example, ("user-a", "msg")
            // takes this branch, and ("", ...) or (null, ...) falls through to plain success.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedSendOnBehalfUpnList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.SendOnBehalfRemovedSucessMessage");
        }
        #endregion

        /// <summary>
        /// Reads the accepted-senders list for the mailbox using the caller id.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/accepted-senders")]
        #region GetResourceMailboxAcceptedSenders
        public HttpResponseMessage GetResourceMailboxAcceptedSenders(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.GetResourceMailboxAcceptedSenders(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the list is returned under
            // resourceMailboxAcceptedSenders.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox accepted senders") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxAcceptedSenders = details });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/accepted-senders"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxAcceptedSenders", "mailboxId", "")]
        #region AddResourceMailboxAcceptedSenders
        public HttpResponseMessage AddResourceMailboxAcceptedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Adds accepted senders; the route id and recipient list go to the transaction
            // separately, with no cross-check here.
            _o365ResourceMailboxTransaction.AddResourceMailboxAcceptedSenders(mailboxId, mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.AcceptedSendersAddedSuccessMessage");
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/accepted-senders"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxAcceptedSenders", "mailboxId", "")]
        #region RemoveResourceMailboxAcceptedSenders
        public HttpResponseMessage RemoveResourceMailboxAcceptedSenders(int mailboxId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Removal returns nothing, so this action cannot report partial failures the way the
            // send-on-behalf removal does.
            _o365ResourceMailboxTransaction.RemoveResourceMailboxAcceptedSenders(mailboxId, mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.AcceptedSendersRemovedSuccessMessage");
        }
        #endregion

        /// <summary>
        /// Reads rejected senders, mirroring the accepted-senders read.
        /// </summary>
        [HttpGet, Route("{mailboxId:int:min(1)}/rejected-senders")]
        #region GetResourceMailboxRejectedSenders
        public HttpResponseMessage GetResourceMailboxRejectedSenders(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.GetResourceMailboxRejectedSenders(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the list is returned under
            // resourceMailboxRejectedSenders.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox rejected senders") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxRejectedSenders = details });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/rejected-senders"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxRejectedSenders", "mailboxId", "")]
        #region AddResourceMailboxRejectedSenders
        public HttpResponseMessage AddResourceMailboxRejectedSenders(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Adds rejected senders; success is reported whenever this call does not throw.
            _o365ResourceMailboxTransaction.AddResourceMailboxRejectedSenders(mailboxId, mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RejectedSendersAddedSuccessMessage");
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/rejected-senders"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxRejectedSenders", "mailboxId", "")]
        #region RemoveResourceMailboxRejectedSenders
        public HttpResponseMessage RemoveResourceMailboxRejectedSenders(int mailboxId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Removes rejected senders; like the accepted-senders removal, no failure list is
            // returned.
            _o365ResourceMailboxTransaction.RemoveResourceMailboxRejectedSenders(mailboxId, mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RemovedSendersRemovedSuccessMessage");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/full-access-permissions")]
        #region GetUserFullAccessPermission
        public HttpResponseMessage GetUserFullAccessPermission(int mailboxId)
        {
            // Reads users holding full access on the mailbox, scoped by the caller.
            long conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.GetUserFullAccessPermission(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the users are returned under
            // userFullAccessPermissions.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox users with full access permissions") : ActionContext.SuccessOKWithValueContent(new { userFullAccessPermissions = details });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/full-access-permissions"), ValidateModel, Audit("Office365ResourceMailbox", "AddUserFullAccessPermission", "mailboxId", "")]
        #region AddUserFullAccessPermission
        public HttpResponseMessage AddUserFullAccessPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // The transaction returns a string that is blank when every grant succeeded and
            // non-blank when it carries details.
            var response = _o365ResourceMailboxTransaction.AddUserFullAccessPermission(mailboxId, mbxDet, conditionalApiUserId);

            // The first argument is 2 when the response has visible text and 1 when it is null,
            // empty or whitespace. For example, "" selects 1 and "x failed" selects 2. The same
            // string is also passed as the message and under property c.
            return ActionContext.Response(!string.IsNullOrWhiteSpace(response) ? 2 : 1, 1, response,
                new { c = response },
                null);
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/full-access-permissions"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveUserFullAccessPermission", "mailboxId", "")]
        #region RemoveUserFullAccessPermission
        public HttpResponseMessage RemoveUserFullAccessPermission(int mailboxId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Here a null result means nothing failed, and a non-null result lists the failures;
            // that is the reverse of the reads, where null is the error case.
            var details = _o365ResourceMailboxTransaction.RemoveUserFullAccessPermission(mailboxId, mbxDet, conditionalApiUserId);

            // A null result gives a literal plain success text. A non-null result returns the
            // failures under failedRemovedFullAccessPermissions with a partial-success message.
            return AppRequest.Object.Compare(details, null) ? ActionContext.SuccessOKMessage("Resource mailbox users with full access permissions removed successfully") : ActionContext.SuccessOKWithValueMessage(new { failedRemovedFullAccessPermissions = details }, "Full access permissions for selected resource mailbox users have been removed successfully with the following exceptions");
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/send-as-permissions"), ValidateModel, Audit("Office365ResourceMailbox", "AddUserSendAsPermission", "mailboxId", "")]
        #region AddUserSendAsPermission
        public HttpResponseMessage AddUserSendAsPermission(int mailboxId, ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Same blank-or-text string contract as the full-access grant.
            var response = _o365ResourceMailboxTransaction.AddUserSendAsPermission(mailboxId, mbxDet, conditionalApiUserId);

            // Picks 2 for a non-blank response and 1 otherwise, exactly as the full-access grant
            // does.
            return ActionContext.Response(!string.IsNullOrWhiteSpace(response) ? 2 : 1, 1, response, new { c = response }, null);
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/send-as-permissions"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveUserSendAsPermission", "mailboxId", "")]
        #region RemoveUserSendAsPermission
        public HttpResponseMessage RemoveUserSendAsPermission(int mailboxId, [FromBody] ExchangeRecipientListDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // A null result means every send-as removal succeeded; any returned details are the
            // failures.
            var details = _o365ResourceMailboxTransaction.RemoveUserSendAsPermission(mailboxId, mbxDet, conditionalApiUserId);

            // Null gives a literal success text. Anything else is sent under
            // failedRemovedSendAsPermissions with a partial-success message.
            return AppRequest.Object.Compare(details, null) ? ActionContext.SuccessOKMessage("Send as permissions for selected resource mailbox users have been removed successfully") : ActionContext.SuccessOKWithValueMessage(new { failedRemovedSendAsPermissions = details }, "Send as permissions for selected resource mailbox users have been removed successfully with the following exceptions");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/send-as-permissions")]
        #region GetUserSendAsPermission
        public HttpResponseMessage GetUserSendAsPermission(int mailboxId)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Reads send-as holders with the caller id; note this GET follows the PUT and DELETE
            // for the same path.
            var details = _o365ResourceMailboxTransaction.GetUserSendAsPermission(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the holders are returned under
            // userSendAsPermissions.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox users with send as permissions") : ActionContext.SuccessOKWithValueContent(new { userSendAsPermissions = details });
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/forwarding-address")]
        #region GetUserForwardingAddress
        public HttpResponseMessage GetUserForwardingAddress(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Reads the mailbox's forwarding settings, scoped by the caller id.
            var details = _o365ResourceMailboxTransaction.GetUserForwardingAddress(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the settings are returned under
            // userForwardingAddress.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox user forwarding address dertails") : ActionContext.SuccessOKWithValueContent(new { userForwardingAddress = details });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/forwarding-address"), ValidateModel, Audit("Office365ResourceMailbox", "UpdateUserForwardingAddress", "mailboxId", "")]
        #region UpdateUserForwardingAddress
        public HttpResponseMessage UpdateUserForwardingAddress(int mailboxId, ExchangeMailboxForwardingDto mbxDet)
        {
            long conditionalApiUserId = ActionContext.GetApiUserId();

            // Only the forwarding DTO and caller id are passed; the route mailboxId is not
            // forwarded, so the DTO decides which mailbox changes.
            _o365ResourceMailboxTransaction.UpdateUserForwardingAddress(mbxDet, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.ForwardingPropertyAddedSuccessMessage");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/stats")]
        #region GetResourceMailboxStatistics
        public HttpResponseMessage GetResourceMailboxStatistics(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Statistics are fetched per call with the caller id; nothing is cached in this
            // controller.
            var details = _o365ResourceMailboxTransaction.GetResourceMailboxStatistics(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the statistics are returned under
            // resourceMailboxStatistics.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox statistics") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxStatistics = details });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/delegates"), ValidateModel, Audit("Office365ResourceMailbox", "AddDelegatesForResourceMailbox", "mailboxId", "")]
        #region AddDelegatesForResourceMailbox
        public HttpResponseMessage AddDelegatesForResourceMailbox(int mailboxId, ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Delegates are added in one batch; a non-blank returned string carries details about
            // entries that did not go through.
            var response = _o365ResourceMailboxTransaction.AddDelegatesForResourceMailbox(mailboxId, input, conditionalApiUserId);

            // Chooses 2 for a non-blank response and 1 otherwise, and echoes the string as the
            // message and under c.
            return ActionContext.Response(!string.IsNullOrWhiteSpace(response) ? 2 : 1, 1, response, new { c = response }, null);
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/delegates")]
        #region GetDelegatesForResourceMailbox
        public HttpResponseMessage GetDelegatesForResourceMailbox(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Reads the current delegates for the mailbox with the caller id.
            var details = _o365ResourceMailboxTransaction.GetDelegatesForResourceMailbox(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the delegates are returned under
            // resourceMailboxDelegates.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox delegates") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxDelegates = details });
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/delegates"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveDelegatesForResourceMailbox", "mailboxId", "")]
        #region RemoveDelegatesForResourceMailbox
        public HttpResponseMessage RemoveDelegatesForResourceMailbox(int mailboxId, [FromBody] ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Returns the same failure pair as send-on-behalf removal: Item1 holds details, Item2
            // the message.
            var failedMessage = _o365ResourceMailboxTransaction.RemoveDelegatesForResourceMailbox(mailboxId, input, conditionalApiUserId);

            // A non-empty Item1 sends the pair under failedDelegatesList with Item2 as the
            // message; an empty or null Item1 gives the plain success key.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedDelegatesList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.DelegatedRemovedSuccessMessage");
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/book-in-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxBookInPolicyRequest", "mailboxId", "")]
        #region AddResourceMailboxBookInPolicyRequest
        public HttpResponseMessage AddResourceMailboxBookInPolicyRequest(int mailboxId, ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // The action name says BookInPolicy "Users", while the transaction call is
            // AddBookInPolicyRequest; both act on the same recipient list.
            var response = _o365ResourceMailboxTransaction.AddBookInPolicyRequest(mailboxId, input, conditionalApiUserId);

            // Same response selection as the other batch grants: 2 for a non-blank string, 1
            // otherwise.
            return ActionContext.Response(!string.IsNullOrWhiteSpace(response) ? 2 : 1, 1, response, new { c = response }, null);
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/book-in-policy-users")]
        #region GetResourceMailboxBookInPolicyUsers
        public HttpResponseMessage GetResourceMailboxBookInPolicyUsers(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Reads users in the book-in policy, scoped by the caller.
            var details = _o365ResourceMailboxTransaction.GetBookInPolicyUsers(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the users are returned under
            // resourceMailboxBookInPolicyUsers.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox book in policy users") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxBookInPolicyUsers = details });
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/book-in-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxBookInPolicyUsers", "mailboxId", "")]
        #region RemoveResourceMailboxBookInPolicyUsers
        public HttpResponseMessage RemoveResourceMailboxBookInPolicyUsers(int mailboxId, [FromBody] ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var failedMessage = _o365ResourceMailboxTransaction.RemoveBookInPolicyRequest(mailboxId, input, conditionalApiUserId);

            // A non-empty Item1 returns the pair under failedBookInPolicyUsersList with Item2 as
            // the message; otherwise the action falls through to the success key.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedBookInPolicyUsersList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.BookInPolicyUsersRedemovedSuccessMessage");
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/request-in-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxRequestInPolicyUsers", "mailboxId", "")]
        #region AddResourceMailboxRequestInPolicyUsers
        public HttpResponseMessage AddResourceMailboxRequestInPolicyUsers(int mailboxId, ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Unlike the book-in add, this add returns nothing, so the response is a fixed success
            // key whenever the call completes.
            _o365ResourceMailboxTransaction.AddRequestInPolicyRequest(mailboxId, input, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RequestInPolicyUsersAddedSuccessMessage");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/request-in-policy-users")]
        #region GetResourceMailboxRequestInPolicyUsers
        public HttpResponseMessage GetResourceMailboxRequestInPolicyUsers(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var details = _o365ResourceMailboxTransaction.GetRequestInPolicyUsers(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the users are returned under
            // resourceMailboxRequestInPolicyUsers.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox request in policy users") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxRequestInPolicyUsers = details });
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/request-in-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxRequestInPolicyUsers", "mailboxId", "")]
        #region RemoveResourceMailboxRequestInPolicyUsers
        public HttpResponseMessage RemoveResourceMailboxRequestInPolicyUsers(int mailboxId, [FromBody] ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var failedMessage = _o365ResourceMailboxTransaction.RemoveRequestInPolicyRequest(mailboxId, input, conditionalApiUserId);

            // A non-empty Item1 returns the failure pair under failedRequestInPolicyUsersList; an
            // empty or null Item1 gives plain success.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedRequestInPolicyUsersList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RequestInPolicyUsersRedemovedSuccessMessage");
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/request-out-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "AddResourceMailboxOutPolicyUsers", "mailboxId", "")]
        #region AddResourceMailboxRequestOutPolicyUsers
        public HttpResponseMessage AddResourceMailboxOutPolicyUsers(int mailboxId, ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Among the policy-user adds, this one returns the failure pair rather than a string.
            var failedMessage = _o365ResourceMailboxTransaction.AddResourceMailboxOutPolicyUsers(mailboxId, input, conditionalApiUserId);

            // A non-empty Item1 sends the pair under failedRequestOutPolicyUsersList with Item2 as
            // the message.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedRequestOutPolicyUsersList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RequestOutPolicyUsersAddedSuccessMessage");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/request-out-policy-users")]
        #region GetResourceMailboxOutPolicyUsers
        public HttpResponseMessage GetResourceMailboxOutPolicyUsers(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // A null result here gives a bad request; otherwise the users are returned under
            // resourceMailboxRequestOutPolicyUsers.
            var details = _o365ResourceMailboxTransaction.GetResourceMailboxOutPolicyUsers(mailboxId, conditionalApiUserId);

            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest("unable to get the resource mailbox request out policy users") : ActionContext.SuccessOKWithValueContent(new { resourceMailboxRequestOutPolicyUsers = details });
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/request-out-policy-users"), ValidateModel, Audit("Office365ResourceMailbox", "RemoveResourceMailboxOutPolicyUsers", "mailboxId", "")]
        #region RemoveResourceMailboxOutPolicyUsers
        public HttpResponseMessage RemoveResourceMailboxOutPolicyUsers(int mailboxId, [FromBody] ExchangeRecipientListDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            var failedMessage = _o365ResourceMailboxTransaction.RemoveResourceMailboxOutPolicyUsers(mailboxId, input, conditionalApiUserId);

            // The removal reuses the same property name as the add above,
            // failedRequestOutPolicyUsersList, so clients read both the same way.
            if (!string.IsNullOrEmpty(failedMessage.Item1))
                return ActionContext.SuccessOKWithValueMessage(new { failedRequestOutPolicyUsersList = failedMessage }, failedMessage.Item2);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.RequestOutPolicyUsersRedemovedSuccessMessage");
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/resource-mailbox-policy-settings"), ValidateModel, Audit("Office365ResourceMailbox", "UpdateResourceMaiboxPolicySettings", "exgMailboxId", "")]
        #region UpdateResourceMaiboxPolicySettings
        public HttpResponseMessage UpdateResourceMaiboxPolicySettings(int mailboxId, ResourceMailboxPropertiesDto input)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Only the policy DTO and caller id are passed; the route mailboxId does not reach the
            // transaction.
            _o365ResourceMailboxTransaction.UpdateResourceMaiboxPolicySettings(input, conditionalApiUserId);

            return ActionContext.SuccessOKMessage("Office365Manager.ResourceMailboxModule.ResourceMailboxPolicySettingSuccessMessage");
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/resource-mailbox-policy-settings", Name = "GetOffice365ResourceMaiboxPolicySettings")]
        #region GetOffice365ResourceMaiboxPolicySettings
        public HttpResponseMessage GetOffice365ResourceMaiboxPolicySettings(int mailboxId)
        {
            // Reads policy settings by mailbox id only, without the caller id.
            var details = _o365ResourceMailboxTransaction.GetOffice365ResourceMaiboxPolicySettings(mailboxId);

            // The not-found text comes from the Resources.Messages entry rather than a literal or
            // dotted key.
            return AppRequest.Object.Compare(details, null) ? ActionContext.BadRequest(Resources.Messages.NotFound.ToString()) : ActionContext.SuccessOKWithValueContent(new { ResourceMaiboxPolicySettings = details });
        }
        #endregion

        [HttpGet, Route("{mailboxId:int:min(1)}/memberships")]
        #region GetAllListsOfUserMailbox
        public HttpResponseMessage GetAllListsOfUserMailbox(int mailboxId)
        {
            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Despite the action name, this reads the lists the resource mailbox belongs to,
            // through GetAllListsOfResourceMailbox.
            var memberships = _o365ResourceMailboxTransaction.GetAllListsOfResourceMailbox(mailboxId, conditionalApiUserId);

            // A null result gives a bad request; otherwise the lists are returned under
            // Memberships.
            return AppRequest.Object.Compare(memberships, null) ? ActionContext.BadRequest("There are not memberships available") : ActionContext.SuccessOKWithValueContent(new { Memberships = memberships });
        }
        #endregion

        [HttpPut, Route("{mailboxId:int:min(1)}/memberships"), ValidateModel, Audit("Office365Mailbox", "AddUserMailboxToList", "mailboxId", "")]
        #region AddUserMailboxToList
        public HttpResponseMessage AddUserMailboxToList(int mailboxId, ExchangeRecipientListDto input)
        {
            // A null body is turned into a bad request before the caller id is read or the
            // transaction is called.
            if (input == null)
                return ActionContext.BadRequest("Member list model can't be empty");

            var conditionalApiUserId = ActionContext.GetApiUserId();

            // The last argument picks the operation in the shared add/remove method: this PUT
            // passes 1, and the DELETE below passes 2.
            var response = _o365ResourceMailboxTransaction.AddRemoveResourceMailboxToList(mailboxId, input, conditionalApiUserId, 1);

            // Here an empty or null response selects 1 and any other text selects 2. Unlike the
            // grants above, which use IsNullOrWhiteSpace, a whitespace-only response selects 2.
            return ActionContext.Response(string.IsNullOrEmpty(response) ? 1 : 2, 1, response,
                new { c = response },
                null);
        }
        #endregion

        [HttpDelete, Route("{mailboxId:int:min(1)}/memberships"), ValidateModel, Audit("Office365Mailbox", "RemoveUserMailboxFromList", "mailboxId", "")]
        #region RemoveUserMailboxFromList
        public HttpResponseMessage RemoveUserMailboxFromList(int mailboxId, [FromBody] ExchangeRecipientListDto input)
        {
            // Same null-body guard as the add, so the shared transaction method never receives a
            // null list from this action.
            if (input == null)
                return ActionContext.BadRequest("Member list model can't be empty");

            var conditionalApiUserId = ActionContext.GetApiUserId();

            // Passing 2 tells the shared method to remove the mailbox from the given lists instead
            // of adding it.
            var response = _o365ResourceMailboxTransaction.AddRemoveResourceMailboxToList(mailboxId, input, conditionalApiUserId, 2);

            // Response selection matches the add: 1 for a null or empty response, 2 for any other
            // text, including whitespace.
            return ActionContext.Response(string.IsNullOrEmpty(response) ? 1 : 2, 1, response,
                new { c = response },
                null);
        }
        #endregion
    }
}
