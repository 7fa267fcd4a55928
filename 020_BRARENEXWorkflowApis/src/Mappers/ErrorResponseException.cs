using System.Net;

namespace BRARENEX.Workflow.Apis.Mappers
{
    public partial class ErrorResponseException : System.Exception
    {
        public ErrorResponseException(System.Web.Http.Controllers.HttpRequestContext requestContext, HttpStatusCode notFound, object mailDomain, object permissionDenied) { }
        public ErrorResponseException(System.Web.Http.Controllers.HttpRequestContext requestContext, HttpStatusCode notFound, object arg2) { }
        public object ErrorCode { get; set; }
        public object ErrorDescription { get; set; }
    }
}
