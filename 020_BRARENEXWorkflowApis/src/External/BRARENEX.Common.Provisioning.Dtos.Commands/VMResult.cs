/*
 * Describes a virtual machine as it is read back: its ids, network, server, template, limits,
 * drives and metadata, with lock and binding flags.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class VMResult
    {
        public int Id { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ProvisioningSubnet ProvisioningSubnet { get; set; }
        public string InternalIp { get; set; }
        public System.DateTime CreationDate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerRole ServerRole { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public string DisplayName { get; set; }
        public bool IsLock { get; set; }
        /// <summary>
        /// A plain DateTime, so an unset value is DateTime.MinValue rather than null; the same
        /// holds for CreationDate.
        /// </summary>
        public System.DateTime PasswordExpiryDate { get; set; }
        public string Password { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.OsTemplateData OsTemplate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.LimitsData Limits { get; set; }
        /// <summary>
        /// Neither list has an initializer, so each stays null until it is filled.
        /// </summary>
        public System.Collections.Generic.List<DataStore> DataStores { get; set; }
        public int VirtualMachineId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.VirtualizationServer VirtualizationServer { get; set; }
        public bool IsBound { get; set; }
        public System.Collections.Generic.List<VirtualMachineMetaData> VirtualMachineMetaData { get; set; }
    }
}
