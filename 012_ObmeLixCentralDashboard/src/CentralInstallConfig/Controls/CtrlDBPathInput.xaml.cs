/*
 * Page that collects the database file folder and the service port, checks both, and stores them
 * in CentralConfiguration.Current. Whether the configured SQL Server is on this machine steers
 * several steps: it enables Browse, decides whether the folder is probe-created during checks, and
 * decides whether GoNext creates it for real. InputsValid and CanGoNext run the silent checks.
 * GoNext repeats them with a warning box and focus on the failing field, saving the path before
 * the port is checked and the port only after its last check.
 */
using System;
using System.Windows.Controls;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using System.Net;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlDBPathInput.xaml
    /// </summary>
    public partial class CtrlDBPathInput : Interfaces.IInstallConfigWizard
    {
        public CtrlDBPathInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Browse is enabled only for a local server, because the folder dialog lists folders on
        /// this machine.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (CentralConfiguration.Current.DBSetting.DBFilePath.Length > 0)
            {
                this.txtBoxFilePath.Text = CentralConfiguration.Current.DBSetting.DBFilePath;
            }

            this.txtBoxFilePath.Focus();

            txtBoxPort.Text = CentralConfiguration.Current.ServicePort.ToString();

            btnBrowse.IsEnabled = this.IsSQLServerOnLocalMachine();
        }

        private void RadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// A cancelled dialog leaves the path text unchanged.
        /// </summary>
        private void BrowseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowseDialog = new System.Windows.Forms.FolderBrowserDialog();
            if(folderBrowseDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string folderName = folderBrowseDialog.SelectedPath;
                this.txtBoxFilePath.Text = folderName;
            }
        }

        public string GetDescription()
        {
            return ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Header_InputDBFilePath;
        }

        /// <summary>
        /// Each call re-runs both checks, so with a local server every call may create and delete a
        /// probe folder.
        /// </summary>
        public bool InputsValid()
        {
            return this.txtBoxFilePath != null &&  this.txtBoxPort != null
                && this.IsPathInputValid() && this.IsPortInputValid();
        }


        public bool CanGoNext()
        {
            return this.InputsValid();
        }

        public bool GoNext()
        {
            //1. DB file path
            if (!this.IsPathInputValid())
            {
                System.Windows.MessageBox.Show(Utilities.Helper.GetParentWindow(this),
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_InputValidPath,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
                this.txtBoxFilePath.Focus();
                return false;
            }
            // The path is stored as soon as it passes, so a later port failure still leaves the
            // new path in configuration.
            CentralConfiguration.Current.DBSetting.DBFilePath = txtBoxFilePath.Text.Trim();

            // Only for a local server is the folder created here; a remote server's path is stored
            // without touching this machine's disk.
            if (IsSQLServerOnLocalMachine() && !System.IO.Directory.Exists(CentralConfiguration.Current.DBSetting.DBFilePath))
            {
                System.IO.Directory.CreateDirectory(CentralConfiguration.Current.DBSetting.DBFilePath);
            }

            // 2. Server port
            string portNum = txtBoxPort.Text.Trim();
            // The trimmed value is written back so the box shows exactly the text that is checked.
            txtBoxPort.Text = portNum;

            if (portNum == "")
            {
                System.Windows.MessageBox.Show(Utilities.Helper.GetParentWindow(this),
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_InputPort,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
                this.txtBoxPort.Focus();
                return false;
            }

            // Input validation.
            foreach (char c in portNum)
            {
                // Any non-digit, including a sign or an inner space, gets its own message before
                // the range check. For example, "80a" stops here, while "80" passes this loop and
                // fails the range check below.
                if (!char.IsDigit(c))
                {
                    System.Windows.MessageBox.Show(Utilities.Helper.GetParentWindow(this),
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.Message_InputNumberForPort,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
                    this.txtBoxPort.Focus();
                    return false;
                }
            }

            // Digits-only text can still fail here: "80" is below 1024, "70000" is above 65535,
            // and "99999999999" overflows int.Parse, which IsPortInputValid turns into false.
            if (!this.IsPortInputValid())
            {
                System.Windows.MessageBox.Show(Utilities.Helper.GetParentWindow(this),
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_InputValidPortNumber,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);
                this.txtBoxPort.Focus();
                return false;
            }

            // Parsing cannot fail at this point, because IsPortInputValid has just parsed the same
            // trimmed text.
            int intPortNumber = int.Parse(txtBoxPort.Text.Trim());

            // A port that is in range but already in use is refused, and ServicePort changes only
            // after this last check.
            if (Helper.IsPortUsing(intPortNumber))
            {
                System.Windows.MessageBox.Show(Utilities.Helper.GetParentWindow(this),
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_PortIsUsingByOtherApp,
                    ALROREN.CentralManager.CentralInstallConfig.Resources.Installation.MessageBox_CaptionWarning,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);

                this.txtBoxPort.Focus();
                return false;
            }

            CentralConfiguration.Current.ServicePort = intPortNumber;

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
        /// Accepts only drive-letter paths: "D:\Data" passes the length and colon test, while "D"
        /// or "\\srv\share" fails it. For a remote server nothing more is checked. For a local
        /// server, a missing folder is created as a probe and removed again, so true means the
        /// folder exists or can be created.
        /// </summary>
        private bool IsPathInputValid()
        {
            string path = this.txtBoxFilePath.Text.Trim();

            // The minimum length of path is 2, the second character of the path should be ':'.
            if (path.Length < 2 || path[1] != ':')
            {
                return false;
            }

            if (!this.IsSQLServerOnLocalMachine())
            {
                return true;    //skip local directory check if it is remote SQL 
            }

            bool dirCreated = false;
            if (!System.IO.Directory.Exists(path))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(path);
                    dirCreated = true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // Only a folder this call created is removed. Directory.Delete removes just the last
            // folder of the path, so parents created along the way, such as D:\a when probing
            // D:\a\b, remain on disk.
            if (dirCreated)
            {
                System.IO.Directory.Delete(path);
            }

            return true;
        }

        /// <summary>
        /// Valid means non-empty, parseable as int, and within 1024 to 65535 inclusive; for
        /// example, 1024 and 65535 pass while 1023 fails. Letters or overflow make int.Parse throw,
        /// and the catch returns false.
        /// </summary>
        private bool IsPortInputValid()
        {
            try
            {
                string portText = txtBoxPort.Text.Trim();

                if (portText.Length == 0)
                {
                    return false;
                }

                int port = int.Parse(portText);
                if (port < 1024 || port > 65535)
                {
                    return false;
                }
            }
            catch (Exception )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any instance suffix after a slash or backslash is dropped, as in "HOST\INST" becoming
        /// "HOST". The result is true if the host matches the machine name or a local alias, or if
        /// its first resolved address is a loopback address or belongs to this machine. If the name
        /// cannot be resolved, the result is false.
        /// </summary>
        private bool IsSQLServerOnLocalMachine()
        {
            string serverName = CentralConfiguration.Current.DBSetting.SqlServer;
            int slashIndex = serverName.IndexOfAny(new char[] { '\\', '/' });
            if (slashIndex != -1)
            {
                serverName = serverName.Substring(0, slashIndex);
            }

            // "." and "(local)" are SQL Server shorthands for this machine, and all four
            // comparisons ignore case.
            if (string.Compare(serverName, System.Environment.MachineName, true) == 0
                || serverName == "."
                || string.Compare(serverName, "(local)", true) == 0
                || string.Compare(serverName, "localhost", true) == 0)
            {
                return true;
            }

            System.Net.IPAddress[] theIPv4Address = null;
            try
            {
                theIPv4Address = Dns.GetHostAddresses(serverName);
            }
            catch 
            {
                theIPv4Address = null;  // host name could not be resolved (server name is IP address, or network is not connected )
            }

            if (theIPv4Address == null || theIPv4Address.Length == 0)
            {
                return false;
            }

            if (System.Net.IPAddress.IsLoopback(theIPv4Address[0]))
            {
                return true;
            }

            // This lookup sits outside the try above, so a failure to resolve this machine's own
            // name propagates to the caller.
            System.Net.IPAddress[] addrList = System.Net.Dns.GetHostAddresses(System.Environment.MachineName);
            bool bIsContained = false;

            foreach (System.Net.IPAddress theIPAddress in addrList)
            {
                if (theIPAddress.Equals(theIPv4Address[0]))
                {
                    bIsContained = true;
                    break;
                }
            }

            return (bIsContained);
        }
    }
}
