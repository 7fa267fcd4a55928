namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MixedServersUser
    {
        public string ToInt() { throw new System.NotImplementedException(); }
    }
}
