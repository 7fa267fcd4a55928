/*
 * Code-behind for a page with a local-or-remote host choice. The view model is assigned through
 * ReactiveUI's IViewFor and also becomes the DataContext. Typed host text is pushed into the view
 * model on each key release, and choosing the remote option moves focus to that text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstallerCommonUI.ViewModels;
using ReactiveUI;

namespace InstallerOracleDS.Views
{
    /// <summary>
    /// Lets a user select whether install Managment Service on the local computer or a remote one
    /// </summary>
    public partial class OracleDSHost: UserControl, IViewFor<DSHostViewModel>, IInstallerView
    {
        public OracleDSHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext only follows the view model when it is assigned through this property, not
        /// when the dependency property is set directly with SetValue.
        /// </summary>
        public DSHostViewModel ViewModel
        {
            get => (DSHostViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                DataContext = value;
            }
        }

        /// <summary>
        /// Copies the whole text box on every key release, so HostAddress matches what is shown
        /// after each keystroke.
        /// </summary>
        private void txtHostName_KeyUp(object sender, KeyEventArgs e)
        {
            ViewModel.HostAddress = txtHostName.Text;
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (DSHostViewModel) value;
        }

        /// <summary>
        /// Initial focus lands on the local-host option.
        /// </summary>
        IInputElement IInstallerView.GetDefaultControl()
        {
            return rbnLocalHost;
        }

        private void rbnRemoteHost_Checked(object sender, RoutedEventArgs e)
        {
            txtHostName.Focus();
        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(DSHostViewModel), typeof(OracleDSHost), new PropertyMetadata(default(OracleDSHost)));
    }
}
