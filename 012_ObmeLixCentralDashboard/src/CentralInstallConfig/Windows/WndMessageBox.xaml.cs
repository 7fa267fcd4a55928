/*
 * Shows a yes/no prompt: the constructor keeps the message and sets the caption, Loaded copies the
 * message into txtBoxMessage and paints a fixed background color, and each button closes the
 * window with DialogResult true or false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Windows
{
    /// <summary>
    /// WndMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class WndMessageBox : Window
    {
        public WndMessageBox(string msg, string title)
        {
            InitializeComponent();

            messge = msg;

            this.Title = title;
        }

        private string messge = "";


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtBoxMessage.Text = messge;

            this.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(214, 211, 206));
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog; the
            // value becomes ShowDialog's return value.
            this.DialogResult = true;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
