/*
 * Turns an item count into one of two images named by the converter parameter. A non-zero count
 * selects the first name and zero selects the second, and the chosen file is loaded from the
 * Resources folder of a resource assembly through a pack URI.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ObmeLix.UI.Dashboard.NodeTierConfiguration.Converter
{
    public class ItemsCountToSourceConverter:IValueConverter
    {
        #region IValueConverter 成员
        /// <summary>
        /// change the value to an image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string[] pathStr = parameter.ToString().Split(new Char[] {',',' '});
            // The value is parsed from its string form; for example, 3 with parameter
            // "Full.png,Empty.png" yields Full.png, and 0 yields Empty.png.
            string path = (int.Parse(value.ToString()) != 0) ? pathStr[0] : pathStr[1];            
            return new BitmapImage(new Uri("pack://application:,,,/Dashboard.WPF.Resource;component/Resources/" + path));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
