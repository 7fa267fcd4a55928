using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Results;

namespace BRARENEX.Workflow.Apis.Models.VirtualMachine
{
    /// <summary>
    /// The addresses a virtual machine is reached at.
    /// </summary>
    public class VirtualMachineManageDto
    {
        public List<string> IpAddresses { get; set; } = new List<string>();
    }

    /// <summary>
    /// A virtual machine as the address actions work on it.
    /// </summary>
    public class VirtualMachineControllerDto
    {
        public VirtualMachineByIdResult Machine { get; set; }
    }
}
