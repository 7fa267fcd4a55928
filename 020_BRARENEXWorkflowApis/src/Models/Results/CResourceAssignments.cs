namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CResourceAssignments
    {
        public object Where(object arg0) { throw new System.NotImplementedException(); }
    }
}
