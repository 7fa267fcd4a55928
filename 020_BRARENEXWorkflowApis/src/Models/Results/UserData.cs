namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserData
    {
        public BRARENEX.Workflow.Apis.Models.Results.Source Source { get; set; }
    }
}
