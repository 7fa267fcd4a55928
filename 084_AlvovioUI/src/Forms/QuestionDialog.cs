/*
 * Builds a message-box style dialog with a 32-pixel question icon, a header and wrapped text in
 * the content area, and a row of translated buttons for the chosen set. The client height follows
 * whichever of the text and the icon ends lower. The default button becomes both the accept button
 * and the focused control. Cancel, or No in a two-button set, becomes the cancel button.
 */
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using QuestionTheme = Alvovio.UI.Themes.Enterprise.QuestionDialog;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Asks the user a question: the question icon, a header and the text, and the buttons of a
    /// MessageBoxButtons set; the result is the DialogResult of the button pressed.
    /// </summary>
    internal class QuestionDialog : BaseDialog
    {
        public QuestionDialog(string title, string questionHeader, string questionText,
            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            // A null or empty title falls back to the application's product name.
            this.Text = string.IsNullOrEmpty(title) ? Application.ProductName : title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            PictureBox icon = new PictureBox();
            icon.Image = Alvovio.UI.Properties.Resources.icon_Question_32;
            icon.SetBounds(12, 12, 32, 32);
            Label header = new Label();
            header.AutoSize = true;
            // A height limit of 0 with a 340-pixel width makes the label wrap at 340 pixels and
            // grow downward.
            header.MaximumSize = new Size(340, 0);
            header.Font = QuestionTheme.HeaderFont;
            header.Text = questionHeader ?? "";
            header.Location = new Point(56, 12);
            header.UseMnemonic = false;
            Label text = new Label();
            text.AutoSize = true;
            text.MaximumSize = new Size(340, 0);
            text.Font = QuestionTheme.TextFont;
            text.Text = questionText ?? "";
            text.UseMnemonic = false;
            // Without a header, the text takes the header's place at the top, level with the icon.
            text.Location = new Point(56, header.Text.Length > 0 ? header.Bottom + 6 : 12);
            ContentArea.Controls.Add(icon);
            ContentArea.Controls.Add(header);
            ContentArea.Controls.Add(text);
            // Header and text come from the caller, not from the string table, so the localization
            // pass at load must leave them as they are.
            ExcludeControlFromLocalization(header);
            ExcludeControlFromLocalization(text);

            // The width is fixed at 420; the height is the lower of the text and icon bottoms plus
            // the theme padding plus the bar height, e.g. text ending at 90 beside an icon ending
            // at 44 gives 90 + padding + bar.
            this.ClientSize = new Size(420, System.Math.Max(text.Bottom, icon.Bottom) + QuestionTheme.DialogHeightPadding + BaseButtonBar.Height);

            ButtonAligner aligner = new ButtonAligner();
            PelvetroButton[] row = CreateButtons(buttons);
            int left = 0;
            foreach (PelvetroButton button in row)
            {
                // Button gives the button its text already translated, so the button is also kept
                // out of the localization pass.
                ExcludeControlFromLocalization(button);
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // Buttons are first placed left to right, each starting where the previous one
                // ends, and centered vertically in the bar.
                button.Location = new Point(left, (BaseButtonBar.Height - button.Height) / 2);
                left += button.Width;
                BaseButtonBar.Controls.Add(button);
                aligner.AddControl(button);
            }
            // The last button ends at the right edge of the bar; the others line up to its left.
            row[row.Length - 1].Left = ClientSize.Width - row[row.Length - 1].Width - 6;
            aligner.Layout();

            // Button3 maps to index 2, Button2 to 1 and anything else to 0; the index is clamped
            // to the last button, so Button3 with YesNo picks No.
            int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            this.AcceptButton = row[System.Math.Min(defaultIndex, row.Length - 1)];
            this.ActiveControl = row[System.Math.Min(defaultIndex, row.Length - 1)];
            foreach (PelvetroButton button in row)
            {
                // && binds tighter than ||, so a Cancel button always qualifies and No only in a
                // two-button row; AbortRetryIgnore and OK get no cancel button.
                if (button.DialogResult == DialogResult.Cancel || button.DialogResult == DialogResult.No && row.Length == 2)
                {
                    this.CancelButton = button;
                }
            }
        }

        private static PelvetroButton[] CreateButtons(MessageBoxButtons buttons)
        {
            // The Alvovio struct converts implicitly to the Windows Forms enum; OK, and any set
            // not listed, falls to the default single OK button.
            switch ((System.Windows.Forms.MessageBoxButtons)buttons)
            {
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    return new[] { Button("BUTTON_OK", DialogResult.OK), Button("BUTTON_CANCEL", DialogResult.Cancel) };
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    return new[] { Button("BUTTON_YES", DialogResult.Yes), Button("BUTTON_NO", DialogResult.No) };
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    return new[] { Button("BUTTON_YES", DialogResult.Yes), Button("BUTTON_NO", DialogResult.No), Button("BUTTON_CANCEL", DialogResult.Cancel) };
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    return new[] { Button("BUTTON_RETRY", DialogResult.Retry), Button("BUTTON_CANCEL", DialogResult.Cancel) };
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    return new[] { Button("BUTTON_ABORT", DialogResult.Abort), Button("BUTTON_RETRY", DialogResult.Retry), Button("BUTTON_IGNORE", DialogResult.Ignore) };
                default:
                    return new[] { Button("BUTTON_OK", DialogResult.OK) };
            }
        }

        private static PelvetroButton Button(string textId, DialogResult result)
        {
            PelvetroButton button = new PelvetroButton();
            button.Text = StringTable.GetString(textId);
            button.DialogResult = result;
            return button;
        }
    }
}
