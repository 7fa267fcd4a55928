/*
 * Carries only a policy name, the single value this request needs.
 */
namespace BRARENEX.Workflow.Apis.Results
{
    public partial class DefaultASyncPolicyDto
    {
        public string Name { get; set; }
    }
}
