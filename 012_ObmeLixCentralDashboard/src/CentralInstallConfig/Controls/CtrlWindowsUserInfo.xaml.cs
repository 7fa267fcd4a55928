/*
 * Wizard page that collects the password of the local Windows account AS_CDASH_USR. When the
 * account already exists, the entered password is verified against it; otherwise the page creates
 * the account with that password. Existence is checked on load, again in GetDescription, and once
 * more just before creation, and isWinUserExist carries the latest answer into GoNext. A
 * successful GoNext records in CentralConfiguration whether the account exists and which password
 * was entered, and the load handler uses that stored password to prefill both boxes when the page
 * is shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Security;
using System.Security.Permissions;
using System.Security.Principal;

using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ObmeLix.CentralDashboard.RemotingService;
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlWindowsUserInfo.xaml
    /// </summary>
    public partial class CtrlWindowsUserInfo : UserControl, IInstallConfigWizard
    {
        /// <summary>
        /// Result of the most recent existence check, made in the load handler or in
        /// GetDescription; GoNext relies on it.
        /// </summary>
        private bool isWinUserExist = false;
        public CtrlWindowsUserInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the wait cursor while the account is looked up, then restores the previous cursor.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Cursor cr = this.Cursor;
            this.Cursor = Cursors.Wait;

            isWinUserExist = Helper.WindowsUserExist("AS_CDASH_USR");
            txtBoxUserName.Text = "AS_CDASH_USR";
            txtBoxPwd.Password = CentralConfiguration.Current.WindowUserPwd;
            txtBoxPwdConfirm.Password = CentralConfiguration.Current.WindowUserPwd;
            if (isWinUserExist)
            {
                // Row 2 of gridInput is collapsed to zero height for an existing account and given
                // 32 pixels when the account must be created.
                gridInput.RowDefinitions[2].Height = new GridLength(0);
            }
            else
            {
                gridInput.RowDefinitions[2].Height = new GridLength(32);
            }

            txtBoxPwd.Focus();

            this.Cursor = cr;
        }

        public string GetDescription()
        {
            // Refreshes isWinUserExist as a side effect, so the header and the behaviour of GoNext
            // stay consistent.
            isWinUserExist = Helper.WindowsUserExist("AS_CDASH_USR");
            if (!isWinUserExist)
            {
                return ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_CreateWinUserDesc;
            }
            return ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_WinUserExistDesc;
        }

        /// <summary>
        /// Valid only when both boxes are non-empty and hold identical text.
        /// </summary>
        public bool InputsValid()
        {
            if (txtBoxPwd.Password.Length <= 0)
            {
                return false;
            }

            if (txtBoxPwdConfirm.Password.Length <= 0)
            {
                return false;
            }

            if (txtBoxPwd.Password != txtBoxPwdConfirm.Password)
            {
                return false;
            }

            return true;
        }

        public bool CanGoNext()
        {
            return InputsValid();
        }

        public bool GoNext()
        {
            // For an existing account the second box is hidden, so it is filled from the first to
            // keep the match check from failing.
            if (isWinUserExist)
            {
                txtBoxPwdConfirm.Password = txtBoxPwd.Password;
            }

            if (!InputsValid())
            {
                string error = string.Empty;
                // A mismatch gets its own message; otherwise the failure can only be an empty
                // password.
                if (txtBoxPwdConfirm.Password != txtBoxPwd.Password)
                {
                    error = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_PasswordConflict;
                }
                else
                {
                    error = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_InputValidPwd;
                }
                MessageBox.Show(Helper.GetParentWindow(this),
                    error,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                txtBoxPwd.Focus();
                return false;
            }

            // An existing account must accept the password before the page can advance.
            if (isWinUserExist)
            {
                if (!Helper.VerifyWindowsUser("AS_CDASH_USR", txtBoxPwd.Password))
                {
                    MessageBox.Show(Helper.GetParentWindow(this),
                        ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_ValidWindowsUserFailed,
                        ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    txtBoxPwd.Focus();
                    return false;
                }
                CentralConfiguration.Current.WindowUserExist = true;
            }
            else
            {
                CentralConfiguration.Current.WindowUserExist = false;
                // Checked again because the account may have appeared since the last check; if it
                // has, nothing is created or verified and WindowUserExist stays false.
                if (!Helper.WindowsUserExist("AS_CDASH_USR"))
                {
                    string errors = string.Empty;
                    if (!Helper.CreateWindowsUser("AS_CDASH_USR", txtBoxPwd.Password, "", ref errors))
                    {
                        // The helper's own error text is replaced with a generic
                        // password-requirements message.
                        errors = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_PasswordNotMeetReqs;
                        MessageBox.Show(Helper.GetParentWindow(this), errors,
                            ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                        txtBoxPwd.Focus();
                        return false;
                    }
                    CentralConfiguration.Current.WindowUserExist = true;
                }
            }

            // Reached only after verification or creation has succeeded, or after the re-check
            // found the account.
            CentralConfiguration.Current.WindowUserPwd = txtBoxPwd.Password;
            return true;
        }

        public void GoPrev()
        {
        }

        /// <summary>
        /// The page is never skipped by the wizard.
        /// </summary>
        public bool NeedIgnore()
        {
            return false;
        }
        public void ForceUpdate()
        {
        }
    }
}
