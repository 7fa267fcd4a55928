namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrentScopesData
    {
        public bool Contains(object userOnly) { throw new System.NotImplementedException(); }
    }
}
