namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// A setting (by key) of a virtual machine or of its template.
    /// </summary>
    public class VirtualMachineMetaData
    {
        public int MetaKeyId { get; set; }
        public int VirtualMachineId { get; set; }
        public string Value { get; set; }
    }
}
