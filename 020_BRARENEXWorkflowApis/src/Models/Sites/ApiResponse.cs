using System.Net;

namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class ApiResponse
    {
        public static BRARENEX.Workflow.Apis.Models.Sites.ApiResponse Error(HttpStatusCode internalServerError, object message, object arg2) { throw new System.NotImplementedException(); }
        public static BRARENEX.Workflow.Apis.Models.Sites.ApiResponse Error(string arg0) { throw new System.NotImplementedException(); }
        public static BRARENEX.Workflow.Apis.Models.Sites.ApiResponse Success(string arg0, object server) { throw new System.NotImplementedException(); }
    }
}
