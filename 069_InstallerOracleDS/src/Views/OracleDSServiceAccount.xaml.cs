/*
 * Code-behind for the service-account page. The assigned view model becomes the DataContext, and
 * each domain, user and password edit is copied into the view model's Details object when one
 * exists. The default control is the first field that is still empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstallerCommonUI.ViewModels;
using ReactiveUI;

namespace InstallerOracleDS.Views
{
    /// <summary>
    /// Lets a user specify the account used to run Mgmt Service on the local computer
    /// </summary>
    public partial class OracleDSAccount : UserControl, IViewFor<DSAccountViewModel>, IInstallerView
    {
        public OracleDSAccount()
        {
            InitializeComponent();
        }

        public DSAccountViewModel ViewModel
        {
            get => (DSAccountViewModel) GetValue(ViewModelProperty);
            set
            {
                SetValue(ViewModelProperty, value);
                DataContext = value;
            }
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (DSAccountViewModel) value;
        }

        /// <summary>
        /// Each handler does nothing while Details is null, so text entered then reaches Details
        /// only on a later key release or password change.
        /// </summary>
        private void txtUser_KeyUp(object sender, KeyEventArgs e)
        {
            if (ViewModel.Details != null)
            {
                ViewModel.Details.User = txtUser.Text;
            }
        }

        private void txtDomain_KeyUp(object sender, KeyEventArgs e)
        {
            if (ViewModel.Details != null)
            {
                ViewModel.Details.Domain = txtDomain.Text;
            }
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so the value is
        /// copied on each change event instead.
        /// </summary>
        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (ViewModel.Details != null)
            {
                ViewModel.Details.Password = txtPassword.Password;
            }
        }

        /// <summary>
        /// Checks domain, then user, then password: with the domain filled and the user empty,
        /// focus goes to the user box, and with both filled it goes to the password.
        /// </summary>
        IInputElement IInstallerView.GetDefaultControl()
        {
            if (txtDomain.Text == "")
                return txtDomain;

            if (txtUser.Text == "")
                return txtUser;

            return txtPassword;
        }

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(DSAccountViewModel), typeof(OracleDSAccount), new PropertyMetadata(default(OracleDSAccount)));
    }
}
