namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Failed
    {
        public object GetStringValue() { throw new System.NotImplementedException(); }
    }
}
