/*
 * A one-way WPF converter that parses the bound value's text as a float and formats it through
 * DedupeStatusUtil.CompressPercentageToString.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    [ValueConversion(typeof(float), typeof(string))]
    public class FloatCompressPercentToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            float isnum;
            // TryParse uses the current culture, not the culture argument; text that does not
            // parse, such as "abc", is passed on as -1.
            if (!float.TryParse(value.ToString(), out isnum))
            {
                isnum = -1;
            }
            return DedupeStatusUtil.CompressPercentageToString(isnum);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // DoNothing tells the binding to leave the source unchanged.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
    
}
