/*
 * Edits the central manager address, port and password held in m_cfg.Central; the user name is
 * shown in a label and cannot be edited. Test and OK both run ValidInformation and then
 * CheckCentral, stopping at the first that fails, so the server is contacted only for well-formed
 * input. Test reports success in a message box and changes nothing. OK copies the address, port
 * and password into m_cfg.Central and then sets the dialog result.
 */
using System;
using System.Windows.Forms;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// Dialog that edits the central manager connection of the shared Configuration: address, port
    /// and password. Test and OK both check the input and call the central server's
    /// RemotingConnectTest; OK writes Config.Central only when that answers true.
    /// </summary>
    public class CentralSiteInfo : InfoForm
    {
        private TextBox textBox_Central = new TextBox { Name = "textBox_Central" };
        private TextBox textBox_Port = new TextBox { Name = "textBox_Port" };
        /// <summary>
        /// A label rather than a text box: the account name from m_cfg.Central.UserName is
        /// displayed and sent by CheckCentral, but this dialog never changes it.
        /// </summary>
        private Label txtUserName = new Label { Name = "txtUserName" };
        private TextBox textBox_Password = new TextBox { Name = "textBox_Password", PasswordChar = '*' };
        private Button btnTest = new Button { Name = "btnTest", Text = Resources.Btn_Test };
        private Button btnOK = new Button { Name = "btnOK", Text = Resources.Btn_OK };
        private Button btnCancel = new Button { Name = "btnCancel", Text = Resources.Btn_Cancel };

        public CentralSiteInfo()
            : base(HelpUtil.HelpTopic_CentralInfo)
        {
            this.Name = "CentralSiteInfo";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            LayOut(Resources.String_CentralInfo, Resources.Desc_CentralSite,
                new Control[] { textBox_Central, textBox_Port, txtUserName, textBox_Password },
                new[] { Resources.Header_CentralMgrAddr, Resources.Header_Port, Resources.Header_UserName, Resources.Header_Pwd },
                new[] { btnTest, btnOK, btnCancel });
        }

        public override void ChangeModule()
        {
            textBox_Central.Text = m_cfg.Central.CentralManager;
            textBox_Port.Text = m_cfg.Central.Port;
            textBox_Password.Text = m_cfg.Central.Password;
            txtUserName.Text = m_cfg.Central.UserName;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The || short-circuits, so CheckCentral runs only after ValidInformation has passed.
            // CheckCentral depends on this, because its int.Parse of the port sits outside its try
            // block.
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
            // Address and port are stored trimmed, but the password is stored as typed, so leading
            // or trailing spaces stay part of it. UserName is not written back.
            m_cfg.Central.Password = textBox_Password.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checked in order: address, port and password present, port all digits, port from 1024
        /// to 65535.
        /// </summary>
        private bool ValidInformation()
        {
            if (textBox_Central.Text.Trim().Length == 0)
                return Refuse(textBox_Central, Resources.Message_CentralMgrAddrShouldNotEmpty);
            string port = textBox_Port.Text.Trim();
            if (port.Length == 0)
                return Refuse(textBox_Port, Resources.Message_PortNotAllowEmpty);
            // The password is not trimmed, so a password made only of spaces passes this check.
            if (textBox_Password.Text.Length == 0)
                return Refuse(textBox_Password, Resources.Message_PwdNotAllowEmpty);
            foreach (char c in port)
            {
                if (!char.IsDigit(c))
                    return Refuse(textBox_Port, Resources.Message_InputDigitIntoPortBox);
            }
            int number;
            // TryParse also fails on digit strings too long for an int, such as "99999999999",
            // which then get the invalid-port message. The range is inclusive: 1023 is refused and
            // 1024 is accepted.
            if (!int.TryParse(port, out number) || number < 1024 || number > 65535)
                return Refuse(textBox_Port, Resources.Message_InvalidPortNumber);
            return true;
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
                // Activator.GetObject only builds a proxy for the URL and does not contact the
                // server. A wrong address therefore shows up at the RemotingConnectTest call,
                // inside this try.
                RemotingWrapper rm = (RemotingWrapper)Activator.GetObject(typeof(RemotingWrapper), url);
                // The credentials must be on the channel properties before the first call goes
                // out. When channel security is off, ChannelProperties.Of returns a new
                // dictionary, so the three assignments do not reach the connection.
                System.Collections.IDictionary idict = ChannelProperties.Of(rm);
                idict["domain"] = address;
                idict["username"] = m_cfg.Central.UserName;
                // The password comes from the box, not from m_cfg, so a newly typed password is
                // tested before OK stores it.
                idict["password"] = textBox_Password.Text;
                if (rm.RemotingConnectTest())
                    return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a refused connection, is logged at ERROR level. It then
                // falls through to the same warning that a false answer gets.
                LogWriter.Current.Write("CentralSiteInfo.CheckCentral() failed: " + ex.Message, LogLevel.ERROR);
            }
            MessageBox.Show(this, Resources.Message_TestConnectToCentralFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
