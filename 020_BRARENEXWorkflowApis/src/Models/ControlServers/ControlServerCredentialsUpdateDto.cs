namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServerCredentialsUpdateDto
    {
        public object UserName { get; set; }
        public object ApiKey { get; set; }
    }
}
