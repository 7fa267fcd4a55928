// Stand-in for Infragistics.Windows.Controls.AutoDisabledImage (Infragistics3.Wpf.v8.1): an image
// that shows itself greyed out while it is disabled.
using System.Windows.Controls;

namespace Infragistics.Windows.Controls
{
    public class AutoDisabledImage : Image
    {
        public AutoDisabledImage()
        {
            IsEnabledChanged += (s, e) => Opacity = IsEnabled ? 1.0 : 0.5;
        }
    }
}
