namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerRole
    {
        public object DisplayName { get; set; }
    }
}
