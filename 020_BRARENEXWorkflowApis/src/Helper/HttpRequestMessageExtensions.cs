using BRARENEX.Workflow.Apis.Helper.Enums;
using BRARENEX.Workflow.Apis.Models.Shared;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace BRARENEX.Workflow.Apis.Helper
{
    /// <summary>
    /// Extension methods on HttpRequestMessage, called as request.CreateXxxResponse(...) from
    /// controller actions.
    /// </summary>
    public static class HttpRequestMessageExtensions
    {
        /// <summary>
        /// Creates a not found response
        /// </summary>
        /// <param name="request"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static HttpResponseMessage CreateNotFoundResponse(this HttpRequestMessage request, string errorCode)
        {
            return request.CreateResponse(System.Net.HttpStatusCode.NotFound, new { ErrorCode = errorCode });
        }

        /// <summary>
        /// Creates an invalid access response
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static HttpResponseMessage CreateInvalidAccessResponse(this HttpRequestMessage request)
        {
            return request.CreateResponse(System.Net.HttpStatusCode.Forbidden, new { ErrorCode = ErrorCodes.InvalidAccess });
        }

        /// <summary>
        /// Creates a bad request response with optional error detail
        /// </summary>
        /// <param name="request"></param>
        /// <param name="errorDetail">The error detail.</param>
        /// <returns></returns>
        public static HttpResponseMessage CreateBadRequestResponse(this HttpRequestMessage request,
            string errorDetail = null)
        {
            return request.CreateResponse(System.Net.HttpStatusCode.BadRequest, new { ErrorCode = ErrorCodes.InvalidData, ErrorDetail = errorDetail });
        }

        /// <summary>
        /// Creates an invalid token response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="_status">The status.</param>
        /// <returns></returns>
        public static HttpResponseMessage CreateUnAuthResponse(this HttpRequestMessage request,
           StatusDto _status = null)
        {
            return request.CreateResponse(System.Net.HttpStatusCode.Unauthorized, _status ?? new StatusDto { Code = 401, Status = ErrorCodes.AuthenticationFailed, Message = "A valid token is required." });
        }

        /// <summary>
        /// Creates the conflict response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public static HttpResponseMessage CreateConflictResponse(this HttpRequestMessage request,
            string errorCode = "10001060"
        )
        {
            return request.CreateResponse(System.Net.HttpStatusCode.Conflict, new { ErrorCode = errorCode });
        }

        /// <summary>
        /// Creates response for precondition failures
        /// </summary>
        /// <param name="request"></param>
        /// <param name="errorCode"></param>
        /// <param name="errorDesc"></param>
        /// <returns></returns>
        public static HttpResponseMessage CreatePreConditionFailedResponse(this HttpRequestMessage request, string errorCode, string errorDesc = "")
        {
            return request.CreateResponse(System.Net.HttpStatusCode.PreconditionFailed, new { ErrorCode = errorCode, ErrorDescription = errorDesc });
        }
    }
}
