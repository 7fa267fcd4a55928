/*
 * Shows a read-only, scrollable privacy text that fills the padded content area, with one Close
 * button in the button bar; Enter and Esc both press it, and the dialog closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;

namespace Alvovio.UI.Forms
{
    /// <summary>Shows the privacy statement of the feedback dialog.</summary>
    public class FeedbackPrivacyStatement : BaseDialog
    {
        public FeedbackPrivacyStatement()
        {
            this.ClientSize = new Size(420, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // This is a string-table id, not the title itself; the localization pass at load
            // replaces it, and it does the same for the button's BUTTON_CLOSE.
            this.Text = "FEEDBACK_PRIVACY_STATEMENT_TITLE";

            TextBox statement = new TextBox();
            statement.Multiline = true;
            statement.ReadOnly = true;
            statement.ScrollBars = ScrollBars.Vertical;
            statement.Dock = DockStyle.Fill;
            statement.Text = StringTable.GetString("FEEDBACK_PRIVACY_STATEMENT_TEXT");
            ContentArea.Padding = new Padding(10);
            ContentArea.Controls.Add(statement);
            // The box already holds translated text, so the localization pass must not look it up
            // again as an id.
            ExcludeControlFromLocalization(statement);

            PelvetroButton close = new PelvetroButton();
            close.Text = "BUTTON_CLOSE";
            close.DialogResult = DialogResult.OK;
            close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Puts the button 6 pixels from the right edge, centered vertically in the button bar.
            close.Location = new Point(ClientSize.Width - close.Width - 6, (BaseButtonBar.Height - close.Height) / 2);
            BaseButtonBar.Controls.Add(close);
            this.AcceptButton = close;
            this.CancelButton = close;
        }
    }
}
