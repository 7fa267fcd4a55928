namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MixedServersUser
    {
        public object ToInt() { throw new System.NotImplementedException(); }
    }
}
