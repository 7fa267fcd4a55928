using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.DAL;
using BRARENEX.Provisioning.Endpoints;
using BRARENEX.Web.Models.Exchange;
using Newtonsoft.Json;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Exchange Resource Mailbox controller.
    /// </summary>
    [RoutePrefix("exchange/resource-mailboxes")]
    [ValidateRights]
    public class ExchangeResourceMailboxController : BaseController
    {
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly IExgMailboxTransaction _imailboxTransaction;
        private readonly IExchangeResourceMailboxTransaction _exgResourceMailboxTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeResourceMailboxController"/> class.
        /// </summary>
        /// <param name="imailboxTransaction">The imailbox transaction.</param>
        /// <param name="userPermTransaction">The user perm transaction.</param>
        /// <param name="exgResourceMailboxTransaction">The exg resource mailbox transaction.</param>
        /// <param name="organizationTransaction">The organization transaction.</param>
        public ExchangeResourceMailboxController(IExgMailboxTransaction imailboxTransaction,
            IUserPermissionsTransaction userPermTransaction, 
            IExchangeResourceMailboxTransaction exgResourceMailboxTransaction,
            IOrganizationTransaction organizationTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _imailboxTransaction = imailboxTransaction;
            _exgResourceMailboxTransaction = exgResourceMailboxTransaction;
            _organizationTransaction = organizationTransaction;
        }

        /// <summary>
        /// Adds the exg resource mailbox.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        [Audit("ExchangeResourceMailbox", "AddExchangeResourceMailbox", "",
            "input.DisplayName")]
        [HttpPost]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage AddExchangeResourceMailbox(ExchangeResourceMailboxDto input)
        {
            // A display name already held by an internal AD user of the same API user is checked
            // before provisioning. Users belonging to other API users are not matched here, so the
            // same display name can still be used across resellers.
            var adUser = _imailboxTransaction.GetInternalAduserByDisplayName(input.DisplayName);
            if (adUser != null && adUser.ApiUserId == apiUserId)
            {
                var exgUser = _imailboxTransaction.Get(adUser.ADUserId.Value);

                // Only an active Exchange record blocks creation with 409 Conflict. An inactive or
                // absent record lets creation go ahead under the same display name.
                if (exgUser != null &&
                    (exgUser.IsActive))
                {
                    return Request.CreateResponse(HttpStatusCode.Conflict, ApiResource.UserExistmsg);
                }
            }

            // Provisioning runs with the calling API user's credentials only after the conflict
            // check has passed.
            var exgResponseDto = _exgResourceMailboxTransaction.CreateExchangeResourceMailbox(input, apiUser, apiPassword);
            // The DTO is serialized to text with Json.NET before it goes into the response. The
            // body therefore carries a JSON string value, not the object itself. Most GET
            // endpoints here follow this pattern; the general and advanced property GETs do not.
            string jsonResult = JsonConvert.SerializeObject(exgResponseDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <param name="exgMailboxId">The exg mailbox id.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not Found
        /// or
        /// Confilict Found
        /// </exception>
        [HttpGet]
        [Route("{exgMailboxId:int:min(1)}", Name = "GetResourceMailboxDetails")]
        public HttpResponseMessage GetResourceMailboxDetails(int exgMailboxId)
        {
            // The id is accepted as is; the route constraint min(1) already rejects zero and
            // negative ids before this point.
            ExchangeResourceMailboxDetailsResponseDto exgResourceObj = _imailboxTransaction.GetExchangeResourceMailboxDetails(exgMailboxId);
            string jsonResult = JsonConvert.SerializeObject(exgResourceObj);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Gets all exchange resource mailboxs.
        /// </summary>
        /// <param name="searchDto">The search dto.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Forbidden
        /// or
        /// ErrorForbidden
        /// </exception>
        [HttpGet]
        [Route("")]
        [ValidateModel]
        public HttpResponseMessage GetAllExchangeResourceMailboxs([FromUri] ExchangeResourceMailboxSearchDto searchDto)
        {
            searchDto = searchDto ?? new ExchangeResourceMailboxSearchDto();
            // The owner UPN and organization are resolved to an AD user id first, because the
            // search works on that id rather than on the UPN.
            int ownerAduserId = _exgResourceMailboxTransaction.GetOwnerAduserId(searchDto.OwnerUpn,
                searchDto.OrganizationId, apiUser, apiPassword);

            // This overwrites any OwnerADUserId the client sent in the query string, so the search
            // always uses the server-resolved owner.
            searchDto.OwnerADUserId = ownerAduserId;
            var exgMailboxes = _exgResourceMailboxTransaction.SearchExchangeResourceMailboxDetails(searchDto);

            string jsonResult = JsonConvert.SerializeObject(exgMailboxes);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Updates the exg resource mailbox.
        /// </summary>
        /// <param name="exgMailboxId">The exg mailbox id.</param>
        /// <param name="input">The input.</param>
        /// <exception cref="System.Web.Http.HttpResponseException"></exception>
        [HttpPut]
        [Route("{exgMailboxId:int:min(1)}/enable-disable")]
        [Audit("ExchangeResourceMailbox", "UpdateExchangeResourceMailbox", "exgMailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateExchangeResourceMailbox(int exgMailboxId, ExgMailboxEnableDisableDto input)
        {
            // The route id and the enable/disable flags are passed straight through; the
            // transaction decides what a missing mailbox means.
            _exgResourceMailboxTransaction.UpdateExchangeResourceMailboxEnableDisable(exgMailboxId, input);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Deletes the exg resource mailbox.
        /// </summary>
        /// <param name="exgMailboxId">The exg mailbox id.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Invalid Resource Mailbox
        /// </exception>
        [HttpDelete]
        [Route("{exgMailboxId:int:min(1)}")]
        [Audit("ExchangeResourceMailbox", "DeleteExchangeResourceMailbox", "exgMailboxId", "")]
        public HttpResponseMessage DeleteExchangeResourceMailbox(int exgMailboxId)
        {
            // Deletion uses the caller's credentials, so it acts with that API user's rights on
            // the mail server.
            _exgResourceMailboxTransaction.DeleteExchangeResourceMailbox(exgMailboxId, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Adds the archive resource mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="arcMbxDet">The архив MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// No resource mailbox found
        /// or
        /// Confilict
        /// or
        /// ErrorArchiveEnabledMaximum
        /// or
        /// ResourceMailboxNotFound
        /// </exception>
        [Audit("ExchangeResourceMailbox", "AddArchiveResourceMailbox", "mailboxId", "")]
        [HttpPost]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [ValidateModel]
        public HttpResponseMessage AddArchiveResourceMailbox(int mailboxId ,CreateArchiveMailboxDto arcMbxDet)
        {
            // Only the two quota values are taken from the body. Any other fields of
            // CreateArchiveMailboxDto are not forwarded.
            _exgResourceMailboxTransaction.EnableArchiveMailbox(mailboxId, arcMbxDet.ArchiveQuota, arcMbxDet.ArchiveWarningQuota, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the archive resource mailbox settings.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// No resource mailbox found
        /// </exception>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        public HttpResponseMessage GetArchiveResourceMailboxSettings(int mailboxId)
        {
            var archiveMbxDetailsDto = _exgResourceMailboxTransaction.GetArchiveMailboxDetails(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(archiveMbxDetailsDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }


        /// <summary>
        /// Updates the archive resource mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="arcMbxDet">The архив MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// No resource mailbox found
        /// or
        /// Confilict
        /// or
        /// ErrorArchiveEnabledFirst
        /// </exception>
        [Audit("ExchangeResourceMailbox", "UpdateArchiveResourceMailbox", "mailboxId", "")]
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/archive-mailbox")]
        [ValidateModel]
        public HttpResponseMessage UpdateArchiveResourceMailbox(int mailboxId, UpdateArchiveMailboxDto arcMbxDet)
        {
           _exgResourceMailboxTransaction.UpdateArchiveMailboxSettings(mailboxId, arcMbxDet, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Updates the archive resource mailbox status.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="arcMbxDet">The архив MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// No resource mailbox found
        /// or
        /// Confilict
        /// </exception>
        [Audit("ExchangeResourceMailbox", "UpdateArchiveResourceMailboxStatus", "mailboxId", "")]
        [ValidateModel]
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/archive-mailbox/enable-disable")]
        public HttpResponseMessage UpdateArchiveResourceMailboxStatus(int mailboxId, UpdateArchiveMailboxStatusDto arcMbxDet)
        {
            // Only IsArchiveEnabled is forwarded. The quotas are left to the separate archive
            // settings endpoint.
            _exgResourceMailboxTransaction.EnableDisableArchiveMailbox(mailboxId, arcMbxDet.IsArchiveEnabled,
                   apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Updates the exchange resource mailbox general properties.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/general-properties")]
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "UpdateExchangeResourceMailboxGeneralProperties", "exgMailboxId", "")]
        public HttpResponseMessage UpdateExchangeResourceMailboxGeneralProperties(int mailboxId, UpdateUserGeneralPropertiesDto input)
        {
            _exgResourceMailboxTransaction.UpdateExchangeResourceMailboxGeneralProperties(mailboxId, input);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the exchange resource mailbox general proeprties.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/general-properties",
            Name = "GetExchangeResourceMailboxGeneralProperties")]
        public HttpResponseMessage GetExchangeResourceMailboxGeneralProperties(int mailboxId)
        {
            var exgUserObj = _exgResourceMailboxTransaction.GetExchangeResourceMailboxGeneralProeprties(mailboxId);
            // Unlike most endpoints in this controller, this one returns the DTO directly and lets
            // Web API's formatter serialize it. It does not pre-serialize the DTO into a JSON
            // string.
            return Request.CreateResponse(HttpStatusCode.OK, exgUserObj);
        }

        /// <summary>
        /// Gets the exchange resource mailbox advanced properties.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/advanced-properties",
            Name = "GetExchangeResourceMailboxAdvancedProperties")]
        public HttpResponseMessage GetExchangeResourceMailboxAdvancedProperties(int mailboxId)
        {
            var exgUserObj = _exgResourceMailboxTransaction.GetExchangeResourceMailboxAdvancedPropeties(mailboxId);
            // Returned directly like the general properties, so the body is the serialized object
            // rather than a JSON string.
            return Request.CreateResponse(HttpStatusCode.OK, exgUserObj);
        }


        /// <summary>
        /// Updates the exchange resource mailbox advanced properties.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/advanced-properties")]
        [Audit("ExchangeResourceMailbox", "UpdateExchangeResourceMailboxAdvancedProperties", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage UpdateExchangeResourceMailboxAdvancedProperties(int mailboxId, UserMailboxAdvancedPropertiesDto input)
        {
            _exgResourceMailboxTransaction.UpdateExchangeResourceMailboxAdvancedProperties(mailboxId, input);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox email addresses.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="HttpResponseException">NotFound</exception>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        public HttpResponseMessage GetResourceMailboxEmailAddresses(int mailboxId)
        {
            var exgResourceMailboxEmailListResponseDto = _exgResourceMailboxTransaction.GetEmailAddresses(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxEmailListResponseDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the resource mailbox email addresses.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxEmailAddresses", "mailboxId",
            "")]
        [ValidateModel]
        [HttpPost]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        public HttpResponseMessage AddResourceMailboxEmailAddresses(int mailboxId,
            AddUserMailboxEmailAddressDto mbxDet)
        {
            // One address or list per call is taken from EmailAddress; validation happens in
            // ValidateModel and in the transaction.
            _exgResourceMailboxTransaction.AddEmailAddresses(mailboxId, mbxDet.EmailAddress, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Deletes the resource mailbox email addresses.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        ///  BadRequest
        /// or
        ///  InvalidProductName
        /// or
        ///  ExchangeServerConnection
        /// or
        ///  InvalidMailboxId
        /// or
        ///  EmailAddressNull
        /// </exception>
        [Audit("ExchangeResourceMailbox", "DeleteResourceMailboxEmailAddresses", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [HttpDelete]
        public HttpResponseMessage DeleteResourceMailboxEmailAddresses(int mailboxId,
            [FromUri] DeleteUserMailboxEmailAddressDto mbxDet)
        {
           // The address to remove comes from the query string, bound via FromUri, because it is a
           // DELETE request.
           _exgResourceMailboxTransaction.RemoveEmailAddresses(mailboxId, mbxDet.EmailAddress, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }
        
        /// <summary>
        /// Sets the primary email addresses.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns>HttpResponseMessage.</returns>
        [Audit("ExchangeResourceMailbox", "SetPrimaryEmailAddresses", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/email-addresses")]
        [HttpPut]
        [ValidateModel]
        public HttpResponseMessage SetPrimaryEmailAddresses(int mailboxId,
            SetPrimaryEmailAddressDto mbxDet)
        {
            // PUT on the email-addresses route sets the primary address rather than replacing the
            // list.
            _exgResourceMailboxTransaction.SetPrimaryEmailAddresses(mailboxId,
                mbxDet.EmailAddress, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox send on behalf users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [ValidateModel]
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        public HttpResponseMessage GetResourceMailboxSendOnBehalfUsers(int mailboxId)
        {
            var exgResourceMailboxSendOnBehalfResultsDto = _exgResourceMailboxTransaction.GetSendOnBehalfPermission(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxSendOnBehalfResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the resource mailbox send on behalf users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns>
        /// HttpResponseMessage.
        /// </returns>
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxSendOnBehalfUsers", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        [HttpPut]
        [ValidateModel]
        public HttpResponseMessage AddResourceMailboxSendOnBehalfUsers(int mailboxId,
            ExchangeRecipientListDto mbxDet)
        {
            // PUT on this route adds recipients. Removal has its own DELETE on the same route, so
            // PUT here does not replace the whole set.
            _exgResourceMailboxTransaction.AddSendOnBehalfPermission(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the resource mailbox send on behalf users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns>
        /// HttpResponseMessage.
        /// </returns>
        /// <exception cref="System.Web.Http.HttpResponseException">Not Found
        /// or
        /// ErrorResourceMailboxNotFound</exception>
        [HttpDelete]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxSendOnBehalfUsers", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/send-on-behalf")]
        [ValidateModel]
        public HttpResponseMessage RemoveResourceMailboxSendOnBehalfUsers(int mailboxId,
            [FromBody] ExchangeRecipientListDto mbxDet)
        {
         // DELETE reads the recipient list from the body, marked FromBody. Callers must send a
         // body with the DELETE request.
         _exgResourceMailboxTransaction.RemoveSendOnBehalfPermission(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxAcceptedSenders(int mailboxId)
        {
            var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetMailboxAcceptedSenders(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the resource mailbox accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad Request
        /// or
        /// NotFound
        /// or
        /// PrimarySmtpAddressNull
        /// </exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxAcceptedSenders", "mailboxId", "")]
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        public HttpResponseMessage AddResourceMailboxAcceptedSenders(int mailboxId,
            ExchangeRecipientListDto mbxDet)
        {
            // Adds to the accepted senders using the recipients' UPNs from the body.
            _exgResourceMailboxTransaction.AddMailboxAcceptedSenders(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the resource mailbox accepted senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Not Found
        /// or
        /// PrimarySmtpAddressNull
        /// </exception>
        [HttpDelete]
        [Route("{mailboxId:int:min(1)}/accepted-senders")]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxAcceptedSenders", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveResourceMailboxAcceptedSenders(int mailboxId,
            [FromBody] ExchangeRecipientListDto mbxDet)
        {
            _exgResourceMailboxTransaction.RemoveMailboxAcceptedSenders(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        public HttpResponseMessage GetResourceMailboxRejectedSenders(int mailboxId)
        {
          var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetMailboxRejectedSenders(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the resource mailbox rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// BadRequest
        /// or
        /// NotFound
        /// or
        /// PrimarySmtpAddressNull
        /// </exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxRejectedSenders", "mailboxId", "")]
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        public HttpResponseMessage AddResourceMailboxRejectedSenders(int mailboxId,
            ExchangeRecipientListDto mbxDet)
        {
            // Adds to the rejected senders. The accepted and rejected lists are managed by
            // separate endpoints.
            _exgResourceMailboxTransaction.AddMailboxRejectedSenders(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the resource mailbox rejected senders.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// NotFound
        /// or
        /// PrimarySmtpAddressNull
        /// </exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxRejectedSenders", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/rejected-senders")]
        [HttpDelete]
        public HttpResponseMessage RemoveResourceMailboxRejectedSenders(int mailboxId,
            [FromBody] ExchangeRecipientListDto mbxDet)
        {
            _exgResourceMailboxTransaction.RemoveMailboxRejectedSenders(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [ValidateModel]
        public HttpResponseMessage GetUserFullAccessPermission(int mailboxId)
        {
            var exgResourceMailboxFullAccessResultsDto = _exgResourceMailboxTransaction.GetUserFullAccessPermission(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxFullAccessResultsDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [Audit("ExchangeResourceMailbox", "AddUserFullAccessPermission", "mailboxId", "")]
        [HttpPut]
        public HttpResponseMessage AddUserFullAccessPermission(int mailboxId,
            ExchangeRecipientListDto mbxDet)
        {
           // Grants full access to each UPN in the list, using the caller's credentials.
           _exgResourceMailboxTransaction.AddUserFullAccessPermissions(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the user full access permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Not Found
        /// or
        /// ErrorResourceMailboxNotFound
        /// </exception>
        [HttpDelete]
        [Route("{mailboxId:int:min(1)}/full-access-permissions")]
        [Audit("ExchangeResourceMailbox", "RemoveUserFullAccessPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserFullAccessPermission(int mailboxId,
            [FromBody] ExchangeRecipientListDto mbxDet)
        {
           _exgResourceMailboxTransaction.RemoveUserFullAccessPermissions(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }


        /// <summary>
        /// Adds the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad Request
        /// </exception>
        [Audit("ExchangeResourceMailbox", "AddUserSendAsPermission", "mailboxId", "")]
        [HttpPut]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        public HttpResponseMessage AddUserSendAsPermission(int mailboxId,
            ExchangeRecipientListDto mbxDet)
        {
           // Grants send-as to each UPN in the list. Removal is the DELETE on the same route.
           _exgResourceMailboxTransaction.AddUserSendAsPermissions(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Not Found
        /// or
        /// ErrorResourceMailboxNotFound
        /// </exception>
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [HttpDelete]
        [Audit("ExchangeResourceMailbox", "RemoveUserSendAsPermission", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveUserSendAsPermission(int mailboxId,
            [FromBody] ExchangeRecipientListDto mbxDet)
        {
           _exgResourceMailboxTransaction.RemoveUserSendAsPermissions(mailboxId, mbxDet.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the user send as permission.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// </exception>
        [Route("{mailboxId:int:min(1)}/send-as-permissions")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetUserSendAsPermission(int mailboxId)
        {
            var exgResourceMailboxSendAsResultsDto = _exgResourceMailboxTransaction.GetUserSendAsPermissions(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxSendAsResultsDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Gets the user forwarding address.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        [HttpGet]
        public HttpResponseMessage GetUserForwardingAddress(int mailboxId)
        {
            var exgResourceMailboxForwardingResultsDto = _exgResourceMailboxTransaction.GetUserForwardingSMTPAddress(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxForwardingResultsDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        
        /// <summary>
        /// Updates the user forwarding address.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="mbxDet">The MBX det.</param>
        /// <returns></returns>
        /// <exception cref="System.Web.Http.HttpResponseException">
        /// Bad request
        /// or
        /// Not found
        /// </exception>
        [Route("{mailboxId:int:min(1)}/forwarding-address")]
        [HttpPut]
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "UpdateUserForwardingAddress", "mailboxId", "")]
        public HttpResponseMessage UpdateUserForwardingAddress(int mailboxId,
            ExchangeMailboxForwardingDto mbxDet)
        {
           // The whole forwarding DTO is passed on, so the transaction decides how to set or clear
           // the forwarding address.
           _exgResourceMailboxTransaction.UpdateUserForwardingAddress(mailboxId,
              mbxDet, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox statistics.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="HttpResponseException">
        /// Bad request
        /// or
        /// Exchange server connection failed
        /// </exception>
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/stats")]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxStatistics(int mailboxId)
        {
            var exgUserMbxStatResultDto = _exgResourceMailboxTransaction.GetUserMailboxStatistics(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgUserMbxStatResultDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Gets all lists of user mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="HttpResponseException">
        /// Bad request
        /// or
        /// Exchange server connection failed
        /// or
        /// Not found
        /// </exception>
        [HttpGet]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/memberships")]
        public HttpResponseMessage GetAllListsOfUserMailbox(int mailboxId)
        {
            var exgMailboxMembershipsDto= _exgResourceMailboxTransaction.GetUserMailboxMemberships(mailboxId, apiUser, apiPassword);
            string jsonResult = JsonConvert.SerializeObject(exgMailboxMembershipsDto);
            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }

        /// <summary>
        /// Adds the user mailbox to list.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The mbx det.</param>
        /// <returns>HttpResponseMessage.</returns>
        [Route("{mailboxId:int:min(1)}/memberships")]
        [HttpPut]
        [Audit("ExchangeResourceMailbox", "AddUserMailboxToList", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage AddUserMailboxToList(int mailboxId,
            ExchangeRecipientListDto input)
        {
             // PUT adds the mailbox to the listed distribution groups, identified by RecipientUpn.
             _exgResourceMailboxTransaction.AddUserMailboxToDistributionLists(mailboxId, input.RecipientUpn, apiUser, apiPassword);
             return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Removes the user mailbox from list.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The mbx det.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="HttpResponseException">Not found
        /// or
        /// Group not found
        /// or
        /// PrimarySmtpAddress or Name is null</exception>
        [HttpDelete]
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "RemoveUserMailboxFromList", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/memberships")]
        public HttpResponseMessage RemoveUserMailboxFromList(int mailboxId,
            [FromBody] ExchangeRecipientListDto input)
        {
           _exgResourceMailboxTransaction.RemoveUserMailboxFromDistributionLists(mailboxId, input.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }


        /// <summary>
        /// Adds the delegates for resource mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="InvalidOperationException">
        /// Unable to perform operation due to failure
        /// </exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "AddDelegatesForResourceMailbox", "mailboxId", "")]
        [HttpPut]
        [Route("{mailboxId:int:min(1)}/delegates")]
        public HttpResponseMessage AddDelegatesForResourceMailbox(int mailboxId,
            ExchangeRecipientListDto input)
        {
             // PUT adds delegates. Existing delegates are removed only through the DELETE on this
             // route.
             _exgResourceMailboxTransaction.AddDelegatesForResourceMailbox(mailboxId, input.RecipientUpn, apiUser, apiPassword);
             return Request.CreateResponse(HttpStatusCode.OK);      
        }

        /// <summary>
        /// Gets the delegates for resource mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/delegates")]
        [HttpGet]
        public HttpResponseMessage GetDelegatesForResourceMailbox(int mailboxId)
        {
            var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetDelegatesForResourceMailbox(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);         
        }

        /// <summary>
        /// Removes the delegates for resource mailbox.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="InvalidOperationException">Unable to perform operation due to failure</exception>
        [HttpDelete]
        [Audit("ExchangeResourceMailbox", "RemoveDelegatesForResourceMailbox", "mailboxId", "")]
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/delegates")]
        public HttpResponseMessage RemoveDelegatesForResourceMailbox(int mailboxId,
            [FromBody] ExchangeRecipientListDto input)
        {
             _exgResourceMailboxTransaction.RemoveDelegatesForResourceMailbox(mailboxId, input.RecipientUpn, apiUser, apiPassword);
             return Request.CreateResponse(HttpStatusCode.OK); 
        }

        /// <summary>
        /// Adds the resource mailbox book in policy request.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The mbx det.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Error while adjusting recipient properties
        /// or
        /// Mailbox not found</exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxBookInPolicyRequest", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/book-in-policy-users")]
        [HttpPut]
        public HttpResponseMessage AddResourceMailboxBookInPolicyRequest(int mailboxId,
            ExchangeRecipientListDto input)
        {
          // Adds users to the book-in policy of the resource mailbox.
          _exgResourceMailboxTransaction.AddResourceMailboxBookInPolicyRequest(mailboxId, input.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox book in policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">No user found
        /// or
        /// User not found</exception>
        [ValidateModel]
        [Route("{mailboxId:int:min(1)}/book-in-policy-users")]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxBookInPolicyUsers(int mailboxId)
        {
            var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetResourceMailboxBookInPolicyUsers(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);          
        }

        /// <summary>
        /// Removes the resource mailbox book in policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Error while removing book in policy users
        /// or
        /// User not found</exception>
        [HttpDelete]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxBookInPolicyUsers", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/book-in-policy-users")]
        [ValidateModel]
        public HttpResponseMessage RemoveResourceMailboxBookInPolicyUsers(int mailboxId,
            [FromBody] ExchangeRecipientListDto input)
        {
             _exgResourceMailboxTransaction.RemoveResourceMailboxBookInPolicyUsers(mailboxId, input.RecipientUpn, apiUser, apiPassword);
             return Request.CreateResponse(HttpStatusCode.OK); 
        }


        /// <summary>
        /// Adds the resource mailbox request in policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Error while adjusting recipient properties
        /// or
        /// Mailbox not found</exception>
        [Route("{mailboxId:int:min(1)}/request-in-policy-users")]
        [HttpPut]
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxRequestInPolicyUsers", "mailboxId", "")]
        public HttpResponseMessage AddResourceMailboxRequestInPolicyUsers(int mailboxId,
            ExchangeRecipientListDto input)
        {
          // Adds users to the request-in policy. The book-in and request-out lists have their own
          // routes.
          _exgResourceMailboxTransaction.AddResourceMailboxRequestInPolicyUsers(
             mailboxId, input.RecipientUpn, apiUser, apiPassword);
          return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource mailbox request in policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">No user found
        /// or
        /// Mailbox not found</exception>
        [ValidateModel]
        [HttpGet]
        [Route("{mailboxId:int:min(1)}/request-in-policy-users")]
        public HttpResponseMessage GetResourceMailboxRequestInPolicyUsers(int mailboxId)
        {
            var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetResourceMailboxRequestInPolicyUsers(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);          
        }

        /// <summary>
        /// Removes the resource mailbox request in policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Error while removing request in policy users
        /// or
        /// Mailbox not found
        /// or
        /// Delete operation failed for one or more users. Operation is in progress to remove failed deleted users</exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxRequestInPolicyUsers", "mailboxId", "")]
        [Route("{mailboxId:int:min(1)}/request-in-policy-users")]
        [HttpDelete]
        public HttpResponseMessage RemoveResourceMailboxRequestInPolicyUsers(int mailboxId,
            [FromBody] ExchangeRecipientListDto input)
        {
           _exgResourceMailboxTransaction.RemoveResourceMailboxRequestInPolicyUsers(
                mailboxId, input.RecipientUpn, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Adds the resource mailbox out policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The mbx det.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Not Found
        /// or
        /// PrimarySmtpAddresss or Name is null</exception>
        [Route("{mailboxId:int:min(1)}/request-out-policy-users")]
        [HttpPut]
        [Audit("ExchangeResourceMailbox", "AddResourceMailboxOutPolicyUsers", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage AddResourceMailboxOutPolicyUsers(int mailboxId,
            ExchangeRecipientListDto input)
        {
            // The route says request-out while the method name says out policy. Both refer to the
            // same list.
            _exgResourceMailboxTransaction.AddResourceMailboxOutPolicyUsers(
                    mailboxId, input.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
           
        }

        /// <summary>
        /// Gets the resource mailbox out policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">No users found
        /// or
        /// Not Found</exception>
        [Route("{mailboxId:int:min(1)}/request-out-policy-users")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetResourceMailboxOutPolicyUsers(int mailboxId)
        {
            var exgResourceMailboxResultsDto = _exgResourceMailboxTransaction.GetResourceMailboxOutPolicyUsers(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxResultsDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);           
        }

        /// <summary>
        /// Removes the resource mailbox out policy users.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The mbx det.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Not Found
        /// or
        /// PrimarySmtpAddresss or Name is null</exception>
        [HttpDelete]
        [Route("{mailboxId:int:min(1)}/request-out-policy-users")]
        [Audit("ExchangeResourceMailbox", "RemoveResourceMailboxOutPolicyUsers", "mailboxId", "")]
        [ValidateModel]
        public HttpResponseMessage RemoveResourceMailboxOutPolicyUsers(int mailboxId,
            [FromBody] ExchangeRecipientListDto input)
        {
            _exgResourceMailboxTransaction.RemoveResourceMailboxOutPolicyUsers(
               mailboxId, input.RecipientUpn, apiUser, apiPassword);
            return Request.CreateResponse(HttpStatusCode.OK);
        }


        /// <summary>
        /// Updates the resource maibox policy settings.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <param name="input">The input.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Resource Mailbox is not found
        /// or
        /// Error while getting the resource mailbox details
        /// or
        /// Error while configuring resource properties
        /// or
        /// Error while adjusting resource properties
        /// or
        /// Resource Mailbox is not found</exception>
        [ValidateModel]
        [Audit("ExchangeResourceMailbox", "UpdateResourceMaiboxPolicySettings", "exgMailboxId", "")]
        [Route("{mailboxId:int:min(1)}/resource-mailbox-policy-settings")]
        [HttpPut]
        public HttpResponseMessage UpdateResourceMaiboxPolicySettings(int mailboxId,
            ResourceMailboxPropertiesDto input)
        {
           // The whole properties DTO is forwarded, and the transaction applies the policy
           // settings on the mail server.
           _exgResourceMailboxTransaction.UpdateResourceMaiboxPolicySettings(
                mailboxId, input, apiUser, apiPassword);
           return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets the resource maibox policy settings.
        /// </summary>
        /// <param name="mailboxId">The mailbox identifier.</param>
        /// <returns>HttpResponseMessage.</returns>
        /// <exception cref="System.InvalidOperationException">Resource Mailbox is not found
        /// or
        /// Error while getting the resource mailbox details</exception>
        [Route("{mailboxId:int:min(1)}/resource-mailbox-policy-settings", Name="GetResourceMaiboxPolicySettings")]
        [HttpGet]
        public HttpResponseMessage GetResourceMaiboxPolicySettings(int mailboxId)
        {
            var exgResourceMailboxPropertiesDto = _exgResourceMailboxTransaction.GetResourceMaiboxPolicySettings(mailboxId, apiUser, apiPassword);

            string jsonResult = JsonConvert.SerializeObject(exgResourceMailboxPropertiesDto);

            return Request.CreateResponse(HttpStatusCode.OK, jsonResult);
        }   
    }
}
