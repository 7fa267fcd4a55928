/*
 * Two WPF value converters for dashboard bindings. One maps a log message level to an icon image
 * loaded from a pack URI in a resource assembly. The other shows a date as a short date string, or
 * a not-available text for placeholder dates. Neither converts back to the source.
 */
using System;
using ObmeLix.UI.Dashboard.Resource;
#region Namespaces

using System.Windows.Data;
using System.Windows.Media;

#endregion

using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Converter
{
    #region Log

    [ValueConversion(typeof(MessageLevel), typeof(ImageSource))]
    public class LogMessageLevelToIconConverter : IValueConverter
    {
        /// <summary>
        /// Joined with a file name in Convert, e.g. "info-icon.gif" becomes the full pack URI
        /// ending in Resources/info-icon.gif.
        /// </summary>
        private static string iconPathBase = "pack://application:,,,/Dashboard.WPF.Resource;component/Resources/";
        /// <summary>
        /// One static instance is shared by every Convert call.
        /// </summary>
        private static ImageSourceConverter imgSrcConverter = new ImageSourceConverter();

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, 
                        System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws if the value is not a boxed MessageLevel.
            var message = (MessageLevel)value;
            string fileName = "error-icon.gif";

            switch (message)
            {
                case MessageLevel.Information:
                    fileName = "info-icon.gif";
                    break;
                case MessageLevel.Warning:
                    fileName = "warning-icon.gif";
                    break;
                // Any level other than Information or Warning gets the error icon.
                default:
                    fileName = "error-icon.gif";
                    break;
            }

            return (ImageSource)imgSrcConverter.ConvertFromString(LogMessageLevelToIconConverter.iconPathBase + fileName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, 
                        System.Globalization.CultureInfo culture)
        {
            //no need
            return null;
        }

        #endregion
    }

    #endregion

    #region DateTime

    [ValueConversion(typeof(DateTime), typeof(String))]
    public class DefaultDateToNAConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, 
                        System.Globalization.CultureInfo culture)
        {
            DateTime? dateTime = value as DateTime?;

            // Null, default(DateTime) and any time on 1 January 1900 all count as missing, so
            // 1900-01-01 14:30 also returns NotAvailable.
            if (dateTime == null || !dateTime.HasValue || dateTime.Value == default(DateTime) ||
                dateTime.Value.Year == 1900 && dateTime.Value.Month == 1 && 
                dateTime.Value.Day == 1)
                return WPFDashboard.NotAvailable;

            // ToShortDateString formats with the current thread culture.
            return dateTime.Value.ToShortDateString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, 
                        System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source value unchanged.
            return Binding.DoNothing;
        }

        #endregion
    }

    #endregion
}
