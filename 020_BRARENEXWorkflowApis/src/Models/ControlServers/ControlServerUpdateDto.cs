namespace BRARENEX.Workflow.Apis.Models.ControlServers
{
    public partial class ControlServerUpdateDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.Active IsActive { get; set; }
        public object UserName { get; set; }
        public object ApiKey { get; set; }
    }
}
