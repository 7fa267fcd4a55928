using System.Net;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ControlServerResult
    {
        public HttpStatusCode Status { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.MessageData Message { get; set; }
    }
}
