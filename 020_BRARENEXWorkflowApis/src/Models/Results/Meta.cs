namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Meta
    {
        public object Total { get; set; }
    }
}
