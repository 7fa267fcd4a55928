/*
 * Turns a bitmap name into a BitmapImage from the Images folder of the Visualization assembly. A
 * null, non-string or empty value yields null, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ObmeLix.UI.Visualization.Util
{
    /// <summary>
    /// Converts a BitmapResourceNames name to the bitmap of that name in this assembly.
    /// </summary>
    [ValueConversion(typeof(string), typeof(BitmapSource))]
    public class BitmapResourceNameToBitmapSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string name = value as string;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return new BitmapImage(new Uri("pack://application:,,,/Visualization;component/Images/" + name + ".png"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter.
            throw new NotSupportedException();
        }
    }
}
