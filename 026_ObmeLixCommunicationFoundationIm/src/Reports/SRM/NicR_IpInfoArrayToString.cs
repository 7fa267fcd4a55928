/*
 * Turns an array of NicR_IpInfo entries into display text, one "address (mask)" pair per line. It
 * serves as a WPF value converter and is also called directly by the NIC report when it builds
 * table rows.
 */
using System;
using ObmeLix.UI.Dashboard.Resource;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.SRM
{
    /// <summary>
    /// Convert array of NicR_IpInfo to string
    /// </summary>
    [ValueConversion(typeof(NicR_IpInfo), typeof(string))]
    public class NicR_IpInfoArrayToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            NicR_IpInfo[] entries = (NicR_IpInfo[])value;
            // A null array gives an empty string instead of throwing, so a NIC with no IP data
            // still gets a blank cell.
            if (entries == null)
            {
                return string.Empty;
            }

            StringBuilder buffer = new StringBuilder();
            int index = 0;
            foreach (NicR_IpInfo item in entries)
            {
                // The newline goes only between entries, so two entries give "A (M)\nB (M)" with
                // no trailing break.
                if (index > 0)
                {
                    buffer.Append("\n");
                }

                buffer.Append(item.IpAddress);
                buffer.Append(" (");
                buffer.Append(item.SubNetMask);
                buffer.Append(")");

                index++;
            }

            return buffer.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
