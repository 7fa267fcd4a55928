/*
 * Maps VM-related codes and enums to dashboard display strings, falling back to an unknown or
 * not-available text for anything unmatched.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace Common.Utilities
{
    public static class VMUtil
    {
        public static string OSTypeToString(short type)
        {
            // Codes 1, 2 and 3 map to the Windows, Unix/Linux and NetWare texts; every other
            // value, including 0 and negatives, shows as unknown.
            switch (type)
            {
                case 1:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_Windows;

                case 2:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_UnixLinux;

                case 3:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_Netware;

                default:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_Unknown;
            }
        }
        public static string RecoveryTypeToString(VMRecoveryType type)
        {
            switch (type)
            {
                // The two raw types return fixed English text rather than resource strings, so
                // they are not localized.
                case VMRecoveryType.VMRawWindows:
                    return "RAW";
                case VMRecoveryType.VMRawLinux:
                    return "RAW Linux";
                case VMRecoveryType.VMFileLevel:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_FileLevel;
                case VMRecoveryType.VMRaworFileLevel:
                    return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_RAWorFileLevel;
            }
            // Any recovery type without a case above, including values outside the enum, reaches
            // this not-available text.
            return ObmeLix.UI.Dashboard.Resource.WPFDashboard.VMRP_NA;
        }

        /// <summary>
        /// Only EvteTo and Hyper-V have names; every other type shows as not available.
        /// </summary>
        public static  string VMTypeToString(VMType vmType)
        {
            switch (vmType)
            {
                case VMType.EVTETO:
                    return WPFDashboard.VMR_VMType_EvteTo;

                case VMType.HyperV:
                    return WPFDashboard.VMR_VMType_HyperV;
            }
            return WPFDashboard.NotAvailable;
        }
    }
}
