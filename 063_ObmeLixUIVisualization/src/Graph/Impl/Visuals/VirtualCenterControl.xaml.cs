/*
 * Code-behind for a WPF user control that has no logic of its own beyond loading its XAML content
 * when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using static ObmeLix.UI.Visualization.MainViewModel;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;


namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
    /// <summary>
    /// Interaction logic for VirtualCenterControl.xaml
    /// </summary>
    public partial class VirtualCenterControl : UserControl
    {
        public VirtualCenterControl(){
            this.InitializeComponent();
        }
    }
}
