/*
 * Request and reply shapes for the virtualization-host endpoints. VirtualizationServerPDto names a
 * host by type and name, together with an account. The template-upload and thumbnail requests
 * extend it, while VirtualMachinePDto and DataStoreFolderPDto hold it in a Server property
 * instead. Machines are identified by a VirtualMachineId string, and their state travels as the
 * VirtualMachineState enum in the status, state and settings replies. The remaining classes
 * describe disks, switches, networks, data stores, snapshots and IP settings, several of them
 * wrapped in arrays by a ListPDto class.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// The virtualization host an operation is run on.
    /// </summary>
    public class VirtualizationServerPDto
    {
        public string ServerType { get; set; }
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class UploadOsTemplatePDto : VirtualizationServerPDto
    {
        public string TemplateName { get; set; }
        public string SourcePath { get; set; }
        public string DestinationPath { get; set; }
    }

    public class VirtualMachineThumbnailInputPDto : VirtualizationServerPDto
    {
        public string VirtualMachineId { get; set; }
        /// <summary>
        /// Requested thumbnail dimensions; VirtualMachineThumbnailPDto.Image carries the result as
        /// raw bytes, in whatever format the endpoint writes.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class VirtualMachineThumbnailPDto
    {
        public byte[] Image { get; set; }
    }

    public class VirtualMachinePDto
    {
        /// <summary>
        /// The host travels inside the machine rather than by inheritance, so one instance names
        /// both the host and the machine on it.
        /// </summary>
        public VirtualizationServerPDto Server { get; set; }
        public string VirtualMachineId { get; set; }
        public string Name { get; set; }
        public int CpuCount { get; set; }
        public int MemoryMb { get; set; }
        public long DiskSizeMb { get; set; }
        public string VhdPath { get; set; }
        public string SnapshotName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// VirtualNetworkPDto carries the same VLanId field beside a network name.
        /// </summary>
        public int VLanId { get; set; }
    }

    public class VirtualMachineOperationsStatusPDto
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string VirtualMachineId { get; set; }
        public VirtualMachineState State { get; set; }
    }

    public enum VirtualMachineState
    {
        /// <summary>
        /// Unknown is the first member and so has the value 0, which a new status, state or
        /// settings object holds until State is set.
        /// </summary>
        Unknown,
        Running,
        Off,
        Paused,
        Saved
    }

    public class VirtualMachineStatePDto
    {
        public string VirtualMachineId { get; set; }
        public VirtualMachineState State { get; set; }
    }

    public class OperationalStatusPDto
    {
        public int Code { get; set; }
        public string Description { get; set; }
    }

    public class VirtualMachineSettingsPDto
    {
        public string VirtualMachineId { get; set; }
        public string Name { get; set; }
        public int CpuCount { get; set; }
        public int MemoryMb { get; set; }
        public VirtualMachineState State { get; set; }
        /// <summary>
        /// Disks are LogicalDisk entries holding a path and a size, and IpAddresses reuses
        /// VMIPAddressPDto, the same type VmIpAddressesPDto returns for a single machine.
        /// </summary>
        public LogicalDisk[] Disks { get; set; }
        public VMIPAddressPDto[] IpAddresses { get; set; }
    }

    public class VirtualMachineListPDto
    {
        public VirtualMachineSettingsPDto[] VirtualMachines { get; set; }
    }

    public class LogicalDisk
    {
        public string Path { get; set; }
        public long SizeMb { get; set; }
    }

    public class VHDDetails
    {
        public string Path { get; set; }
        public long SizeMb { get; set; }
        public long MaxSizeMb { get; set; }
    }

    public class VirtualSwitch
    {
        public string Name { get; set; }
        public string SwitchType { get; set; }
    }

    public class VirtualSwitchListPDto
    {
        public VirtualSwitch[] VirtualSwitches { get; set; }
    }

    public class VirtualNetworkPDto
    {
        public string Name { get; set; }
        public int VLanId { get; set; }
    }

    public class DataStore
    {
        public string Name { get; set; }
        public long CapacityMb { get; set; }
        /// <summary>
        /// Capacity and free space are both in megabytes, held as long.
        /// </summary>
        public long FreeSpaceMb { get; set; }
    }

    public class DataStoreListPDto
    {
        public DataStore[] DataStores { get; set; }
    }

    public class DataStoreFolderPDto
    {
        public VirtualizationServerPDto Server { get; set; }
        public string FolderPath { get; set; }
        public long SizeMb { get; set; }
    }

    public class VirtualMachineSnapshot
    {
        public string SnapshotId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CreationTime is the only DateTime in these shapes and the reason for the System import.
        /// </summary>
        public DateTime CreationTime { get; set; }
    }

    public class VirtualMachineSnapshotsListPDto
    {
        public VirtualMachineSnapshot[] Snapshots { get; set; }
    }

    public class VMIPAddressPDto
    {
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
    }

    public class VmIpAddressesPDto
    {
        public string VirtualMachineId { get; set; }
        public VMIPAddressPDto[] IpAddresses { get; set; }
    }

    /// <summary>
    /// The guest system and the account used inside it.
    /// </summary>
    public class VirtualMachineGuestOS
    {
        /// <summary>
        /// The guest system's type and the account used inside it, kept apart from the host account
        /// in VirtualizationServerPDto.
        /// </summary>
        public string OsType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
