/*
 * Maps a boolean binding value to Visible when it is true, and to Collapsed when it is false or
 * null.
 */
namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    public class BoolToVisibleConverter:IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null counts as false. A non-null value that is not a bool throws
            // InvalidCastException when it is unboxed.
            if (value == null || (bool)(value) == false)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Conversion works in one direction only, so any binding that uses this converter must not
        /// write back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

}
