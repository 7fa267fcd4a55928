/*
 * Creates a user control whose content comes from its XAML; the constructor only calls
 * InitializeComponent and holds no state.
 */
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Visualization.Util;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for NodeControl.xaml
    /// </summary>
    public partial class NodeControl : UserControl
    {
        public NodeControl()
        {
            InitializeComponent();
        }
    }
}
