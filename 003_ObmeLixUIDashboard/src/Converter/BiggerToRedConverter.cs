/*
 * Picks a text brush from five bound values. It returns white for an empty, highlighted item;
 * otherwise red when the first count exceeds the second or the third is positive; and black in
 * every other case.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;

namespace ObmeLix.UI.Dashboard.Converter
{
    public class BiggerToRedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The values must arrive in this order as boxed int and bool. Anything else,
                // including too few values, throws and falls through to the black brush in the
                // catch.
                int protect = (int)values[0];
                int summProtect = (int)values[1];
                int rest = (int)values[2];
                bool isEmpty = (bool)values[3];
                bool isHighlight = (bool)values[4];
                if (isEmpty)
                {
                    if (isHighlight)
                        return System.Windows.Media.Brushes.White;
                }

                // For example, protect 5 with summProtect 3 gives red, as does rest 1, while
                // protect 3, summProtect 3 and rest 0 give black. An empty item that is not
                // highlighted also reaches this test.
                if ((protect > summProtect) || (rest > 0))
                    return System.Windows.Media.Brushes.Red;
                else
                    return System.Windows.Media.Brushes.Black;
            }
            catch (Exception)
            {
                return System.Windows.Media.Brushes.Black;
            }
        }
        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

}
