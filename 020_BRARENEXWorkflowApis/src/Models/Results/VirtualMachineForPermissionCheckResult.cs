namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualMachineForPermissionCheckResult
    {
        public object Server { get; set; }
        public object Id { get; set; }
        public object PrimaryId { get; set; }
    }
}
