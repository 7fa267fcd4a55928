/*
 * Maps a log severity to a bitmap loaded by pack URI from the resource assembly, with one image
 * each for information, warning and error. Any other severity, or a value that is not a
 * LogSeverity, yields null. Converting back returns Binding.DoNothing, so the source is never
 * updated.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(LogSeverity), typeof(BitmapImage))]
    public class SeverityToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is LogSeverity))
            {
                return null;
            }
            else
            {
                switch ((LogSeverity)value)
                {
                    case LogSeverity.Information:
                        // A new BitmapImage is created on every call.
                        return new BitmapImage(new Uri("pack://application:,,,/CentralManager.Resource;component/Images/LogMsg.png"));

                    case LogSeverity.Warning:
                        return new BitmapImage(new Uri("pack://application:,,,/CentralManager.Resource;component/Images/LogWarning.png"));

                    case LogSeverity.Error:
                        return new BitmapImage(new Uri("pack://application:,,,/CentralManager.Resource;component/Images/LogError.png"));
                }
            }

            // Reached for severities outside the three handled cases.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
