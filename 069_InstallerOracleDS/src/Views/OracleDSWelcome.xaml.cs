using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using InstallerCommonUI.ViewModels;
using ReactiveUI;


namespace InstallerOracleDS.Views
{
    /// <summary>
    /// View to let a user know what the Wizard does.  No user input required.
    /// </summary>
    public partial class OracleDSWelcome : UserControl, IViewFor<WelcomeViewModel>
    {
        public OracleDSWelcome()
        {
            InitializeComponent();
        }

        public WelcomeViewModel ViewModel
        {
            get => (WelcomeViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                // DataContext is kept equal to the view model so the XAML bindings see the same
                // instance.
                DataContext = value;
            }
        }

        // We need this so this control can be called by ReactiveUIs WhichViewModel
        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (WelcomeViewModel) value;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's absolute URI with whatever the system has registered for it.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops WPF from also navigating to the link inside the
            // window.
            e.Handled = true;
        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(WelcomeViewModel), typeof(OracleDSWelcome), new PropertyMetadata(default(OracleDSWelcome)));
    }
}
