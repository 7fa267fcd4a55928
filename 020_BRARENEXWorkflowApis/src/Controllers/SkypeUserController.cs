/*
 * Exposes HTTP endpoints under skype/users for creating, listing, reading, updating and deleting
 * Skype users. Almost every action forwards its input to the ISkypeUserTransaction and turns the
 * returned integer result code into an HTTP status and message through its own switch.
 * AddSkypeUser is the exception: it first resolves the SIP domain and, for on-premise users, the
 * registrar pool, and refuses the request when the pool is full. The list and bulk-add actions
 * build paging links and then fill each user's Extension from its line URI. The bulk actions
 * report failures by throwing exceptions instead of returning a response.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Models.Skype;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using BRARENEX.Workflow.Apis.Helpers;

#endregion Using Directives

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    ///     Controller for the skype users domain
    /// </summary>
    [RoutePrefix("skype/users")]
    [ValidateRights]
    public class SkypeUserController : BaseController
    {
        #region Private Members

        //Core transactions
        private readonly IUserPermissionsTransaction _userPermToTran;
        /// <summary>
        /// Used only by AddSkypeUser to resolve the SIP domain by Id or by name. The domain's
        /// OrganizationId then drives both the hybrid-user check and the lookup of existing
        /// on-premise users.
        /// </summary>
        private readonly ISkypeSipDomainTransaction _skypeSipToTran;
        private readonly IOrganizationTransaction _orgTransaction;
        /// <summary>
        /// Carries out every user operation. The actions only validate around it and translate its
        /// result codes, so changing a code's meaning here means changing the matching switch
        /// cases.
        /// </summary>
        private readonly ISkypeUserTransaction _skypeUserTransaction;
        /// <summary>
        /// Looks up the registrar pool whose capacity AddSkypeUser checks before it creates an
        /// on-premise user.
        /// </summary>
        private readonly ISkypeServerTransaction _skypeServerTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IServerResourcesReportTransaction _serverResourceTransaction;
        /// <summary>
        /// Used only by MapLineUriToExt, which makes one lookup for each listed user that has a
        /// LineUriId.
        /// </summary>
        private readonly ILineUriTransaction _lineUriTransaction;

        #endregion Private Members


        #region Constructor

        /// <summary>
        /// The transactions come in through the constructor and are stored as given. Nothing here
        /// checks them for null, so a missing one surfaces only when an action first uses that
        /// field.
        /// </summary>
        public SkypeUserController(ISkypeSipDomainTransaction skypeSipDomainTransaction,IServersTransaction serversTransaction,IServerResourcesReportTransaction serverResourceTransaction,IUserPermissionsTransaction userPermTransaction, IOrganizationTransaction orgTransaction, ISkypeUserTransaction skypeUserTransaction, ISkypeServerTransaction skypeServerTransaction, ILineUriTransaction lineUriTransaction)
        {
            _userPermToTran = userPermTransaction;
            _skypeSipToTran = skypeSipDomainTransaction;
            _orgTransaction = orgTransaction;
            _skypeUserTransaction = skypeUserTransaction;
            _skypeServerTransaction = skypeServerTransaction;
            _serversTransaction = serversTransaction;
            _serverResourceTransaction = serverResourceTransaction;
            _lineUriTransaction = lineUriTransaction;
        }

        #endregion Constructor

        #region Controller Methods

        /// <summary>
        ///     Adds a skype user
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("")]
        [Audit("SkypeUser", "AddSkypeUser", "", "input.SkypeUserName")]
        [HttpPost]
        [ValidateModel]
        public HttpResponseMessage AddSkypeUser(SkypeUserDto input)
        {
            // The domain is resolved first because its OrganizationId is needed both for the
            // hybrid rule and to fetch the organization's on-premise users.
            SkypeSipDomainDto sipDomain;

            //Get Sip Domain from Id/Name
            if (input.SkypeSipDomainId != null)
            {
                // Input of sipDomain.
                sipDomain = _skypeSipToTran.GetSkypeSipDomainDetailsById((int)input.SkypeSipDomainId);
            }
            else
            {
                // Reached only when SkypeSipDomainId is null. A supplied Id therefore wins over a
                // name, even when both are set and point to different domains.
                sipDomain = _skypeSipToTran.GetSkypeSipDomainDetailsByName(input.SkypeSipDomainName);
            }

            // Either lookup returning null ends the request with a bare 404 before anything is
            // created, and the body does not say which field failed to match.
            if (sipDomain == null)
                return Request.CreateResponse(System.Net.HttpStatusCode.NotFound);

            // A domain whose OrganizationId is -1 cannot take a MixedServersUser, and the request
            // fails with 400 and the message shown. Other user types pass this check whatever the
            // Id is.
            if (sipDomain.OrganizationId == -1 && (input.UserType == SkypeUserTypes.MixedServersUser.ToInt()))
                return Request.CreateResponse(HttpStatusCode.BadRequest, "There is a need to add at least one user of type ON-Premise to allow all users of type Hybrid");

            // Only OnlyInOrgServer users are checked against registrar pool capacity. Every other
            // type goes straight to the transaction's AddSkypeUser call.
            if (input.UserType == SkypeUserTypes.OnlyInOrgServer.ToInt())
            {
                // Fetches the organization's existing on-premise users across all pools. The count
                // below narrows them to the pool chosen for the new user.
                List<SkypeUserDto>onlyOnPremiseUsers = _skypeUserTransaction.GetSkypeUsersByOrg(sipDomain.OrganizationId, SkypeUserTypes.OnlyInOrgServer);

                SkypeRegistrarPoolDto pool;
                // Uses the same Id-first rule as the SIP domain: the pool name is used only when
                // SkypeRegistrarPoolId is null.
                if(input.SkypeRegistrarPoolId != null)
                    pool = _skypeServerTransaction.GetRegistrarPoolDetails((int)input.SkypeRegistrarPoolId);
                else
                    pool = _skypeServerTransaction.GetRegistrarPoolDetails(input.SkypeRegistrarPoolName);

                // An unknown pool gives 404 even though the domain lookup succeeded, so the client
                // cannot tell from the status alone which lookup failed.
                if (pool == null)
                    return Request.CreateResponse(System.Net.HttpStatusCode.NotFound);

                // Counts the on-premise users already in the chosen pool. A user with a pool Id is
                // matched by Id; a user with only a pool name is matched against the pool's Fqdn;
                // a user with neither is not counted. Example: with pool Id 5, three users with
                // Id 5 and two users with no Id but a pool name equal to the Fqdn give 5.
                int numberOfOnlyOnPremiseUsers = onlyOnPremiseUsers.Count(sip => sip.SkypeRegistrarPoolId != null ? sip.SkypeRegistrarPoolId == pool.Id : sip.SkypeRegistrarPoolName != null && sip.SkypeRegistrarPoolName == pool.Fqdn);

                // A pool with no SkypeUsersNumber has no limit to compare against, so the request
                // is refused with 409 rather than treated as unlimited.
                if(pool.SkypeUsersNumber == null)
                    return Request.CreateResponse(HttpStatusCode.Conflict, "Max number of users was not defined in the registrar pool.");
                
                // A new user fits only while the count is strictly below the limit. For example, a
                // limit of 5 with a count of 5 gives 400, while a limit of 5 with a count of 4
                // lets the add go ahead and fills the pool.
                if (pool.SkypeUsersNumber <= numberOfOnlyOnPremiseUsers)
                    return Request.CreateResponse(HttpStatusCode.BadRequest, "There is no room for new users in the selected registrar pool.");
            }

            // The capacity checks above do not reserve anything. The transaction performs the
            // creation, and its ResultCode alone decides the response.
            SkypeUserDto resOutput = _skypeUserTransaction.AddSkypeUser(input);

            HttpResponseMessage response;
            // Invalid email gives 400, a missing record 404 and a duplicate 409; these three pass
            // the transaction's ResultMessage through. A failed add gives 500 and success gives
            // 201.
            switch (resOutput.ResultCode)
            {
                case (int)ResultCode.InvalidArgumentEmail:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, resOutput.ResultMessage);
                    break;
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resOutput.ResultMessage);
                    break;
                case (int)ResultCode.DuplicateRecord:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, resOutput.ResultMessage);
                    break;
                // The transaction's message is replaced here by a fixed text, unlike the three
                // cases above, which pass ResultMessage through unchanged.
                case (int)ResultCode.AddOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to create new user.");
                    break;
                case (int)ResultCode.Success:
                    // The body is the DTO returned by the transaction, not the input, so any
                    // fields the transaction filled in reach the client.
                    response = Request.CreateResponse(HttpStatusCode.Created, resOutput);
                    break;
                // Any result code not listed above falls through to 503 with a generic text.
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }

        /// <summary>
        ///     Returns a list of Skype Users
        ///     (Requires permission - ViewSkype)
        /// </summary>
        [Route("")]
        [HttpGet]
        [ValidateModel]
        public HttpResponseMessage ListSkypeUsers([FromUri]SkypeUserSearchDto searchDetails)
        {
            // If model binding yields no search object, a default one is used, so the transaction
            // and the paging helper always receive an instance.
            searchDetails = searchDetails ?? new SkypeUserSearchDto();
            SkypeUserListDetailedDto output = _skypeUserTransaction.GetSkypeUsers(searchDetails);

            // A null list gives 204 and skips paging. An empty but non-null list still goes
            // through paging and returns 200.
            if (output.SkypeUsersList == null)
                return Request.CreateResponse(HttpStatusCode.NoContent);

            // Paging links are built from the same search object that drove the query, so the
            // links repeat the client's filters.
            PagingHelper.CreatePagingAndLinks(this, output, searchDetails);
            // Runs after paging and edits the user objects in place, so the response body carries
            // each user's Extension. Its return value is not used here.
            MapLineUriToExt(output);

            return Request.CreateResponse(HttpStatusCode.OK, output);
        }

        /// <summary>
        ///     Returns Skype User details
        ///     (Requires permission - ViewSkype)
        /// </summary>
        [Route("{skypeUserId:int:min(1)}", Name = "GetSkypeUserDetails")]
        [HttpGet]
        public HttpResponseMessage GetSkypeUserDetails(int skypeUserId)
        {
            // Ids below 1 do not match this route, because of the min(1) constraint. A null from
            // the transaction becomes 404 with no body.
            SkypeUserDto skypeUserDto = _skypeUserTransaction.GetSkypeUserById(skypeUserId);

            if (skypeUserDto == null)
                return Request.CreateResponse(HttpStatusCode.NotFound);

            return Request.CreateResponse(HttpStatusCode.OK, skypeUserDto);
        }

        /// <summary>
        ///     Delete skype user.
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{skypeUserId:int:min(1)}")]
        [HttpDelete]
        public HttpResponseMessage DeleteSkypeUser(int skypeUserId)
        {
            // The delete outcome comes back as a bare integer result code, not a DTO.
            int resultCode = _skypeUserTransaction.DeleteSkypeUser(skypeUserId);

            HttpResponseMessage response;
            // RecordNotFound sends the numeric code itself as the body. Success gives 204 with no
            // body. A failed delete and any unlisted code both give 503 and differ only in their
            // text.
            switch (resultCode)
            {
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.DeleteOperationFailed:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Failed to delete user.");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }

        /// <summary>
        ///     Change user password.
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/change-password", Name = "ChangeSkypeUserPassword")]
        [HttpPut]
        public HttpResponseMessage ChangeSkypeUserPassword(int userId, SkypeUserChangePasswordDto passwordDto)
        {
            // This action has no ValidateModel attribute, so passwordDto reaches the transaction
            // as received and any checking of it happens there.
            int resultCode = _skypeUserTransaction.EditSkypeUserPassword(userId, passwordDto);

            HttpResponseMessage response;
            // UnAuthorised and NotGroupUser map to 403, not 401. UninitializedServerType gives
            // 400, while connection and line URI errors give 500. Both password-rule failures give
            // 400 with the code name as the body. UpdateOperationFaild maps to 501, and unlisted
            // codes give 503.
            switch (resultCode)
            {
                case (int)ResultCode.UnAuthorised:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "UnAuthorised operation.");
                    break;
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest,  "Wrong organization type or Uninitialized server type.");
                    break;
                case (int)ResultCode.ConnectionError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to connect to machine: server VM not found.");
                    break;
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int)ResultCode.AttributeNotExistOrValueNotValid:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Attribute does not exist or validation error has occured.");
                    break;
                case (int)ResultCode.InvalidArgumentPasswordLength: //password length is less that required
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "InvalidArgumentPasswordLength");
                    break;
                case (int)ResultCode.InvalidArgumentPasswordStrength:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "InvalidArgumentPasswordStrength");
                    break;
                case (int)ResultCode.UpdateOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.NotImplemented, "User not updated in database for other susans");
                    break;
                case (int)ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }
        
        /// <summary>
        ///     Update user profile properties.
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/general-profile", Name = "UpdateSkypeUserProperties")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserProperties(int userId, SkypeUserGeneralProfileDto userProfileDto)
        {
            // Like the other update actions, this returns an integer code. The profile DTO is not
            // model-validated here.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserProperties(userId, userProfileDto);

            HttpResponseMessage response;

            // Shares the password-change mapping for common codes and adds InvalidArgumentEmail as
            // 400 and DuplicateRecord as 409, with the numeric code as the body.
            // InvalidArgumentPasswordStrength maps to 409 here, not to the 400 used by the
            // password change.
            switch (resultCode)
            {
                case (int) ResultCode.UnAuthorised:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "UnAuthorised operation.");
                    break;
                case (int) ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int) ResultCode.InvalidArgumentEmail:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Invalid Argument Email");
                    break;
                case (int) ResultCode.DuplicateRecord:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, resultCode);
                    break;
                case (int) ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Wrong organization type or Uninitialized server type.");
                    break;
                case (int) ResultCode.ConnectionError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to connect to machine: server VM not found.");
                    break;
                case (int) ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int) ResultCode.AttributeNotExistOrValueNotValid:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Attribute does not exist or validation error has occured.");
                    break;
                case (int) ResultCode.UpdateOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.NotImplemented, "User not updated in database for other susans");
                    break;
                case (int) ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int) ResultCode.InvalidArgumentPasswordStrength:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Action is not allowed. Password complexity requirements are insufficient.");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }

        /// <summary>
        /// Returns Skype User General properties
        /// (Required permission - ViewSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/general-profile", Name= "GetSkypeUserProperties")]
        [HttpGet]
        public HttpResponseMessage GetSkypeUserProperties(int userId)
        {
            // A null result, for an unknown user or otherwise, becomes 404. Otherwise the profile
            // DTO is returned unchanged with 200.
            SkypeUserGeneralProfileDto skypeUserProfileDto = _skypeUserTransaction.GetSkypeUserGeneralProfileDetails(userId);

            if (skypeUserProfileDto == null)
                return Request.CreateResponse(HttpStatusCode.NotFound);

            return Request.CreateResponse(HttpStatusCode.OK, skypeUserProfileDto);
        }

        /// <summary>
        ///     Get user advanced settings.
        ///     (Required permission - ViewSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/advanced-properties", Name = "GetSkypeUserAdvancedSettings")]
        [HttpGet]
        public HttpResponseMessage GetSkypeUserAdvancedSettings(int userId)
        {
            // Same pattern as the general profile: null gives 404, and anything else is returned
            // as is with 200.
            SkypeUserAdvancedPropertiesDto skypeUserAdvancedSettingsDto = _skypeUserTransaction.GetSkypeUserAdvancedSettingsDetails(userId);

            if (skypeUserAdvancedSettingsDto == null)
                return Request.CreateResponse(HttpStatusCode.NotFound);

            return Request.CreateResponse(HttpStatusCode.OK, skypeUserAdvancedSettingsDto);
        }

        /// <summary>
        ///     Update user policy settings (might requires more time - An online operation when used in registrar pool mode)
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/advanced-properties", Name = "UpdateSkypeUserAdvancedProperties")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserAdvancedProperties(int userId, SkypeUserAdvancedPropertiesDto userPropDto)
        {
            // The call is synchronous, so when the transaction runs a long online operation the
            // HTTP request stays open until it returns.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserAdvancedSettings(userId, userPropDto);

            HttpResponseMessage response;

            // Uses the same code set as the status and forwarding updates, with no password or
            // email cases. A password-related code arriving here would fall to the 503 default.
            switch (resultCode)
            {
                case (int) ResultCode.UnAuthorised:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "UnAuthorised operation.");
                    break;
                case (int) ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int) ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Wrong organization type or Uninitialized server type.");
                    break;
                case (int) ResultCode.ConnectionError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to connect to machine: server VM not found.");
                    break;
                case (int) ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int) ResultCode.AttributeNotExistOrValueNotValid:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Attribute does not exist or validation error has occured.");
                    break;
                case (int) ResultCode.UpdateOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.NotImplemented, "User not updated in database for other susans");
                    break;
                case (int) ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }

        /// <summary>
        ///     Update user status (enable/ disable user).
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/status", Name = "UpdateSkypeUserStatus")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserStatus(int userId, SkypeUserStatusDto userStatusDto)
        {
            // The enable or disable flag travels inside userStatusDto. The controller does not
            // inspect it and only maps the resulting code.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserStatus(userId, userStatusDto);
            
            HttpResponseMessage response;
            // The mapping matches UpdateSkypeUserAdvancedProperties case for case. A change to one
            // usually belongs in the others that share these codes.
            switch (resultCode)
            {
                case (int)ResultCode.UnAuthorised:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "UnAuthorised operation.");
                    break;
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest,"Wrong organization type or Uninitialized server type.");
                    break;
                case (int)ResultCode.ConnectionError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to connect to machine: server VM not found.");
                    break;
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int)ResultCode.AttributeNotExistOrValueNotValid:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Attribute does not exist or validation error has occured.");
                    break;
                case (int)ResultCode.UpdateOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.NotImplemented, "User not updated in database for other susans");
                    break;
                case (int)ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }

            return response;
        }

        /// <summary>
        ///     Update forwarding settings for user.
        ///     (Requires permission - EditSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/forwarding", Name = "UpdateSkypeUserForwardingSettings")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserForwardingSettings(int userId, SkypeUserForwardingSettingsDto userForwardingDto)
        {
            // Forwarding settings are passed through unvalidated, and the outcome is mapped below
            // with the same table as the status update.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserForwardingSettings(userId, userForwardingDto);

            HttpResponseMessage response;
            switch (resultCode)
            {
                case (int)ResultCode.UnAuthorised:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "UnAuthorised operation.");
                    break;
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Wrong organization type or Uninitialized server type.");
                    break;
                case (int)ResultCode.ConnectionError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to connect to machine: server VM not found.");
                    break;
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int)ResultCode.AttributeNotExistOrValueNotValid:
                    response = Request.CreateResponse(HttpStatusCode.Conflict, "Attribute does not exist or validation error has occured.");
                    break;
                case (int)ResultCode.UpdateOperationFaild:
                    response = Request.CreateResponse(HttpStatusCode.NotImplemented, "User not updated in database for other susans");
                    break;
                case (int)ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }
            return response;
        }

        /// <summary>
        ///     Get forwarding settings for user.
        ///     (Requires permission - ViewSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/forwarding", Name = "GetSkypeUserForwardingSettings")]
        [HttpGet]
        public HttpResponseMessage GetSkypeUserForwardingSettings(int userId)
        {
            // A null settings object becomes 404. Otherwise it is returned as is with 200.
            SkypeUserForwardingSettingsDto s = _skypeUserTransaction.GetForwardingSettingsByUserId(userId);

            if(s  == null)
                return Request.CreateResponse(HttpStatusCode.NotFound);

            return Request.CreateResponse(HttpStatusCode.OK, s);
        }

        /// <summary>
        /// Checks Bulk skype users list feasibility
        /// ( - ViewSkype)
        /// </summary>
        [Route("bulk/feasibility")]
        [HttpPut]
        [ValidateModel]
        public HttpResponseMessage CheckBulkSkypeUsersFeasibility(SkypeBulkUsersFeasibilityDto input)
        {
            // The check is delegated whole to the transaction. Only the ServerResourcesOutput part
            // of the result decides whether an exception is thrown.
            SkypeBulkUsersFeasibilityOutput output = _skypeUserTransaction.CheckBulkSkypeUsersFeasibility(input);

            // Only two codes stop the request. Every other code, whatever its meaning, falls
            // through to 200 with the full output, so the client must read the result details from
            // the body.
            switch (output.ServerResourcesOutput.ResultCode)
            {
                case (int)ResultCode.NetworkUnAvailable:
                    // Passes the transaction's message through, while the internal-error case
                    // below uses a fixed text instead.
                    throw new BadRequestException(output.ServerResourcesOutput.ResultMessage);
                case (int)ResultCode.NetworkInternalError:
                    throw new NetworkInternalErrorException("Failed communication with provisioning api");
            }

            return Request.CreateResponse(HttpStatusCode.OK, output);
        }

        /// <summary>
        /// Creates bulk of Skype users - Create from CSV file
        /// ( - ViewSkype)
        /// </summary>
        [Route("bulk")]
        [HttpPost]
        [ValidateModel]
        [Audit("SkypeUser", "AddBulkSkypeUsers", "", "")]
        public HttpResponseMessage AddBulkSkypeUsers(SkypeBulkUsersListDto input)
        {
            // The whole list is handed to the transaction in one call, and a single overall result
            // code is read back from the output.
            SkypeUserListDetailedDto output = _skypeUserTransaction.AddListOfSkypeUsers(input);

            // Each listed failure ends the request by throwing. Codes not listed, including
            // Success, fall through to building the normal response.
            switch (output.ReultCode)
            {
                // RequestLocked is reported with a fixed "already exists" text, while
                // DuplicateRecord below passes the transaction's own message.
                case (int)ResultCode.RequestLocked:
                    throw new ConflictException("Skype User already exists");
                case (int)ResultCode.InvalidArgumentEmail:
                    throw new BadRequestException(output.ResultMessage);
                case (int)ResultCode.InvalidArgumentRegularExpression:
                    throw new BadRequestException(output.ResultMessage);
                case (int)ResultCode.InvalidArgumentPasswordStrength:
                    throw new BadRequestException(output.ResultMessage);
                case (int)ResultCode.RecordNotFound:
                    throw new NotFoundException(output.ResultMessage);
                case (int)ResultCode.DuplicateRecord:
                    throw new ConflictException(output.ResultMessage);
                case (int)ResultCode.UnAuthorised:
                    throw new UnauthorizedException();
                // Failed, the email, regular-expression and password-strength cases all give a
                // BadRequestException carrying the transaction's message. Only the line URI case
                // uses a fixed text.
                case (int)ResultCode.Failed:
                    throw new BadRequestException(output.ResultMessage);
                case (int)ResultCode.NotGroupUser:
                    throw new ConflictException("Domain is not of group policy type");
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    throw new BadRequestException("Wrong user attribute in the file");
            }

            // A null list after a non-failing code gives 204. Otherwise the created users are
            // paged and returned like a normal list.
            if (output.SkypeUsersList == null)
                return Request.CreateResponse(HttpStatusCode.NoContent);

            // The bulk input object itself supplies the paging parameters for the links.
            PagingHelper.CreatePagingAndLinks(this, output, input);
            MapLineUriToExt(output);

            return Request.CreateResponse(HttpStatusCode.OK, output);
        }

        /// <summary>
        /// Update Telephony settings
        /// ( - ViewSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/telephony-settings", Name = "UpdateSkypeUserTelephonySettings")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserTelephonySettings(int userId, SkypeUserTelephonySettingsDto userTelephonySettingsDto)
        {
            // Telephony updates go through the same integer-code pattern as the other update
            // actions.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserTelephonySettings(userId, userTelephonySettingsDto);

            HttpResponseMessage response;
            // Handles a smaller set of codes than the other updates. UnAuthorised, ConnectionError
            // or AttributeNotExistOrValueNotValid, if returned, fall to the 503 default here.
            switch (resultCode)
            {
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int)ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Wrong organization type or Uninitialized server type.");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }
            return response;
        }

        /// <summary>
        /// Update Policy settings - (Long Operation)
        /// ( - ViewSkype)
        /// </summary>
        [Route("{userId:int:min(1)}/policy-settings", Name = "UpdateSkypeUserPolicySettings")]
        [HttpPut]
        public HttpResponseMessage UpdateSkypeUserPolicySettings(int userId, SkypeUserPolicySettingsDto userPolicySettingsDto)
        {

            // This call can run a long online operation, and the request waits until the
            // transaction returns.
            int resultCode = _skypeUserTransaction.UpdateSkypeUserPolicySettings(userId, userPolicySettingsDto);

            HttpResponseMessage response;
            // Uses the same cases as the telephony update plus LongOperationFailed, which gives
            // 500 with a retry hint. Other unlisted codes give 503.
            switch (resultCode)
            {
                case (int)ResultCode.RecordNotFound:
                    response = Request.CreateResponse(HttpStatusCode.NotFound, resultCode);
                    break;
                case (int)ResultCode.LineUriOrOtherSettingsError:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Lineuri or other settings may be fault, please review lineuri or settings.");
                    break;
                case (int)ResultCode.NotGroupUser:
                    response = Request.CreateResponse(HttpStatusCode.Forbidden, "Action is not allowed. User is not a group-policy user");
                    break;
                case (int)ResultCode.UninitializedServerType:
                    response = Request.CreateResponse(HttpStatusCode.BadRequest, "Wrong organization type or Uninitialized server type.");
                    break;
                case(int)ResultCode.LongOperationFailed:
                    response = Request.CreateResponse(HttpStatusCode.InternalServerError, "Failed to finish the online operation, please try again later.");
                    break;
                case (int)ResultCode.Success:
                    response = Request.CreateResponse(HttpStatusCode.NoContent);
                    break;
                default:
                    response = Request.CreateResponse(HttpStatusCode.ServiceUnavailable, "Service unavailable.");
                    break;
            }
            return response;
        }

#endregion Controller Methods
        /// <summary>
        /// Fills each user's Extension from its line URI record, editing the list's objects in
        /// place. It returns false when there is nothing to process and true otherwise, even if no
        /// user got an Extension. Example: users with LineUriId 7, null and 9, where 9 is not
        /// found, give one updated user and a result of true.
        /// </summary>
        private bool MapLineUriToExt(SkypeUserListDetailedDto skypeUserListDetailedDto)
        {
            if (skypeUserListDetailedDto == null)
                return false;

            if (skypeUserListDetailedDto.SkypeUsersList == null)
                return false;

            // An empty list returns false just like a null one, so a false result does not tell
            // the caller which case occurred.
            if (!skypeUserListDetailedDto.SkypeUsersList.Any())
                return false;

            List<SkypeUserDto> users = skypeUserListDetailedDto.SkypeUsersList;

            // Makes one line URI lookup per user that has an Id, so a page of N such users costs N
            // transaction calls.
            foreach (var skypeUserDto in users)
            {
                // A user without a LineUriId keeps whatever Extension it already had.
                if (skypeUserDto.LineUriId == null)
                    continue;

                var lineuri = _lineUriTransaction.GetLineUriById((int) skypeUserDto.LineUriId);
                // An Id with no matching record is skipped without error, so one bad reference
                // does not fail the whole list.
                if (lineuri == null)
                    continue;

                // Overwrites any Extension already on the DTO, including with whatever value the
                // line URI record holds.
                skypeUserDto.Extension = lineuri.Extension;
            }

            // Reached even when every user was skipped, so true only means the list was non-empty.
            return true;
        }
    }
}
