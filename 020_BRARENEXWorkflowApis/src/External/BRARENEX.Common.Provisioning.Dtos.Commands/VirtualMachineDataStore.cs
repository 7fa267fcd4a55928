using System;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// A drive (data store) attached to a virtual machine, and since when.
    /// </summary>
    public class VirtualMachineDataStore
    {
        public int VirtualMachineId { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
