/*
 * Turns radio-button choices into view switches. Each Checked handler asks the shared
 * MainViewModel.View to show the backup, VM or device view.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObmeLix.UI.Visualization
{
    /// <summary>
    /// SelectionControl.xaml 的交互逻辑
    /// </summary>
    public partial class SelectionControl : UserControl
    {
        public SelectionControl()
        {
            InitializeComponent();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // View is a static reference that can be unassigned. If a button is checked before
            // View is set, the switch is skipped instead of throwing.
            if (MainViewModel.View != null)
            {
                MainViewModel.View.SwitchView(MainTopologyControl.ViewType.BackupView);
            }
        }

        private void VMGroupsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (MainViewModel.View != null)
            {
                MainViewModel.View.SwitchView(MainTopologyControl.ViewType.VMView);
            }
        }

        private void DevicesRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (MainViewModel.View != null)
            {
                MainViewModel.View.SwitchView(MainTopologyControl.ViewType.DeviceView);
            }
        }
    }
}
