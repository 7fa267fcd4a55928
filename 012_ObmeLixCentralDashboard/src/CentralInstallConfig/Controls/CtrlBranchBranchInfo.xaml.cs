/*
 * A wizard step that collects the branch office's name, location, contact, e-mail, description and
 * comments, and stores them in the shared BranchConfig singleton. When the control loads,
 * ForceUpdate copies the saved values into the text boxes. GoNext validates the input with warning
 * dialogs and then asks the central server over .NET Remoting whether the name is already used. If
 * the server offers a replacement name, the user can accept it; after that, GetUpdate writes the
 * trimmed values back. The remote check reads the address, port and credentials from
 * BranchConfig.Instance.Central, so those must be set before this step's GoNext runs.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
    using ObmeLix.CentralDashboard.RemotingService;
    using ObmeLix.CentralDashboard.Utilities;
    using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;
    using Installation = ALROREN.CentralManager.CentralInstallConfig.Resources.Installation;

    /// <summary>
    /// Interaction logic for CtrlBranchBranchInfo.xaml
    /// </summary>
    public partial class CtrlBranchBranchInfo : UserControl, IInstallConfigWizard
    {
        /// <summary>
        /// These characters are rejected in a branch name, and the same string is appended to the
        /// warning so the user sees what is not allowed.
        /// </summary>
        const string InvalidCharacters = "\\/:*?\"<>|";

        public CtrlBranchBranchInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The boxes are refilled from BranchConfig every time the control loads, so coming back to
        /// this step shows the last values that were saved.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.ForceUpdate();
            this.textBox_BranchName.Focus();
        }

        #region IInstallConfigWizard members

        public string GetDescription()
        {
            return Installation.BranchInstall_StepDesc_BranchInfo;
        }

        /// <summary>
        /// This runs the same checks as GoNext but without dialogs. A failing check still moves
        /// keyboard focus to the offending box.
        /// </summary>
        public bool InputsValid()
        {
            return ValidateInformation(false);
        }

        public bool CanGoNext()
        {
            return this.InputsValid();
        }

        /// <summary>
        /// Validation runs with dialogs, then the name is checked on the central server, and only
        /// then is the configuration updated. Returning false keeps the wizard on this step.
        /// </summary>
        public bool GoNext()
        {
            if (!ValidateInformation(true))
            {
                return false;
            }

            // The name goes into the remote call by ref, so the server can replace it with a
            // recommendation. The text box keeps the user's original name for the question text.
            string branchName = textBox_BranchName.Text;
            try // Check if name existed, if so, ask whether to use the recommended name
            {
                if (this.BranchExists(ref branchName))
                {
                    // The first placeholder gets the name the user typed and the second gets the
                    // name the server recommends.
                    String strQuestion = String.Format(Installation.BranchInstall_Message_Question_BranchExistAndRecommendation, this.textBox_BranchName.Text, branchName);
                    if (MessageBoxResult.Yes == MessageBox.Show(strQuestion, Installation.MessageBox_CaptionQuestion, MessageBoxButton.YesNo, MessageBoxImage.Question))
                    {
                        this.textBox_BranchName.Text = branchName;
                    }
                    else
                    {
                        // Answering No keeps the user on this step so they can type a different
                        // name.
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                // This catches every failure from the name check: an unparsable central port, a
                // Remoting or network error, or an unexpected server result. Each one shows as a
                // warning and blocks moving on.
                MessageBox.Show(exc.Message, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            
            // This runs only after the name check passes, so BranchOfficeID receives either the
            // user's name or the accepted recommendation.
            this.GetUpdate();

            return true;
        }

        /// <summary>
        /// Nothing is saved when going back, so edits made on this step since it was loaded are not
        /// written to BranchConfig.
        /// </summary>
        public void GoPrev()
        {

        }

        public bool NeedIgnore()
        {
            return false;
        }

        /// <summary>
        /// Each box is null-checked before it is assigned, so a box that does not exist yet is
        /// simply skipped.
        /// </summary>
        public void ForceUpdate()
        {
            if (this.textBox_Comments != null)
            {
                this.textBox_Comments.Text = BranchConfig.Instance.Branch.Comments;
            }

            if (this.textBox_Contact != null)
            {
                this.textBox_Contact.Text = BranchConfig.Instance.Branch.Contact;
            }

            if (this.textBox_Desc != null)
            {
                this.textBox_Desc.Text = BranchConfig.Instance.Branch.Description;
            }

            if (this.textBox_BranchName != null)
            {
                this.textBox_BranchName.Text = BranchConfig.Instance.Branch.BranchOfficeID;
            }

            if (this.textBox_Location != null)
            {
                this.textBox_Location.Text = BranchConfig.Instance.Branch.Location;
            }

            if (this.textBox_Email != null)
            {
                this.textBox_Email.Text = BranchConfig.Instance.Branch.Email;
            }
        }
        #endregion

        private bool BranchExists(ref string branchName)
        {
            // int.Parse throws if the saved port is empty or not numeric, and GoNext reports that
            // as a warning.
            int port = int.Parse(BranchConfig.Instance.Central.Port);

            string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem",  BranchConfig.Instance.Central.CentralManager, port);

            TestBranchNameResult result = TestBranchNameResult.NETWORKERROR;
          
            try
            {
                System.Reflection.Assembly iasm = typeof(RemotingWrapper).Assembly;

                string ver = iasm.ToString();
                
                RemotingWrapper targetInterface = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                // The domain, username and password are placed in the proxy's channel sink
                // properties before the call, so the server receives the credentials stored in
                // BranchConfig.
                System.Collections.IDictionary properties = System.Runtime.Remoting.Channels.ChannelServices.GetChannelSinkProperties(targetInterface);
                properties["domain"] = BranchConfig.Instance.Central.Domain;
                properties["username"] = BranchConfig.Instance.Central.UserName;
                properties["password"] = BranchConfig.Instance.Central.Password;

                result = targetInterface.IsBranchNameExist(ref branchName);
            }
            catch (Exception)
            {
                throw;
            }

            if (result == TestBranchNameResult.DB_CONNECT_DELETE_NAME) // Need to replace the name with recommendation
            {
                return true;
            }
            else if (result != TestBranchNameResult.TRUE)
            {
                throw new Exception(Installation.BranchInstall_Message_ErrorOccurredWhenConnectToCentral);
            }

            return false;
        }

        private void GetUpdate()
        {
            BranchConfig.Instance.Branch.Comments = this.textBox_Comments.Text.Trim();
            BranchConfig.Instance.Branch.Contact = this.textBox_Contact.Text.Trim();
            BranchConfig.Instance.Branch.Description = this.textBox_Desc.Text.Trim();
            BranchConfig.Instance.Branch.BranchOfficeID = this.textBox_BranchName.Text.Trim();
            BranchConfig.Instance.Branch.Location = this.textBox_Location.Text.Trim();
            BranchConfig.Instance.Branch.Email = this.textBox_Email.Text.Trim();
        }
        /// <summary>
        /// IndexOfAny returns -1 when none of the listed characters occur. So "East/West" fails,
        /// and an empty string passes.
        /// </summary>
        public bool NameStringIsValid(string str)
        {
            if (str.IndexOfAny(InvalidCharacters.ToCharArray()) == -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks run in this order: branch name present, name characters, reserved names,
        /// location, contact, then e-mail. The first failure focuses its box and returns false, and
        /// a dialog appears only when showMsgBox is true. Description and comments are never
        /// checked.
        /// </summary>
        private bool ValidateInformation(bool showMsgBox)
        {
            string name = this.textBox_BranchName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoBranchID, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_BranchName.Focus();
                return false;
            }

            // The branch name couldn't contain "\/:*?"<>|"
            if (!NameStringIsValid(name))
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_BranchNameCannotIncludes + InvalidCharacters, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_BranchName.Focus();
                return false;
            }

            //Make sure branch name whatever it contains is not during: All Branches, All Branch, All Branchs, All BranchSites
            if (String.Compare(name, Installation.BranchInstall_String_All, true) == 0 ||
                String.Compare(name, Installation.BranchInstall_String_AllBranchSites, true) == 0 ||
                String.Compare(name, Installation.BranchInstall_String_AllBranches, true) == 0 ||
                String.Compare(name, Installation.BranchInstall_String_AllBranch, true) == 0 ||
                String.Compare(name, Installation.BranchInstall_String_AllBranchs, true) == 0)
            {
                if (showMsgBox) { MessageBox.Show(string.Format(Installation.BranchInstall_Message_NotAllowBranchName, name), Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_BranchName.Focus();
                return false;
            }


            // The name variable is reused for each field, and every field is trimmed first, so a
            // value of only spaces counts as empty.
            name = this.textBox_Location.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoLocation, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Location.Focus();
                return false;
            }

            name = this.textBox_Contact.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_NoContactInfo, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                this.textBox_Contact.Focus();
                return false;
            }


            name = this.textBox_Email.Text.Trim();
            // The e-mail field is optional. EmailValidator runs only when something is left after
            // trimming.
            if (name.Length > 0)
            {
                if (!EmailValidator.IsValid(name))
                {
                    if (showMsgBox) { MessageBox.Show(Installation.BranchInstall_Message_InvalidEmail, Installation.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning); }
                    this.textBox_Email.Focus();
                    return false;
                }
            }
            return true;
        }
    }
}
