/*
 * Maps a service's running state either to a status label or to the caption of the button that
 * toggles it, chosen by the converter parameter.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Windows.Data;
using ObmeLix.UI.CentralManager.Resource;

namespace ObmeLix.UI.CentralManager.Converters
{
    [ValueConversion(typeof(ServiceStatus), typeof(string))]
    public class ServiceStatusToDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ServiceStatus? obj = value as ServiceStatus?;

            // A parameter of 'status', in any letter case, selects the label; any other parameter,
            // or none, selects the button caption.
            bool isTextOnly = (parameter != null) && (parameter.ToString().ToLower().Equals("status"));

            if (!obj.HasValue)
            {
                // A missing state is treated like a stopped service.
                return isTextOnly ? WPFCentralManager.ServiceStatus_Stopped : WPFCentralManager.Button_Start;
            }

            switch (obj.Value)
            {
                case ServiceStatus.Stopped:
                    {
                        return isTextOnly ? WPFCentralManager.ServiceStatus_Stopped : WPFCentralManager.Btn_Start;
                    }
                case ServiceStatus.Running:
                    {
                        return isTextOnly ? WPFCentralManager.ServiceStatus_Running : WPFCentralManager.Btn_Stop;
                    }
                // States other than Stopped and Running throw instead of returning text.
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched, so the text never writes back.
            return Binding.DoNothing;
        }
    }
}
