/*
 * Usage page that renders HTML in a browser control. It uses a language-specific file from disk
 * when one exists and the built-in resource text otherwise.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlUsage.xaml
    /// </summary>
    public partial class CtrlUsage : UserControl
    {
        public CtrlUsage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            string lang = CentralConfiguration.Current.ProductLanguage.ToUpper();

            // Only JPN, CHS and CHT keep their code; anything else, such as DEU, falls back to
            // ENU. For CHS, the path resolves against the current directory to
            // .\CommonResource\LanguagePack\CHS\CentralInstall\Usage\CentralUsage_CHS.html.
            if (lang != "JPN" && lang != "CHS" && lang != "CHT")
            {
                lang = "ENU";
            }

            var strContent = File.Exists(String.Format(@".\CommonResource\LanguagePack\{0}\CentralInstall\Usage\CentralUsage_{0}.html", lang)) 
                ? File.ReadAllText(String.Format(@".\CommonResource\LanguagePack\{0}\CentralInstall\Usage\CentralUsage_{0}.html", lang)) 
                : Windows.UsageResource.Installation.Message_Usage_Central;

            wb.NavigateToString(strContent);
        }
    }
}
