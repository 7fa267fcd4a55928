/*
 * Serves Office 365 mail contact endpoints under office365/mail-contacts: creating a contact,
 * listing contacts, reading one contact, and reading or changing its accepted and rejected
 * senders, email addresses and general or advanced properties. Every action first settles access,
 * then hands the work to the mail contact transaction and wraps its result with ProcessResponse.
 * Create, list and the single-contact read call ValidateResourcePermsByType directly and branch on
 * its result: a GroupFilterDto for scoped access, the string "All" for unrestricted access, or any
 * other string as a refusal. Every other action runs
 * ValidateAccessForExchangeMailContactForGetOrUpdate first and stops with a not-found response
 * when that check returns anything.
 */
using System;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using BRARENEX.Common.Helpers;
using BRARENEX.DAL;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Office365MailContact;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Models.Exchange;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using System.Collections.Generic;
using System.Linq.Expressions;
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Transactions;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// MailContactcontroller
    /// </summary>
    [RoutePrefix("office365/mail-contacts")]
    [ValidateRights]
    public class Office365MailContactController : BaseController
    {
        /// <summary>
        /// Answers the permission question for each request; its result is either a string or a
        /// GroupFilterDto, and the create, list and detail actions branch on which one comes back.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        /// <summary>
        /// Performs every mail contact read and write in this controller; the actions only decide
        /// access, stamp caller identity and pass the transaction result to ProcessResponse.
        /// </summary>
        private readonly IOffice365MailContactTransaction _exchangeMailContactTransaction;
        private readonly IOrganizationTransaction _orgTransaction;


        /// <summary>
        ///     Mail contact controller constructor
        /// </summary>
        /// <param name="exchangeMailContactTransaction"></param>
        /// <param name="userPermTransaction"></param>
        /// <param name="orgTransaction"></param>
        public Office365MailContactController(
            IOffice365MailContactTransaction exchangeMailContactTransaction,
            IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction)
        {
            // Dependencies arrive through the constructor and are kept read-only, so every action
            // of one controller instance uses the same transactions.
            _exchangeMailContactTransaction = exchangeMailContactTransaction;
            _userPermTransaction = userPermTransaction;
            _orgTransaction = orgTransaction;
        }

        // ===========SERVICE CALLS=============

        /// <summary>
        /// Create exchange MailContact
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [ValidateModel]
        [HttpPost]
        [Route("")]
        [Audit("Office365MailContact", "AddExchangeMailContact", "", "input.DisplayName")]
        public HttpResponseMessage AddExchangeMailContact(ExchangeMailContactDto input)
        {     
            // The caller's user id and app context are read once here and reused below; the
            // permission check is scoped to the organization named in the posted body.
            var user = GetCurrentUserId();
            var appObj = GetAppIdAndAppType();
            var perm = _userPermTransaction.ValidateResourcePermsByType(GetAppIdAndAppType().AppId, appObj.AppType, appObj.GetRootAppType(), input.OrganizationId, ValidClientId, UserRole, this);
            // ValidateResourcePermsByType returns either a string verdict or a permission object.
            // A non-string result means access is scoped, and the posted input is sent to the
            // create call.
            if (perm.GetType() != typeof(string))
            {      
                // Both caller ids and the delegated grants are copied onto the DTO before the
                // transaction sees it, so the create runs under the caller's identity rather than
                // anything the client put in those fields.
                input.ConditionalApiUserId = GetApiUser();
                input.ApiUserId = user;
                input.DelegatedGrants = DelegatedGrants;
                // The scoped branch sends the posted input to the transaction.
                return ProcessResponse(_exchangeMailContactTransaction.AddExchangeMailContact(input));
            }
            // The string "All" is the unrestricted verdict; the input is stamped the same way and
            // the contact is created without any organization scoping.
            if (perm.ToString() == "All")
            {
                input.ConditionalApiUserId = GetApiUser();
                input.ApiUserId = user;
                input.DelegatedGrants = DelegatedGrants;
                return ProcessResponse(_exchangeMailContactTransaction.AddExchangeMailContact(input));
            }
            // Any other string verdict falls through to the parameterless ProcessResponse, so no
            // create call is made for that caller.
            return ProcessResponse();
        }

        /// <summary>
        /// Get all exchange MailContacts by filters
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        [ValidateModel]
        [Route("")]
        [HttpGet]
        public HttpResponseMessage GetAllExchangeMailContacts([FromUri]ExchangeMailContactSearchDto searchDto)
        {
            // When no query parameters bind, searchDto arrives null; an empty search object stands
            // in so the property reads below do not throw.
            searchDto = searchDto ?? new ExchangeMailContactSearchDto();
            var appObj = GetAppIdAndAppType();
            // An explicit organizationId in the query takes the first path; without one the
            // organization has to come from the token filter further down.
            if (searchDto.OrganizationId != null)
            {
                // Read access is requested here, unlike create, which passes no explicit
                // permission level.
                var perm = _userPermTransaction.ValidateResourcePermsByType(GetAppIdAndAppType().AppId, appObj.AppType, appObj.GetRootAppType(), searchDto.OrganizationId, ValidClientId, UserRole, this, (int) AppPermission.PermissionEnum.ReadAccess, true);
                if (perm.GetType() != typeof(string))
                {
                    // Without parent-organization permission the caller only sees the places
                    // listed in the filter, so the search is narrowed to them; with it,
                    // AccessiblePlaces on the search stays as the client sent it.
                    if (!((GroupFilterDto) perm).ParentOrganizationPermission)
                        searchDto.AccessiblePlaces = ((GroupFilterDto)perm).AccessiblePlaces;
                    return ProcessResponse(
                        _exchangeMailContactTransaction.GetExchangeMailContactByFilter((GroupFilterDto) perm, searchDto));
                }
                // For unrestricted access a fresh GroupFilterDto carrying only the caller's ids
                // and grants is built, so no place restriction is applied to the search.
                if (perm.ToString() == "All")
                    return ProcessResponse(
                        _exchangeMailContactTransaction.GetExchangeMailContactByFilter(new GroupFilterDto() {
                            ConditionalApiUserId = GetApiUser(),
                            ApiUserId = GetCurrentUserId(),
                            DelegatedGrants = DelegatedGrants
                        }, searchDto));
                // Any other string, such as a refusal message, is handed straight to
                // ProcessResponse as the response content.
                return ProcessResponse(perm);
            }

            // The org filter stored in TempData marks that the token identified an organization;
            // removing it right after reading means a later read of the same key sees null.
            var orgFilter = TempData["OrgFilter"];
            TempData.Remove("OrgFilter");

            // With neither a query organizationId nor a token filter there is nothing to scope the
            // search, so the request ends with a not-found response carrying this message.
            if (orgFilter == null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] {"organizationId is required. Please pass organizationId or check your token"}
                }));
            // The check runs with a null organization id, leaving the permission transaction to
            // resolve the organization from the request context.
            var orgPerm = _userPermTransaction.ValidateResourcePermsByType(GetAppIdAndAppType().AppId, appObj.AppType, appObj.GetRootAppType(), 
                null, ValidClientId, UserRole, this, (int) AppPermission.PermissionEnum.ReadAccess, true);
                // A string verdict here ends the request with a bad-request response and the same
                // message as the not-found case above, including "All".
                if (orgPerm.GetType() == typeof(string))
                    return ProcessResponse(ResponseBadRequest(new ExceptionLoggerModel()
                    {
                        Errors = new[] {"organizationId is required. Please pass organizationId or check your token"}
                    }));
                // Here the narrowing depends on AllAccess rather than
                // ParentOrganizationPermission: unless the filter grants all access, the search is
                // limited to its accessible places.
                var filterDto = (GroupFilterDto) orgPerm;
                if (!filterDto.AllAccess)
                    searchDto.AccessiblePlaces = filterDto.AccessiblePlaces;
                return ProcessResponse(_exchangeMailContactTransaction.GetExchangeMailContactByFilter(filterDto,
                searchDto));
        }

        /// <summary>
        /// Get exchange MailContact by Id
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}", Name = "GetOffice365MailContactDetails")]
        [HttpGet]
        public HttpResponseMessage GetOffice365MailContactDetails(int mailContactId)
        {
            // The contact is loaded before any permission check because its organization id is
            // needed to decide access.
            var response = _exchangeMailContactTransaction.GetExchangeMailContactById(mailContactId);
            // A lookup whose Status is not true, such as an unknown id, is returned unchanged and
            // no permission check runs.
            if (response.Status != true) return ProcessResponse(response);
            // The organization id is stored as a string; an empty or null value becomes 0, and
            // "42" becomes 42. Convert.ToInt32 throws FormatException for a value that is not a
            // number.
            var orgId = string.IsNullOrEmpty(response.Data.OrganizationId)
                ? 0
                : Convert.ToInt32(response.Data.OrganizationId);
            // The same app context is read three times here; the check uses the default permission
            // level for the contact's organization.
            var perm = _userPermTransaction.ValidateResourcePermsByType(GetAppIdAndAppType().AppId, GetAppIdAndAppType().AppType, GetAppIdAndAppType().GetRootAppType(), orgId, ValidClientId, UserRole, this);
            if (perm.GetType() != typeof(string))
            {
                // A scoped caller sees the contact only with parent-organization permission;
                // otherwise a forbidden response with an empty error model is returned.
                if (Convert.ToBoolean(((GroupFilterDto)perm).ParentOrganizationPermission))
                    return ProcessResponse(response);
                return ProcessResponse(ResponseForbidden(new ExceptionLoggerModel()));
            }
            // Any string other than "All" is returned as the response; "All" returns the loaded
            // contact.
            if (perm.ToString() != "All") return ProcessResponse(perm);
            return ProcessResponse(response);
        }

        /// <summary>
        /// Get MailContact's accepted senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetMailContactAcceptedSenders(int mailContactId)
        {
            // A non-null result from the shared access check means the contact is missing or not
            // accessible, and its text becomes the single error in a not-found response; null lets
            // the action continue.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // After the check passes, the contact id goes to the transaction unchanged, which
            // reads the accepted senders.
            return ProcessResponse(_exchangeMailContactTransaction.GetMailContactAcceptedSenders(mailContactId));
        }

        /// <summary>
        /// Add MailContact's accepted senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "AddMailContactAcceptedSenders", "mailContactId", "")]
        public HttpResponseMessage AddMailContactAcceptedSenders(int mailContactId,
            ExchangeRecipientListDto contactDet)
        {
            // PUT on this route adds senders; the same access check guards the contact before
            // anything changes.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // GetApiUser is passed so the transaction can record or act as the calling API user.
            return ProcessResponse(
                _exchangeMailContactTransaction.UpdateMailContactAcceptedSenders(mailContactId, contactDet,
                    GetApiUser()));
        }

        /// <summary>
        /// Remove MailContact's accepted senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/accepted-senders")]
        [ValidateModel]
        [HttpDelete]
        [Audit("Office365MailContact", "RemoveMailContactAcceptedSenders", "mailContactId", "")]
        public HttpResponseMessage RemoveMailContactAcceptedSenders(int mailContactId,
            [FromBody] ExchangeRecipientListDto contactDet)
        {
            // DELETE reads its sender list from the request body because of the FromBody
            // attribute, which the framework does not do for DELETE by default.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The removal runs with the calling API user, as the add above does.
            return ProcessResponse(
                _exchangeMailContactTransaction.RemoveMailContactAcceptedSenders(mailContactId, contactDet,
                    GetApiUser()));
        }

        /// <summary>
        /// Get MailContact's rejected senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [ValidateModel]
        [HttpGet]
        [Audit("Office365MailContact", "GetMailContactRejectedSenders", "mailContactId", "")]
        public HttpResponseMessage GetMailContactRejectedSenders(int mailContactId)
        {
            // Unlike the accepted-senders read, this read carries an Audit attribute, so each
            // fetch of rejected senders is audited.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The transaction's result, success or failure, goes to ProcessResponse without
            // further checks.
            return ProcessResponse(_exchangeMailContactTransaction.GetMailContactRejectedSenders(mailContactId));
        }

        /// <summary>
        /// Add MailContact's rejected senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "AddMailContactRejectedSenders", "mailContactId", "")]
        public HttpResponseMessage AddMailContactRejectedSenders(int mailContactId,
            ExchangeRecipientListDto contactDet)
        {
            // PUT adds rejected senders, after the shared access check passes.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The add runs with the calling API user, as the other writes do.
            return ProcessResponse(
                _exchangeMailContactTransaction.UpdateMailContactRejectedSenders(mailContactId, contactDet,
                    GetApiUser()));
        }

        /// <summary>
        /// Remove MailContact's rejected senders
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/rejected-senders")]
        [ValidateModel]
        [HttpDelete]
        [Audit("Office365MailContact", "RemoveMailContactRejectedSenders", "mailContactId", "")]
        public HttpResponseMessage RemoveMailContactRejectedSenders(int mailContactId,
            [FromBody] ExchangeRecipientListDto contactDet)
        {
            // DELETE takes the list of senders to remove from the body, as the accepted-senders
            // removal does.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The removal runs with the calling API user.
            return ProcessResponse(
                _exchangeMailContactTransaction.RemoveMailContactRejectedSenders(mailContactId, contactDet,
                    GetApiUser()));
        }

        /// <summary>
        /// Get MailContact's email addresses
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetMailContactEmailAddresses(int mailContactId)
        {
            // Email addresses are read only after the contact passes the shared access check.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The transaction result is returned as it comes.
            return ProcessResponse(_exchangeMailContactTransaction.GetMailContactEmailAddresses(mailContactId));
        }

        /// <summary>
        /// Add a MailContact's email address
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [HttpPost]
        [Audit("Office365MailContact", "AddMailContactEmailAddress", "mailContactId", "")]
        public HttpResponseMessage AddMailContactEmailAddress(int mailContactId,
            AddRecipientEmailAddressDto contactDet)
        {
            // POST adds one address; the DTO is bound from the body by default since it is a
            // complex type.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The add runs with the calling API user.
            return ProcessResponse(
                _exchangeMailContactTransaction.AddMailContactEmailAddress(mailContactId, contactDet, GetApiUser()));
        }

        /// <summary>
        /// Delete a MailContact's email address
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/email-addresses")]
        [ValidateModel]
        [HttpDelete]
        [Audit("Office365MailContact", "DeleteMailContactEmailAddress", "mailContactId", "")]
        public HttpResponseMessage DeleteMailContactEmailAddress(int mailContactId,
            [FromUri] DeleteRecipientEmailAddressDto contactDet)
        {
            // The address to delete is bound from the query string because of FromUri, so a DELETE
            // request needs no body.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The deletion runs with the calling API user.
            return ProcessResponse(
                _exchangeMailContactTransaction.DeleteMailContactEmailAddress(mailContactId, contactDet, GetApiUser()));
        }

        /// <summary>
        /// Update MailContact's primary email address
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/email-addresses/primary")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "SetMailContactPrimaryEmailAddress", "mailContactId", "")]
        public HttpResponseMessage SetMailContactPrimaryEmailAddress(int mailContactId,
            SetRecipientPrimaryEmailAddressDto contactDet)
        {
            // The primary address is set only after the shared access check passes.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The transaction receives the contact id, the address DTO and the calling API user.
            return ProcessResponse(_exchangeMailContactTransaction.SetMailContactPrimaryEmailAddress(mailContactId,
                contactDet, GetApiUser()));
        }

        /// <summary>
        /// Update MailContact's external email address
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/email-addresses/external")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "SetMailContactExternalEmailAddress", "mailContactId", "")]
        public HttpResponseMessage SetMailContactExternalEmailAddress(int mailContactId,
            SetRecipientPrimaryEmailAddressDto contactDet)
        {
            // The external address update takes the same SetRecipientPrimaryEmailAddressDto shape
            // as the primary-address update, but calls a different transaction method.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The transaction receives the contact id, the address DTO and the calling API user.
            return ProcessResponse(_exchangeMailContactTransaction.SetMailContactExternalEmailAddress(mailContactId,
                contactDet, GetApiUser()));
        }

        /// <summary>
        /// Get MailContact's general settings
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/general-properties")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetMailContactGeneralSettings(int mailContactId)
        {
            // General settings are read only after the contact passes the shared access check.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The transaction result is returned as it comes.
            return ProcessResponse(_exchangeMailContactTransaction.GetMailContactGeneralSettings(mailContactId));
        }

        /// <summary>
        /// Update General properties
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/general-properties")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "UpdateMailContactGeneralSettings", "mailContactId", "")]
        public HttpResponseMessage UpdateMailContactGeneralSettings(int mailContactId,
            ExchangeMailContactGeneralPropertiesDto contactDet)
        {
            // A failed access check blocks the update before the transaction is called.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The update runs with the calling API user.
            return ProcessResponse(_exchangeMailContactTransaction.UpdateMailContactGeneralSettings(mailContactId,
                contactDet, GetApiUser()));
        }

        /// <summary>
        /// Get Advanced settings
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/advanced-properties")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetMailContactAdvancedSettings(int mailContactId)
        {
            // Advanced settings are guarded by the same access check as every other per-contact
            // action.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));


            // The transaction result is returned as it comes.
            return ProcessResponse(_exchangeMailContactTransaction.GetMailContactAdvancedSettings(mailContactId));


        }

        /// <summary>
        /// Update Advanced properties
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <param name="contactDet"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}/advanced-properties")]
        [ValidateModel]
        [HttpPut]
        [Audit("Office365MailContact", "UpdateMailContactAdvancedSettings", "mailContactId", "")]
        public HttpResponseMessage UpdateMailContactAdvancedSettings(int mailContactId,
            ExchangeMailContactAdvancedPropertiesDto contactDet)
        {
            // A failed access check blocks the advanced-settings update before the transaction is
            // called.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The update runs with the calling API user.
            return ProcessResponse(_exchangeMailContactTransaction.UpdateMailContactAdvancedSettings(mailContactId,
                contactDet,
                GetApiUser()));

        }

        /// <summary>
        /// Delete MailContact
        /// </summary>
        /// <param name="mailContactId"></param>
        /// <returns></returns>
        [Route("{mailContactId:int:min(1)}")]
        [ValidateModel]
        [HttpDelete]
        [Audit("Office365MailContact", "DeleteMailContact", "mailContactId", "")]
        public HttpResponseMessage DeleteMailContact(int mailContactId)
        {
            // Deletion goes through the same access check, so a caller who cannot reach the
            // contact gets not-found rather than a delete.
            var contactValidation = ValidateAccessForExchangeMailContactForGetOrUpdate(mailContactId);
            if (contactValidation != null)
                return ProcessResponse(ResponseNotFound(new ExceptionLoggerModel()
                {
                    Errors = new[] { contactValidation.ToString() }
                }));

            // The delete result, including a failure status, is passed straight to
            // ProcessResponse.
            var response = _exchangeMailContactTransaction.DeleteMailContact(mailContactId, GetApiUser());
            return ProcessResponse(response);
        }
        

    }
}
