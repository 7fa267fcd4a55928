using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using BRARENEX.Common.Helpers.Extensions;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Apis.Helper;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.BillingConfig;
using BRARENEX.Workflow.Apis.Models.General;
using BRARENEX.Workflow.Apis.Models.Office365MailContact;
using BRARENEX.Workflow.Apis.Models.Shared;
using BRARENEX.Workflow.Apis.Models.Sites;
using BRARENEX.Workflow.Apis.Results;
using CommonApiResult = BRARENEX.Workflow.Apis.Common.Results.ApiResult;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The ways the controllers answer. Every answer is content-negotiated through the site's
    /// formatters; a failed result carries its message in the body.
    /// </summary>
    public partial class BaseController
    {
        public const int DefaultPageSize = 10;

        #region Plain answers

        public HttpResponseMessage ApiResponse(object value) => Request.CreateResponse(HttpStatusCode.OK, value);

        public HttpResponseMessage ApiResponse(HttpStatusCode status, object value) => Request.CreateResponse(status, value);

        public HttpResponseMessage ApiResponse(string message, HttpStatusCode status = HttpStatusCode.OK) =>
            Request.CreateResponse(status, new { Message = message });

        public HttpResponseMessage ApiResponse(string message, object value) =>
            Request.CreateResponse(HttpStatusCode.OK, new { Message = message, Data = value });

        public HttpResponseMessage ApiResponse(HttpStatusCode status, string message, object value) =>
            Request.CreateResponse(status, new { Message = message, Data = value });

        public HttpResponseMessage CreateResponse(HttpStatusCode status, object value) => Request.CreateResponse(status, value);

        /// <summary>A page of a list: the count of all items goes in the X-Total-Count header.</summary>
        public HttpResponseMessage CreateResponse(HttpStatusCode status, object value, PagedListOption paging)
        {
            var response = Request.CreateResponse(status, value);
            response.Headers.Add("X-Total-Count", paging.TotalCount.ToString());
            return response;
        }

        public HttpResponseMessage CreateErrorResponse(HttpStatusCode status, string message) => Request.CreateErrorResponse(status, message);

        public HttpResponseMessage CreateErrorResponse(HttpStatusCode status, IEnumerable<string> messages) =>
            Request.CreateErrorResponse(status, string.Join(Environment.NewLine, messages ?? new string[0]));

        public HttpResponseMessage HttpStatus<T>(HttpStatusCode status, T value) => Request.CreateResponse(status, value);

        public HttpResponseMessage BuildResponse(string message, object value, HttpStatusCode status) =>
            Request.CreateResponse(status, new { Message = message, Data = value });

        public HttpResponseMessage JsonContent(CommonApiResult result) => Request.CreateResponse(result.Status, result.Data);

        public HttpResponseMessage CreateHttpResponseMessage(HttpStatusCode status, string message, string errorCode) =>
            Request.CreateResponse(status, new { ErrorCode = errorCode, Message = message });

        public HttpResponseMessage ReturnOkResponse(object value) => Request.CreateResponse(HttpStatusCode.OK, value);

        public HttpResponseMessage CreateJsonResponse(object value = null, bool metadata = false) =>
            value == null ? Request.CreateResponse(HttpStatusCode.OK) : Request.CreateResponse(HttpStatusCode.OK, metadata ? new { Data = value, Type = value.GetType().Name } : value);

        /// <summary>The 401 answer ValidateRights gives a request without a valid token.</summary>
        public HttpResponseMessage UnAuthorizedResponse() => Request.CreateUnAuthResponse();

        public HttpResponseMessage Negotiate<T>(HttpStatusCode status, T value) => Request.CreateResponse(status, value);

        public new HttpResponseMessage Content<T>(HttpStatusCode status, T value) => Request.CreateResponse(status, value);

        public new HttpResponseMessage StatusCode(HttpStatusCode status) => Request.CreateResponse(status);

        public new HttpResponseMessage NotFound() => Request.CreateResponse(HttpStatusCode.NotFound);

        public new HttpResponseMessage InternalServerError() => Request.CreateResponse(HttpStatusCode.InternalServerError);

        /// <summary>A status record: code, status text and message.</summary>
        public StatusDto CreateStatus(int code, string status = null, string message = null) =>
            new StatusDto { Code = code, Status = status ?? ((HttpStatusCode)code).ToString(), Message = message ?? string.Empty };

        public OperationResult Success(object value) => new OperationResult(true, value);

        public OperationResult Failure(string message) => new OperationResult(false, message);

        public MediaTypeFormatter GetJsonFormatter() => Configuration?.Formatters.JsonFormatter ?? new JsonMediaTypeFormatter();

        /// <summary>
        /// The value in the form the caller asked for ("xml", else JSON; see
        /// RequestContext.GetResponseType()). The status is the answer's own business.
        /// </summary>
        public HttpContent ObjectContent<T>(HttpStatusCode status, T value, string responseType) =>
            new ObjectContent<T>(value, string.Equals(responseType, "xml", StringComparison.OrdinalIgnoreCase)
                ? (MediaTypeFormatter)(Configuration?.Formatters.XmlFormatter ?? new XmlMediaTypeFormatter()) : GetJsonFormatter());

        #endregion

        #region Results of the transactions

        /// <summary>A transaction's result: its status (or 200/500 by its success) with the result as body.</summary>
        public HttpResponseMessage ProcessResponse<T>(ApiResult<T> result)
        {
            var status = result.Status != 0 ? result.Status : result.Success ? HttpStatusCode.OK : HttpStatusCode.InternalServerError;
            return Request.CreateResponse(status, result);
        }

        public HttpResponseMessage ProcessResponse<T>(GenericResponse<T> result) =>
            Request.CreateResponse(result.Status ? HttpStatusCode.OK : HttpStatusCode.BadRequest, result);

        /// <summary>A permission verdict that is not "All": the caller may not do this (403 with the verdict).</summary>
        public HttpResponseMessage ProcessResponse(object verdict) => Request.CreateResponse(HttpStatusCode.Forbidden, new { Message = verdict?.ToString() });

        public HttpResponseMessage ProcessResponse() => Request.CreateResponse(HttpStatusCode.Forbidden);

        public ApiResult<ExceptionLoggerModel> ResponseNotFound(ExceptionLoggerModel errors) => Failed(HttpStatusCode.NotFound, errors);

        public ApiResult<ExceptionLoggerModel> ResponseBadRequest(ExceptionLoggerModel errors) => Failed(HttpStatusCode.BadRequest, errors);

        public ApiResult<ExceptionLoggerModel> ResponseForbidden(ExceptionLoggerModel errors) => Failed(HttpStatusCode.Forbidden, errors);

        private static ApiResult<ExceptionLoggerModel> Failed(HttpStatusCode status, ExceptionLoggerModel errors) => new ApiResult<ExceptionLoggerModel>
        {
            Success = false,
            Status = status,
            Message = errors?.Errors == null ? status.ToString() : string.Join(" ", errors.Errors),
            Data = errors
        };

        /// <summary>An ApiResponse with its own status; any other value as 200.</summary>
        public HttpResponseMessage GetResponse(object value) =>
            value is ApiResponse response ? Request.CreateResponse(response.Status, response) : Request.CreateResponse(HttpStatusCode.OK, value);

        /// <summary>
        /// The data of a paged result; when the call failed, the default value, and the failure's
        /// answer in errorResponse.
        /// </summary>
        public T ProcessPaging<T>(ApiResult<T> response, T defaultValue, out HttpResponseMessage errorResponse)
        {
            if (response != null && response.Success)
            {
                errorResponse = null;
                return response.Data;
            }
            errorResponse = response == null ? Request.CreateResponse(HttpStatusCode.InternalServerError) : ProcessResponse(response);
            return defaultValue;
        }

        public HttpResponseMessage CreateResponseMessageFromServiceResponse<T>(ServiceResponse<T> result) =>
            Request.CreateResponse(result.Status, result.Message);

        public HttpResponseMessage GetServiceResponse<T>(Func<ServiceResponse<T>> call)
        {
            try
            {
                return CreateResponseMessageFromServiceResponse(call());
            }
            catch (Exception ex)
            {
                return CreateExceptionResp(ex);
            }
        }

        #endregion

        #region Paged lists (Exchange settings)

        /// <summary>The page size and page the caller asked for ("pageSize", "page" in the query).</summary>
        public int PageSize => QueryInt("pageSize") ?? DefaultPageSize;
        public int CurntPage => QueryInt("page") ?? 1;
        public int CurntPageForMrbxDB => CurntPage;

        /// <summary>Whether the page asked for has items.</summary>
        public bool FillCollection<T>(ICollection<T> items, int curntPage) => items != null && items.Count > 0 && curntPage >= 1;

        public HttpResponseMessage GetNoRecordFoundResp() => Request.CreateResponse(HttpStatusCode.NotFound, new { Status = ResponseStatus.failure.ToString(), Message = ResponseHelper.NoRecordFound });

        public HttpResponseMessage GetOKReponse() => Request.CreateResponse(HttpStatusCode.OK, new { Status = ResponseStatus.success.ToString() });

        public HttpResponseMessage GetOKReponse<T>(T value) => Request.CreateResponse(HttpStatusCode.OK, value);

        public HttpResponseMessage GetWarningResponse(string message) => Request.CreateResponse(HttpStatusCode.OK, new { Status = ResponseStatus.warning.ToString(), Message = message });

        public HttpResponseMessage GerErrorResponse(ResponseStatus status, string message = null) =>
            Request.CreateResponse(HttpStatusCode.BadRequest, new { Status = status.ToString(), Message = message ?? ResponseHelper.OperationFailed });

        private int? QueryInt(string name)
        {
            foreach (var pair in Request.GetQueryNameValuePairs())
                if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase) && int.TryParse(pair.Value, out var value) && value > 0)
                    return value;
            return null;
        }

        #endregion

        #region Failures

        /// <summary>Runs an action body, answering an exception it throws (see CreateExceptionResp).</summary>
        public HttpResponseMessage ExecuteFunction(Func<HttpResponseMessage> body) => Run(body, null);

        /// <summary>As ExecuteFunction, logging the failure under the action's name (CurrentAction).</summary>
        public HttpResponseMessage GetHttpResponseMessage(Func<HttpResponseMessage> body) => Run(body, CurrentAction ?? GetType().Name);

        private HttpResponseMessage Run(Func<HttpResponseMessage> body, string action)
        {
            try
            {
                return body();
            }
            catch (Exception ex) when (!(ex is HttpResponseException))
            {
                return CreateExceptionResp(ex, action);
            }
        }

        /// <summary>An exception as an answer: a bad argument or invalid operation is 400, anything else 500.</summary>
        public HttpResponseMessage CreateExceptionResp(Exception ex) => CreateExceptionResp(ex, null);

        /// <summary>As CreateExceptionResp, logged under the action's name when given (else the exception's message).</summary>
        private HttpResponseMessage CreateExceptionResp(Exception ex, string action)
        {
            LogManager.LogError(action ?? ex.Message, ex);
            var status = ex is ArgumentException || ex is InvalidOperationException || ex is FormatException
                ? HttpStatusCode.BadRequest : HttpStatusCode.InternalServerError;
            return Request.CreateErrorResponse(status, ex.Message);
        }

        /// <summary>A data layer failure: a missing record is 404, a conflicting one 409, anything else as CreateExceptionResp.</summary>
        public HttpResponseMessage HandleDalExceptions(Exception ex)
        {
            if (ex is KeyNotFoundException)
                return Request.CreateErrorResponse(HttpStatusCode.NotFound, ex.Message);
            if (ex is System.Data.DataException)
                return Request.CreateErrorResponse(HttpStatusCode.Conflict, ex.Message);
            return CreateExceptionResp(ex);
        }

        /// <summary>Answers as JSON (the Office 365 organization actions).</summary>
        public JsonResponseBuilder _response => new JsonResponseBuilder(Request);

        /// <summary>The application log of the site.</summary>
        public ApplicationLog AppContext { get; } = new ApplicationLog();

        /// <summary>Stops the action with 400, the exception's message and what was wrong (summary).</summary>
        public void HandleException(Exception ex, object summary = null)
        {
            throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.BadRequest, new { Message = ex.Message, Summary = summary }));
        }

        #endregion
    }

    /// <summary>
    /// Builds JSON answers for a request.
    /// </summary>
    public class JsonResponseBuilder
    {
        private readonly HttpRequestMessage _request;

        public JsonResponseBuilder(HttpRequestMessage request)
        {
            _request = request;
        }

        public HttpResponseMessage CreateAsJson(HttpStatusCode status, object value) =>
            _request.CreateResponse(status, value, new JsonMediaTypeFormatter());
    }

    /// <summary>
    /// Logs a failure under the name of the application it happened in.
    /// </summary>
    public class ApplicationLog
    {
        public void LogError(App.Enums.Applications application, Exception ex) => LogManager.LogError(application.ToString(), ex);
    }
}
