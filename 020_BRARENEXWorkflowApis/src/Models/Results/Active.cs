namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Active
    {
        public bool HasValue { get; set; }
        public object GetValueOrDefault() { throw new System.NotImplementedException(); }
    }
}
