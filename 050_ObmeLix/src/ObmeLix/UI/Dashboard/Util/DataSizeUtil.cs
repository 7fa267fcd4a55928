/*
 * Converts sizes to gigabytes in binary 1024 steps and rounds them to two decimals by formatting
 * the value as text and parsing it back.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    public static class DataSizeUtil
    {
        public const double KILO = 1024;

        public static string GbToString(double sizeInGb)
        {
            if (sizeInGb < 0)
            {
                // A negative size is treated as unknown and shown with the NotAvailable label.
                return Resource.WPFDashboard.NotAvailable;
            }

            return string.Format("{0:0.00}", sizeInGb);
        }

        public static double MbToPrecisionGb(long sizeInMb)
        {
            // KILO is a double, so the division is floating-point rather than integer; for
            // example, 1536 becomes 1.5 and 500 becomes about 0.49.
            return Precision(sizeInMb / KILO);
        }

        public static double ByteToPrecisionGb(long sizeInByte)
        {
            return Precision(sizeInByte / KILO / KILO / KILO);
        }

        public static double Precision(double size)
        {
            // Formatting and parsing both use the current culture, so the decimal separator
            // survives the round trip. If parsing still fails, the unrounded value is returned.
            string sizeString = string.Format("{0:0.00}", size);

            double result;
            if (double.TryParse(sizeString, out result))
            {
                return result;
            }
            else
            {
                return size;
            }
        }
    }
}
