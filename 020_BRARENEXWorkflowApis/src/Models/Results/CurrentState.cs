namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrentState
    {
        public object ToCloudDto() { throw new System.NotImplementedException(); }
    }
}
