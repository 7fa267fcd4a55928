/*
 * Formats a compression ratio, bound as a float or as anything whose text parses as one, into
 * display text through DedupeStatusUtil; ConvertBack does nothing, so the conversion is one-way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    [ValueConversion(typeof(float), typeof(string))]
    public class FloatCompressRatioToString : IValueConverter
    {
        public object Convert(object value, Type targetType,object parameter, System.Globalization.CultureInfo culture)
        {
            float compressRatio;
            // A value that does not parse is replaced by -1 and still formatted by the util rather
            // than rejected.
            if (!float.TryParse(value.ToString(), out compressRatio))
            {
                compressRatio = -1;
            }

            return DedupeStatusUtil.CompressRatioToString(compressRatio);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
