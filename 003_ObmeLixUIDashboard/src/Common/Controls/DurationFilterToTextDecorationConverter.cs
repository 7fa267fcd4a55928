/*
 * Compares two bound values like the foreground converter, but yields an underline when they
 * differ. It gives no decoration (null) when they match or when the count is not two; ConvertBack
 * returns null.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace ObmeLix.UI.Dashboard.Common.Controls
{
    public class DurationFilterToTextDecorationConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Validate
            if (values.Length != 2)
            {
                return null;
            }

            if (!values[0].Equals(values[1]))
            {
                return TextDecorations.Underline;
            }
            else
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
