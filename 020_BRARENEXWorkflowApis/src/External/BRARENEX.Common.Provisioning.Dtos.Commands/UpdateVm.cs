/*
 * Carries a virtual machine's new display name and its disk, memory and CPU sizes; every size is
 * unsigned except CpuSockets.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class UpdateVm
    {
        public string DisplayName { get; set; }
        public uint DdSizeMb { get; set; }
        public uint RamSizeMb { get; set; }
        public uint CpuType { get; set; }
        public int CpuSockets { get; set; }
        public uint CpuCores { get; set; }
    }
}
