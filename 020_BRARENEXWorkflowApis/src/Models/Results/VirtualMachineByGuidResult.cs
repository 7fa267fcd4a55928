/*
 * Pairs a virtual machine's id with the server record it sits on.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualMachineByGuidResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.Server Server { get; set; }
        public string VirtualMachineId { get; set; }
    }
}
