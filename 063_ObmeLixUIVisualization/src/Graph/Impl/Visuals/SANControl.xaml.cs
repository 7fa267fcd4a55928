/*
 * Creates a user control defined by its XAML; the constructor only calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Visualization.Util;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for SANControl.xaml
    /// </summary>
    public partial class SANControl : UserControl
    {
        public SANControl()
        {
            InitializeComponent();
        }
    }
}
