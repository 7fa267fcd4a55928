namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineDrivesDto
    {
        public object Id { get; set; }
        public object DisplayName { get; set; }
        public object State { get; set; }
        public object SystemName { get; set; }
        public object VisualSizeGb { get; set; }
        public object Order { get; set; }
        public object ScsiAdapter { get; set; }
        public object ScsiLocation { get; set; }
        public object SizeMb { get; set; }
        public object ServerDatastore { get; set; }
        public object VirtualMachineDataStores { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageDriveTypeDto DriveType { get; set; }
    }
}
