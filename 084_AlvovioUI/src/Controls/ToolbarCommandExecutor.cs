using System;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Used to associate buttons on a toolbar with commands
	/// </summary>
	public class ToolbarCommandExecutor : Executor
	{
		#region Event Handlers

		/// <summary>
		/// Hook the per-toolbar 'ButtonClick' event and keep track of buttons and commands
		/// </summary>
		public override void TriggerAdded(Object item, Command cmd)
		{
			// Throws InvalidCastException for anything other than a ToolBarButton. The button must
			// already sit on a ToolBar, because Parent is cast and dereferenced.
			ToolBarButton button = (ToolBarButton) item;

			// Must implement the common ButtonClick event:
			ToolBarButtonClickEventHandler e = new ToolBarButtonClickEventHandler(this.toolbar_ButtonClick);

			// Ensure we don't hook this event multiple times
			button.Parent.ButtonClick -= e;
			button.Parent.ButtonClick += e;

			// Act like a normal executor
			base.TriggerAdded(item, cmd);
		}

		#endregion

		#region Methods
		/// <summary>
		/// Check or uncheck a toolbar button
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bCheck"></param>
		public override void SetChecked(Object item, bool bCheck)
		{
			// Setting Style here turns any button into a toggle button as a side effect, even when
			// bCheck is false.
			ToolBarButton button = (ToolBarButton) item;

			// this button MUST be a toggle button to be able to check or uncheck it
			//  but it does NOT need to have an image for this property to work.

			button.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			button.Pushed = bCheck;
		}

		#endregion
		#region Event Handlers
		/// <summary>
        /// Excute the command associates with this item, clicking on the
        /// button causes the command for that button to be executed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs args)
		{
			// One shared handler serves every button on the toolbar. Buttons with no registered
			// command are ignored.
			Command command = GetCommandForTrigger(args.Button);
			if (command != null)
			{
				command.Execute();
			}
		}

		#endregion
	}
}
