namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    /// <summary>
    /// A control server with the credentials the panel signs in to it with.
    /// </summary>
    public class ControlServerWithCredentialsDto : ControlServerDto
    {
        public string UserName { get; set; }
        public string ApiKey { get; set; }
    }
}
