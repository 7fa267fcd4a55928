/*
 * Turns a message level into the localized severity text for one-way bindings.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Converter
{
    [ValueConversion(typeof(ObmeLix.CommunicationFoundation.TransferObject.MessageLevel), typeof(string))]
    public class LogMessageLevelToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed MessageLevel fails this cast and throws, and the
            // exception is not caught here.
            ObmeLix.CommunicationFoundation.TransferObject.MessageLevel level = (ObmeLix.CommunicationFoundation.TransferObject.MessageLevel)value;
            switch (level)
            {
                case ObmeLix.CommunicationFoundation.TransferObject.MessageLevel.Information:
                    return WPFDashboard.Severity_Information;
                case ObmeLix.CommunicationFoundation.TransferObject.MessageLevel.Warning:
                    return WPFDashboard.Severity_Warning;
                case ObmeLix.CommunicationFoundation.TransferObject.MessageLevel.Error:
                    return WPFDashboard.Severity_Error;
                // Any level other than Information, Warning or Error is shown as an empty string.
                default:
                    return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no reverse mapping, so null is returned for any input.
            return null;
        }
    }
}
