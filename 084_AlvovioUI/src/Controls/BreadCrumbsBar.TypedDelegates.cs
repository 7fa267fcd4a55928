/*
 * Callback signatures for a bread-crumb link being clicked or changing visibility, each passing
 * the bar and the affected link.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
    public delegate void BreadCrumbClickedHandler(BreadCrumbsBar sender, LinkLabel item);
    public delegate void BreadCrumbVisibleChangedHandler(BreadCrumbsBar sender, LinkLabel statusItem);

}
