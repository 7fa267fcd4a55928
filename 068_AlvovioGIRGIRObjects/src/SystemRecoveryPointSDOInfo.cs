/*
 * Describes a system recovery point as a tree: the machine record holds volumes, and each volume
 * holds segments placed on media by offset and size.
 */
using System;
using System.Collections.Generic;
namespace Alvovio.GIR.GIRObjects {
  [Serializable()]
  public class SystemRecoveryPointSegmentInfo : BaseEntity {
    public string ClsId = string.Empty;
    public string DeviceNumber = string.Empty;
    public bool IsLogical;
    /// <summary>
    /// Size and offset are unsigned 64-bit values and start at 0 until set.
    /// </summary>
    public ulong Size;
    public ulong OffsetOnMedia;
  } // Class SystemRecoveryPointSegmentInfo

  [Serializable()]
  public class SystemRecoveryPointVolumeInfo : BaseEntity {
    public string ClsId = string.Empty;
    public string VolumeType = string.Empty;
    public string ImageFile = string.Empty;
    public string DriveLetter = string.Empty;
    public bool IsHidden;
    public bool IsActive;
    public bool IsExchangeServer;
    public ulong Size;
    /// <summary>
    /// Clone is memberwise, so a cloned volume or machine record shares its list with the original.
    /// </summary>
    public List<SystemRecoveryPointSegmentInfo> SegmentList = new List<SystemRecoveryPointSegmentInfo> ();
    public string HistoryFile = string.Empty;
    public string Password = string.Empty;
  } // Class SystemRecoveryPointVolumeInfo

  [Serializable()]
  public class SystemRecoveryPointSDOInfo : BaseEntity {
    public string ClsId = string.Empty;
    public string ComputerName = string.Empty;
    public string OperatingSystemType = string.Empty;
    public ulong MemorySize;
    public List <SystemRecoveryPointVolumeInfo> VolumeList = new List <SystemRecoveryPointVolumeInfo> ();
  } // Class SystemRecoveryPointSDOInfo
} // Namespace Alvovio.GIR.GIRObjects
