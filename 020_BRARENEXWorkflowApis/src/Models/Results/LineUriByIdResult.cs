namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class LineUriByIdResult
    {
        public object Extension { get; set; }
    }
}
