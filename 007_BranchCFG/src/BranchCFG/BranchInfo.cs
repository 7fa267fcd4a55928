using System;
using System.Drawing;
using System.Windows.Forms;
using ObmeLix.CentralDashboard.Utilities;

namespace BranchCFG
{
    /// <summary>
    /// Dialog that edits the branch site of the shared Configuration. OK writes the boxes into
    /// Config.Branch only when they are valid; MainForm then tells the central server and saves.
    /// </summary>
    public class BranchInfo : Form, IMyForm
    {
        private Configuration m_cfg;

        private TextBox textBox_BranchName;
        private TextBox textBox_Desc;
        private TextBox textBox_Location;
        private TextBox textBox_Contact;
        private TextBox textBox_Email;
        private TextBox textBox_Comments;
        private Button btnOK;
        private Button btnCancel;

        public BranchInfo()
        {
            InitializeComponent();
        }

        #region IMyForm

        public Configuration Config
        {
            get { return m_cfg; }
            set { m_cfg = value; }
        }

        /// <summary>
        /// Shows the branch values of Config in the boxes.
        /// </summary>
        public void ChangeModule()
        {
            textBox_BranchName.Text = m_cfg.Branch.BranchOfficeID;
            textBox_Desc.Text = m_cfg.Branch.Description;
            textBox_Location.Text = m_cfg.Branch.Location;
            textBox_Contact.Text = m_cfg.Branch.Contact;
            textBox_Email.Text = m_cfg.Branch.Email;
            textBox_Comments.Text = m_cfg.Branch.Comments;
        }

        public bool IsWizardMode()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Each opening shows what Config holds now, so edits MainForm rolled back are not shown again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && m_cfg != null)
                ChangeModule();
            base.OnVisibleChanged(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                HelpUtil.OpenHelpTopic(HelpUtil.HelpTopic_BranchSiteConfig);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInformation())
                return;

            m_cfg.Branch.BranchOfficeID = textBox_BranchName.Text.Trim();
            m_cfg.Branch.Description = textBox_Desc.Text.Trim();
            m_cfg.Branch.Location = textBox_Location.Text.Trim();
            m_cfg.Branch.Contact = textBox_Contact.Text.Trim();
            m_cfg.Branch.Email = textBox_Email.Text.Trim();
            m_cfg.Branch.Comments = textBox_Comments.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Name, location and contact must not be blank; an e-mail address, when given, must parse.
        /// The first failing box gets a warning and the focus.
        /// </summary>
        private bool ValidateInformation()
        {
            if (textBox_BranchName.Text.Trim().Length == 0)
                return Refuse(textBox_BranchName, Resources.Message_BranchNameShouldNotEmpty);
            if (textBox_Location.Text.Trim().Length == 0)
                return Refuse(textBox_Location, Resources.Message_LocationShouldNotEmpty);
            if (textBox_Contact.Text.Trim().Length == 0)
                return Refuse(textBox_Contact, Resources.Message_ContactShouldNotEmpty);
            string email = textBox_Email.Text.Trim();
            if (email.Length > 0 && !EmailValidator.IsValid(email))
                return Refuse(textBox_Email, Resources.Message_InvalidEmailAddress);
            return true;
        }

        private bool Refuse(TextBox box, string message)
        {
            MessageBox.Show(this, message, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            box.Focus();
            return false;
        }

        #region designer

        private void InitializeComponent()
        {
            this.textBox_BranchName = new TextBox();
            this.textBox_Desc = new TextBox();
            this.textBox_Location = new TextBox();
            this.textBox_Contact = new TextBox();
            this.textBox_Email = new TextBox();
            this.textBox_Comments = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            Label desc = new Label();
            desc.Location = new Point(12, 9);
            desc.Size = new Size(396, 32);
            desc.Text = Resources.Desc_BranchInfo;
            this.Controls.Add(desc);

            // One row per value: its header on the left, its box on the right.
            TextBox[] boxes = { textBox_BranchName, textBox_Desc, textBox_Location, textBox_Contact, textBox_Email, textBox_Comments };
            string[] headers = { Resources.Header_BranchName, Resources.Header_Desc, Resources.Header_Location, Resources.Header_Contact, Resources.Header_Email, Resources.Header_Comments };
            string[] names = { "textBox_BranchName", "textBox_Desc", "textBox_Location", "textBox_Contact", "textBox_Email", "textBox_Comments" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label header = new Label();
                header.Location = new Point(12, 51 + i * 30);
                header.Size = new Size(120, 20);
                header.Text = headers[i];
                boxes[i].Location = new Point(138, 48 + i * 30);
                boxes[i].Size = new Size(270, 20);
                boxes[i].Name = names[i];
                boxes[i].TabIndex = i;
                this.Controls.Add(header);
                this.Controls.Add(boxes[i]);
            }
            this.textBox_Comments.Multiline = true;
            this.textBox_Comments.Size = new Size(270, 60);

            this.btnOK.Location = new Point(252, 270);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = Resources.Btn_OK;
            this.btnOK.TabIndex = 6;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(333, 270);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Resources.Btn_Cancel;
            this.btnCancel.TabIndex = 7;
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 305);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BranchInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.String_BranchInfo;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
