/*
 * A user control with no logic of its own; its constructor only loads the layout defined in its
 * XAML.
 */
using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardPageTabContent5.xaml
    /// </summary>
    public partial class DashboardPageTabContent5 : UserControl
    {
        public DashboardPageTabContent5()
        {
            InitializeComponent();
        }
    }
}
