/*
 * Gathers the shown details of one virtual machine into one flat object: its placement (region,
 * datacenter, network type, IP address), its identity, its state flags, its CPU, RAM and disk
 * sizes, and its credentials. It also holds nested objects for the OS type, platform, drives,
 * license and network. Two members use the BRARENEX.Common.Provisioning command types:
 * Environment, and OperationFailedObject of type StoredOperation. Every member is an unchecked
 * auto-property, so reference members stay null and DateTime members stay DateTime.MinValue until
 * set.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class VMDto
    {
        public int Id { get; set; }
        public string Region { get; set; }
        public string NetworkType { get; set; }
        public string IpAddress { get; set; }
        public System.DateTime CreationDate { get; set; }
        public string Role { get; set; }
        public int VMInternalId { get; set; }
        public string Datacenter { get; set; }
        public int PublicInternetID { get; set; }
        public BRARENEX.Common.Provisioning.Dtos.Commands.DynamicCharacters Environment { get; set; }
        public string Name { get; set; }
        public bool IsLock { get; set; }
        public System.DateTime PasswordExpirationDate { get; set; }
        public string AccountPassword { get; set; }
        public string ManagerPassword { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.OsTypeDto OsType { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.PlatFormDto Platform { get; set; }
        public int Cpu { get; set; }
        public int Ram { get; set; }
        public int HDSize { get; set; }
        public string Backup { get; set; }
        /// <summary>
        /// Drives has no initializer, so it is null rather than an empty sequence unless a caller
        /// fills it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineDrivesDto> Drives { get; set; }
        public string State { get; set; }
        public bool IsBound { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineLicenseDto License { get; set; }
        public BRARENEX.Common.Provisioning.Dtos.Commands.StoredOperation OperationFailedObject { get; set; }
        public bool NeedsAttention { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineNetworkDto NetworkDto { get; set; }
    }
}
