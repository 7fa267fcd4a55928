using System.Net;
using System.Net.Http;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class _response
    {
        public HttpResponseMessage CreateAsJson(HttpStatusCode oK, object orgDetails) { throw new System.NotImplementedException(); }
    }
}
