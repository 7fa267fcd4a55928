using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
    #region TimeLineCategory
    public class TimeLineCategory
	{
		private TimeLine timeLine;
		private bool visible = true;

		public string CategoryName;
		public string CategoryDisplayName;
		/// <summary>
		/// -1 means the category has no image.
		/// </summary>
		public int ImageIndex = -1;
		public string ImageToolTipText;
		/// <summary>
		/// Every element must be a TimeLineItem, or the foreach cast in Refresh throws.
		/// </summary>
		public System.Collections.ArrayList Items; // array of the TimeLineItem objects.
		public System.Drawing.Font Font;
		public object Tag;

		/// <summary>
		/// Constructor taking the owning TimeLine and the category names.
		/// </summary>
		/// <param name="tl"></param>
		/// <param name="categoryName"></param>
		/// <param name="displayName"></param>
		public TimeLineCategory(TimeLine tl, string categoryName, string displayName)
		{
			timeLine = tl;
			CategoryName = categoryName;
			CategoryDisplayName = displayName;
			Items = new ArrayList();
		}

		/// <summary>
		/// Constructor taking the owning TimeLine, the category names and a font.
		/// </summary>
		/// <param name="tl"></param>
		/// <param name="categoryName"></param>
		/// <param name="displayName"></param>
		/// <param name="font"></param>
		public TimeLineCategory(TimeLine tl, string categoryName, string displayName, Font font)
		{
			timeLine = tl;
			CategoryName = categoryName;
			CategoryDisplayName = displayName;
			Font = font;
			Items = new ArrayList();
		}

		/// <summary>
		/// Constructor taking the owning TimeLine, the category names, a font, an image, its tool tip and a tag.
		/// </summary>
		/// <param name="tl"></param>
		/// <param name="categoryName"></param>
		/// <param name="displayName"></param>
		/// <param name="font"></param>
		/// <param name="imageIndex"></param>
		/// <param name="imageToolTipText"></param>
		/// <param name="tag"></param>
		public TimeLineCategory(TimeLine tl, string categoryName, string displayName, Font font, int imageIndex, string imageToolTipText, object tag)
		{
			timeLine = tl;
			CategoryName = categoryName;
			CategoryDisplayName = displayName;
			Font = font; 
			ImageIndex = imageIndex;
			ImageToolTipText = imageToolTipText;
			Tag = tag;
			Items = new ArrayList();
		}

		/// <summary>
		/// Visible - Gets or sets whether the category is visible. Setting it updates the timeline's visible categories.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set 
			{ 
				visible = value;
				// Called even when the value has not changed, so every assignment makes the owning
				// timeline recompute its visible categories.
				timeLine.UpdateVisibleCategories();
			}
		}

		/// <summary>
		/// Refresh - Repaints the elements of all items in this category.
		/// </summary>
		public void Refresh()
		{
			if (Items != null)
			{
				foreach (TimeLineItem tli in Items)
				{
					// Items with no Element yet are skipped.
					if (tli.Element != null)
						tli.Element.Refresh();
				}
			}
		}
	}
	#endregion
}
