/*
 * Extension methods on HttpRequestMessage that build content-negotiated responses: 200 with a
 * value, 400 with a message and optional data, 404 with a message, or an empty 204.
 */
using System.Net;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Common
{
    /// <summary>
    /// The answers of the Skype server actions: the data on success, else a message.
    /// </summary>
    public static class HttpRequestMessageResponses
    {
        public static HttpResponseMessage SuccessResponse<T>(this HttpRequestMessage request, T value) =>
            request.CreateResponse(HttpStatusCode.OK, value);

        /// <summary>
        /// A null message becomes "The operation failed.", so the body always has text.
        /// </summary>
        public static HttpResponseMessage ErrorResponse(this HttpRequestMessage request, string message = null, object data = null) =>
            request.CreateResponse(HttpStatusCode.BadRequest, new { Message = message ?? "The operation failed.", Data = data });

        public static HttpResponseMessage NotFoundResponse(this HttpRequestMessage request, string message) =>
            request.CreateResponse(HttpStatusCode.NotFound, new { Message = message });

        /// <summary>
        /// No body is attached.
        /// </summary>
        public static HttpResponseMessage NoContentResponse(this HttpRequestMessage request) =>
            request.CreateResponse(HttpStatusCode.NoContent);
    }
}
