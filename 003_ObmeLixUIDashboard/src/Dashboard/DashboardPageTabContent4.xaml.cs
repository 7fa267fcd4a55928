/*
 * Dashboard tab-page user control with no behavior beyond loading its XAML layout.
 */
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard
{
    public partial class DashboardPageTabContent4 : UserControl
    {

        public DashboardPageTabContent4()
        {
            InitializeComponent();
        }
    }
}
