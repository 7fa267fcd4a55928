using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    /// <summary>
    /// Answers a request that failed a validation with its status and message.
    /// </summary>
    public class ValidationExceptionHandler
    {
        public HttpResponseMessage CreateResponse(HttpStatusCode status, string message) =>
            CreateResponse(status, message, null);

        public HttpResponseMessage CreateResponse(HttpStatusCode status, string message, object data) =>
            new HttpResponseMessage(status) { Content = new ObjectContent<object>(new { Message = message, Data = data }, new JsonMediaTypeFormatter()) };
    }
}
