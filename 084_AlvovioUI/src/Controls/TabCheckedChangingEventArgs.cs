#region Using directives


#endregion

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Class to contain event arguments for the TabCheckedChanging event on
	/// the PelvetroTabControl.
	/// </summary>
	public class TabCheckedChangingEventArgs
	{
		/// <summary>
		/// Whether the event should be canceled.
		/// If TRUE check state won't be altered.
		/// False by default.
		/// </summary>
		public bool Cancel;
		/// <summary>
		/// The new value of the checked state.
		/// </summary>
		public readonly bool NewValue;

		/// <summary>
		/// Constructor, just takes the new value.
		/// </summary>
		/// <param name="newValue">New value of the state</param>
		internal TabCheckedChangingEventArgs(bool newValue)
		{
			NewValue = newValue;
			// The state change goes ahead unless a handler sets Cancel.
			Cancel = false;
		}
	}
}
