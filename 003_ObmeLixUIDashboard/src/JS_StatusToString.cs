/*
 * A WPF one-way value converter that turns a JSStatus value into its localized display string for
 * bindings. Values with no matching case give an empty string, and converting back always throws.
 */
using System;
using System.Globalization;
using ObmeLix.CommunicationFoundation.TransferObject;

using System.Windows.Data;

namespace ObmeLix.UI.Dashboard
{
    [ValueConversion(typeof(JSStatus), typeof(string))]
    public class JS_StatusToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires the bound value to be a JSStatus. Any other type throws
            // InvalidCastException, and null throws NullReferenceException.
            JSStatus status = (JSStatus)value;
            switch (status)
            { 
                case JSStatus.Active:
                    {
                        return Resource.WPFDashboard.JSStatus_ACTIVE;
                    }
                case JSStatus.Finished:
                    {
                        return Resource.WPFDashboard.JSStatus_Finished;
                    }
                case JSStatus.Cancelled:
                    {
                        return Resource.WPFDashboard.JSStatus_Cancelled;
                    }
                case JSStatus.Failed:
                    {
                        return Resource.WPFDashboard.JSStatus_Failed;
                    }
                case JSStatus.Incomplete:
                    {
                        return Resource.WPFDashboard.JSStatus_Incomplete;
                    }
                case JSStatus.Idle:
                    {
                        return Resource.WPFDashboard.JSStatus_Idle;
                    }
                case JSStatus.Waiting:
                    {
                        return Resource.WPFDashboard.JSStatus_Waiting;
                    }
                // A status with no case of its own shows as blank text instead of throwing.
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The display text cannot be turned back into a status, so this converter only works
            // in one-way bindings.
            throw new NotSupportedException();
        }
    }
}
