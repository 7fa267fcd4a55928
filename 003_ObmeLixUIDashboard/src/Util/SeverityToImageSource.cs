/*
 * Maps a message severity code to a pack URI string for an info, warning or error icon in the
 * resource assembly, for use as an image source in bindings; the conversion works one way only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util {
    [ValueConversion(typeof(int), typeof(string))]
    public class SeverityToImageSource : IValueConverter {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // value must be a boxed int: null throws NullReferenceException and any other type
            // throws InvalidCastException on unboxing. A code other than the three handled throws
            // ArgumentOutOfRangeException instead of falling back to a default image.
            int msgId = (int)value;
            
            switch (msgId) {
                case 0x02:
                    return "pack://application:,,,/Dashboard.WPF.Resource;component/Resources/info-icon.gif";
                case 0x0100:
                    return "pack://application:,,,/Dashboard.WPF.Resource;component/Resources/warning-icon.gif";
                case 0x08:
                    return "pack://application:,,,/Dashboard.WPF.Resource;component/Resources/error-icon.gif";
                default:
                    throw new ArgumentOutOfRangeException("msgId", "Only 0x2, 0x8, 0x100 are valid.");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
        #endregion
    }
}
