/*
 * Code-behind for a user control that only loads its XAML layout in the constructor and adds no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ObmeLix.UI.Dashboard.Dashboard
{
    /// <summary>
    /// Interaction logic for DashboardPageTabContent3.xaml
    /// </summary>
    public partial class DashboardPageTabContent3 : UserControl
    {
        public DashboardPageTabContent3()
        {
            InitializeComponent();
        }
    }
}
