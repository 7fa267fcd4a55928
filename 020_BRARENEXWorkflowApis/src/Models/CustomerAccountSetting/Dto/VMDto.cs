using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class VMDto
    {
        public object Id { get; set; }
        public object Region { get; set; }
        public object NetworkType { get; set; }
        public object IpAddress { get; set; }
        public object CreationDate { get; set; }
        public object Role { get; set; }
        public object VMInternalId { get; set; }
        public object Datacenter { get; set; }
        public int PublicInternetID { get; set; }
        public object Environment { get; set; }
        public object Name { get; set; }
        public object IsLock { get; set; }
        public object PasswordExpirationDate { get; set; }
        public object AccountPassword { get; set; }
        public object ManagerPassword { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.OsTypeDto OsType { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.PlatFormDto Platform { get; set; }
        public object Cpu { get; set; }
        public object Ram { get; set; }
        public object HDSize { get; set; }
        public string Backup { get; set; }
        public List<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineDrivesDto> Drives { get; set; }
        public object State { get; set; }
        public object IsBound { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineLicenseDto License { get; set; }
        public object OperationFailedObject { get; set; }
        public bool NeedsAttention { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineNetworkDto NetworkDto { get; set; }
    }
}
