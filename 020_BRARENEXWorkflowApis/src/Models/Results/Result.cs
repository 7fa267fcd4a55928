namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Result
    {
        public object OwnerId { get; set; }
    }
}
