/*
 * Code-behind for the summary page. Assigning the view model sets the DataContext and builds the
 * service summary line from the installer's install folder, service domain and service user.
 */
using System.Windows;
using System.Windows.Controls;
using InstallerCommonUI.Installer;
using InstallerCommonUI.ViewModels;
using ReactiveUI;


namespace InstallerOracleDS.Views
{
    /// <summary>
    /// Shows a summary of installation options chosen by the user, then asks them if they are ready
    /// </summary>
    public partial class OracleReadyToInstall : UserControl, IViewFor<ReadyToInstallViewModel>
    {
        public OracleReadyToInstall()
        {
            InitializeComponent();
        }

        public ReadyToInstallViewModel ViewModel
        {
            get => (ReadyToInstallViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                DataContext = value;
                // The label is built once here, so later changes to the installer values are not
                // shown until the view model is assigned again.
                string user = installer.ServiceUser;
                // A null or empty domain leaves the user bare, while domain "CORP" with user "svc"
                // gives "CORP\svc".
                if (installer.ServiceDomain != null && installer.ServiceDomain != "")
                {
                    user = installer.ServiceDomain + "\\" + user;
                }

                // The text is the two resource strings interleaved with the install folder and the
                // domain-qualified user, in that order.
                ReadyServiceLabel.Text = Properties.OracleDSStrings.ReadyServiceInstallPath + installer.DSInstallFolder +
                                         Properties.OracleDSStrings.ReadyServiceLabel + user;
            }
        }

        // We need this so this control can be calledy by ReactiveUIs WhichViewModel
        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (ReadyToInstallViewModel) value;
        }


        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(ReadyToInstallViewModel), typeof(OracleReadyToInstall), new PropertyMetadata(default(OracleReadyToInstall)));
    }
}
