/*
 * Adds a status code and a data payload to the partial ApiResult class.
 */
using System.Net;

namespace BRARENEX.Workflow.Apis.Common.Results
{
    public partial class ApiResult
    {
        public HttpStatusCode Status { get; set; }
        public object Data { get; set; }
    }
}
