/*
 * A WPF user control shows the final install screen for an InstallCompleteViewModel. It exposes
 * that view model both as a dependency property and through ReactiveUI's untyped
 * IViewFor.ViewModel. Each layout measure pass picks a localized success or failure message from
 * the installer's upgrade and success flags. A hyperlink in the view opens its target with the
 * shell.
 */
using InstallerCommonUI.Installer;
using InstallerCommonUI.ViewModels;
using InstallerOracleDS.Properties;
using ReactiveUI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using DiagnosticServer.Install.Utilities;

namespace InstallerOracleDS.Views
{
    /// <summary>
    /// Interaction logic for OracleDSInstalled.xaml
    /// </summary>
    public partial class OracleDSInstalled : UserControl, IViewFor<InstallCompleteViewModel>
    {
        public OracleDSInstalled()
        {
            InitializeComponent();
        }

        public InstallCompleteViewModel ViewModel
        {
            get { return (InstallCompleteViewModel)GetValue(ViewModelProperty); }
            // Setting ViewModel also sets DataContext so XAML bindings resolve against it. Calling
            // SetValue on ViewModelProperty directly does not update DataContext.
            set { SetValue(ViewModelProperty, value); this.DataContext = value; }
        }

        public static readonly DependencyProperty ViewModelProperty =
             DependencyProperty.Register(
            "ViewModel",
            typeof(InstallCompleteViewModel),
            typeof(OracleDSInstalled),
            new PropertyMetadata(null));

        object IViewFor.ViewModel
        {
            get
            {
                return ViewModel;
            }

            set
            {
                // A value that is not an InstallCompleteViewModel throws InvalidCastException
                // here, while null passes through.
                ViewModel = (InstallCompleteViewModel)value;
            }
        }

        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {           
            // This runs on every measure pass, so the text follows the flags as they are at layout
            // time. Success text always goes to txtInstallSucDes and failure text to
            // txtUpgradeFailedDes, for fresh installs as well as upgrades.
            if (installer.DSIsUpgrade)
            {
                if (installer.InstallSuccess)
                {
                    this.txtInstallSucDes.Text = OracleDSStrings.txtUpgradeSuccessDes1;
                }
                else
                {
                    this.txtUpgradeFailedDes.Text = OracleDSStrings.txtIUpgradeFailedDes1;
                }
            }
            else
            {
                if (installer.InstallSuccess)
                {
                    this.txtInstallSucDes.Text = OracleDSStrings.txtInstallSuccessDes1;
                }
                else
                {
                    this.txtUpgradeFailedDes.Text = OracleDSStrings.txtInstallFailedDes1;
                }
            }
            
            return base.MeasureOverride(constraint);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starting a process from the URI lets the system's default handler open it. Marking
            // the event handled stops further routing.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
