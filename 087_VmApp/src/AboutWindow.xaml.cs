/*
 * Shows an about window with the running assembly's version. Clicking the logo image opens a web
 * page, and a left click anywhere else in the window closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VmApp
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            // The version comes from the metadata of the assembly that defines this window.
            txrVersion.Text = this.GetType().Assembly.GetName().Version.ToString();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.valtemex.com/embedded_in_products/productLink.aspx?id=sw_logo");
            // Marking the click handled stops it from bubbling up to the window handler, which
            // would otherwise close the window.
            e.Handled = true;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
