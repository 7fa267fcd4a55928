namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SplitResult
    {
        public string Last() { throw new System.NotImplementedException(); }
    }
}
