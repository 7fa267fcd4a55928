/*
 * Maps a string to Visibility for one-way bindings: text with any non-whitespace character shows
 * the element, while null or blank text collapses it.
 */
namespace ObmeLix.UIControl
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    public class StringContentToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Convert function
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value fails this cast.
            string textContent = (string)value;

            if (textContent != null && textContent.Trim().Length > 0)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// ConvertBack 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported and yields null.
            return null;
        }
    }
}
