using System.Security.Permissions;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// A grid that tells whether its context menu was opened from the keyboard, and then opens it
    /// under the current row.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        private bool keyboardEvent = false;

        public bool KeyboardEvent
        {
            get { return keyboardEvent; }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // 0x7b is WM_CONTEXTMENU; an LParam of -1 means it came from the keyboard.
            if (m.Msg == 0x7b)
            {
                keyboardEvent = (int)m.LParam == -1;
                if (keyboardEvent && this.CurrentRow != null && this.ContextMenuStrip != null)
                {
                    System.Drawing.Rectangle r = this.GetRowDisplayRectangle(this.CurrentRow.Index, false);
                    this.ContextMenuStrip.Show(this, new System.Drawing.Point(r.Left, r.Bottom));
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
