/*
 * Carries only a virtualization server's state, as text.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualizationServer
    {
        public string State { get; set; }
    }
}
