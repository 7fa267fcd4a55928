namespace BRARENEX.Provisioning.Endpoints
{
    /// <summary>
    /// What a call of an organization's endpoint carries: the caller's permission to use it.
    /// </summary>
    public class EndpointsData
    {
        public string OrgEndpointPermissionRequestToken { get; set; }
    }

    public enum EndpointResponseStatus
    {
        Success,
        Failed
    }

    /// <summary>How an endpoint call went.</summary>
    public class EndpointStatusDto
    {
        public EndpointResponseStatus StatusID { get; set; }
        public string StatusMessage { get; set; }
    }
}
