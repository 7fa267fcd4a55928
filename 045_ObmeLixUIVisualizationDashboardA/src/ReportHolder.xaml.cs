/*
 * Code-behind for the ReportHolder user control; its constructor only builds the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Visualization.DashboardAgent.CentralDashboardImpl
{
    /// <summary>
    /// Interaction logic for ReportHolder.xaml
    /// </summary>
    public partial class ReportHolder : UserControl
    {
        public ReportHolder()
        {
            InitializeComponent();
        }
    }
}
