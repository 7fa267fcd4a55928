namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualMachineByIdResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.OsTemplate OsTemplate { get; set; }
        public object VirtualMachineId { get; set; }
        public object GetType { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public object DisplayName { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ClusterConfiguration ClusterConfiguration { get; set; }
        public object Name { get; set; }
        public object ManageVirtualMachineSnapShots { get; set; }
        public object Id { get; set; }
        public object State { get; set; }
        public object NeedsAttention { get; set; }
    }
}
