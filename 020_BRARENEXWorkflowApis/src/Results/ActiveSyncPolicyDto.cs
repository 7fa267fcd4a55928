/*
 * An ActiveSync policy's name and whether it is the default.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class ActiveSyncPolicyDto
    {
        public string Name { get; set; }
        public bool IsDefault { get; set; }
    }
}
