/*
 * Describes a storage device as a serializable record of ids, vendor strings, counts and a flag
 * word, and IDataAgent.GetAllDeviceInfo returns arrays of it. The DeviceFlag enum names single
 * bits that the int DeviceInfo.DeviceFlag property can combine.
 */
using System;

namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    /// <summary>
    /// Each member is one distinct bit, so values combine with OR and are tested with AND. For
    /// example, 0x02 | 0x20 gives 0x22, which is Offline plus Dedupe.
    /// </summary>
    public enum DeviceFlag
    {
        Offline = 0x02,
        Staging = 0x04,
        NDMP = 0x08,
        Shared = 0x10,
        Dedupe = 0x20,
        VTL = 0x40,
    }

    [Serializable]
    public class DeviceInfo
    {
        public int DeviceId
        {
            get;
            set;
        }

        public int DeviceType
        {
            get;
            set;
        }

        public string VenderName
        {
            get;
            set;
        }

        public string ProductName
        {
            get;
            set;
        }

        public string FirmwareVersion
        {
            get;
            set;
        }

        public int SCSICompliance
        {
            get;
            set;
        }

        public int NumOfDrives
        {
            get;
            set;
        }

        public int NumOfSlots
        {
            get;
            set;
        }

        public string SerialNo
        {
            get;
            set;
        }

        public string ParentSerialNo
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the DeviceFlag bits as a plain int, so callers cast to and from the enum. A value
        /// of 0 carries no named bit.
        /// </summary>
        public int DeviceFlag
        {
            get;
            set;
        }

        public string HostName
        {
            get;
            set;
        }
    }
}
