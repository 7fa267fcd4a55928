/*
 * Combines two bound integers into a version string through a resource format. Any failure makes
 * it return null instead of throwing, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Util;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.CentralManager.Resource;

namespace ObmeLix.UI.CentralManager.Converters
{
    public class BranchVersionConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Both values must be boxed ints; a null, an unset value or a boxed long makes the
                // cast throw, and the catch then returns null. For example, 3 and 1 fill the
                // format's two slots with 3 and 1.
                return string.Format(WPFCentralManager.BranchVersionFormat, (int)values[0], (int)values[1]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
