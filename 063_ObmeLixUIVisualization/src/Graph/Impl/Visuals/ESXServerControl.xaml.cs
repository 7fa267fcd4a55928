/*
 * Code-behind for the ESX server visual. The constructor only loads the XAML definition through
 * InitializeComponent and adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.Graph.Impl.Visuals
{
	/// <summary>
	/// Interaction logic for ESXServerControl.xaml
	/// </summary>
	public partial class ESXServerControl : UserControl
    {
		public ESXServerControl()
		{
			this.InitializeComponent();
		}
	}
}
