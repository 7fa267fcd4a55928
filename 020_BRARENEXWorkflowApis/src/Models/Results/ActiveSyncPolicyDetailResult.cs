/*
 * Wraps one ActiveSync policy from the Results namespace as PolicyDetail.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ActiveSyncPolicyDetailResult
    {
        public BRARENEX.Workflow.Apis.Results.ActiveSyncPolicyDto PolicyDetail { get; set; }
    }
}
