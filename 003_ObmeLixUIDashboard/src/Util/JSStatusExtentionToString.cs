/*
 * Binding converter that shows a JSStatusExtention value as text through
 * JSStatusExtentionUtil.ToString. It works one way only.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using Common.Utilities;

namespace ObmeLix.UI.Dashboard.Util
{
    class JSStatusExtentionToString : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The explicit cast requires a JSStatusExtention value; any other type throws instead
            // of falling back.
            JSStatusExtention status = (JSStatusExtention)value;
            return JSStatusExtentionUtil.ToString(status);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throwing means the converter can only be used in one-way bindings.
            throw new NotSupportedException();
        }
    }
}
