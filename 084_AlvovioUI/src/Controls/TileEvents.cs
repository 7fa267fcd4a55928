/*
 * Callback signatures for a tile's checked state changing or having changed, and for its height
 * changing.
 */
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	public delegate void TileCheckedChangingHandler(object sender, CheckedChangingEventArgs e);
	public delegate void TileCheckedChangedHandler(object sender, TileEventArgs e);
    public delegate void TileHeightChangedHandler(object sender, HeightChangedEventArgs e);
	
}
