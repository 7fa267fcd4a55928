namespace BRARENEX.Workflow.Apis.Results
{
    public partial class DefaultASyncPolicyDto
    {
        public object Name { get; set; }
    }
}
