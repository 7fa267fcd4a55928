using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ObmeLix.UI.Dashboard.Converter
{
    /// <summary>
    /// Width of a report's content inside its scroll viewer: the viewer's width less the vertical
    /// scroll bar, but never narrower than the toolbar above it (values: viewer width, toolbar
    /// width; the parameter is the toolbar, read when its width is not bound yet).
    /// </summary>
    public class MultiWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double viewerWidth = values.Length > 0 && values[0] is double ? (double)values[0] : 0;
            FrameworkElement toolbar = parameter as FrameworkElement;
            double toolbarWidth = values.Length > 1 && values[1] is double ? (double)values[1] : (toolbar == null ? 0 : toolbar.ActualWidth);
            return Math.Max(0, Math.Max(viewerWidth - SystemParameters.VerticalScrollBarWidth, toolbarWidth));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
