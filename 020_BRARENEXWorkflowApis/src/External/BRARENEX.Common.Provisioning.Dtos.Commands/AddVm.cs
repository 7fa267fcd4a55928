/*
 * Carries the settings of a virtual machine to create: cluster, processor, memory and disk sizes,
 * login, template, network and organization details.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class AddVm
    {
        public int ClusterId { get; set; }
        /// <summary>
        /// Nullable, so a machine without a secondary cluster leaves it null.
        /// </summary>
        public int? SecondaryClusterId { get; set; }
        public string ClusterName { get; set; }
        public uint CpuType { get; set; }
        public uint CpuCores { get; set; }
        public uint RamSizeMb { get; set; }
        public Guid VirtualMachineId { get; set; }
        public uint DdSizeMb { get; set; }
        public string DisplayName { get; set; }
        public string LoginPassword { get; set; }
        public string LoginUserName { get; set; }
        public string SystemName { get; set; }
        public string TemplateName { get; set; }
        public int ProvisioningTimeout { get; set; }
        /// <summary>
        /// Typed as object, so no network shape is enforced here; the same holds for
        /// NetworkAdvanced.
        /// </summary>
        public object NetworkBasic { get; set; }
        public object NetworkAdvanced { get; set; }
        public string Domain { get; set; }
        public string OrganizationName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public uint UserLimit { get; set; }
    }
}
