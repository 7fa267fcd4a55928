namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Enums
    {
        public BRARENEX.Workflow.Apis.Models.Results.Applications Applications { get; set; }
    }
}
