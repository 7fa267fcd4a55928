namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineDrivesDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string State { get; set; }
        public string SystemName { get; set; }
        public object VisualSizeGb { get; set; }
        public int Order { get; set; }
        public object ScsiAdapter { get; set; }
        public int ScsiLocation { get; set; }
        public int SizeMb { get; set; }
        public object ServerDatastore { get; set; }
        public object VirtualMachineDataStores { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageDriveTypeDto DriveType { get; set; }
    }
}
