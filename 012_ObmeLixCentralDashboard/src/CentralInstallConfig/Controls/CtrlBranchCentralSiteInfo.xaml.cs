/*
 * A wizard step that collects the central server's address, port and password, validates them, and
 * tests a .NET Remoting connection to the server. The Test button runs the same validation and
 * connection test but saves nothing. GoNext runs them too and writes to
 * BranchConfig.Instance.Central only after the test succeeds. ForceUpdate fills the boxes from
 * that same object when the control loads.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
    using ObmeLix.CentralDashboard.RemotingService;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
    using Installation = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation;

    /// <summary>
    /// Interaction logic for CtrlBranchCentralSiteInfo.xaml
    /// </summary>
    public partial class CtrlBranchCentralSiteInfo : UserControl, IInstallConfigWizard
    {
        public CtrlBranchCentralSiteInfo()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.ForceUpdate();

            this.textBox_Central.Focus();
        }

        /// <summary>
        /// This is a standalone connection test. Validation failures and exceptions already show
        /// their own dialogs, and only success shows a message here.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidInformation(true))
            {
                return;
            }

            if (!CheckCentral())
            {
                return;
            }

            MessageBox.Show(Installation.BranchInstall_Message_CentralTestSucc, Installation.MessageBox_CaptionSucc, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        #region IInstallConfigWizard members
        public string GetDescription()
        {
            return Installation.BranchInstall_StepDesc_CentralInfo;            
        }

        public bool InputsValid()
        {
            return ValidInformation(false);            
        }

        public bool CanGoNext()
        {
            return ValidInformation(false);
        }

        /// <summary>
        /// GetUpdate runs last, so the stored Central settings change only after a successful
        /// connection test.
        /// </summary>
        public bool GoNext()
        {
            if (!ValidInformation(true))
            {
                return false;
            }

            if (!CheckCentral())
            {
                return false;
            }

            this.GetUpdate();

            return true;
        }

        public void GoPrev()
        {

        }

        public bool NeedIgnore()
        {
            return false;
        }

        /// <summary>
        /// Only the address, password and port are shown here. Domain and UserName stay untouched.
        /// </summary>
        public void ForceUpdate()
        {
            if (this.textBox_Central != null)
            {
                this.textBox_Central.Text = BranchConfig.Instance.Central.CentralManager;
            }

            if (this.textBox_Password != null)
            {
                this.textBox_Password.Password = BranchConfig.Instance.Central.Password;
            }

            if (this.textBox_Port != null)
            {
                this.textBox_Port.Text = BranchConfig.Instance.Central.Port;
            }
        }
        #endregion

        /// <summary>
        /// Checks run in this order: address present, port present, password present, port made
        /// only of digits, then port in 1024–65535. For example "80a" fails the digit check, "80"
        /// and "99999" fail the range check, and "99999999999" passes the digit check but overflows
        /// int.Parse, which is caught as an invalid port.
        /// </summary>
        private bool ValidInformation(bool showMsgBox)
        {
            string str = this.textBox_Central.Text.Trim();
            if (str == "")
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoCentralAddr, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Central.Focus();
                return false;
            }

            str = this.textBox_Port.Text.Trim();
            if (str == "")
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoPort, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Port.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(this.textBox_Password.Password))
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoPwd, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Password.Focus();
                return false;
            }

            // str still holds the trimmed port text, because the password check in between does
            // not reassign it.
            foreach (char c in str)
            {
                if (!char.IsDigit(c))
                {
                    if (showMsgBox) { MessageBox.Show(Installation.Message_InputNumberForPort, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                    this.textBox_Port.Focus();
                    return false;
                }
            }

            str = this.textBox_Port.Text.Trim();
            if (str == "")
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_InvalidPort, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Port.Focus();
                return false;
            }
            try
            {
                int port = int.Parse(str);
                if (port < 1024 || port > 65535)
                {
                    if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_InvalidPort, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                    this.textBox_Port.Focus();
                    return false;
                }
            }
            catch (Exception)
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_InvalidPort, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Port.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// A port that cannot be parsed returns false with no dialog. A null proxy also returns
        /// false silently. An exception shows the failure warning, and otherwise the result of
        /// RemotingConnectTest is returned as is.
        /// </summary>
        private bool CheckCentral()
        {
            int port = 0;
            try
            {
                // The trimmed port is written back into the box, so GetUpdate later stores the
                // same text that was used for the URL.
                this.textBox_Port.Text = this.textBox_Port.Text.Trim();
                port = int.Parse(this.textBox_Port.Text.Trim());
            }
            catch (Exception)
            {
                return false;
            }

            string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", this.textBox_Central.Text.Trim(), port);
            string password = this.textBox_Password.Password;

            bool bSuccess = false;
            try
            {
                Type type = typeof(RemotingWrapper);
                System.Reflection.Assembly iasm = type.Assembly;

                string ver = iasm.ToString();

                RemotingWrapper targetInterface = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                if (targetInterface == null) return false;

                System.Collections.IDictionary properties = System.Runtime.Remoting.Channels.ChannelServices.GetChannelSinkProperties(targetInterface);
                // For this test the domain is the address that was typed and the username is a
                // fixed string, not values taken from BranchConfig.
                properties["domain"] = this.textBox_Central.Text.Trim();
                properties["username"] = "AS_CDASH_USR";
                properties["password"] = password;
                bSuccess = targetInterface.RemotingConnectTest();
            }
            catch (Exception)
            {
                // A test that returns false without throwing still gives false, but no warning is
                // shown from here.
                MessageBox.Show(Installation.BranchInstall_Message_Header_TestCentralFailed, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return bSuccess;
        }

        /// <summary>
        /// The address and port are trimmed, but the password is stored exactly as typed.
        /// </summary>
        private void GetUpdate()
        {
            BranchConfig.Instance.Central.CentralManager = this.textBox_Central.Text.Trim();
            BranchConfig.Instance.Central.Password = this.textBox_Password.Password;
            BranchConfig.Instance.Central.Port = this.textBox_Port.Text.Trim();
        }
    }
}
