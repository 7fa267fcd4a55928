using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;

namespace BRARENEX.Workflow.Apis.Controllers
{
    /// <summary>
    /// The action context as the Office 365 and Exchange mailbox controllers use it: the request,
    /// the caller's scoping id and their answers, whose messages are resource keys the client
    /// translates.
    /// </summary>
    public class ApiActionContext
    {
        private readonly BaseController _controller;

        public ApiActionContext(HttpActionContext context, BaseController controller)
        {
            Context = context;
            _controller = controller;
        }

        public HttpActionContext Context { get; }

        public HttpRequestMessage Request => _controller.Request;

        /// <summary>The user id data is scoped by (0 for administrators).</summary>
        public long GetApiUserId() => _controller.ConditionalApiUserId;

        public HttpResponseMessage BadRequest(string message) => Request.CreateResponse(HttpStatusCode.BadRequest, new { Message = message });

        public HttpResponseMessage SuccessOKMessage(string message) => Request.CreateResponse(HttpStatusCode.OK, new { Message = message });

        public HttpResponseMessage SuccessOKWithValueContent(object value) => Request.CreateResponse(HttpStatusCode.OK, value);

        public HttpResponseMessage SuccessResult(object value) => Request.CreateResponse(HttpStatusCode.OK, value);

        public HttpResponseMessage SuccessOKWithValueMessage(object value, string message) =>
            Request.CreateResponse(HttpStatusCode.OK, new { Message = message, Data = value });

        public HttpResponseMessage SuccessCreatedMessage(string message) => Request.CreateResponse(HttpStatusCode.Created, new { Message = message });

        public HttpResponseMessage SuccessDataCreated(object value, string message) =>
            Request.CreateResponse(HttpStatusCode.Created, new { Message = message, Data = value });

        /// <summary>
        /// An answer by result kind: 1 done, 2 done with exceptions (the message names them);
        /// operation 1 answers 200, 2 answers 201.
        /// </summary>
        public HttpResponseMessage Response(int resultKind, int operation, string message, object value, object errors) =>
            Request.CreateResponse(operation == 2 ? HttpStatusCode.Created : HttpStatusCode.OK, new
            {
                Status = resultKind == 1 ? "Success" : "CompletedWithExceptions",
                Message = message,
                Data = value,
                Errors = errors
            });
    }
}
