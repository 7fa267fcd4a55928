/*
 * Shows the summary page of the branch install wizard. ForceUpdate, called from
 * UserControl_Loaded, writes the database, branch and central manager settings from the shared
 * BranchConfig instance into a text box. GoNext copies the checkbox into
 * BranchConfig.SyncUpRightNow and, when the box is ticked, asks for an OK before the wizard can
 * continue. When a Config.xml already exists under the install path, the header text changes and
 * the checkbox is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Data.Odbc;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
using Microsoft.Win32;
using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.CentralManager.Utilities;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
	/// <summary>
	/// Interaction logic for CtrlBranchSummary.xaml
	/// </summary>
    public partial class CtrlBranchSummary : UserControl, IInstallConfigWizard
	{
        public CtrlBranchSummary()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The first read of BranchConfig.Instance may happen here and trigger its Load, so the
        /// summary reflects either the config file or the defaults Load fills in.
        /// </summary>
        private void UserControl_Loaded ( object sender, RoutedEventArgs e ) {

            ForceUpdate ();
        }

		#region IWizard members
		public string GetDescription() {
			return Installation.WizardDesc_Summary;
		}

		/// <summary>
		/// Always true because the page has no inputs to check; with NeedIgnore returning false,
		/// the page is also never skipped.
		/// </summary>
		public bool InputsValid() {
			return true;
		}

		public bool CanGoNext() {
			return true;
		}

        public bool GoNext()
        {

            // IsChecked is a nullable bool, so .Value would throw if it were null; it is read even
            // when ForceUpdate has collapsed the box.
            BranchConfig.Instance.SyncUpRightNow = checkInit.IsChecked.Value;

            if ( BranchConfig.Instance.SyncUpRightNow ) {

                // Cancelling the warning returns false, which keeps the wizard on this page while
                // SyncUpRightNow stays true.
                if ( MessageBox.Show ( Installation.Message_StopPellaRaBeforeInstallation , Installation.MessageBox_CaptionWarning,
                    MessageBoxButton.OKCancel, MessageBoxImage.Exclamation ) != MessageBoxResult.OK ) {
                    return false;
                }

            }

            return true;
        }

		public void GoPrev() {
		}

		public bool NeedIgnore() {
			return false;
		}
		#endregion

        #region IInstallConfigWizard Members

        public void ForceUpdate()
        {

            if ( BranchConfig.Instance.ConfigFileExist () ) {
                descHeader.Text = Installation.Header_Summary_BranchServerInfo;
            }

            // Cleared first so that repeated ForceUpdate calls rebuild the text instead of
            // appending to it; each section then starts with a blank line and lists its fields
            // tab-indented.
            TextBox_Summary.Text = "";

            TextBox_Summary.Text += "\r\n" + Installation.BranchInstall_Header_ASDB + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_DBInstance + BranchConfig.Instance.ASDB.Instance + "\r\n";

			// Any authentication type other than SQLServer is shown as Windows authentication.
			if ( BranchConfig.Instance.ASDB.AuthType == ASDB.AuthenticationType.SQLServer ) {
				TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_DBAuthType + Installation.BranchInstall_DBAuth_SQL + "\r\n";
            } else {
				TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_DBAuthType + Installation.BranchInstall_DBAuth_Windows + "\r\n";
            }

			TextBox_Summary.Text += "\r\n" + Installation.BranchInstall_Header_BranchInfo + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_BranchName + BranchConfig.Instance.Branch.BranchOfficeID + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_BranchDesc + BranchConfig.Instance.Branch.Description + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_BranchLocation + BranchConfig.Instance.Branch.Location + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_Contact + BranchConfig.Instance.Branch.Contact + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_Email + BranchConfig.Instance.Branch.Email + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_Comments + BranchConfig.Instance.Branch.Comments + "\r\n";

			TextBox_Summary.Text += "\r\n" + Installation.BranchInstall_Header_CentralManager + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_CentralManagerAddr + BranchConfig.Instance.Central.CentralManager + "\r\n";
			TextBox_Summary.Text += "\t" + Installation.BranchInstall_Header_Port + BranchConfig.Instance.Central.Port + "\r\n";

            // This only collapses the checkbox; nothing here makes it visible again.
            if ( BranchConfig.Instance.ConfigFileExist () ) {
                checkInit.Visibility = Visibility.Collapsed;
            }
        }

        #endregion
    }
}
