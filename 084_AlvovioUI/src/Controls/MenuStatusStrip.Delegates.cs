/*
 * Callback signatures for a status strip item being clicked, double-clicked or changing
 * visibility; each passes the strip and the affected tool strip item.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace Alvovio.UI.Controls
{
    public delegate void StatusItemClickedHandler(MenuStatusStrip sender, ToolStripItem statusItem);
    public delegate void StatusItemDoubleClickedHandler(MenuStatusStrip sender, ToolStripItem statusItem);
    public delegate void StatusItemVisibleChangedHandler(MenuStatusStrip sender, ToolStripItem statusItem);
}
