/*
 * Three WPF binding converters that replace missing or unusable values with resource text from
 * WPFDashboard. The first handles a single value that is null, unparsable or negative, the second
 * a value pair whose first element is not true, and the third a null or empty string. None of them
 * converts back: two return Binding.DoNothing and the multi-value one throws.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Converter
{
    public class NegativeToNAConverter : IValueConverter
    {
        #region IValueConverterMembers
        /// <summary>
        /// The value is parsed from its ToString form by double.TryParse, which uses the current
        /// culture rather than the culture argument. A parsed number is returned reformatted, so
        /// "007" gives "7", "0" gives "0" and "-3" gives NotAvailable.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return WPFDashboard.NotAvailable;

            double result;
            if (!double.TryParse(value.ToString(), out result))
                return WPFDashboard.NotAvailable;

            // The test is a negated less-than, so NaN, which compares false with everything, comes
            // back as its own text.
            if (!(result < 0))
                return result.ToString();

            return WPFDashboard.NotAvailable;  
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
        #endregion
    }

    public class FalseToNAConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Any failure lands in the catch and yields NotAvailable: fewer than two values, a
                // first value that is not a bool, or a null second value.
                bool isVisible = (bool)values[0];
                if (isVisible)
                {
                    return values[1].ToString();
                }
                return WPFDashboard.NotAvailable;
            }
            catch
            {
                return WPFDashboard.NotAvailable;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    [ValueConversion(typeof(string), typeof(string))]
    public class EmptyStringToNAConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a string or null for this cast to succeed.
            string stringValue = (string)value;

            if (string.IsNullOrEmpty(stringValue))
            {
                return WPFDashboard.AgentDistribution_Unknown;
            }

            return stringValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }


} // End of namespace ObmeLix.UI.Dashboard.Converter
