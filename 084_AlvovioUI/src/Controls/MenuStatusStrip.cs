#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Alvovio.UI.Themes;
using Alvovio.UI.Properties;
#endregion

namespace Alvovio.UI.Controls
{
	//Comspecs: Menu.MenuStatus

	/// <summary>
	/// Status bar which resides on the right end of a <see cref="MenuStrip"/>.
	/// </summary>
	[ToolboxBitmap(typeof(MenuStrip))]
	public class MenuStatusStrip : MenuStrip 
	{
        public enum HideItemsDirectionStyle
        {
            Left,
            Right
        }

        private IContainer components;
        private ArrangedItemsCollection<ToolStripItem> statusStripItems;
        public static readonly Bitmap ErrorIcon;
        public static readonly Bitmap InfoIcon;
        public static readonly Bitmap SuccessIcon;
        public static readonly Bitmap WarningIcon;

		/// <summary>
		/// Occurs when a status item is clicked.
		/// </summary>
		public event StatusItemClickedHandler StatusItemClicked;

        /// <summary>
		/// Occurs when a status item is double clicked.
		/// </summary>
		public event StatusItemDoubleClickedHandler StatusItemDoubleClicked;

	    /// <summary>
		/// Occurs when the visibility of a status item changes.
		/// </summary>
		public event StatusItemVisibleChangedHandler StatusItemVisibleChanged;

		private HideItemsDirectionStyle hideItemsDirection = HideItemsDirectionStyle.Right;

        private Dictionary<ToolStripItem, bool> preferredItemVisibility;

	    private bool enableDoubleClick;

        private Font ourFont;

        public MenuStatusStrip()
        {
            InitializeComponent();
            // Height and font come from the Enterprise theme, whatever theme is active.
            Height = Themes.Enterprise.MenuStatusStrip.Height;
            ourFont = Themes.Enterprise.MenuStatusStrip.Font;

            statusStripItems = new ArrangedItemsCollection<ToolStripItem>();

            preferredItemVisibility = new Dictionary<ToolStripItem, bool>();

            statusStripItems.ArrangedItemAdded += OnStatusItemAdded;
            statusStripItems.ArrangedItemRemoved += OnStatusItemRemoved;
        }

		/// <summary>
		/// Dispose the clean up used memory
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
            // the hard-coded background image is alive and kicking only for the enterprise theme, which permits stages ; would need changing/dynamism for other themes
            this.BackgroundImage = Properties.Resources.tile_menubar;  
		    this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Resize += new EventHandler(this.MenuStatusStrip_Resize);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Shared initialization of status icons.
		/// </summary>
        static MenuStatusStrip() 
		{
		    // The ResourceManager built here is not kept.
		    new System.Resources.ResourceManager(typeof(Properties.Resources));
            ErrorIcon = Properties.Resources.status_bad_16;
            // The top-left pixel of each icon is treated as the background color and made
            // transparent, so that corner must use the background color.
            ErrorIcon.MakeTransparent(ErrorIcon.GetPixel(0,0));
            InfoIcon = Properties.Resources.Icon_Information_16;
            InfoIcon.MakeTransparent(InfoIcon.GetPixel(0,0));
            WarningIcon = Properties.Resources.status_problem_16;
            WarningIcon.MakeTransparent(WarningIcon.GetPixel(0,0));
            SuccessIcon = Properties.Resources.status_good_16;
            SuccessIcon.MakeTransparent(SuccessIcon.GetPixel(0,0));
	    }

        /// <summary>
        /// Arrange the status items.
        /// </summary>
        private void LayoutStatusStrips()
        {
            // With no status items there is nothing to place, and the loops below would do no work
            // anyway.
            if (statusStripItems == null || statusStripItems.Count == 0)
                return;

            // With no visible left-aligned item, the whole width is available for status items.
            int widthLeft = Width;

            if (Items.Count > 0) 
            {
                // Here we assume that the mainstrip will eventually reach the leftmost status
                // we would like to ultimately place our status bar right after that point.

                // figure out where to draw our status strip based upon where we find the mainstrip ending.  The mainstrip exists
                // only when the items are not right-aligned so look for the first one that's not right-aligned.
                
                // iterate right to left to find the first non-right-aligned visible item (this skips invisible ones)
                ToolStripItem stripEnd = null;
                // Walks right to left but keeps whichever visible left-aligned item has the
                // greatest right edge, so the result does not depend on item order. Right-aligned
                // status items are skipped, so they never count as the end of the main strip.
                for (int i=Items.Count-1;i>=0;i--)
					if (Items[i].Visible && Items[i].Alignment == ToolStripItemAlignment.Left) 
                    {
                        // the new one's right edge is further to the right (greater X) than the current one,
                        // replace the strip end with the current one, lather, rinse, repeat
                        if (stripEnd == null || (stripEnd.Bounds.Right < Items[i].Bounds.Right))
                            stripEnd = Items[i];
					}

                // we found the end of the main strip so layout our strip just after that
                // since other code keeps our status strip in sync with the main strip we 
                // know we can safely do this.
                if( stripEnd!=null )
                    widthLeft = Width - stripEnd.Bounds.Right;
			}

            int widthNeeded = 0;

            // Right: the loop starts from the last status item, so the first items run out of room
            // and hide first. Left: the loop starts from the first item, so the last items hide
            // first.
            if ( this.hideItemsDirection == HideItemsDirectionStyle.Right ) 
            {
                for(int i = statusStripItems.Count - 1; i >= 0; i--) 
                {
                    // Only items whose preferred visibility is true use up width. A
                    // hidden-by-preference item stays hidden and costs nothing.
                    if (preferredItemVisibility[statusStripItems[i]])
                        widthNeeded += statusStripItems[i].Width;
                    // The comparison is strict, so an item whose running total equals widthLeft
                    // exactly is hidden. Once the total passes widthLeft, every later item in the
                    // loop is hidden too. With widthLeft 280 and widths 100, 100, 100, the third
                    // total is 300, so the third item is hidden.
                    statusStripItems[i].Visible = (widthNeeded < widthLeft) && preferredItemVisibility[statusStripItems[i]];
                } 
            } 
            else 
            {
                for(int i = 0; i < statusStripItems.Count; i++) 
                {
                    if (preferredItemVisibility[statusStripItems[i]])
                        widthNeeded += statusStripItems[i].Width;
                    statusStripItems[i].Visible = (widthNeeded < widthLeft) && preferredItemVisibility[statusStripItems[i]];
                }
            }
        }

        /// <summary>
        /// Set the preferred visibility state of the item.
        /// </summary>
        public void SetPreferredVisibility(ToolStripItem item, bool preferredVisibility)
        {
            if (item == null)
                throw new ArgumentNullException(Resources.StringTable.GetString("MENUSTATUS_ITEM_NULL"));
            // The check is made against StatusItems, not the dictionary, so an unknown item raises
            // ArgumentException rather than KeyNotFoundException.
            if (!StatusItems.Contains(item))
                throw new ArgumentException(Resources.StringTable.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS") + @": " + item);

            // Layout runs only when the value actually changes.
            if (preferredItemVisibility[item] != preferredVisibility) 
            {
                preferredItemVisibility[item] = preferredVisibility;
                LayoutStatusStrips();
            }
        }

        /// <summary>
        /// Get the preferred visibility state of the item.
        /// </summary>
        public bool GetPreferredVisibility(ToolStripItem item)
        {
            if (item == null)
                throw new ArgumentNullException(Resources.StringTable.GetString("MENUSTATUS_ITEM_NULL"));
            if (!StatusItems.Contains(item))
                throw new ArgumentException(Resources.StringTable.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS") + @": " + item);

            return preferredItemVisibility[item];
        }

	    private void MenuStatusStrip_Resize(object sender, EventArgs e)
		{
      		LayoutStatusStrips();
        }

        private void OnStatusItemAdded(object sender, ToolStripItem item, int index)
        {
            item.ImageScaling = ToolStripItemImageScaling.None;
            // These handlers are attached on every add and are not detached on removal. Removing
            // an item and adding it again attaches a second set, and each event is then raised
            // twice.
            item.Click += delegate(object itemSender, EventArgs e) { if (StatusItemClicked != null) StatusItemClicked(this, (ToolStripItem)itemSender); };
            item.DoubleClick += delegate(object itemSender, EventArgs e) { if (StatusItemDoubleClicked != null) StatusItemDoubleClicked(this, (ToolStripItem)itemSender); };
            item.VisibleChanged += delegate(object itemSender, EventArgs e) { if (StatusItemVisibleChanged != null) StatusItemVisibleChanged(this, (ToolStripItem)itemSender); };
            // manage the right-aligned items
            item.Alignment = ToolStripItemAlignment.Right;
            // When the item is added at the end of the status collection, appending it to Items is
            // enough.
            if (index == StatusItems.Count - 1)
            {
                Items.Add(item);
            }
            else 
            {  // find the right spot among the right-aligned status items to add this one
                // Counts down through the non-left-aligned entries in Items until the target
                // position is reached. If index 0 or the loop never reaches it, the item is
                // inserted at position 0.
                int currentIndex = 0;
                if (StatusItems.Count > 0 && index != 0)
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        if (Items[i].Alignment != ToolStripItemAlignment.Left)
                        {
                            index--;
                            if (index == -1)
                            {
                                currentIndex = i;
                                break;
                            }
                        }
                    }
                }
                Items.Insert(currentIndex, item);
            }
            // Add throws if the same item is added twice, so an item can be in the status
            // collection only once.
            preferredItemVisibility.Add(item, true);
            // A new item takes on the current EnableDoubleClick setting, so the setting also
            // covers items added later.
            item.DoubleClickEnabled = enableDoubleClick;
            LayoutStatusStrips();
        }

        private void OnStatusItemRemoved(object sender, ToolStripItem item, int index)
        {
            // The preferred visibility entry is dropped together with the item, so the dictionary
            // keys always match the status collection.
            Items.Remove(item);
            preferredItemVisibility.Remove(item);
            LayoutStatusStrips();
        }

        #region Properties

        /// <summary>
        /// Access to the collection of status items.
        /// </summary>
        [Browsable(false)]
        public ArrangedItemsCollection<ToolStripItem> StatusItems
        {
            get { return statusStripItems; }
        }

        /// <summary>
        /// Which Items will recede first.
        /// </summary>
        [Category("Behavior")]
        [Description("Items on which side are hidden first when the menu is resized.")]
        [Browsable(true)]
		public HideItemsDirectionStyle HideItemsDirection 
		{
			get { return hideItemsDirection; }
			set 
			{
				if (hideItemsDirection != value) 
				{
					hideItemsDirection = value; 
                    LayoutStatusStrips();
				}
			}
		}

        /// <summary>
        /// Gets or sets a flag whether or not the status menu items fire double click events
        /// </summary>
        [Browsable(true)]
        [Description("Should the status items raise double click events.")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool EnableDoubleClick
        {
            get
            {
                return enableDoubleClick;
            }
            set
            {
                if (value == enableDoubleClick)
                    return;

                enableDoubleClick = value;

                // Applies the new setting to items already in the collection. The early return
                // above skips this loop when the value is unchanged.
                foreach (ToolStripItem item in StatusItems)
                {
                    item.DoubleClickEnabled = enableDoubleClick;
                }
            }
        }
        #endregion
        #region Hidden Properties

        /// <summary>
        /// We want to be the font size that the theme wants
        /// </summary>
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                // Get returns the theme font captured in the constructor. Set goes to base.Font
                // but does not change what get returns.
                return ourFont;
            }
            set
            {
                base.Font = value;
            }
        }

	    [Browsable(false)]
        public new Color BackColor
		{
			get
			{
                return base.BackColor;
        	}

			// The setter ignores the value, so BackColor can only be read from outside.
			set
			{
			}
		}

        [Browsable(false)]
        public new bool AutoSize
		{
			get
			{
                return base.AutoSize;
			}

			// Assigning AutoSize through this class has no effect.
			set
			{
			}
		}

        [Browsable(false)]
        public new Size AutoScrollMargin
        {
            get
            {
                return base.AutoScrollMargin;
            }

            set
            {
            }
        }

        [Browsable(false)]
        public new Size AutoScrollMinSize
        {
            get
            {
                return base.AutoScrollMinSize;
            }

            set
            {
            }
        }

        [Browsable(false)]
        public new Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public new Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Lines up a second column of controls so it starts just right of the widest first-column
    /// control plus Padding. It ends at the rightmost right edge seen in the second column.
    /// </summary>
    public class ControlAligner
    {
        private System.Collections.ArrayList col1Items = new System.Collections.ArrayList();
        private System.Collections.ArrayList col2Items = new System.Collections.ArrayList();

        private int minXCol2 = 0;
        private int maxXCol2 = 0;
        private int padding = 0;

        public int Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }

        public void AddControls(System.Windows.Forms.Control col1Ctrl, System.Windows.Forms.Control col2Ctrl)
        {
            if (col1Ctrl != null)
            {
                col1Items.Add(col1Ctrl);
                // Only the largest right edge is kept. Bounds are read when a control is added, so
                // later moves or resizes are not picked up.
                if (col1Ctrl.Bounds.Right > minXCol2)
                {
                    minXCol2 = col1Ctrl.Bounds.Right;
                }
            }
            if (col2Ctrl != null)
            {
                col2Items.Add(col2Ctrl);
                if (col2Ctrl.Bounds.Right > maxXCol2)
                {
                    maxXCol2 = col2Ctrl.Bounds.Right;
                }
            }
        }

        public void LayoutColumn2()
        {
            LayoutColumn2(true);
        }

        public void LayoutColumn2(bool resizeColumn2)
        {
            // Nothing moves unless the new left edge is strictly left of maxXCol2, so widths stay
            // positive. With minXCol2 120, padding 8 and maxXCol2 400, controls move to Left 128
            // with Width 272.
            if (minXCol2 + padding < maxXCol2)
            {
                int newLeft = minXCol2 + padding;
                int newWidth = maxXCol2 - newLeft;
                foreach (Control ctrl in col2Items)
                {
                    ctrl.Left = newLeft;
                    // With false, controls only move, and their right edges may then go past
                    // maxXCol2.
                    if (resizeColumn2)
                    {
                        ctrl.Width = newWidth;
                    }
                }
            }
        }
    }
}
