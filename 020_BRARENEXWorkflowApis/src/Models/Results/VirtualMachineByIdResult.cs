/*
 * Describes one virtual machine as a result: its names, numeric id, state, attention flag, OS
 * template, server, cluster settings, snapshots and IP addresses.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class VirtualMachineByIdResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.OsTemplate OsTemplate { get; set; }
        public string VirtualMachineId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public string DisplayName { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ClusterConfiguration ClusterConfiguration { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// There is no initializer here, so the snapshot list stays null until assigned.
        /// </summary>
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SnapShot.CloudSnapShotDetailDto> ManageVirtualMachineSnapShots { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Starts as an empty list, so readers can enumerate it without a null check unless a
        /// caller assigns null.
        /// </summary>
        public System.Collections.Generic.List<string> ManageVirtualMachineIpAddresses { get; set; } = new System.Collections.Generic.List<string>();
        public string State { get; set; }
        public bool NeedsAttention { get; set; }
    }
}
