/*
 * A short summary of a cloud virtual machine: its id, display name, state text and the id of the
 * customer who owns it.
 */
namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class CloudVirtualMachineSimpleDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string State { get; set; }
        public int CustomerId { get; set; }
    }
}
