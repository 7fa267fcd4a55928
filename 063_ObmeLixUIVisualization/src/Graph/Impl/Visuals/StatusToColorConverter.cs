/*
 * WPF binding converter that maps a JSStatus value to a Color for status display. Statuses without
 * a case become black. ConvertBack ignores its input and returns AgentType.NONE.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    [ValueConversion(typeof(Int32), typeof(Color))]
    public class StatusToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed straight to JSStatus, so a null binding value throws here
            // instead of falling through to black.
            var status = (JSStatus)value ;
            switch (status)
            {
                case JSStatus.NORMAL:
                    return Colors.Green;
                case JSStatus.MINOR:
                    return Colors.Orange;
                case JSStatus.CRITICAL:
                    return Colors.Red;
                case JSStatus.MAJOR:
                    return Colors.Yellow;
                // UNAVAILABLE shares red with CRITICAL, so the two statuses cannot be told apart
                // by colour alone.
                case JSStatus.UNAVAILABLE:
                    return Colors.Red;
                case JSStatus.UNMANAGED:
                    return Colors.Blue;
            }
            // Reached by every status without a case, for example NA, WARNING and INACTIVE.
            return Colors.Black;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return AgentType.NONE;
        }
    }
}
