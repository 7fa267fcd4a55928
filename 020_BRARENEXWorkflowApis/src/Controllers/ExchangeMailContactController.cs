/*
 * Exposes HTTP endpoints under exchange/mail-contacts for creating, listing, reading, updating and
 * deleting mail contacts, and for managing their accepted senders, rejected senders, email
 * addresses and property sets. No action does work of its own. Each one takes the caller's
 * organization id, API user id and, for most per-contact calls, the account-admin flag from
 * ApiUserContext, and passes them with the route id and request data to the mail-contact
 * transaction. ApiResponse then wraps whatever that transaction returns. The add calls pass
 * HttpStatusCode.Created to ApiResponse, while the others use its overload without a status.
 */
using BRARENEX.Workflow.Apis.Dtos;
using System.Net.Http;
using System.Web.Http;
using System.Net;
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;


namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Because ValidateRights sits on the class, it applies to every action below, in addition to
    /// the filters declared on each action.
    /// </summary>
    [RoutePrefix("exchange/mail-contacts")]
    [ValidateRights]
    public class ExchangeMailContactController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// Every action forwards to this transaction, so the response body always comes from it.
        /// The only status choice made in this class is whether to pass Created.
        /// </summary>
        private readonly IExchangeMailContactTransaction _exchangeMailContactTransaction;
        private readonly IOrganizationTransaction _orgTransaction;

        /// <summary>
        /// All dependencies arrive through the constructor, and the controller keeps no other state
        /// between requests.
        /// </summary>
        public ExchangeMailContactController(IExchangeMailContactTransaction exchangeMailContactTransaction,
            IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction)
        {
            _exchangeMailContactTransaction = exchangeMailContactTransaction;
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
        }

        /// <summary>
        /// The Audit settings name input.DisplayName as the object name and leave the id location
        /// empty, since the request carries no contact id when a contact is being created.
        /// </summary>
        [ValidateModel]
        [HttpPost]
        [Route("")]
        [Audit(controllerName: "ExchangeMailContact", actionName: "AddExchangeMailContact", objectIdLocation: "",
            objectNameLocation: "input.DisplayName")]
        public HttpResponseMessage AddExchangeMailContact(ExchangeMailContactDto input)
        {
            // The response is Created, and its body is whatever AddContact returns for the
            // caller's organization and user.
            return ApiResponse(HttpStatusCode.Created,
              _exchangeMailContactTransaction.AddContact(ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, input));
        }

        /// <summary>
        /// Search criteria are bound from the query string through [FromUri], not from a request
        /// body.
        /// </summary>
        [ValidateModel]
        [HttpGet]
        [Route("")]
        public HttpResponseMessage GetAllExchangeMailContacts([FromUri] ExchangeMailContactSearchDto searchDto)
        {
            return ApiResponse(
                    _exchangeMailContactTransaction.GetAllExchangeMailContacts(ApiUserContext.OrganizationId,
                        ApiUserContext.ApiUserId, searchDto));
        }

        /// <summary>
        /// The int:min(1) constraint stops ids that are zero, negative or not integers from
        /// matching this route, so the action never receives them. The route name lets other code
        /// generate a URL to a single contact.
        /// </summary>
        [Route("{mailContactId:int:min(1)}", Name = "GetExchangeMailContactDetails")]
        [HttpGet]
        public HttpResponseMessage GetExchangeMailContactDetails(int mailContactId)
        {
            // Unlike the other per-contact reads, this call passes no IsAccountAdmin flag, only
            // the contact, organization and user ids.
            return ApiResponse(_exchangeMailContactTransaction.GetExchangeMailContactDetails(mailContactId, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId));
        }

        /// <summary>
        /// GET, PUT and DELETE share this template and are told apart only by verb: read, add and
        /// remove accepted senders.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetMailContactAcceptedSenders(int mailContactId)
        {
            // Sender reads take their arguments in the order id, organization id, user id, admin
            // flag.
            return ApiResponse(
                _exchangeMailContactTransaction.GetMailContactAcceptedSenders(mailContactId, ApiUserContext.OrganizationId,ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "AddMailContactAcceptedSenders", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage AddMailContactAcceptedSenders(int mailContactId, ExchangeRecipientListDto contactDet)
        {
            // The sender add and remove calls use a different order from the read: id, IdList from
            // the body, admin flag, user id, then organization id. Keep this order in mind when
            // editing either call.
            return ApiResponse(HttpStatusCode.Created,
             _exchangeMailContactTransaction.AddMailContactAcceptedSenders(mailContactId, contactDet.IdList, ApiUserContext.IsAccountAdmin, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId));
        }

        /// <summary>
        /// The sender list for the DELETE is read explicitly from the request body, so clients must
        /// send a body with the delete request.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [HttpDelete]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "RemoveMailContactAcceptedSenders", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage RemoveMailContactAcceptedSenders(int mailContactId, [FromBody] ExchangeRecipientListDto contactDet)
        {
            // This call uses the same argument order as the add, but returns ApiResponse's default
            // status instead of Created.
            return ApiResponse(
             _exchangeMailContactTransaction.RemoveMailContactAcceptedSenders(mailContactId, contactDet.IdList, ApiUserContext.IsAccountAdmin, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId));
        }

        /// <summary>
        /// This rejected-senders read carries an Audit attribute, unlike the accepted-senders read,
        /// so it passes through auditing and that one does not.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [HttpGet]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "GetMailContactRejectedSenders", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage GetMailContactRejectedSenders(int mailContactId)
        {
            return ApiResponse(
                _exchangeMailContactTransaction.GetMailContactRejectedSenders(mailContactId, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// Mirrors the accepted-senders add, with the same argument order and the Created status.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "AddMailContactRejectedSenders", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage AddMailContactRejectedSenders(int mailContactId, ExchangeRecipientListDto contactDet)
        {
            return ApiResponse(HttpStatusCode.Created,
             _exchangeMailContactTransaction.AddMailContactRejectedSenders(mailContactId, contactDet.IdList, ApiUserContext.IsAccountAdmin, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId));
        }

        /// <summary>
        /// Mirrors the accepted-senders remove, and again takes the id list from the request body.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [HttpDelete]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "RemoveMailContactRejectedSenders", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage RemoveMailContactRejectedSenders(int mailContactId,[FromBody] ExchangeRecipientListDto contactDet)
        {
            return ApiResponse(
             _exchangeMailContactTransaction.RemoveMailContactRejectedSenders(mailContactId, contactDet.IdList, ApiUserContext.IsAccountAdmin, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId));
        }

        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetMailContactEmailAddresses(int mailContactId)
        {
            // For this read the admin flag comes last, after the organization and user ids.
            return ApiResponse(_exchangeMailContactTransaction.GetMailContactEmailAddresses(mailContactId,
                    ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [HttpPost]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "AddMailContactEmailAddress", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage AddMailContactEmailAddress(int mailContactId, AddRecipientEmailAddressDto contactDet)
        {
            // Email-address changes pass the whole DTO, then the user id before the organization
            // id, then the admin flag. This is the reverse of the id order used by the reads.
            return ApiResponse(HttpStatusCode.Created,
                _exchangeMailContactTransaction.AddMailContactEmailAddress(mailContactId, contactDet, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// Unlike the sender removals, this DTO is bound from the query string through [FromUri],
        /// so clients send the address to remove as query parameters, not in a body.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [HttpDelete]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "DeleteMailContactEmailAddress", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage DeleteMailContactEmailAddress(int mailContactId,[FromUri] DeleteRecipientEmailAddressDto contactDet)
        {
            // The action is named Delete, but it calls RemoveMailContactEmailAddress on the
            // transaction.
            return ApiResponse(
                _exchangeMailContactTransaction.RemoveMailContactEmailAddress(mailContactId, contactDet, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// Setting the primary address is a PUT on a fixed sub-path and returns the default status,
        /// not Created.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/email-addresses/primary")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "SetMailContactPrimaryEmailAddress", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage SetMailContactPrimaryEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet)
        {
            return ApiResponse(
                _exchangeMailContactTransaction.SetMailContactPrimaryEmailAddress(mailContactId, contactDet, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// Uses the same SetRecipientPrimaryEmailAddressDto as the primary-address call; only the
        /// transaction method differs.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/email-addresses/external")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "SetMailContactExternalEmailAddress", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage SetMailContactExternalEmailAddress(int mailContactId, SetRecipientPrimaryEmailAddressDto contactDet)
        {
            return ApiResponse(
                _exchangeMailContactTransaction.SetMailContactExternalEmailAddress(mailContactId, contactDet, ApiUserContext.ApiUserId, ApiUserContext.OrganizationId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// General and advanced properties each have a GET and PUT pair on a single template, split
        /// by verb.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/general-properties")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetMailContactGeneralSettings(int mailContactId)
        {
            return ApiResponse(
                _exchangeMailContactTransaction.GetMailContactGeneralSettings(mailContactId, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        [Route("{mailContactId:int:min(1)}/general-properties")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "UpdateMailContactGeneralSettings", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage UpdateMailContactGeneralSettings(int mailContactId, ExchangeMailContactGeneralPropertiesDto contactDet)
        {
            // The update passes the DTO, then the organization id before the user id, which is the
            // opposite of the email-address calls.
            return ApiResponse(
                _exchangeMailContactTransaction.UpdateMailContactGeneralSettings(mailContactId, contactDet, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        [Route("{mailContactId:int:min(1)}/advanced-properties")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage GetMailContactAdvancedSettings(int mailContactId)
        {
            // The action is named AdvancedSettings, but the transaction method it calls is
            // GetMailContactAdvancedProperties.
            return ApiResponse(
              _exchangeMailContactTransaction.GetMailContactAdvancedProperties(mailContactId, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        [Route("{mailContactId:int:min(1)}/advanced-properties")]
        [HttpPut]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "UpdateMailContactAdvancedSettings", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage UpdateMailContactAdvancedSettings(int mailContactId, ExchangeMailContactAdvancedPropertiesDto contactDet)
        {
            // Uses the same argument order as the general-properties update: DTO, organization id,
            // user id, admin flag.
            return ApiResponse(
                _exchangeMailContactTransaction.UpdateMailContactAdvancedSettings(mailContactId, contactDet, ApiUserContext.OrganizationId, ApiUserContext.ApiUserId, ApiUserContext.IsAccountAdmin));
        }

        /// <summary>
        /// Deleting the contact itself sends only the id and the organization id to the
        /// transaction; neither the user id nor the admin flag is passed.
        /// </summary>
        [Route("{mailContactId:int:min(1)}")]
        [HttpDelete]
        [ValidateModel]
        [Audit(controllerName: "ExchangeMailContact", actionName: "DeleteMailContact", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage DeleteMailContact(int mailContactId)
        {
            return ApiResponse(
             _exchangeMailContactTransaction.DeleteMailContact(mailContactId, ApiUserContext.OrganizationId));
        }

        /// <summary>
        /// The enable-disable route reuses ExchangeMailContactDto from the create call, and its
        /// audit action name is UpdateMailContact.
        /// </summary>
        [Route("{mailContactId:int:min(1)}/enable-disable")]
        [ValidateModel]
        [HttpPut]
        [Audit(controllerName: "ExchangeMailContact", actionName: "UpdateMailContact", objectIdLocation: "mailContactId", objectNameLocation: "")]
        public HttpResponseMessage UpdateMailContact(int mailContactId, ExchangeMailContactDto input)
        {
            // Only the route id and the DTO reach the transaction here; no organization, user or
            // admin value from ApiUserContext is passed.
            return ApiResponse(
             _exchangeMailContactTransaction.UpdateMailContact(mailContactId, input));
        }
    }
}
