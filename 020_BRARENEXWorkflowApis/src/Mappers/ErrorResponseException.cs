/*
 * Builds an HttpResponseException whose response carries a body with the numeric status, a title
 * and a description, and keeps the same values as properties. The response is made through the
 * request when the context is an ApiRequestContext that holds one. Otherwise it is built directly
 * with a JSON formatter.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Controllers;

namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Stops an action with the status given and a body naming what failed and why; the code is
    /// the status as a MessageCode.
    /// </summary>
    public class ErrorResponseException : HttpResponseException
    {
        public ErrorResponseException(HttpRequestContext requestContext, HttpStatusCode status, string title, string description)
            : base(CreateResponse(requestContext, status, title, description))
        {
            // The cast keeps the number, so 404 gives NotFound. A status with no member here, such
            // as 500, still converts, to an unnamed MessageCode value.
            ErrorCode = (MessageCode)(int)status;
            Title = title;
            ErrorDescription = description;
        }

        /// <summary>
        /// The title falls back to the status name, so HttpStatusCode.Forbidden gives "Forbidden".
        /// </summary>
        public ErrorResponseException(HttpRequestContext requestContext, HttpStatusCode status, string description)
            : this(requestContext, status, status.ToString(), description)
        {
        }

        public MessageCode ErrorCode { get; }
        public string Title { get; }
        public string ErrorDescription { get; }

        private static HttpResponseMessage CreateResponse(HttpRequestContext requestContext, HttpStatusCode status, string title, string description)
        {
            var body = new { ErrorCode = (int)status, Message = title, ErrorDescription = description };
            // This is null when the context is null, is some other type or has no Request.
            var request = (requestContext as Controllers.ApiRequestContext)?.Request;
            // The request route lets Web API content negotiation pick the body format. The
            // fallback always writes JSON.
            return request != null ? request.CreateResponse(status, body) : new HttpResponseMessage(status) { Content = new ObjectContent<object>(body, new JsonMediaTypeFormatter()) };
        }
    }
}
