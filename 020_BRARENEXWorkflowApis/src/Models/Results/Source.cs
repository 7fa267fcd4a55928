namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Source
    {
        public bool IsAdmin { get; set; }
        public bool IsAgent { get; set; }
    }
}
