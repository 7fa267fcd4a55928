/*
 * Describes one drive: an id and names, a state, a size in GB and a size in MB, an order, and a
 * SCSI adapter and location. It also has a data store name and two nested objects, which stay null
 * until a caller sets them.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class ManageVirtualMachineDrivesDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string State { get; set; }
        public string SystemName { get; set; }
        public int VisualSizeGb { get; set; }
        public int Order { get; set; }
        public int ScsiAdapter { get; set; }
        public int ScsiLocation { get; set; }
        public int SizeMb { get; set; }
        public string ServerDatastore { get; set; }
        /// <summary>
        /// Despite the plural name, this holds one ManageVirtualMachineDataStoreDto, not a
        /// collection.
        /// </summary>
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageVirtualMachineDataStoreDto VirtualMachineDataStores { get; set; }
        public BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.ManageDriveTypeDto DriveType { get; set; }
    }
}
