namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Applications
    {
        public object Dashboard { get; set; }
    }
}
