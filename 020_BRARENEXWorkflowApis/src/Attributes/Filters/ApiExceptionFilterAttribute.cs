/*
 * Maps an action's exception to an HTTP error response: known exception types pick a status and
 * send their message, while anything unmatched is logged under the action's name and answered 500
 * without its message.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;
using BRARENEX.Common.Logging;
using BRARENEX.Workflow.Amazon;
using BRARENEX.Workflow.Apis.Exceptions;
using BRARENEX.Workflow.Apis.Helper.Exceptions;
using BRARENEX.Workflow.Apis.Helpers.Exceptions;
using BRARENEX.Workflow.Apis.Models.Organization;
using BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions;

namespace BRARENEX.Workflow.Apis.Attributes.Filters
{
    /// <summary>
    /// Answers the refusals the actions throw with their status and message (a bad request 400,
    /// a missing record 404, a conflict 409, ...); any other failure is logged and answered 500.
    /// </summary>
    public class ApiExceptionFilterAttribute : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext context)
        {
            var ex = context.Exception;
            HttpStatusCode status;
            // Cases are tested in order, so an exception matching an earlier case never reaches
            // the ApiException case.
            switch (ex)
            {
                case BadRequestException _:
                case UserFriendlyException _:
                case ExchangeDistributionListException _:
                case ExchangeServerException _:
                    status = HttpStatusCode.BadRequest;
                    break;
                case QueryException query:
                    // A QueryException with Code 0 is answered 500 and any other code 400; either
                    // way its message is sent.
                    status = query.Code == 0 ? HttpStatusCode.InternalServerError : HttpStatusCode.BadRequest;
                    break;
                case NotFoundException _:
                    status = HttpStatusCode.NotFound;
                    break;
                case ConflictException _:
                    status = HttpStatusCode.Conflict;
                    break;
                case UnauthorizedException _:
                    status = HttpStatusCode.Unauthorized;
                    break;
                case NetworkInternalErrorException _:
                    status = HttpStatusCode.BadGateway;
                    break;
                // Applies only when ErrorCode is a defined HttpStatusCode value (404 gives
                // NotFound); an undefined code such as 999 falls through to the default case.
                case ApiException api when Enum.IsDefined(typeof(HttpStatusCode), api.ErrorCode):
                    status = (HttpStatusCode)api.ErrorCode;
                    break;
                default:
                    LogManager.LogError(context.ActionContext.ActionDescriptor.ActionName, ex);
                    // A SystemLevelException sends its ErrorCode as the message, and any other
                    // exception gets a generic text, so the exception's own message stays out of
                    // the response.
                    context.Response = context.Request.CreateErrorResponse(HttpStatusCode.InternalServerError,
                        ex is SystemLevelException systemLevel ? systemLevel.ErrorCode : "An error occurred.");
                    return;
            }
            context.Response = context.Request.CreateErrorResponse(status, ex.Message);
        }
    }
}
