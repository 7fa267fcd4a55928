using System.Net;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Utility
    {
        public T GetApiResponse<T>(HttpStatusCode forbidden, object notAllowed) { throw new System.NotImplementedException(); }
    }
}
