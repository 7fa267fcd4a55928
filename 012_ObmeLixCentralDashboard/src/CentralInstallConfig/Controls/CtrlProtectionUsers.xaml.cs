/*
 * Page that takes a Windows account name and password, checks them, and hands them to the shared
 * Security object from ConfigurationDiscovery. The same check serves InputsValid, CanGoNext,
 * GoNext and the Discover button, and it shows a message box whenever it fails, so any of those
 * calls can raise one. GoNext passes the credentials on for protection plan users, while Discover
 * passes them on for Windows account discovery.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using ObmeLix.CentralDashboard.CentralInstallConfig.Windows;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlProtectionUsers.xaml
    /// </summary>
    public partial class CtrlProtectionUsers : UserControl, Interfaces.IInstallConfigWizard
    {
        public CtrlProtectionUsers()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public string GetDescription()
        {
            return ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_ProtectionPlanAccountInfo;
        }

        public bool InputsValid()
        {
            return IsUserAccountValid();
        }

        public bool CanGoNext()
        {
            return InputsValid();
        }

        public bool GoNext()
        {
            if (!IsUserAccountValid())
            {
                return false;
            }

            ConfigurationDiscovery.Current.Security.PopulateProtectionPlanUsers(txtBoxUserAcct.Text, pwdBoxPassword.Password);
            return true;
        }

        public void GoPrev()
        {
        }

        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {
        }

        /// <summary>
        /// Clears the stored account information in CentralConfiguration's security settings and
        /// re-enables Discover so discovery can run again.
        /// </summary>
        private void DisableAccountChecking()
        {
            CentralConfiguration.Current.Security.AcctInfo.Clear();
            btnDiscover.IsEnabled = true;
        }

        /// <summary>
        /// Checks, in order, a non-blank user, a non-empty password, then the credentials
        /// themselves. The user is trimmed only for the blank test, so surrounding spaces stay in
        /// the value that is compared and passed on.
        /// </summary>
        private bool IsUserAccountValid()
        {
            string user, password;
            List<string> edgeAcctList = CentralConfiguration.Current.Security.EdgeAcctInfo;

            user = txtBoxUserAcct.Text;
            password = pwdBoxPassword.Password;

            if (string.IsNullOrEmpty(user.Trim()))
            {
                MessageBox.Show(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_InputDomainAdminAccount,
                     ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                     MessageBoxButton.OK,
                     MessageBoxImage.Warning);
                return false;
            }

            if (string.IsNullOrEmpty(password))
            {
                 MessageBox.Show(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_InputPassword,
                     ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                     MessageBoxButton.OK,
                     MessageBoxImage.Warning);
                    return false;
            }

            // Credential validation is skipped only when EdgeAcctInfo holds exactly two non-empty
            // entries and both match: the user against entry 0 ignoring case, and the password
            // against entry 1 with case. For example, user ADMIN matches a stored admin, but
            // password Secret does not match a stored secret, so that pair still goes through
            // ValidateNTCredential.
            if (!((edgeAcctList.Count == 2) && !String.IsNullOrEmpty(edgeAcctList[0]) && !String.IsNullOrEmpty(edgeAcctList[1]) && (String.Compare(user, edgeAcctList[0], true) == 0) && (String.Compare(password, edgeAcctList[1]) == 0)))
            {
                if (!Security.ValidateNTCredential(user, password))
                {
                    MessageBox.Show(ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_InvalidDomainAdminAccount,
                        ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionInformation,
                        MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    return false;
                }
            }

            return true;
        }

        private void btnDiscover_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsUserAccountValid())
                {
                    // The wait cursor covers the discovery call. On success Discover is disabled
                    // so the same discovery is not started again; on an exception the catch
                    // restores the arrow, re-enables the button, and logs the message instead of
                    // showing it.
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    ConfigurationDiscovery.Current.Security.PopulateWindowsAccount(txtBoxUserAcct.Text, pwdBoxPassword.Password);
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                    btnDiscover.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                btnDiscover.IsEnabled = true;
                ObmeLix.CentralDashboard.CentralInstallConfig.Utilities.Logger.Current.WriteLog(ex.Message, ObmeLix.CentralDashboard.CentralInstallConfig.Utilities.LogLevel.ERROR);
            }
        }
    }
}
