using System;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.UI.Forms;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Error messages of the restore controls, shown in the product's alert dialog.
    /// </summary>
    public static class ErrBox
    {
        public static void Show(string message)
        {
            Show(Properties.Resources.ProductNameError, message);
        }

        public static void Show(string caption, string message)
        {
            AlertDialog.ShowError(caption, message);
        }

        public static void Show(Exception ex)
        {
            DebugController.OutputDebugInfo(ex.ToString());
            AlertDialog.ShowError(Properties.Resources.ProductNameError, ex.Message, ex);
        }
    }

    /// <summary>
    /// Questions and notes of the restore controls, shown in the product's alert dialog.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(string message)
        {
            return Show(message, null, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            return Show(message, caption, buttons, MessageBoxIcon.None);
        }

        /// <summary>
        /// A null caption shows the product name.
        /// </summary>
        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return AlertDialog.Show(message, caption ?? Properties.Resources.ProductName, buttons, icon);
        }
    }

    /// <summary>
    /// Shows the common file dialogs over the active window.
    /// </summary>
    public static class DlgBox
    {
        public static DialogResult ShowDialog(CommonDialog dialog)
        {
            return dialog.ShowDialog(Form.ActiveForm);
        }
    }
}
