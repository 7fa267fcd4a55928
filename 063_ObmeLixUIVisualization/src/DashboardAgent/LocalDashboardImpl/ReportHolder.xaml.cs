/*
 * Code-behind for a WPF user control whose only work is loading its XAML-defined content through
 * InitializeComponent when it is constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using static ObmeLix.UI.Visualization.MainViewModel;

namespace ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl
{
    /// <summary>
    /// Interaction logic for ReportHolder.xaml.
    /// </summary>
    public partial class ReportHolder : UserControl
    {
		public ReportHolder()
		{
			InitializeComponent();
		}
	}
}
