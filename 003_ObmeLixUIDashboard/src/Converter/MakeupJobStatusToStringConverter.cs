/*
 * Converts a MakeupJobStatus into a localized display string for WPF bindings by picking one
 * resource string for each named status, and it works in one direction only.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using System.Windows.Data;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Converter
{
    public class MakeupJobStatusToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing a null value throws here, so the binding must always supply a
            // MakeupJobStatus.
            MakeupJobStatus status = (MakeupJobStatus)value;

            switch (status)
            {
                case MakeupJobStatus.Unknown:
                    return WPFDashboard.MakeupJobStatus_Unknown;

                case MakeupJobStatus.Create:
                    return WPFDashboard.MakeupJobStatus_Create;

                case MakeupJobStatus.Active:
                    return WPFDashboard.MakeupJobStatus_Active;

                case MakeupJobStatus.Done:
                    return WPFDashboard.MakeupJobStatus_Done;

                // A value outside the four named members, such as a number cast to the enum,
                // yields an empty string instead of an error.
                default:
                    return string.Empty;

            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because a two-way binding would reach
            // this exception.
            throw new NotSupportedException();
        }
    }
}
