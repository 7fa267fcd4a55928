namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualizationServer
    {
        public object State { get; set; }
    }
}
