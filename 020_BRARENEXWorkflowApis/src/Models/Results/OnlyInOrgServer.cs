namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OnlyInOrgServer
    {
        public object ToInt() { throw new System.NotImplementedException(); }
    }
}
