/*
 * Web API controller for SharePoint site users under the "sharepoint/sites/{siteId}/users" routes:
 * adding, listing, reading, deleting, role updates, password reset and general-profile read and
 * update. Each action hands its work to ISharePointUserTransaction and turns the returned result
 * into an HttpResponseMessage through BaseController.BuildResponse. On success the response is OK
 * and carries the payload in an anonymous object with a Result property. On failure it is
 * BadRequest with the transaction's exception message, or the generic error text if that message
 * is blank. Adding a user first resolves the site owner, that owner's organization, the site's
 * SharePoint server and the server's domain through the other transactions, blocking on each with
 * .Result.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.SharePoint;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Linq;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Every action inherits the "sharepoint" prefix and the ValidateRights filter. The int:min(1)
    /// constraints mean a request with siteId or userId 0 or negative matches no route at all, so
    /// it never reaches an action.
    /// </summary>
    [RoutePrefix("sharepoint")]
    [ValidateRights]
    public class SharePointUserController : BaseController
    {
        #region Private variables

        /// <summary>
        /// Each dependency is readonly and assigned once in the constructor, so one controller
        /// instance shares these transactions across its actions.
        /// </summary>
        private readonly IUserPermissionsTransaction _userPermTransaction;
        private readonly ISharePointUserTransaction _sharePointUserTransaction;
        private readonly IOrganizationTransaction _organizationTransaction;
        private readonly ISharePointSiteTransaction _sharePointSiteTransaction;
        private readonly IServersTransaction _serversTransaction;
        private readonly IServerResourcesReportTransaction _serverResourcesReportTransaction;

        #endregion

        #region Constructor

        /// <summary>
        /// The parameter order differs from the field order, with serverResourceTransaction before
        /// serversTransaction. Callers that build the controller by hand must match parameters by
        /// type, not by position against the fields.
        /// </summary>
        public SharePointUserController(ISharePointUserTransaction sharePointUserTransaction, IUserPermissionsTransaction userPermTransaction,
                                        IOrganizationTransaction organizationTransaction, ISharePointSiteTransaction sharePointSiteTransaction, IServerResourcesReportTransaction serverResourceTransaction, IServersTransaction serversTransaction)
        {
            _userPermTransaction = userPermTransaction;
            _sharePointUserTransaction = sharePointUserTransaction;
            _organizationTransaction = organizationTransaction;
            _sharePointSiteTransaction = sharePointSiteTransaction;
            _serverResourcesReportTransaction = serverResourceTransaction;
            _serversTransaction = serversTransaction;
        }

        #endregion

        #region SharePoint User APIs
        /// <summary>
        /// Add SP User
        /// </summary>
        [ValidateModel]
        [Audit("SharePointUser", "AddSharePointUser", "", "input.DisplayName")]
        [Route("sites/{siteId:int:min(1)}/users")]
        [HttpPost]
        public HttpResponseMessage AddSharePointUser(int siteId, [FromBody]SharePointUserDto input)
        {
            // The site's OwnerId is fetched first because the organization lookup on the next line
            // needs it. .Result blocks the request thread until the transaction completes.
            var userId = _sharePointSiteTransaction.GetSharePointSite(siteId).Result.OwnerId;
            // Any OrganizationId the client sent in the body is overwritten with the ClientId
            // resolved for the site owner and this site.
            input.OrganizationId = _serverResourcesReportTransaction.GetUserOrganization(userId, siteId).Result.ClientId;
            // Only servers whose ServerTypeId equals ServerTypeNames.BitaratSharePoint qualify,
            // and the first match in returned order is used. When a site has several such servers,
            // the order the transaction returns decides which one is picked.
            var server = _serversTransaction.GetSiteServers(siteId).Result.FirstOrDefault(p => p.ServerTypeId == (int)ServerTypeNames.BitaratSharePoint);
            if (server == null)
            {
                // Without a matching server the request ends here with BadRequest, before any
                // domain lookup or user creation happens.
                return BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            }
            var serverId = server.Id;
            // The first Domain-type resource attribute of the chosen server supplies the
            // VariableValue handed to IdentifyUserNameDomain. Its result replaces the user name,
            // so the transaction receives the domain-adjusted name rather than the raw input.
            input.UserName = input.UserName.IdentifyUserNameDomain(_serverResourcesReportTransaction.GetServerResourceAttributes(serverId, (int)ResourceTypeNames.Domain).Result.FirstOrDefault().VariableValue);
            // CreatedBy comes from the authenticated caller's UserId on BaseController, not from
            // the request body.
            input.CreatedBy = UserId;
            // This default is overwritten in both branches below, so the pre-built BadRequest is
            // never actually returned.
            var responseMessage = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // The transaction result exposes Success, Result and HcException. The branch below
            // reads Result only on success and HcException only on failure.
            var result = _sharePointUserTransaction.AddSharePointUser(siteId, input);
            if (result.Success)
            {
                responseMessage = BuildResponse(MessageConstants.UserAdded, new { result.Result }, HttpStatusCode.OK);
                return responseMessage;
            }
            else
            {
                // The exception message is used when it is non-blank. For example, a null
                // HcException gives a null message, and "   " is whitespace; both fall back to
                // MessageConstants.Error.
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                responseMessage = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return responseMessage;
            }
        }

        /// <summary>
        /// Get SP User
        /// </summary>
        [Route("sites/{siteId:int:min(1)}/users/{sharePointUserId:int:min(1)}", Name = "GetSharePointUserDetails")]
        [HttpGet]
        public HttpResponseMessage GetSharePointUserDetails(int sharePointUserId, int siteId = 0)
        {
            // siteId defaults to 0 in the signature, but the route template always binds it and
            // requires at least 1. Note that the transaction takes siteId first even though the
            // method lists it second.
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            var result = _sharePointUserTransaction.GetSharePointUserDetails(siteId, sharePointUserId);

            if (result.Success)
            {
                response = BuildResponse(MessageConstants.Success, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// Get SP Site Users
        /// </summary>
        [Route("sites/{siteId:int:min(1)}/users")]
        [ValidateModel]
        [HttpGet]
        public HttpResponseMessage GetSharePointUsers(int siteId, [FromUri]SharePointUserSearchDto searchDto)
        {
            // As in the other actions, this default is replaced in both branches.
            var responseMessage = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);


            // The sort direction is always OrderNames.Desc, whatever the caller sends. Only
            // SortColumn is taken from the request, and the GetPaging and GetTotalCount flags are
            // passed through unchanged.
            var result = _sharePointUserTransaction.GetSharePointUsers(siteId, searchDto.SearchString,
                        searchDto.CurrentPage, searchDto.PageSize, searchDto.SortColumn, OrderNames.Desc,
                        searchDto.GetPaging, searchDto.GetTotalCount);

            if (result.Success)
            {
                // The paging block echoes CurrentPage, PageSize and SortColumn from the request
                // and takes only TotalCount from the transaction result. The client can therefore
                // compute page counts, for example TotalCount 45 with PageSize 20 gives 3 pages.
                responseMessage = BuildResponse(MessageConstants.Success, new
                {
                    result.Result,
                    PagingParams = new PagingDto
                    {
                        CurrentPage = searchDto.CurrentPage,
                        PageSize = searchDto.PageSize,
                        SortColumn = searchDto.SortColumn,
                        TotalCount = result.TotalCount
                    }
                }, HttpStatusCode.OK);
                return responseMessage;
            }
            else
            {
                // Same fallback as the other actions: a non-blank exception message, otherwise the
                // generic error.
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                responseMessage = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return responseMessage;
            }
        }

        /// <summary>
        /// DELETE SP User
        /// </summary>
        [HttpDelete]
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}", Name = "DeleteSharePointSiteUser")]
        public HttpResponseMessage DeleteSharePointSiteUser(int siteId, int userId)
        {
            // Every non-add action follows the same shape: a default BadRequest, one transaction
            // call, then an OK or error response.
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // The caller's UserId is passed as a third argument alongside the site and the target
            // user.
            var result = _sharePointUserTransaction.DeleteSharePointSiteUser(siteId, userId, UserId);

            if (result.Success)
            {
                response = BuildResponse(MessageConstants.Success, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// Get SP User Roles
        /// </summary>
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}/roles", Name = "GetSharePointUserRoles")]
        [HttpGet]
        public HttpResponseMessage GetSharePointUserRoles(int siteId, int userId)
        {
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // Roles are read for the route's user within the route's site; the payload is wrapped
            // under Result like the other reads.
            var result = _sharePointUserTransaction.GetSharePointUserRoles(siteId, userId);

            if (result.Success)
            {
                response = BuildResponse(MessageConstants.Success, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// POST SP User Roles
        /// </summary>
        [HttpPost]
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}/roles", Name = "UpdateSharePointUserRoles")]
        public HttpResponseMessage UpdateSharePointUserRoles(int siteId, int userId, SharePointRoleListDto roleList)
        {
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // Select is deferred and is only evaluated when string.Join runs. The roles become one
            // comma-separated id string, for example ids 3, 5 and 8 give "3,5,8", and an empty
            // list gives an empty string.
            var roleIdList = roleList.Roles.Select(role => role.RoleId);
            // The transaction receives that joined string instead of the DTO, so the role ids are
            // flattened before they reach it.
            var result = _sharePointUserTransaction.UpdateSharePointUserRoles(siteId, userId, string.Join(",", roleIdList));

            if (result.Success)
            {
                // Success reports MessageConstants.UserRolesUpdated rather than the generic
                // success text.
                response = BuildResponse(MessageConstants.UserRolesUpdated, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// PUT SP User Password
        /// </summary>
        [HttpPut]
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}/change-password", Name = "ChangeSharePointUserPassword")]
        public HttpResponseMessage ChangeSharePointUserPassword(int siteId, int userId, SharePointUserChangePasswordDto passwordDto)
        {
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // The action is named change-password but calls ResetSharePointUserPassword. It passes
            // the DTO's TemporaryPassword together with the caller's UserId as the acting user.
            var result = _sharePointUserTransaction.ResetSharePointUserPassword(siteId, userId, UserId, passwordDto.TemporaryPassword);

            if (result.Success)
            {
                // Success reports MessageConstants.PasswordChanged and returns whatever the reset
                // returned under Result.
                response = BuildResponse(MessageConstants.PasswordChanged, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// PUT SP User General Profile
        /// </summary>
        [HttpPut]
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}/general-profile", Name = "UpdateSharePointUserProperties")]
        public HttpResponseMessage UpdateSharePointUserProperties(int siteId, int userId, SharePointGeneralProfileDto userProfileDto)
        {

            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // The profile DTO is passed through unchanged. Unlike AddSharePointUser, there is no
            // ValidateModel attribute here, so any validation happens in the transaction.
            var result = _sharePointUserTransaction.UpdateSharePointUserGeneralProfile(siteId, userId, userProfileDto);

            if (result.Success)
            {
                // Success reports MessageConstants.UserDetailsUpdated.
                response = BuildResponse(MessageConstants.UserDetailsUpdated, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// GET SP User Profile
        /// </summary>
        [Route("sites/{siteId:int:min(1)}/users/{userId:int:min(1)}/general-profile", Name = "GetSharePointUserProperties")]
        [HttpGet]
        public HttpResponseMessage GetSharePointUserProperties(int siteId, int userId)
        {
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // This action reads the same general-profile resource that the PUT action above
            // updates, keyed by the same site and user ids.
            var result = _sharePointUserTransaction.GetSharePointUserGeneralProfile(siteId, userId);

            if (result.Success)
            {
                response = BuildResponse(MessageConstants.Success, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }

        /// <summary>
        /// GET Existing SP Users
        /// </summary>
        [HttpGet]
        [Route("sites/{siteId:int:min(1)}/users/existing", Name = "GetExistingSharePointUsers")]
        public HttpResponseMessage GetExistingSharePointUsers(int siteId)
        {
            var response = BuildResponse(MessageConstants.Error, null, HttpStatusCode.BadRequest);
            // The literal "existing" segment needs no id. Only siteId is sent to the transaction,
            // and its list is returned under Result.
            var result = _sharePointUserTransaction.GetExistingSharePointUsers(siteId);

            if (result.Success)
            {
                response = BuildResponse(MessageConstants.Success, new { result.Result }, HttpStatusCode.OK);
                return response;
            }
            else
            {
                var exceptionMessage = result.HcException?.Message;
                var errorMessage = string.IsNullOrWhiteSpace(exceptionMessage) ? MessageConstants.Error : exceptionMessage;
                response = BuildResponse(errorMessage, null, HttpStatusCode.BadRequest);
                return response;
            }
        }
        #endregion
    }
}
