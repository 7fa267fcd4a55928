/*
 * Maps an integer VM type code to a localized display string for bindings, one way only.
 */
using System;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    internal class VMTypeToString : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a boxed int throws on this cast.
            int vmType = (int)value;

            switch (vmType)
            {
                case 0:
                    return WPFDashboard.VMR_VMType_EvteTo;

                case 1:
                    return WPFDashboard.VMR_VMType_HyperV;

                // Any code other than 0 or 1 shows the NotAvailable string.
                default:
                    return WPFDashboard.NotAvailable;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
