using System;
using System.Net;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Controllers
{
    public partial class BaseController : System.Web.Http.ApiController
    {
        public object PermissionCategory { get; set; }
        public HttpResponseMessage ApiResponse(HttpStatusCode created, HttpStatusCode arg1) { throw new System.NotImplementedException(); }
        public HttpResponseMessage ApiResponse(string allExchangeMailContacts) { throw new System.NotImplementedException(); }
        public HttpResponseMessage ApiResponse(HttpStatusCode arg0, string message, object arg2) { throw new System.NotImplementedException(); }
        public object apiUserId { get; set; }
        public object apiUser { get; set; }
        public object apiPassword { get; set; }
        public System.Net.Http.Formatting.MediaTypeFormatter GetJsonFormatter() { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateResponseMessageFromServiceResponse(BRARENEX.Common.Helpers.Extensions.ServiceResponse<object> result) { throw new System.NotImplementedException(); }
        public object CallContext { get; set; }
        public HttpResponseMessage GetServiceResponse(object arg0) { throw new System.NotImplementedException(); }
        public HttpResponseMessage JsonContent(BRARENEX.Workflow.Apis.Common.Results.ApiResult arg0) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateHttpResponseMessage(HttpStatusCode notFound, string arg1, object resourceByKey) { throw new System.NotImplementedException(); }
        public object CreateStatus(int arg0, string arg1, string arg2) { throw new System.NotImplementedException(); }
        public object CreateStatus(int arg0) { throw new System.NotImplementedException(); }
        public HttpResponseMessage HttpStatus(HttpStatusCode oK, BRARENEX.Workflow.Apis.Models.Servers.ExchangeServerDto statusDto) { throw new System.NotImplementedException(); }
        public object ErrorCodeToString(object roleNotInCluster) { throw new System.NotImplementedException(); }
        public object ErrorCodeToString(object resourceLimitExceeded, object priceListVmDto) { throw new System.NotImplementedException(); }
        public int ApiUserId { get; set; }
        public object GetUserNameFromToken() { throw new System.NotImplementedException(); }
        public object GetRequestParams() { throw new System.NotImplementedException(); }
        public object UserId { get; set; }
        public HttpResponseMessage BuildResponse(object error, object arg1, HttpStatusCode badRequest) { throw new System.NotImplementedException(); }
        public void CheckIsOriginalVm(object vm) { throw new System.NotImplementedException(); }
        public void ValidateOrganization(BRARENEX.Workflow.Apis.Transactions.Interfaces.IOrganizationTransaction organizationTransaction, int organizationId) { throw new System.NotImplementedException(); }
        public object ConditionalApiUserId { get; set; }
        public void ValidateUserRightsToManageOrganization(object userPermissions, int organizationId) { throw new System.NotImplementedException(); }
        public object EncryptionPassPhrase { get; set; }
        public HttpResponseMessage ProcessResponse(BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> result) { throw new System.NotImplementedException(); }
        public HttpResponseMessage ProcessResponse() { throw new System.NotImplementedException(); }
        public HttpResponseMessage HandleDalExceptions(Exception ex) { throw new System.NotImplementedException(); }
        public HttpResponseMessage GetResponse(BRARENEX.Workflow.Apis.Models.Sites.ApiResponse response) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.ProcessPagingResult ProcessPaging(object response, BRARENEX.Workflow.Apis.Models.Sites.PagedResult defaultValue, out object errorResponse) { throw new System.NotImplementedException(); }
        public object GetTenantId() { throw new System.NotImplementedException(); }
        public object GetApiUserIdOrDefault() { throw new System.NotImplementedException(); }
        public HttpResponseMessage ExecuteFunction(object arg0) { throw new System.NotImplementedException(); }
        public int GetUserId() { throw new System.NotImplementedException(); }
        public string UserName { get; set; }
        public object UserIdentity { get; set; }
        public object ValidateRights() { throw new System.NotImplementedException(); }
        public HttpResponseMessage UnAuthorizedResponse() { throw new System.NotImplementedException(); }
        public object AuthorizeUser() { throw new System.NotImplementedException(); }
        public HttpResponseMessage GetHttpResponseMessage(object arg0) { throw new System.NotImplementedException(); }
        public object UserApiId { get; set; }
        public HttpResponseMessage Negotiate(HttpStatusCode created, BRARENEX.Workflow.Apis.Models.Attachments.DeleteAutomationOutputDto ipAddress) { throw new System.NotImplementedException(); }
        public object GetCurrentUserId() { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.AppIdAndAppTypeResult GetAppIdAndAppType() { throw new System.NotImplementedException(); }
        public object ValidClientId { get; set; }
        public object UserRole { get; set; }
        public object GetApiUser() { throw new System.NotImplementedException(); }
        public object DelegatedGrants { get; set; }
        public HttpResponseMessage ValidateRequest() { throw new System.NotImplementedException(); }
        public HttpResponseMessage ValidateRequest(BRARENEX.Workflow.Apis.Models.Gateway.GatewaySearchDto searchDto) { throw new System.NotImplementedException(); }
        public int GetUserRight(bool arg0, out int userId) { throw new System.NotImplementedException(); }
        public object PageSize { get; set; }
        public object CurntPageForMrbxDB { get; set; }
        public bool FillCollection(object mailboxDbs, object curntPage) { throw new System.NotImplementedException(); }
        public object GetNoRecordFoundResp() { throw new System.NotImplementedException(); }
        public object GetOKReponse(int mailboxes) { throw new System.NotImplementedException(); }
        public object GetOKReponse() { throw new System.NotImplementedException(); }
        public Uri GetEmailDetailsUrl(int emailId) { throw new System.NotImplementedException(); }
        public object GetWarningResponse(object noRecordUpdated) { throw new System.NotImplementedException(); }
        public object GerErrorResponse(object failure) { throw new System.NotImplementedException(); }
        public object GerErrorResponse(object failure, string empty) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateJsonResponse(object diskUsageSettings, bool metadata) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateJsonResponse() { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateJsonResponse(object hostPanelAccess) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateExceptionResp(Exception ex) { throw new System.NotImplementedException(); }
        public object WhoAreYou() { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> ResponseNotFound(BRARENEX.Workflow.Apis.Models.Office365MailContact.ExceptionLoggerModel arg0) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> ResponseBadRequest(BRARENEX.Workflow.Apis.Models.Office365MailContact.ExceptionLoggerModel arg0) { throw new System.NotImplementedException(); }
        public object GetCurrentUserName() { throw new System.NotImplementedException(); }
        public void GetServerOwner(out int conditionalApiUserId) { throw new System.NotImplementedException(); }
        public object CurrentUserId { get; set; }
        public void HandleException(Exception arg0, object summary) { throw new System.NotImplementedException(); }
        public void HandleException(Exception arg0) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results._response _response { get; set; }
        public HttpResponseMessage CreateErrorResponse(HttpStatusCode badRequest, string messages) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateResponse(HttpStatusCode created, BRARENEX.Workflow.Apis.Models.BillingConfig.OperationResult arg1) { throw new System.NotImplementedException(); }
        public HttpResponseMessage CreateResponse(HttpStatusCode oK, object arg1, BRARENEX.Workflow.Apis.Models.BillingConfig.PagedListOption arg2) { throw new System.NotImplementedException(); }
        public object CurntPage { get; set; }
        public BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.ServerDto>> ResponseForbidden(BRARENEX.Workflow.Apis.Models.Office365MailContact.ExceptionLoggerModel arg0) { throw new System.NotImplementedException(); }
        public object ValidateAccessForExchangeMailContactForGetOrUpdate(int mailContactId) { throw new System.NotImplementedException(); }
        public string CurrentAction { get; set; }
        public bool IsNonTransactionUpdate(string updateType) { throw new System.NotImplementedException(); }
        public object NonTransactionUpdateType { get; set; }
        public int ConditionalGetUserIdForDataSet(object ownerId, object administrator, object tenantAdmin, object groupAdmin) { throw new System.NotImplementedException(); }
        public int ConditionalGetUserIdForDataSet() { throw new System.NotImplementedException(); }
        public int ConditionalGetUserIdForDataSet(object ownerId) { throw new System.NotImplementedException(); }
        public bool CurrentUserIsAdministrator { get; set; }
        public bool CurrentUserIsPowerUserPlus { get; set; }
        public bool CurrentUserIsTenantAdmin { get; set; }
        public object ServerId { get; set; }
        public object ClientId { get; set; }
        public object GetServerOwnerId(int conditionalApiUserId) { throw new System.NotImplementedException(); }
        public bool CurrentUserIsSuperAdmin { get; set; }
        public object CurrentApiUserId { get; set; }
        public object ReturnOkResponse(object arg0) { throw new System.NotImplementedException(); }
        public T Success<T>(string roleTypeId) { throw new System.NotImplementedException(); }
        public T Failure<T>(string arg0) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.Results.CurrentScopesData CurrentScopes { get; set; }
    }
}
