/*
 * Multi-binding converter that expects exactly two values. It returns a blue brush when they
 * differ and black when they are equal, and null for any other count; ConvertBack returns null, so
 * it works one way only.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public class DurationFilterToForegroundConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Validate
            if (values.Length != 2)
            {
                return null;
            }

            // Uses Equals, so two boxed enum values of the same member compare as equal.
            if (!values[0].Equals(values[1]))
            {
                return Brushes.Blue;
            }
            else
            {
                return Brushes.Black;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
