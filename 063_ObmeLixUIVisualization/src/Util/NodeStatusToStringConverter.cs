/*
 * A binding converter that turns a JSStatus into display text. It uses the dashboard's
 * JS_StatusToString for every status except Success, which gets the resource string Successful
 * instead.
 */
using System;
using System.Text;
using System.Windows.Data;

using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.CommunicationFoundation.TransferObject;

using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Visualization.Util
{
    [ValueConversion(typeof(JSStatus), typeof(string))]    
    public class NodeStatusToStringConverter : IValueConverter
    {
        private static JS_StatusToString ms_jsStatusToStringConverter = new JS_StatusToString();

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any exception, such as a value that cannot be cast to JSStatus, yields an empty
            // string instead of breaking the binding.
            try
            {
                string retVal = (string)ms_jsStatusToStringConverter.Convert(value, typeof(string), parameter, culture);
                JSStatus status = (JSStatus)value;
                if (status == JSStatus.Success)
                {
                    retVal = ObmeLix.UI.Dashboard.Resource.WPFDashboard.Successful;
                }

                return retVal;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Meant for one-way bindings; a two-way binding would get null back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
