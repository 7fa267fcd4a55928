/*
 * Callback signatures for tab checked-state changing and changed notifications, each with its own
 * event-args type.
 */
namespace Alvovio.UI.Controls
{
	public delegate void TabCheckedChangingHandler(object sender, TabCheckedChangingEventArgs e);
	public delegate void TabCheckedChangedHandler(object sender, TabEventArgs e);

}
