using System.Windows;
using System.Windows.Controls;
using InstallerCommonUI.ViewModels;
using InstallerOracleDS.Properties;
using ReactiveUI;

namespace InstallerOracleDS.Views
{
    /// <summary>
    /// Lets a user accept or decline the licence agreement
    /// </summary>
    public partial class OracleDSLicense : UserControl, IViewFor<LicenseViewModel>
    {
        public OracleDSLicense()
        {
            InitializeComponent();
            // The button texts come from the resource strings, not from the XAML.
            rbnAccept.Content = OracleDSStrings.rbnAccept;
            rbnDecline.Content = OracleDSStrings.rbnNotAccept;
        }

        public LicenseViewModel ViewModel
        {
            get => (LicenseViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                // Bindings in the XAML resolve against DataContext. It is set only through this
                // setter, not when ViewModelProperty is set directly.
                DataContext = value;
            }
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // Any value that is not a LicenseViewModel throws InvalidCastException.
            set => ViewModel = (LicenseViewModel) value;
        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(LicenseViewModel), typeof(OracleDSLicense), new PropertyMetadata(default(LicenseViewModel)));
    }
}
