namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class DisplayNumberIdsResult
    {
        public object ToArray() { throw new System.NotImplementedException(); }
    }
}
