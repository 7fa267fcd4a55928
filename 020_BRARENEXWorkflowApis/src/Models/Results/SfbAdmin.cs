namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class SfbAdmin
    {
        public object GetStringValue() { throw new System.NotImplementedException(); }
    }
}
