/*
 * Converts node encryption method values and booleans into localized dashboard text.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class NodeEncryptionStatusUtil
    {
        public static string EncryptionMethodToString(NER_EncyptionMethod encrytionMethod)
        {
            switch (encrytionMethod)
            {
                case NER_EncyptionMethod.NoInformation:
                    return WPFDashboard.NodeEncryptionMethod_None;
                case NER_EncyptionMethod.SoftwareBase:
                    return WPFDashboard.NodeEncryptionMethod_Software;
                case NER_EncyptionMethod.HardwareBase:
                    return WPFDashboard.NodeEncryptionMethod_Hardware;
            }
            // Any method value without a case above returns an empty string.
            return "";
        }
        public static string BooleanToYesNo(bool booleanValue)
        {
            // True maps to the Yes resource, false to No.
            return booleanValue ? WPFDashboard.Yes : WPFDashboard.No;
        }
    }
}
