namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OnlyInOrgServer
    {
        public string ToInt() { throw new System.NotImplementedException(); }
    }
}
