namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class VirtualMachineMetaData
    {
        public object Value { get; set; }
    }
}
