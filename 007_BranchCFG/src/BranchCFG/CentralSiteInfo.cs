using System;
using System.Drawing;
using System.Windows.Forms;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// Dialog that edits the central manager connection of the shared Configuration: address, port
    /// and password. Test and OK both check the input and call the central server's
    /// RemotingConnectTest; OK writes Config.Central only when that answers true.
    /// </summary>
    public class CentralSiteInfo : Form, IMyForm
    {
        private Configuration m_cfg;

        private TextBox textBox_Central;
        private TextBox textBox_Port;
        private TextBox textBox_Password;
        private Label txtUserName;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        public CentralSiteInfo()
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
        /// Shows the central values of Config in the boxes.
        /// </summary>
        public void ChangeModule()
        {
            textBox_Central.Text = m_cfg.Central.CentralManager;
            textBox_Port.Text = m_cfg.Central.Port;
            textBox_Password.Text = m_cfg.Central.Password;
            txtUserName.Text = m_cfg.Central.UserName;
        }

        public bool IsWizardMode()
        {
            return false;
        }

        #endregion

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
                HelpUtil.OpenHelpTopic(HelpUtil.HelpTopic_CentralInfo);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!ValidInformation() || !CheckCentral())
                return;

            MessageBox.Show(this, Resources.Message_ConnectToCentralMgrSucc, Resources.Message_Caption_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidInformation() || !CheckCentral())
                return;

            m_cfg.Central.CentralManager = textBox_Central.Text.Trim();
            m_cfg.Central.Port = textBox_Port.Text.Trim();
            m_cfg.Central.Password = textBox_Password.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checked in order: address, port and password present, port all digits, port from 1024
        /// to 65535. The first failing box gets a warning and the focus.
        /// </summary>
        private bool ValidInformation()
        {
            if (textBox_Central.Text.Trim().Length == 0)
                return Refuse(textBox_Central, Resources.Message_CentralMgrAddrShouldNotEmpty);
            string port = textBox_Port.Text.Trim();
            if (port.Length == 0)
                return Refuse(textBox_Port, Resources.Message_PortNotAllowEmpty);
            if (textBox_Password.Text.Length == 0)
                return Refuse(textBox_Password, Resources.Message_PwdNotAllowEmpty);
            foreach (char c in port)
            {
                if (!char.IsDigit(c))
                    return Refuse(textBox_Port, Resources.Message_InputDigitIntoPortBox);
            }
            int number;
            if (!int.TryParse(port, out number) || number < 1024 || number > 65535)
                return Refuse(textBox_Port, Resources.Message_InvalidPortNumber);
            return true;
        }

        private bool Refuse(TextBox box, string message)
        {
            MessageBox.Show(this, message, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            box.Focus();
            return false;
        }

        /// <summary>
        /// True only when the central server at the entered address answers RemotingConnectTest
        /// with true; a failed call shows a warning.
        /// </summary>
        private bool CheckCentral()
        {
            string address = textBox_Central.Text.Trim();
            string url = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", address, int.Parse(textBox_Port.Text.Trim()));
            try
            {
                RemotingWrapper rm = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                System.Collections.IDictionary idict = System.Runtime.Remoting.Channels.ChannelServices.GetChannelSinkProperties(rm);
                idict["domain"] = address;
                idict["username"] = m_cfg.Central.UserName;
                idict["password"] = textBox_Password.Text;
                if (rm.RemotingConnectTest())
                    return true;
            }
            catch (Exception ex)
            {
                LogWriter.Current.Write("CentralSiteInfo.CheckCentral() failed: " + ex.Message, LogLevel.ERROR);
            }
            MessageBox.Show(this, Resources.Message_TestConnectToCentralFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        #region designer

        private void InitializeComponent()
        {
            this.textBox_Central = new TextBox();
            this.textBox_Port = new TextBox();
            this.textBox_Password = new TextBox();
            this.txtUserName = new Label();
            this.btnTest = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            Label desc = new Label();
            desc.Location = new Point(12, 9);
            desc.Size = new Size(396, 32);
            desc.Text = Resources.Desc_CentralSite;
            this.Controls.Add(desc);

            // One row per value: its header on the left, its box on the right.
            Control[] boxes = { textBox_Central, textBox_Port, txtUserName, textBox_Password };
            string[] headers = { Resources.Header_CentralMgrAddr, Resources.Header_Port, Resources.Header_UserName, Resources.Header_Pwd };
            string[] names = { "textBox_Central", "textBox_Port", "txtUserName", "textBox_Password" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label header = new Label();
                header.Location = new Point(12, 51 + i * 30);
                header.Size = new Size(140, 20);
                header.Text = headers[i];
                boxes[i].Location = new Point(158, 48 + i * 30);
                boxes[i].Size = new Size(250, 20);
                boxes[i].Name = names[i];
                boxes[i].TabIndex = i;
                this.Controls.Add(header);
                this.Controls.Add(boxes[i]);
            }
            this.textBox_Password.PasswordChar = '*';

            this.btnTest.Location = new Point(12, 180);
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.Name = "btnTest";
            this.btnTest.Text = Resources.Btn_Test;
            this.btnTest.TabIndex = 4;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);

            this.btnOK.Location = new Point(252, 180);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = Resources.Btn_OK;
            this.btnOK.TabIndex = 5;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(333, 180);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = Resources.Btn_Cancel;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 215);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CentralSiteInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.String_CentralInfo;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
