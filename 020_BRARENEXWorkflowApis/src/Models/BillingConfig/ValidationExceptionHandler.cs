using System.Net;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class ValidationExceptionHandler
    {
        public HttpResponseMessage CreateResponse(HttpStatusCode badRequest, string arg1) { throw new System.NotImplementedException(); }
    }
}
