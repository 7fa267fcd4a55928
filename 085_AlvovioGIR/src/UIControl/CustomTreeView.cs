/*
 * A tree view that handles the keyboard context menu message itself by showing ContextMenuStrip
 * under the selected node, and records in KeyboardEvent whether the last such message came that
 * way.
 */
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

namespace Alvovio.GIR.UIControl
{
    public class CustomTreeView : TreeView
    {
        private bool _bKeyboardEvent = false;
        
        public bool KeyboardEvent
        {
            get { return _bKeyboardEvent; }
        }
        
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {

            if (m.Msg == 0x7b)
            {
                //Did they press the menu button?
                if ((int)m.LParam == -1 && this.SelectedNode != null)
                {
                    // For a root node the flag is still set, but the message is dropped with no
                    // menu and no base handling.
                    _bKeyboardEvent = true;
                    //Just to protect OnMouseDown
                    if (SelectedNode.Parent == null) return;

                    //Get the selected rectangle
                    System.Drawing.Rectangle r = this.SelectedNode.Bounds;
                    //Launch the popup
                    this.ContextMenuStrip.Show(this, new System.Drawing.Point(r.Left, r.Bottom));
                    return;
                }
                else
                {
                    _bKeyboardEvent = false;
                }
            }
            base.WndProc(ref m);
        }
    }
}
