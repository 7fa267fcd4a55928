using System.Threading;

namespace BRARENEX.Workflow.Apis.Security
{
    /// <summary>
    /// The caller the backend's transactions act for (ValidateRights sets it for each request whose
    /// token is valid), and its permission to call the caller's organization's endpoint.
    /// </summary>
    public class ApiSecurityContext
    {
        private static readonly AsyncLocal<ApiSecurityContext> CurrentContext = new AsyncLocal<ApiSecurityContext>();

        public static ApiSecurityContext Current
        {
            get => CurrentContext.Value;
            set => CurrentContext.Value = value;
        }

        public int ApiUserID { get; set; }
        public string OrgEndpointPermissionRequestToken { get; set; }
    }
}
