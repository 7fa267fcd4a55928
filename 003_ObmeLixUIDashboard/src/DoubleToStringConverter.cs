/*
 * Formats a number as text for bindings, using the converter parameter as the body of a composite
 * format item. It also parses text back into a double, giving NaN when parsing fails.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard
{
    [ValueConversion(typeof(double), typeof(string))]
    class DoubleToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string format = null;
            // The parameter is placed between braces, so it must include the argument index. For
            // example, "0:F2" becomes "{0:F2}" and formats 3.14159 as 3.14, while no parameter
            // gives "{0}", the value's plain string form.
            if (parameter != null)
            {
                if (!(parameter is String))
                {
                    throw new ArgumentException("Parameter 'parameter' should be string type.");
                }
                format = (string)parameter;
            }
            else
            {
                format = "0";
            }
            return string.Format(string.Join("", "{", format, "}"), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double result;
            // Parsing uses the current culture, not the culture argument, and a non-string value
            // fails this cast and throws.
            if (double.TryParse((String)value, out result))
            {
                return result;
            }
            else
            {
                return double.NaN;
            }
        }

        #endregion
    }
}
