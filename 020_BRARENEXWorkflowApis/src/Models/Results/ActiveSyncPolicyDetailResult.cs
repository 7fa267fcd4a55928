namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ActiveSyncPolicyDetailResult
    {
        public object PolicyDetail { get; set; }
    }
}
