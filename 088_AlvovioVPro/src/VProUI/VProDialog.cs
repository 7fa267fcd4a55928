using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Base of the console's dialogs: a title from the string table, labelled rows stacked in the
    /// content area and buttons right-aligned in the button bar. The OK button runs Apply and closes
    /// the dialog when it succeeds; an exception from Apply is shown and keeps the dialog open.
    /// </summary>
    public class VProDialog : BaseDialog
    {
        protected readonly VProConnection m_Connection;
        private int m_RowTop = 12;
        private int m_ButtonRight;

        public VProDialog() : this(null, "")
        {
        }

        protected VProDialog(VProConnection connection, string titleKey)
        {
            m_Connection = connection;
            Text = titleKey.Length == 0 ? VProConsts.PRODUCT_NAME : StringTable.GetString(titleKey) ?? titleKey;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(520, 360);
        }

        /// <summary>Adds a control under a label (when labelKey is given), as wide as the dialog.</summary>
        protected T AddRow<T>(string labelKey, T control, int height) where T : Control
        {
            if (labelKey != null)
            {
                Label label = new Label();
                label.Text = StringTable.GetString(labelKey) ?? labelKey;
                label.AutoSize = true;
                label.Location = new Point(12, m_RowTop);
                ContentArea.Controls.Add(label);
                m_RowTop += 18;
            }
            control.Location = new Point(12, m_RowTop);
            control.Size = new Size(ClientSize.Width - 24, height);
            control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ContentArea.Controls.Add(control);
            m_RowTop += height + 8;
            return control;
        }

        /// <summary>Adds a button right of the ones before it; an OK button runs Apply.</summary>
        protected Button AddButton(string textKey, DialogResult result, EventHandler click)
        {
            Button button = new Button();
            button.Text = StringTable.GetString(textKey) ?? textKey;
            button.Size = new Size(Math.Max(90, TextRenderer.MeasureText(button.Text, button.Font).Width + 16), 25);
            if (m_ButtonRight == 0)
                m_ButtonRight = ClientSize.Width - 10;
            m_ButtonRight -= button.Width;
            button.Location = new Point(m_ButtonRight, 10);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_ButtonRight -= 8;
            if (result == DialogResult.OK)
                button.Click += delegate { if (TryApply()) { DialogResult = DialogResult.OK; Close(); } };
            else
                button.DialogResult = result;
            if (click != null)
                button.Click += click;
            BaseButtonBar.Controls.Add(button);
            if (result == DialogResult.Cancel)
                CancelButton = button;
            return button;
        }

        protected void AddOkCancel()
        {
            AddButton("BUTTON_CANCEL", DialogResult.Cancel, null);
            AcceptButton = AddButton("BUTTON_OK", DialogResult.OK, null);
        }

        /// <summary>Hands the dialog's choices to the engine; false keeps the dialog open.</summary>
        protected virtual bool Apply()
        {
            return true;
        }

        private bool TryApply()
        {
            try
            {
                return Apply();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public static ListView NewListView(params string[] columnKeys)
        {
            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.SmallImageList = ImageService.MasterImageList16;
            foreach (string key in columnKeys)
                list.Columns.Add(StringTable.GetString(key) ?? key, 150);
            return list;
        }
    }
}
