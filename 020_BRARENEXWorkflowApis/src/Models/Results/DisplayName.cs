namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class DisplayName
    {
        public BRARENEX.Workflow.Apis.Models.Results.SplitResult Split(char arg0) { throw new System.NotImplementedException(); }
    }
}
