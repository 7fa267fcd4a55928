namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerResourcesOutput
    {
        public object ResultCode { get; set; }
        public object ResultMessage { get; set; }
    }
}
