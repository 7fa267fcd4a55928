/*
 * Edits the branch site record held in the form's m_cfg. The constructor wires the OK button and
 * hands the six boxes, their headers and the two buttons to LayOut. ChangeModule fills the boxes
 * from m_cfg.Branch. OK copies the boxes back only after ValidateInformation passes, and then sets
 * the dialog result. Cancel gets no handler of its own here.
 */
using System;
using System.Windows.Forms;
using ObmeLix.CentralDashboard.Utilities;

namespace BranchCFG
{
    /// <summary>
    /// Dialog that edits the branch site of the shared Configuration. OK writes the boxes into
    /// Config.Branch only when they are valid; MainForm then tells the central server and saves.
    /// </summary>
    public class BranchInfo : InfoForm
    {
        private TextBox textBox_BranchName = new TextBox { Name = "textBox_BranchName" };
        private TextBox textBox_Desc = new TextBox { Name = "textBox_Desc" };
        private TextBox textBox_Location = new TextBox { Name = "textBox_Location" };
        private TextBox textBox_Contact = new TextBox { Name = "textBox_Contact" };
        private TextBox textBox_Email = new TextBox { Name = "textBox_Email" };
        private TextBox textBox_Comments = new TextBox { Name = "textBox_Comments", Multiline = true, Height = 60 };
        private Button btnOK = new Button { Name = "btnOK", Text = Resources.Btn_OK };
        private Button btnCancel = new Button { Name = "btnCancel", Text = Resources.Btn_Cancel };

        public BranchInfo()
            : base(HelpUtil.HelpTopic_BranchSiteConfig)
        {
            this.Name = "BranchInfo";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // The control array and the header array have six entries each, in matching order:
            // branch name, description, location, contact, e-mail, comments.
            LayOut(Resources.String_BranchInfo, Resources.Desc_BranchInfo,
                new Control[] { textBox_BranchName, textBox_Desc, textBox_Location, textBox_Contact, textBox_Email, textBox_Comments },
                new[] { Resources.Header_BranchName, Resources.Header_Desc, Resources.Header_Location, Resources.Header_Contact, Resources.Header_Email, Resources.Header_Comments },
                new[] { btnOK, btnCancel });
        }

        /// <summary>
        /// Shows the values currently in m_cfg.Branch, overwriting whatever was typed before. A
        /// null value leaves its box empty, because TextBox.Text turns null into an empty string.
        /// </summary>
        public override void ChangeModule()
        {
            textBox_BranchName.Text = m_cfg.Branch.BranchOfficeID;
            textBox_Desc.Text = m_cfg.Branch.Description;
            textBox_Location.Text = m_cfg.Branch.Location;
            textBox_Contact.Text = m_cfg.Branch.Contact;
            textBox_Email.Text = m_cfg.Branch.Email;
            textBox_Comments.Text = m_cfg.Branch.Comments;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation runs before anything is written. A refused entry therefore leaves
            // m_cfg.Branch unchanged, and DialogResult is not set.
            if (!ValidateInformation())
                return;

            // Every field is stored trimmed, so "  Site A  " is saved as "Site A". Description and
            // comments may be saved empty.
            m_cfg.Branch.BranchOfficeID = textBox_BranchName.Text.Trim();
            m_cfg.Branch.Description = textBox_Desc.Text.Trim();
            m_cfg.Branch.Location = textBox_Location.Text.Trim();
            m_cfg.Branch.Contact = textBox_Contact.Text.Trim();
            m_cfg.Branch.Email = textBox_Email.Text.Trim();
            m_cfg.Branch.Comments = textBox_Comments.Text.Trim();
            // On a modal dialog, setting DialogResult to OK closes it, and ShowDialog returns OK
            // to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Name, location and contact must not be blank; an e-mail address, when given, must parse.
        /// </summary>
        private bool ValidateInformation()
        {
            // The checks stop at the first blank or bad box, in the order name, location, contact,
            // e-mail. Description and comments are never checked.
            if (textBox_BranchName.Text.Trim().Length == 0)
                return Refuse(textBox_BranchName, Resources.Message_BranchNameShouldNotEmpty);
            if (textBox_Location.Text.Trim().Length == 0)
                return Refuse(textBox_Location, Resources.Message_LocationShouldNotEmpty);
            if (textBox_Contact.Text.Trim().Length == 0)
                return Refuse(textBox_Contact, Resources.Message_ContactShouldNotEmpty);
            string email = textBox_Email.Text.Trim();
            // An empty e-mail passes. Only a non-blank address goes to EmailValidator.IsValid.
            if (email.Length > 0 && !EmailValidator.IsValid(email))
                return Refuse(textBox_Email, Resources.Message_InvalidEmailAddress);
            return true;
        }
    }
}
