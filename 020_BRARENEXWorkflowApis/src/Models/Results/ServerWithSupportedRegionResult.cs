namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerWithSupportedRegionResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.RolesData Roles { get; set; }
        public object Id { get; set; }
        public object EmailAddress { get; set; }
        public object IsProductionSystem { get; set; }
    }
}
