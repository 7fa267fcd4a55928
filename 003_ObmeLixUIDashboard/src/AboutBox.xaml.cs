/*
 * Shows an about dialog whose release text is the localized release label followed by the
 * executing assembly's version; the OK button closes it.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox
    {
        public AboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = assembly.GetName();

            // No separator is added between label and version, so any spacing must come from the
            // resource string.
            this.releaseInfo.Text = WPFDashboard.About_Release + assemblyName.Version.ToString();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
