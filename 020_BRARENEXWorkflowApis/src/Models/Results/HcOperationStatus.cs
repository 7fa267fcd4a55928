namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class HcOperationStatus
    {
        public object InProgress { get; set; }
    }
}
