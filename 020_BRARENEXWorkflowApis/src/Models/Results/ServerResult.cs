namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResult
    {
        public object Status { get; set; }
        public object PackageName { get; set; }
    }
}
