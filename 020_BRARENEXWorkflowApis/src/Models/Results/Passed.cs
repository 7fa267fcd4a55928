namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Passed
    {
        public object GetStringValue() { throw new System.NotImplementedException(); }
    }
}
