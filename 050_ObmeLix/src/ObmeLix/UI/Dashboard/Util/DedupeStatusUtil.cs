/*
 * Formats dedupe statistics for display, showing the not-available text for any negative input.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class DedupeStatusUtil
    {
        public static String BackupSizeInKBToString(Int64 sizeInKB)
        {
            if (sizeInKB < 0)
            {
                return WPFDashboard.NotAvailable;
            }

            // Divides by 1024 twice, so 1572864 KB gives 1.5 and is shown as "1.50".
            return (string.Format("{0:0.00}", sizeInKB / 1024.0 / 1024.0));
        }

        public static String CompressRatioToString(float ratio)
        {
            if (ratio < 0)
            {
                return WPFDashboard.NotAvailable;
            }

            return string.Format("{0:0.00}", ratio);
        }

        public static String CompressPercentageToString(float percentage)
        {
            if (percentage < 0)
            {
                return WPFDashboard.NotAvailable;
            }

            // P2 multiplies by 100 and adds a percent sign, so 0.1234 becomes 12.34 percent in the
            // current culture's format.
            return string.Format("{0:P2}", percentage);
        }
    }
}
