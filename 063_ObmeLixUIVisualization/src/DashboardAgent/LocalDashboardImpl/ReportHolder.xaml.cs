using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Controller.Report.Deprecated.UIControl;
using ObmeLix.UI.Controller.Report.Deprecated.UIControl.Report.Style;
using ObmeLix.UI.Dashboard.Data;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.MainViewModel;

namespace ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl
{
    /// <summary>
    /// Interaction logic for ReportHolder.xaml.
    /// </summary>
    public partial class ReportHolder : UserControl
    {
		/// <summary>
		/// Builds the control from its markup.
		/// </summary>
		public ReportHolder()
		{
			InitializeComponent();
		}
	}
}
