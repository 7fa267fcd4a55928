/*
 * Code-behind for the VCB proxy visual. It only loads the XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    public partial class VCBProxyControl : UserControl
    {
        public VCBProxyControl()
        {
            InitializeComponent();
        }
    }
}
