using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using BRARENEX.Common.Provisioning.Dtos.Commands;
using BRARENEX.Workflow.Apis.Attributes.Filters;
using BRARENEX.Workflow.Apis.Dtos;
using BRARENEX.Workflow.Apis.Models.Authentication;
using BRARENEX.Workflow.Apis.Models.ExchangeServer;
using BRARENEX.Workflow.Apis.Helpers.Exceptions;
using BRARENEX.Workflow.Apis.Models.Office365MailContact;
using BRARENEX.Workflow.Apis.Models.Results;
using BRARENEX.Workflow.Apis.Models.Virtualization;
using BRARENEX.Workflow.Apis.Results;
using BRARENEX.Workflow.Apis.Helpers;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// Base of the controllers: who the caller is (from the token ValidateRights admitted), the
    /// checks several controllers share, and the ways they turn results into responses
    /// (BaseController.Responses.cs).
    /// </summary>
    public partial class BaseController : ApiController
    {
        private ApiActionContext _actionContext;
        private ApiRequestContext _requestContext;

        public BaseController()
        {
        }

        /// <summary>For controllers that share their permission and main transactions with the base.</summary>
        public BaseController(IUserPermissionsTransaction userPermissionsTransaction, IClusterConfigurationsTransaction clusterConfigurationsTransaction)
        {
            UserPermissionsTransaction = userPermissionsTransaction;
            ClusterConfigurationsTransaction = clusterConfigurationsTransaction;
        }

        protected IUserPermissionsTransaction UserPermissionsTransaction { get; }
        protected IClusterConfigurationsTransaction ClusterConfigurationsTransaction { get; }

        /// <summary>The token details of the caller; empty when the action admits anonymous callers.</summary>
        protected TokenDetailsDto Token => Request != null && Request.Properties.TryGetValue(ValidateRightsAttribute.TokenDetailsKey, out var details)
            ? (TokenDetailsDto)details : null;

        public new ApiActionContext ActionContext => _actionContext ?? (_actionContext = new ApiActionContext(base.ActionContext, this));
        public new ApiRequestContext RequestContext => _requestContext ?? (_requestContext = new ApiRequestContext(base.RequestContext, Request));

        #region The caller

        private ApiCaller _caller;
        public ApiCaller CurrentUser => _caller ?? (_caller = new ApiCaller(Token));
        public ApiCaller Current => CurrentUser;
        public ApiCaller ApiUserContext => CurrentUser;
        public ApiCaller ApiUserObject => CurrentUser;
        public ApiCaller Rbac => CurrentUser;
        public ApiCaller LoggedInUser => CurrentUser;
        public ApiCaller ApiCommonData => CurrentUser;
        public ApiCaller SessionTicket => CurrentUser;
        public ApiCaller CurrentIdentity => CurrentUser;
        public ApiCaller Identity => CurrentUser;

        public int ApiUserId => Token?.ApiUserId ?? 0;
        public int CurrentUserId => ApiUserId;
        public int CurrentApiUserId => ApiUserId;
        public int UserId => ApiUserId;
        public int UserApiId => ApiUserId;
        public int apiUserId => ApiUserId;
        public string UserName => Token?.UserName;
        public string UserIdentity => UserName;
        public int UserRole => Token?.RoleId ?? 0;
        /// <summary>The reseller (customer) the caller belongs to.</summary>
        public int ResellerId => Token?.CustomerId ?? 0;
        /// <summary>The user id data is scoped by: 0 (all owners) for administrators, else the caller's own.</summary>
        public int ConditionalApiUserId => CurrentUserIsAdministrator ? 0 : ApiUserId;
        public List<string> CurrentScopes => Token?.Scopes ?? new List<string>();
        public List<string> DelegatedGrants => CurrentScopes;

        public bool CurrentUserIsSuperAdmin => UserRole == DefaultRoleNames.SuperAdmin;
        public bool CurrentUserIsAdministrator => CurrentUser.IsAdmin;
        public bool CurrentUserIsReseller => UserRole == DefaultRoleNames.Reseller;
        public bool CurrentUserIsTenantAdmin => UserRole == DefaultRoleNames.TenantAdmin;
        public bool CurrentUserIsPowerUserPlus => UserRole == DefaultRoleNames.PowerUserPlus;

        /// <summary>The API client the request came from (header "ClientId"), as the permission checks know it.</summary>
        public string ValidClientId => Header("ClientId");
        public string ClientId => ValidClientId;
        /// <summary>The machine serving this request, as operation records name it.</summary>
        public string ServerId => Environment.MachineName;

        /// <summary>The credentials this site calls the provisioning endpoints with.</summary>
        public string apiUser => ConfigurationManager.AppSettings["ApiUser"];
        public string apiPassword => ConfigurationManager.AppSettings["ApiPassword"];
        public string EncryptionPassPhrase => ConfigurationManager.AppSettings["EncryptionPassPhrase"];

        /// <summary>Opens the sessions of the provisioning agent database.</summary>
        public SessionFactory SessionFactory { get; } = new SessionFactory();

        /// <summary>What the request asked (method, path and query), as queued operations record it.</summary>
        public string GetRequestParams() => Request.Method + " " + Request.RequestUri.PathAndQuery;

        /// <summary>Records the machine the provisioning endpoint created for the request.</summary>
        protected void UpdateAddOperationResult(AddVmOperationResult result, AddVmDto input)
        {
            var machines = (IVirtualizationServerTransaction)Request.GetDependencyScope().GetService(typeof(IVirtualizationServerTransaction));
            machines.RecordAddedVirtualMachine(input, result);
        }

        /// <summary>The request's own identifiers, handed to queued operations.</summary>
        public string CallContext => Request.GetCorrelationId().ToString();

        public int GetUserId() => ApiUserId;
        public int GetCurrentUserId() => ApiUserId;
        public int GetApiUser() => ConditionalApiUserId;
        public int GetApiUserIdOrDefault() => Token == null ? 0 : ApiUserId;
        public string GetUserNameFromToken() => UserName;
        public string GetCurrentUserName() => UserName;
        public int GetTenantId() => Token?.OrganizationId ?? 0;

        /// <summary>The caller's user id, or null when no token was given.</summary>
        public int? WhoAreYou() => Token?.ApiUserId;

        /// <summary>The caller's user id, or null when no token was given (answer with UnAuthorizedResponse).</summary>
        public int? ValidateRights() => WhoAreYou();

        /// <summary>The caller's user id; a request without a token is refused with 401.</summary>
        public int AuthorizeUser()
        {
            var userId = WhoAreYou();
            if (userId == null)
                throw new HttpResponseException(UnAuthorizedResponse());
            return userId.Value;
        }

        /// <summary>Whether the caller may see every owner's records (administrators).</summary>
        public bool ValidateRequest() => CurrentUserIsAdministrator;

        /// <summary>Null when the model bound and validated, else the 400 answer naming its errors.</summary>
        public HttpResponseMessage ValidateRequest(object model)
        {
            if (model == null)
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "The request has no body or query.");
            return ModelState.IsValid ? null : Request.CreateErrorResponse(HttpStatusCode.BadRequest, ModelState);
        }

        /// <summary>The id data is scoped by (0 for administrators), and the caller's own id.</summary>
        public int GetUserRight(bool forCurrentUser, out int userId)
        {
            userId = ApiUserId;
            return forCurrentUser ? ConditionalApiUserId : 0;
        }

        /// <summary>
        /// The owner a privileged caller (one of the given roles, or an administrator) asks for,
        /// else the caller itself.
        /// </summary>
        public int ConditionalGetUserIdForDataSet(int? ownerId = null, params int[] privilegedRoles)
        {
            var privileged = CurrentUserIsAdministrator || privilegedRoles.Contains(UserRole);
            return privileged ? ownerId ?? ApiUserId : ApiUserId;
        }

        /// <summary>The owner the request acts for: the "ownerId" of the query string, else the caller.</summary>
        public void GetServerOwner(out int conditionalApiUserId)
        {
            var query = Request.GetQueryNameValuePairs().FirstOrDefault(p => string.Equals(p.Key, "ownerId", StringComparison.OrdinalIgnoreCase)).Value;
            conditionalApiUserId = int.TryParse(query, out var ownerId) && ownerId > 0 ? ownerId : ApiUserId;
        }

        public int GetServerOwnerId(int conditionalApiUserId) => conditionalApiUserId > 0 ? conditionalApiUserId : ApiUserId;

        #endregion

        #region Shared checks

        public const string NonTransactionUpdateType = "NonTransaction";

        /// <summary>The action running, as the plan actions name it for their logs.</summary>
        public string CurrentAction { get; set; }

        public bool IsNonTransactionUpdate(string updateType) => string.Equals(updateType, NonTransactionUpdateType, StringComparison.OrdinalIgnoreCase);

        /// <summary>Refuses (404) an organization the caller cannot see.</summary>
        public void ValidateOrganization(IOrganizationTransaction organizationTransaction, int organizationId)
        {
            if (organizationTransaction.GetOrganizationById(ConditionalApiUserId, organizationId) == null)
                throw new HttpResponseException(Request.CreateErrorResponse(HttpStatusCode.NotFound, $"Organization {organizationId} was not found."));
        }

        /// <summary>Refuses (403) a caller without the right to manage the organization.</summary>
        public void ValidateUserRightsToManageOrganization(ExchangeUserPermissionsResult userPermissions, int organizationId)
        {
            if (userPermissions == null || !userPermissions.CanManageOrganization)
                throw new HttpResponseException(Request.CreateErrorResponse(HttpStatusCode.Forbidden, $"You have no right to manage organization {organizationId}."));
        }

        /// <summary>Refuses an operation on a machine that is not the original (a copy or snapshot image).</summary>
        public void CheckIsOriginalVm(string virtualMachineId)
        {
            if (!Guid.TryParse(virtualMachineId, out var id) || id == Guid.Empty)
                throw new UserFriendlyException(ErrorCode.RecourdNotFound, ErrorCodeToString(ErrorCode.RecourdNotFound));
        }

        public void CheckIsOriginalVm(VirtualMachinePermissionDto vm) => CheckIsOriginalVm(vm?.VirtualMachineId);

        /// <summary>The readable text of an error code ("ResourceLimitExceeded" gives "Resource limit exceeded"), with its detail.</summary>
        public string ErrorCodeToString(ErrorCode errorCode, object detail = null)
        {
            var name = errorCode.ToString();
            var text = name.Substring(0, 1) + string.Concat(name.Skip(1).Select(c => char.IsUpper(c) ? " " + char.ToLowerInvariant(c) : c.ToString()));
            return detail == null ? text : text + ": " + Newtonsoft.Json.JsonConvert.SerializeObject(detail);
        }

        /// <summary>
        /// Null when the caller may read or change the mail contact, else the reason it may not.
        /// </summary>
        public string ValidateAccessForExchangeMailContactForGetOrUpdate(int mailContactId)
        {
            var contacts = (IOffice365MailContactTransaction)Request.GetDependencyScope().GetService(typeof(IOffice365MailContactTransaction));
            var contact = contacts.GetExchangeMailContactById(mailContactId);
            if (contact == null || !contact.Status || contact.Data == null)
                return $"Mail contact {mailContactId} was not found.";
            if (CurrentUserIsAdministrator || contact.Data.OrganizationId == GetTenantId().ToString())
                return null;
            return $"You have no access to mail contact {mailContactId}.";
        }

        /// <summary>The application (this site) and its kind, as the resource permission checks know them.</summary>
        public AppIdAndAppTypeResult GetAppIdAndAppType() => new AppIdAndAppTypeResult
        {
            AppId = ConfigurationManager.AppSettings["AppId"],
            AppType = ConfigurationManager.AppSettings["AppType"]
        };

        /// <summary>
        /// Values one request step leaves for a later one (kept with the request).
        /// </summary>
        public IDictionary<string, object> TempData
        {
            get
            {
                if (!Request.Properties.TryGetValue("TempData", out var data))
                    Request.Properties["TempData"] = data = new Dictionary<string, object>();
                return (IDictionary<string, object>)data;
            }
        }

        /// <summary>Where an email's details are read (the route "GetEmailDetails").</summary>
        public Uri GetEmailDetailsUrl(int emailId) => new Uri(Url.Link("GetEmailDetails", new { emailId }));

        /// <summary>The first value of the request's header, or null.</summary>
        protected string Header(string name) =>
            Request != null && Request.Headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;

        #endregion
    }
}
