/*
 * Converts device types to the localized labels shown in the dashboard and back again, and formats
 * sizes for display.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class DataDistributionUtil
    {
        /// <summary>
        /// Any value outside the four handled device types yields an empty string.
        /// </summary>
        public static String DeviceTypeToString(DeviceTypeOnMedia deviceType)
        {
            String deviceTypeDesc = string.Empty;
            switch (deviceType)
            {
                case DeviceTypeOnMedia.FileSystemDevice:
                    deviceTypeDesc = WPFDashboard.DedupeStaging_FSD;
                    break;
                case DeviceTypeOnMedia.DedupDevice:
                    deviceTypeDesc = WPFDashboard.DedupeStaging_Dedupe;
                    break;
                case DeviceTypeOnMedia.Tape:
                    deviceTypeDesc = WPFDashboard.DedupeStaging_Tape;
                    break;
                case DeviceTypeOnMedia.CloudDevice:
                    deviceTypeDesc = WPFDashboard.DedupeStaging_Cloud;
                    break;
            }

            return deviceTypeDesc;
        }

        /// <summary>
        /// Compares against the same resource strings that DeviceTypeToString returns, so those
        /// four labels round-trip. The comparison is exact and case-sensitive, and any other text,
        /// including null or empty, yields defaultValue.
        /// </summary>
        public static DeviceTypeOnMedia DeviceTypeFromString(String deviceTypeDesc, DeviceTypeOnMedia defaultValue)
        {
            DeviceTypeOnMedia deviceType = defaultValue;
            if (deviceTypeDesc == WPFDashboard.DedupeStaging_FSD)
            {
                deviceType = DeviceTypeOnMedia.FileSystemDevice;
            }
            else if (deviceTypeDesc == WPFDashboard.DedupeStaging_Dedupe)
            {
                deviceType = DeviceTypeOnMedia.DedupDevice;
            }
            else if (deviceTypeDesc == WPFDashboard.DedupeStaging_Tape)
            {
                deviceType = DeviceTypeOnMedia.Tape;
            }
            else if (deviceTypeDesc == WPFDashboard.DedupeStaging_Cloud)
            {
                deviceType = DeviceTypeOnMedia.CloudDevice;
            }

            return deviceType;
        }

        /// <summary>
        /// Negative sizes show the not-available text; others round to two decimals in the current
        /// culture, so 3.456 gives "3.46" and 0 gives "0.00".
        /// </summary>
        public static String SizeToString(double size)
        {
            if (size < 0)
            {
                return WPFDashboard.NotAvailable;
            }

            return string.Format("{0:0.00}", size);
        }
    }
}
