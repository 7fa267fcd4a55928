/*
 * Carries only the name of a virtual machine domain controller.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class VmDomainController
    {
        public string Name { get; set; }
    }
}
