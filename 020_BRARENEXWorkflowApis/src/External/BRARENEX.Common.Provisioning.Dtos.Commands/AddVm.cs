using System;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class AddVm
    {
        public object ClusterId { get; set; }
        public object SecondaryClusterId { get; set; }
        public object ClusterName { get; set; }
        public object CpuType { get; set; }
        public object CpuCores { get; set; }
        public object RamSizeMb { get; set; }
        public Guid VirtualMachineId { get; set; }
        public object DdSizeMb { get; set; }
        public object DisplayName { get; set; }
        public object LoginPassword { get; set; }
        public object LoginUserName { get; set; }
        public string SystemName { get; set; }
        public object TemplateName { get; set; }
        public object ProvisioningTimeout { get; set; }
        public object NetworkBasic { get; set; }
        public object NetworkAdvanced { get; set; }
        public object Domain { get; set; }
        public string OrganizationName { get; set; }
        public object UserName { get; set; }
        public object Password { get; set; }
        public uint UserLimit { get; set; }
        public int Id { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public object PrimaryId { get; set; }
    }
}
