using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Alvovio.GIR.UIControl
{
	#region ButtonTabPage
	/// <summary>
	/// Represents a page within a ButtonTab control.
	/// </summary>
	[
		DefaultEvent("Click"),
		Designer(typeof(ButtonTabPageDesigner))
	]
	public class ButtonTabPage : Panel
	{
		#region Data Members
		private string title = string.Empty;
		private string description = string.Empty;
		#endregion

		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ButtonTabPage()
		{
			// Together with DoubleBuffer, and with all painting done in WM_PAINT, this removes
			// flicker on redraws.
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.DoubleBuffer,true);
			// ResizeRedraw repaints the page on every resize. The title and description text
			// depend on its size.
			SetStyle(ControlStyles.ResizeRedraw,true);
			SetStyle(ControlStyles.UserPaint,true);
			// Fill docking makes each page take up the whole client area of its tab control.
			this.Dock = DockStyle.Fill;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Title of the ButtonTabPage.
		/// </summary>
		[Category("ButtonTab")]
		[Description("Gets or sets the title of the properties view page.")]
		[DefaultValue("")]
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				// Null is stored as an empty string, so Title never returns null. The DefaultValue
				// of "" matches this.
				if(value == null)
				{
					value = string.Empty;
				}
				// The page repaints only on an actual change, which avoids needless invalidation.
				if(title != value)
				{
					title = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the Description of the ButtonTabPage.
		/// </summary>
		[DefaultValue("")]
		[Category("ButtonTab")]
		[Description("Gets or sets the description of the properties view page.")]
		public string Description
		{
			get 
			{
				return description;
			}
			set
			{
				if(value == null)
				{
					value = string.Empty;
				}
				if(description != value)
				{
					description = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		/// <summary> 
		/// ButtonTabPage's designer.
		/// </summary>
		internal class ButtonTabPageDesigner : ParentControlDesigner
		{
			/// <summary>
			/// Gets the selection rules that indicate the movement capabilities of a component.
			/// </summary>
			public override SelectionRules SelectionRules
			{
				get
				{
					// Locked lets the designer select the page but never move or resize it by
					// hand. Its bounds come from docking.
					return SelectionRules.Visible | SelectionRules.Locked;
				}
			}
		}
	} // class ButtonTabPage
#endregion
}
