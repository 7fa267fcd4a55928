using System;
using System.Drawing;
using System.Windows.Forms;

namespace BranchCFG
{
    /// <summary>
    /// What the main form's two dialogs share: the Configuration they edit in place (shown again
    /// in their boxes each time they open), F1 help, the warning on the first box refused, and
    /// their layout: a description, one row per value (header left, box right), the buttons below.
    /// </summary>
    public abstract class InfoForm : Form, IMyForm
    {
        protected Configuration m_cfg;
        private readonly string helpTopic;

        protected InfoForm(string helpTopic)
        {
            this.helpTopic = helpTopic;
        }

        #region IMyForm

        public Configuration Config
        {
            get { return m_cfg; }
            set { m_cfg = value; }
        }

        /// <summary>Shows the values of Config in the boxes.</summary>
        public abstract void ChangeModule();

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
                HelpUtil.OpenHelpTopic(helpTopic);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected bool Refuse(Control box, string message)
        {
            MessageBox.Show(this, message, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            box.Focus();
            return false;
        }

        /// <summary>
        /// Lays the controls out; the last row may be taller than one line. The first button stands
        /// at the left, the last two (OK, Cancel) at the right.
        /// </summary>
        protected void LayOut(string text, string description, Control[] boxes, string[] headers, Button[] buttons)
        {
            this.SuspendLayout();
            Label desc = new Label();
            desc.Location = new Point(12, 9);
            desc.Size = new Size(396, 32);
            desc.Text = description;
            this.Controls.Add(desc);

            int y = 48;
            for (int i = 0; i < boxes.Length; i++)
            {
                Label header = new Label();
                header.Location = new Point(12, y + 3);
                header.Size = new Size(140, 20);
                header.Text = headers[i];
                boxes[i].Location = new Point(158, y);
                boxes[i].Width = 250;
                boxes[i].TabIndex = i;
                this.Controls.Add(header);
                this.Controls.Add(boxes[i]);
                y += Math.Max(boxes[i].Height, 20) + 10;
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                int x = i == buttons.Length - 1 ? 333 : i == buttons.Length - 2 ? 252 : 12;
                buttons[i].Location = new Point(x, y + 10);
                buttons[i].Size = new Size(75, 23);
                buttons[i].TabIndex = boxes.Length + i;
                this.Controls.Add(buttons[i]);
            }
            this.AcceptButton = buttons[buttons.Length - 2];
            this.CancelButton = buttons[buttons.Length - 1];
            buttons[buttons.Length - 1].DialogResult = DialogResult.Cancel;

            this.ClientSize = new Size(420, y + 45);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = text;
            this.ResumeLayout(false);
        }
    }
}
