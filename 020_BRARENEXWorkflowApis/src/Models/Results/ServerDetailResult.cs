namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerDetailResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.RolesData Roles { get; set; }
        public object ServerCapacity { get; set; }
    }
}
