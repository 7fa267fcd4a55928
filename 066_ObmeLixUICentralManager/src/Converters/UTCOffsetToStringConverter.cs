/*
 * Turns a UTC offset in minutes into the text inside the parentheses of the display name of the
 * first system time zone with that base offset. Input that is not an int, or an offset that
 * matches no zone, throws InvalidTimeZoneException. The text depends on the zone names the OS
 * provides.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(int), typeof(String))]
    public class UTCOffsetToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is int))
            {
                throw new InvalidTimeZoneException();
            }
            
            int offset = (int)value;
            // The offset is taken as minutes, so 570 becomes a TimeSpan of 9 hours 30 minutes.
            TimeSpan ts = TimeSpan.FromMinutes(offset);
            
            // Use FirstOrDefault() instead of Single() because some OSes have several timezones with the same BaseUtcOffset
            // but different DisplayName.
            TimeZoneInfo timeZone = (from info in TimeZoneInfo.GetSystemTimeZones() where info.BaseUtcOffset == ts select info).FirstOrDefault();
            if (timeZone == null)
            {
                throw new InvalidTimeZoneException();
            }
            
            // timeZone.DisplayName looks like "(GMT+9.30) UTC". 
            int openPos = timeZone.DisplayName.IndexOf("(");
            int closePos = timeZone.DisplayName.IndexOf(")");

            // Returns the text between the first "(" and the first ")" of the display name.
            return timeZone.DisplayName.Substring(openPos + 1, closePos - openPos - 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged.
            return Binding.DoNothing;
        }
    }
}
