namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerModelResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.ApiServer ApiServer { get; set; }
        public object OrganizationId { get; set; }
        public object ServerId { get; set; }
    }
}
