using System;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Takes care of managing a Command-pattern association between DorvoTra objects and command 
	/// objects.
	/// </summary>
	public class DorvoTraCommandExecutor : Executor
	{
		#region Event Handlers
				/// <summary>
		/// Excute the command associates with this item
		/// </summary>
		/// <param name="item">the DorvoTra object</param>
		/// <param name="cmd">the Command to execute when the user clicks</param>
		public override void TriggerAdded(Object item, Command cmd)
		{
			// Throws InvalidCastException for anything other than a DorvoTra.
			DorvoTra ssi = (DorvoTra) item;
			
			// Populate the click event handler
			EventHandler e = new EventHandler(this.Execute);
			// The base TriggerAdded also hooks Click through reflection whenever DorvoTra has a
			// public Click event. In that case Execute is attached twice, and a single click runs
			// the command twice.
			ssi.Click += e;

			// Act like a regular executor
			base.TriggerAdded(item, cmd);
		}

		#endregion

		#region Methods
		/// <summary>
		/// Check or uncheck state of a DorvoTra
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bCheck"></param>
		public override void SetChecked(Object item, bool bCheck)
		{
			DorvoTra ssi = (DorvoTra) item;
			// Sets Checked directly instead of going through the reflective base path.
			ssi.Checked = bCheck;
		}

		#endregion
    }
}
