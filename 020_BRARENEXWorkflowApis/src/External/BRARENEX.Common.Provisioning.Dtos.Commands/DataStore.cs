using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// A drive of a virtual machine host, the machines it is attached to and its kind.
    /// </summary>
    public class DataStore
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
        public string State { get; set; }
        public int VisualSizeGb { get; set; }
        public int Order { get; set; }
        public int ScsiAdapter { get; set; }
        public int ScsiLocation { get; set; }
        public int SizeMb { get; set; }
        public List<VirtualMachineDataStore> VirtualMachineDataStores { get; set; } = new List<VirtualMachineDataStore>();
        public DriveType DriveType { get; set; }
    }

    public class DriveType
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
    }
}
