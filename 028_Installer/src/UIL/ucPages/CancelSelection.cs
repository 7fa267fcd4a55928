/*
 * Modal Yes/No dialog. Each button closes it with its own DialogResult, and the close override
 * ends the whole application only when the answer was Yes.
 */
using System.Drawing;
using System.Windows.Forms;
using Installer.Resources;

namespace Installer.UIL.ucPages
{
    /// <summary>Asks whether to leave the installation; Yes ends the installer.</summary>
    public class CancelSelection : Form
    {
        public CancelSelection()
        {
            Text = strings.rsProductSelectionCancelTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 120);
            Label text = new Label { Text = strings.rsProductSelectionCancelText, Location = new Point(12, 12), Size = new Size(336, 60) };
            Button yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(186, 84) };
            Button no = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(270, 84) };
            Controls.AddRange(new Control[] { text, yes, no });
            // Enter and Esc both answer No, so leaving the installer takes an explicit choice of
            // Yes.
            AcceptButton = no;
            CancelButton = no;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The base handler runs first, so FormClosed subscribers see the close before
            // Application.Exit closes every open form.
            if (DialogResult == DialogResult.Yes)
                Application.Exit();
        }
    }
}
