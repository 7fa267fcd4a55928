namespace BRARENEX.Workflow.Apis.Models.Virtualization
{
    /// <summary>
    /// What a permission check needs to know of a virtual machine: its ids, name and host.
    /// </summary>
    public class VirtualMachinePermissionDto
    {
        public int Id { get; set; }
        public string VirtualMachineId { get; set; }
        public string DisplayName { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public int PrimaryId { get; set; }
    }
}
