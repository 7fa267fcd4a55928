/*
 * Plain window whose only code closes it when its button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Windows
{
    /// <summary>
    /// Interaction logic for WndUsage.xaml
    /// </summary>
    public partial class WndUsage : Window
    {
        public WndUsage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
