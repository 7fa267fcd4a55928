using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// This control is designed to work especially well when docked to the left side of the Transition Manager window. 
	/// It has been developed for use by other product areas.
    /// </summary>
    [Designer(typeof(PrimaryNavBarDesigner))]
	public class PrimaryNavBar : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Types of Standard Tiles
        /// </summary>
        public enum StandardTileType
        {
            Assets, 
            Home,
            Monitors,
            Policies,
            Reports,
            Scans,
            Tasks,
        };

        /// <summary>
        /// Direction in which to scroll the tiles
        /// </summary>
        private enum ScrollDirection
        {
            Up,
            Down
        };

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel scrollButtonsPanel;
        private System.Windows.Forms.Panel tilesPanel;
        private System.Windows.Forms.Label scrollUpLabel;
        private System.Windows.Forms.Label scrollDownLabel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList standardTileImageList;
        private System.Windows.Forms.PictureBox watermark;
        private Tile mCheckedTile;
        private ArrangedItemsCollection<Tile> tileItems;
        private int tileMaxDisplayableLines;
        private int tileMaxDisplayableLength;
        private bool desktopStyleNavigation;
        private bool showScrollButtons;
        private int scrollInterval;
        private int firstTileTop;
        private bool wrapTileText;

        /// <summary>
        /// Constructor: Instantiates an empty PrimaryNavBar.
        /// </summary>
        public PrimaryNavBar()
        {
            tileMaxDisplayableLines = 2;
            tileMaxDisplayableLength = 80;
            showScrollButtons = true;
            // The default step is one tile height, so each scroll moves by one standard tile.
            scrollInterval = Enterprise.Tile.DefaultSize.Height;
            // The 4 px top margin is also assumed by ShowScrollButtons, ScrollTiles,
            // ResetFirstTilePosition and BringTileIntoView.
            firstTileTop = 4;
            wrapTileText = true;
            
            tileItems = new ArrangedItemsCollection<Tile>();
            tileItems.ArrangedItemAdded += new ArrangedItemAddedHandler<Tile>(this.OnTileAdded);
            tileItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<Tile>(this.OnTileRemoved);
            tileItems.ArrangedItemAdding += new ArrangedItemAddingHandler<Tile>(this.OnTileAdding);
            tileItems.ArrangedItemRemoving += new ArrangedItemRemovingHandler<Tile>(this.OnTileRemoving);

            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            this.Dock = DockStyle.Left;
            // PrimaryNavBar_SizeChanged keeps the width equal to this theme value from now on.
            Width = Enterprise.PrimaryNavBar.Width;
            BackColor = Enterprise.PrimaryNavBar.BackColor;

            // do not paint scroll buttons panel because we are planning to remove it later
            Controls.Remove(scrollButtonsPanel);

            // add mouse wheel event handler to nav bar
            this.MouseWheel += delegate(object sender, MouseEventArgs e) { 
                // A negative wheel delta, rolling toward the user, scrolls down.
                ScrollTiles(e.Delta < 0 ? ScrollDirection.Down : ScrollDirection.Up); 
            };
        }

        public event TileCheckedChangedHandler TileCheckedChanged;


        /// <summary>
        /// Gets or sets the watermark image.
        /// </summary>
        [Category("Primary Nav Bar"), Description("Gets or sets the watermark image.")]
        public Image Watermark
        {
            get
            {
                return watermark.Image;
            }
            set
            {
                watermark.Image = value;
                // The watermark is shown only while an image is set.
                watermark.Visible = watermark.Image != null;
            }
        }

        /// <summary>
        /// Gets the items (the tiles) contained in the PrimaryNavBar. This is a read-only property.
        /// </summary>
        [Browsable(false)]
        public ArrangedItemsCollection<Tile> Items
        {
            get { return tileItems; }
        }

        /// <summary>
        /// Gets or sets the maximum number of lines of text to display in the tiles. If <seealso cref="PrimaryNavBar.WrapTileText"/> is false,
        /// then the default value of <seealso cref="PrimaryNavBar.TileMaxDisplayableLines"/> is 1.
        /// </summary>
        [Browsable(true), Category("Appearance"), DefaultValue(2), Description("The maximum number of lines to display in the title of each tile.")]
        public int TileMaxDisplayableLines
        {
            get { return tileMaxDisplayableLines; }
            set
            {
                // Zero or negative values throw before any tile is touched.
                if (value <= 0)
                {
                    throw new ArgumentException(StringTable.GetString("TILE_MAXDISPLAYABLELINES_SHOULD_BE_POSITIVE") + " : " + value);
                }

                // set tileMaxDisplayableLines only when value is different
                if (tileMaxDisplayableLines != value)
                {
                    // set the max displayable lines based on WrapTileText
                    if (wrapTileText)
                        tileMaxDisplayableLines = value;
                    else
                        tileMaxDisplayableLines = 1;

                    // for all the existing tiles update the value of max displayable lines
                    foreach (Tile tile in this.Items)
                    {
                        tile.MaxDisplayableLines = tileMaxDisplayableLines;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the character limit for each tile. If a tile's text exceeds this limit, then the tile displays the text up to this character limit and replaces the excess with ellipses.
        /// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(80), Description("The maximum number of characters to display in the title of the tile.")]
        public int TileMaxDisplayableLength
        {
            get { return tileMaxDisplayableLength; }
            set
            {
                // Zero or negative values throw before any tile is touched.
                if (value <= 0)
                {
                    throw new ArgumentException(StringTable.GetString("TILE_MAXDISPLAYTEXTLENGTH_SHOULD_BE_POSITIVE") + ": " + value);
                }
                if (tileMaxDisplayableLength != value)
                {
                    tileMaxDisplayableLength = value;
                    // for all the existing tiles update the max. displayble length
                    foreach (Tile tile in this.Items)
                    {
                        tile.MaxDisplayTextLength = tileMaxDisplayableLength;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether keyboard navigation functions like desktop. If true then when a char is pressed, a tile with that starting char is selected.
        /// </summary>
        [Description("If true then when a char is pressed, a tile with that starting char is selected."), Category("Behavior"), Browsable(true), DefaultValue(false)]
        public bool DesktopStyleNavigation
        {
            get { return desktopStyleNavigation; }
            set { desktopStyleNavigation = value; }
        }

        /// <summary>
        /// Gets or sets which tile in the bar is currently checked. 
        /// </summary>
        [Browsable(false)]
        public Tile CheckedTile
        {
            get { return mCheckedTile; }
            set
            {
                // Null is accepted only while the bar is empty. Once tiles exist, a checked tile
                // is required and must belong to Items.
                if (Items.Count == 0 && value == null)
                {
                    mCheckedTile = null;
                    return;
                }
                if (value == null)
                {
                    throw new ArgumentNullException(StringTable.GetString("NAVBAR_CHECKEDTILE_NULL"));
                }
                if (!Items.Contains(value))
                {
                    throw new ArgumentException(StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") + value.ToString());
                }
                // mCheckedTile is not assigned here. It is updated by tile_CheckedChanging when
                // the tile reports the change.
                value.Checked = true;
            }
        }

        /// <summary>
        /// Gets or sets whether to display scroll buttons. If <seealso cref="PrimaryNavBar.ShowScrollButtons"/> is set to true then 
        /// whenever necessary the scroll buttons are shown. If set to false they are always hidden.
        /// </summary>
        [DefaultValue(true), Category("Appearance"), Browsable(true), Description("If true then whenever necessary scroll buttons are shown to scroll the navbar items.")]
        public bool ShowScrollButtons
        {
            get { return showScrollButtons; }
            set
            {
                if (showScrollButtons != value)
                {
                    showScrollButtons = value;
                    SetScrollButtonsVisibility();

                    // An offset left by earlier scrolling can no longer be undone once scrolling
                    // is off, so the tiles return to the 4 px margin.
                    if (!showScrollButtons)
                    {
                        firstTileTop = 4;
                        LayoutTiles();
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets whether to wrap the tile text. If value of <seealso cref="PrimaryNavBar.WrapTileText"/> is false, then nav bar width is increased to allow each tile to display text in a single line.
        /// </summary>
        [Browsable(true), DefaultValue(true), Description("If false, then primary nav bar width will be increased to allow all tiles to display text on a single line"), Category("Appearance")]
        public bool WrapTileText
        {
            get { return wrapTileText; }
            set { 
                wrapTileText = value;
                if (value == false)
                {
                    // Turning wrapping off forces one line through the property, so existing tiles
                    // are updated. Turning it back on does not restore the earlier line count.
                    TileMaxDisplayableLines = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the interval in pixels by which the tiles in the nav bar are scrolled.
        /// </summary>
        [Browsable(true), Description("The interval by which the navbar is to be scrolled."), Category("Behavior")]
        public int ScrollInterval
        {
            get { return scrollInterval; }
            set { 
                // Zero or negative values throw, so a scroll step always moves.
                if (value <= 0)
                {
                    throw new ArgumentException(StringTable.GetString("BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE") + ": " + value);
                }
                scrollInterval = value; 
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrimaryNavBar));
            this.scrollButtonsPanel = new System.Windows.Forms.Panel();
            this.scrollDownLabel = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.scrollUpLabel = new System.Windows.Forms.Label();
            this.tilesPanel = new System.Windows.Forms.Panel();
            this.watermark = new System.Windows.Forms.PictureBox();
            this.standardTileImageList = new System.Windows.Forms.ImageList(this.components);
            this.scrollButtonsPanel.SuspendLayout();
            this.tilesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.watermark)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollButtonsPanel
            // 
            this.scrollButtonsPanel.Controls.Add(this.scrollDownLabel);
            this.scrollButtonsPanel.Controls.Add(this.scrollUpLabel);
            this.scrollButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scrollButtonsPanel.Location = new System.Drawing.Point(0, 356);
            this.scrollButtonsPanel.Name = "scrollButtonsPanel";
            this.scrollButtonsPanel.Size = new System.Drawing.Size(90, 44);
            this.scrollButtonsPanel.TabIndex = 0;
            this.scrollButtonsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnScrollButtonsPanelPaint);
            // 
            // scrollDownLabel
            // 
            this.scrollDownLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollDownLabel.ImageIndex = 0;
            this.scrollDownLabel.ImageList = this.imageList1;
            this.scrollDownLabel.Location = new System.Drawing.Point(0, 23);
            this.scrollDownLabel.Name = "scrollDownLabel";
            this.scrollDownLabel.Size = new System.Drawing.Size(88, 21);
            this.scrollDownLabel.TabIndex = 1;
            this.scrollDownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.scrollDownLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
            this.scrollDownLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollDownMouseDown);
            this.scrollDownLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "downtwistarrows16.ico");
            this.imageList1.Images.SetKeyName(1, "uptwistarrows16.ico");
            // 
            // scrollUpLabel
            // 
            this.scrollUpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollUpLabel.ImageIndex = 1;
            this.scrollUpLabel.ImageList = this.imageList1;
            this.scrollUpLabel.Location = new System.Drawing.Point(0, 2);
            this.scrollUpLabel.Name = "scrollUpLabel";
            this.scrollUpLabel.Size = new System.Drawing.Size(88, 21);
            this.scrollUpLabel.TabIndex = 0;
            this.scrollUpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.scrollUpLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
            this.scrollUpLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollUpMouseDown);
            this.scrollUpLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
            // 
            // tilesPanel
            // 
            this.tilesPanel.Controls.Add(this.watermark);
            this.tilesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tilesPanel.Location = new System.Drawing.Point(0, 0);
            this.tilesPanel.Name = "tilesPanel";
            this.tilesPanel.Size = new System.Drawing.Size(90, 356);
            this.tilesPanel.TabIndex = 1;
            this.tilesPanel.Resize += new System.EventHandler(this.tilesPanel_Resize);
            this.tilesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTilesPanelPaint);
            // 
            // watermark
            // 
            this.watermark.BackColor = System.Drawing.Color.Transparent;
            this.watermark.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.watermark.Location = new System.Drawing.Point(0, 306);
            this.watermark.Name = "watermark";
            this.watermark.Size = new System.Drawing.Size(90, 50);
            this.watermark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.watermark.TabIndex = 0;
            this.watermark.TabStop = false;
            this.watermark.Visible = false;
            // 
            // standardTileImageList
            // 
            this.standardTileImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("standardTileImageList.ImageStream")));
            this.standardTileImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.standardTileImageList.Images.SetKeyName(0, "Assets32.bmp");
            this.standardTileImageList.Images.SetKeyName(1, "Home32.bmp");
            this.standardTileImageList.Images.SetKeyName(2, "Monitors32.bmp");
            this.standardTileImageList.Images.SetKeyName(3, "Policies32.bmp");
            this.standardTileImageList.Images.SetKeyName(4, "Reports32.bmp");
            this.standardTileImageList.Images.SetKeyName(5, "Scans32.bmp");
            this.standardTileImageList.Images.SetKeyName(6, "Tasks32.bmp");
            // 
            // PrimaryNavBar
            // 
            this.AccessibleName = "primary navigation bar";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.Controls.Add(this.tilesPanel);
            this.Controls.Add(this.scrollButtonsPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "PrimaryNavBar";
            this.Size = new System.Drawing.Size(90, 400);
            this.Load += new System.EventHandler(this.OnPrimaryNavBar_Load);
            this.DockChanged += new System.EventHandler(this.PrimaryNavBar_DockChanged);
            this.SizeChanged += new System.EventHandler(this.PrimaryNavBar_SizeChanged);
            this.scrollButtonsPanel.ResumeLayout(false);
            this.tilesPanel.ResumeLayout(false);
            this.tilesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.watermark)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Causes a tile in the control to raise the TileCheckedChanged event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTileCheckedChanged(TileEventArgs e)
        {
            if (TileCheckedChanged != null)
            {
                TileCheckedChanged(this, e);
            }

            // move activation on to new tile for accessibility
            //
            // NOTE: BEWARE of INFINITE LOOP (control's enter fires this event which checks the tile...)
            //
            if (this.Visible && e.Tile.Checked && e.Tile.Visible)
            {
                try
                {
                    // Any exception from moving activation is swallowed, so the event has already
                    // been raised to listeners either way.
                    this.ActiveControl = e.Tile; 
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// A tile in the control has been confirmed as the CheckedTile.
        /// </summary>
        private void tile_CheckedChanging(object sender, CheckedChangingEventArgs e)
        {
            if (e.NewValue)
            {
                Tile tile = (Tile)sender;
                if (mCheckedTile != tile)
                {
                    if (mCheckedTile != null)
                    {
                        // Unchecking the previous tile fires its CheckedChanging with NewValue
                        // false, which this handler ignores, so only one tile stays checked.
                        mCheckedTile.Checked = false;
                    }
                    mCheckedTile = tile;
                }
            }
        }

        /// <summary>
        /// A tile in the control has been confirmed as the CheckedTile.
        /// </summary>
        private void tile_CheckedChanged(object sender, EventArgs e)
        {
            OnTileCheckedChanged(new TileEventArgs((Tile)sender));
        }

        /// <summary>
        /// A tile in the control has changed its height properly.
        /// </summary>
        private void tile_HeightChanged(object sender, HeightChangedEventArgs e)
        {
            Tile tile = (Tile)sender;
            tile.Invalidate();

            LayoutTiles();
        }

        /// <summary>
        /// Occurs when the Dock property value changes.
        /// </summary>
        private void PrimaryNavBar_DockChanged(object sender, EventArgs e)
        {
            if (Dock != DockStyle.Left)
            {
                // The bar always docks left, whatever Dock value is assigned.
                Dock = DockStyle.Left;
            }
        }

        /// <summary>
        /// Occurs when the control size is changed either by the user or by the program.
        /// </summary>
        private void PrimaryNavBar_SizeChanged(object sender, EventArgs e)
        {
            if (Width != Enterprise.PrimaryNavBar.Width)
            {
                // The width is pinned to the theme value. Any resize by the user, the designer or
                // a docking parent is undone here, so growing the bar must go through
                // Enterprise.PrimaryNavBar.Width, as SetNavBarWidth does.
                Width = Enterprise.PrimaryNavBar.Width;
            }
        }

        /// <summary>
        /// Occurs when the panel containing the tiles needs to paint.
        /// </summary>
        private void OnTilesPanelPaint(object sender, PaintEventArgs e)
        {
            // The bevel is a 2 px line at the right edge, one pixel in from the bar's width.
            int interval = Width - 1;
            Pen p = new Pen(Enterprise.PrimaryNavBar.BevelColor, 2);
            try
            {
                e.Graphics.DrawLine(p, interval, 0, interval, tilesPanel.Height);
            }
            finally
            {
                p.Dispose();
            }
        }

        /// <summary>
        /// Occurs when the panel containing the scroll buttons needs to paint.
        /// </summary>
        private void OnScrollButtonsPanelPaint(object sender, PaintEventArgs e)
        {
            int interval = Width - 1;
            Pen p = new Pen(Enterprise.PrimaryNavBar.BevelColor, 2);
            try
            {
                e.Graphics.DrawLine(p, interval, 0, interval, scrollButtonsPanel.Height);
                // The scroll buttons panel also gets a top rule that separates it from the tiles.
                e.Graphics.DrawLine(p, 0, 0, scrollButtonsPanel.Width, 1);
            }
            finally
            {
                p.Dispose();
            }
        }

        /// <summary>
        /// Occurs when a tile is about to be added to the tile items of the PrimaryNavBar.
        /// </summary>
        private void OnTileAdding(object sender, Tile item, int index, ref bool cancelEvent)
        {
            // A null tile is rejected before it is added.
            if (item == null)
            {
                throw new ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
            }

            // The NavBar owns the Tile until it is removed
            item.MaxDisplayTextLength = TileMaxDisplayableLength;
            item.MaxDisplayableLines = TileMaxDisplayableLines;
        }

        /// <summary>
        /// Occurs when a tile has been added to the tile items in the PrimaryNavBar.
        /// </summary>
        private void OnTileAdded(object sender, Tile item, int index)
        {
            // Add the tile control to the layout collection
            InsertTile(index, item);
        }

        /// <summary>
        /// Occurs when a tile is about to be removed from the tile items in the PrimaryNavBar.
        /// </summary>
        private void OnTileRemoving(object sender, Tile item, int index, ref bool cancelEvent)
        {
            if (item == null)
            {
                throw new ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
            }
        }

        /// <summary>
        /// Occurs when a tile has been removed from the tile items in the PrimaryNavBar.
        /// </summary>
        private void OnTileRemoved(object sender, Tile item, int index)
        {
            // Remove the tile control from the layout collection
            RemoveTileAt(index, item);
        }

        /// <summary>
        /// Occurs when a key is released while the PrimaryNavBar or one of it's tiles has input focus.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (!DesktopStyleNavigation)
            {
                return;
            }
            if (Items == null || Items.Count <= 0)
            {
                return;
            }
            if (e.Control || e.Shift || e.Alt)
            { 
                // only wanted the "essential" unmodified key press
                return;
            }

            char chr = ' ';
            // Modified presses were already rejected, so KeyData here holds only the key code and
            // can be compared against plain key ranges.
            if (e.KeyData >= Keys.A && e.KeyData <= Keys.Z)
            {
                // The names of Keys.A to Keys.Z are single letters, so Keys.G gives "G" and then
                // 'g'.
                chr = e.KeyData.ToString().ToLower()[0];
            }
            else if (e.KeyData >= Keys.D0 && e.KeyData <= Keys.D9)
            {
                // Keys.D0 is 48, so Keys.D5 gives 5 and then '5'.
                int num = (int)e.KeyData - 48;
                chr = num.ToString().ToLower()[0];
            }
            else if (e.KeyData >= Keys.NumPad0 && e.KeyData <= Keys.NumPad9)
            {
                // Keys.NumPad0 is 96, so Keys.NumPad7 gives 7 and then '7', the same character as
                // the top-row digit.
                chr = ((int)e.KeyData - 96).ToString().ToLower()[0];
            }
            else
            {
                // We received a keystroke we don't care about
                return;
            }

            // With no checked tile IndexOf gives -1, so the forward search starts at 0 and the
            // wrap-around search does nothing. The checked tile itself is never matched, so
            // repeated presses of one letter cycle through the tiles that start with it.
            int selectedTileIndex = Items.IndexOf(mCheckedTile);

            // search forward from the checked tile
            bool matchFound = false;
            for (int i = selectedTileIndex + 1; i < Items.Count; i++)
            {
                Tile tile = Items[i];
                if (tile.Text.Length <= 0)
                {
                    continue;
                }
                char itemChar = tile.Text.ToLower()[0];
                if (itemChar.Equals(chr))
                {
                    tile.Checked = true;
                    matchFound = true;
                    break;
                }
            }

            // if a match was not found search the first half of the items
            if (!matchFound)
            {
                for (int i = 0; i < selectedTileIndex; i++)
                {
                    Tile tile = Items[i];
                    if (tile.Text.Length <= 0)
                    {
                        continue;
                    }
                    if (tile.Text.ToLower()[0].Equals(chr))
                    {
                        tile.Checked = true;
                        matchFound = true;
                        break;
                    }
                }
            }

            // The key is marked handled even when no tile starts with that character.
            e.Handled = true;
        }

        /// <summary>
        /// Occurs when the mouse pointer is over the Scroll Up Label control and a mouse button is pressed.
        /// </summary>
        private void scrollUpMouseDown(object sender, MouseEventArgs e)
        {
            ScrollTiles(ScrollDirection.Up);
        }

        /// <summary>
        /// Occurs when the mouse pointer is over the Scroll Down Label control and a mouse button is pressed.
        /// </summary>
        private void scrollDownMouseDown(object sender, MouseEventArgs e)
        {
            ScrollTiles(ScrollDirection.Down);
        }

        /// <summary>
        /// Occurs when the Tiles Panel is resized.
        /// </summary>
        private void tilesPanel_Resize(object sender, EventArgs e)
        {
            // Re-set the position of the first tile in case the navbar has been resized
            ResetFirstTilePosition();
            LayoutTiles();
        }

        /// <summary>
        /// Occurs when the mouse pointer enters a Scroll Label.
        /// </summary>
        private void scrollLabel_MouseEnter(object sender, EventArgs e)
        {
            ScrollMouseHover((Control)sender, true);
        }

        /// <summary>
        /// Occurs when the mouse pointer leaves a Scroll Label.
        /// </summary>
        private void scrollLabel_MouseLeave(object sender, EventArgs e)
        {
            ScrollMouseHover((Control)sender, false);
        }

        /// <summary>
        /// Occurs when the component is first loaded after it is added to the control tree.
        /// </summary>
        private void OnPrimaryNavBar_Load(object sender, EventArgs e)
        {
            // Replace up/down twist arrow images with custom CP arrows
            if (Enterprise.UseSystemColors == true)
            {
                scrollUpLabel.Image = null;
                scrollDownLabel.Image = null;

                scrollUpLabel.Paint += new PaintEventHandler(ScrollUpLabel_Paint);
                scrollDownLabel.Paint += new PaintEventHandler(ScrollDownLabel_Paint);
            }
        }

        /// <summary>
        /// Occurs when the scrollUpLabel Label needs to paint.
        /// </summary>
        private void ScrollUpLabel_Paint(object sender, PaintEventArgs e)
        {
            if (!e.ClipRectangle.IsEmpty)
            {
                SolidBrush sob = null;
                try
                {
                    if (scrollUpLabel.Enabled)
                    {
                        sob = new SolidBrush(SystemColors.ControlDarkDark);
                    }
                    else
                    {
                        sob = new SolidBrush(SystemColors.ControlDark);
                    }

                    // Draw up arrow
                    PointF[] pts = new PointF[3];
                    // The up arrow is 32 px wide and 16 px tall, centred on the label.
                    pts[0] = new PointF((((Label)sender).Width/2) - 16, 18);	// Left point
                    pts[1] = new PointF(((Label)sender).Width/2, 2);			// Top point
                    pts[2] = new PointF((((Label)sender).Width/2) + 16, 18);	// Right Point

                    e.Graphics.FillPolygon(sob, pts);
                }
                finally
                {
                    if (sob != null)
                    {
                        sob.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the scrollDownLabel Label needs to paint.
        /// </summary>
        private void ScrollDownLabel_Paint(object sender, PaintEventArgs e)
        {
            if (!e.ClipRectangle.IsEmpty)
            {
                SolidBrush sob = null;
                try
                {
                    if (scrollDownLabel.Enabled)
                    {
                        sob = new SolidBrush(SystemColors.ControlDarkDark);
                    }
                    else
                    {
                        sob = new SolidBrush(SystemColors.ControlDark);
                    }

                    // Draw down arrow
                    PointF[] pts = new PointF[3];
                    // The down arrow is 30 px wide and 15 px tall, centred on the label.
                    pts[0] = new PointF((((Label)sender).Width/2) - 15, 3);		// Left point
                    pts[1] = new PointF(((Label)sender).Width/2, 18);			// Bottom
                    pts[2] = new PointF((((Label)sender).Width/2) + 15, 3);		// Right Point

                    e.Graphics.FillPolygon(sob, pts);
                }
                finally
                {
                    if (sob != null)
                    {
                        sob.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The inner collections which store the tiles actually insert the tile controls.
        /// </summary>
        /// <param name="newTile">The new tile to insert.</param>
        /// <param name="index">The position of the tile to insert within the collection.</param>
        private void InsertTile(int index, Tile newTile)
        {
            // Add the tile to the controls collection for the Tile Items control
            tilesPanel.Controls.Add(newTile);

            // This runs after the tile is in Items but before the new tile's Width is set, so the
            // new tile picks up any width the fitting just grew to.
            SetNavBarWidth();

            // Give the tile a more reasonable width
            newTile.Width = Enterprise.PrimaryNavBar.Width;
            newTile.ResetTileBackground();

            newTile.CheckedChanging += new TileCheckedChangingHandler(tile_CheckedChanging);
            newTile.CheckedChanged += new EventHandler(tile_CheckedChanged);
            newTile.HeightChanged += new TileHeightChangedHandler(tile_HeightChanged);
            // Only the tiles' KeyUp is wired, so letter navigation works through whichever tile
            // has focus.
            newTile.KeyUp += new KeyEventHandler(this.OnKeyUp);

            // Set the index for the tile
            if (index != tilesPanel.Controls.Count)
            {
                // Controls.Add appends, so the following children are pushed down one place before
                // the new tile takes its index. The layout itself follows Items order in
                // LayoutTiles.
                for (int idx = index; idx < tilesPanel.Controls.Count; idx++)
                {
                    tilesPanel.Controls.SetChildIndex(tilesPanel.Controls[idx], idx + 1);
                }

                // Set the new tile's control index
                tilesPanel.Controls.SetChildIndex(newTile, index);
            }

            // The first tile added to an empty bar becomes checked, so a bar with tiles always has
            // a checked tile.
            if (mCheckedTile == null && Items.Count > 0)
            {
                Items[0].Checked = true;
            }

            // Now put the tiles in their proper layout
            LayoutTiles();
        }

        /// <summary>
        /// The inner collections which store the tiles actually remove the tile controls.
        /// </summary>
        /// <param name="item">The tile to remove.</param>
        /// <param name="index">The position of the tile to remove.</param>
        private void RemoveTileAt(int index, Tile item)
        {
            // Bool to track if checked tile is changed
            bool isCheckedTile = item.Checked;

            // Remove the control from the Tile Items controls collection
            tilesPanel.Controls.Remove(item);

            // Adjust the position of any controls below the removed tile
            for (int idx = index; idx < Items.Count; idx++)
            {
                // Items no longer holds the removed tile, so the entries from index onward are the
                // tiles that were below it. They move up by its height to close the gap before the
                // layout runs.
                Items[idx].Top -= item.Height;
            }

            // Reset where the first tile should be
            ResetFirstTilePosition();

            // Lay the tiles out
            LayoutTiles();

            // Checked tile was removed, so set a new one
            if (isCheckedTile && Items.Count > 0)
            {
                // The checked tile moves to the first tile, which also clears the removed tile
                // through tile_CheckedChanging.
                Items[0].Checked = true;
            }
            else if (isCheckedTile)
            {
                mCheckedTile = null;
            }
        }

        /// <summary>
        /// Adjusts all the tiles for their position.
        /// </summary>
        private void LayoutTiles()
        {
            if (Items == null || Items.Count <= 0)
            {
                return;
            }
            // Only the first tile is placed from firstTileTop. Every later tile stacks under the
            // previous Items entry, so changing firstTileTop shifts the whole column.
            int tileTop = firstTileTop;

            // Figure out where the previous tile is at and position the current tile beneath it
            for (int i = 0; i < Items.Count; i++)
            {
                // Don't position the tile if it isn't visible
                if (!Items[i].Visible)
                {
                    continue;
                }

                if (i > 0)
                {
                    Tile lastTile = Items[i - 1];
                    tileTop = lastTile.Top + lastTile.Height;
                }

                // If the tile is already in position, simply keep its current position
                Point tilePoint = Items[i].Location;
                // A tile already at the target point is skipped, so its Location is not reassigned
                // with the same value.
                if (tilePoint.X == 0)
                {
                    if (Items[i].Location.Y == tileTop)
                    {
                        continue;
                    }
                }
                Items[i].Location = new Point(0, tileTop);
            }

            SetScrollButtonsVisibility();
        }

        /// <summary>
        /// This will set the width of the Nav Bar to the size needed to accommodate a single line of its tiles' text
        /// </summary>
        private void SetNavBarWidth()
        {
            if (wrapTileText != true)
            {
                bool widthChanged = false;

                // enough space on left and right for tile text to render within tile
                int SPACE_SIDES = 14;
                // measure the width of text
                int neededWidth = 0;

                // test-measure the tile's text width
                Graphics graphFromControl = this.CreateGraphics();
                try
                {
                    foreach (Tile tile in Items)
                    {
                        // Each tile needs its measured text width plus 14 px of side padding plus
                        // 1. For example, text measuring 120.6 px truncates to 120 and needs 135.
                        // The theme width only ever grows here; it is never reduced when shorter
                        // text is measured.
                        neededWidth = (int)graphFromControl.MeasureString(tile.Text, Enterprise.Tile.Font).Width + SPACE_SIDES + 1;

                        // keep track of the tile with the longest text
                        if (neededWidth > Enterprise.PrimaryNavBar.Width)
                        {
                            Enterprise.PrimaryNavBar.Width = neededWidth;
                            widthChanged = true;
                        }
                    }
                    if (widthChanged == true)
                    {
                        //reset tile sizes in the navbar to add up to new width
                        foreach (Tile tile in Items)
                        {
                            tile.Width = Enterprise.PrimaryNavBar.Width;
                            tile.ResetTileBackground();
                        }

                        // The shared theme width is raised before this assignment, so
                        // PrimaryNavBar_SizeChanged sees an equal width and keeps it instead of
                        // snapping back.
                        this.Width = Enterprise.PrimaryNavBar.Width; //necessary if we have already set the PrimaryNavBar to ShowScrollButtons=true
                    }
                }
                finally
                {
                    graphFromControl.Dispose(); //clean up
                }
            }
            return;
        }

        /// <summary>
        /// Sets the scroll up and scroll down buttons to visible if not all of the tiles are currently displayed.
        /// </summary>
        private void SetScrollButtonsVisibility()
        {
            // Down is enabled only when the last tile extends below the panel, and up only when
            // the first tile is above its top edge. A single tile never enables either direction.
            scrollDownLabel.Enabled = Items.Count > 1 && Items[Items.Count - 1].Bottom > tilesPanel.Bottom;
            scrollUpLabel.Enabled = Items.Count > 1 && Items[0].Top < 0;

            // add / remove scroll buttons panel to/from the list of controls
            if (!Contains(scrollButtonsPanel) && showScrollButtons && (scrollDownLabel.Enabled || scrollUpLabel.Enabled))
            {
                // The panel is present only when buttons are allowed and at least one direction
                // can scroll. It is docked at the bottom, so adding or removing it resizes
                // tilesPanel, which fires tilesPanel_Resize.
                Controls.Add(scrollButtonsPanel);
            }
            else if (Controls.Contains(scrollButtonsPanel) && (!showScrollButtons || 
                (!scrollDownLabel.Enabled && !scrollUpLabel.Enabled)))
            {
                Controls.Remove(scrollButtonsPanel);
            }

            this.ResumeLayout();

        }

        /// <summary>
        /// Scrolls the tiles in the specified direction
        /// </summary>
        /// <param name="direction">The Enum of which direction to scroll</param>
        private void ScrollTiles(ScrollDirection direction)
        {
            // This guard also covers the mouse wheel, so with ShowScrollButtons false the tiles
            // cannot be scrolled at all. With zero or one tile nothing scrolls.
            if (!showScrollButtons || Items == null || Items.Count <= 1)
            {
                return;
            }

            // Up stops once the first tile is below the panel's top edge. Down stops once the last
            // tile fits inside the panel.
            if (Items[0].Top > 0 && direction == ScrollDirection.Up ||
                Items[Items.Count - 1].Bottom <= tilesPanel.Height && direction == ScrollDirection.Down)
            {
                return;
            }

            if (direction == ScrollDirection.Up)
            {
                // The first tile moves down by at most scrollInterval and stops at the 4 px top
                // margin. For example, with Top -50 and an interval of 40, the first step adds 40
                // and the next adds 14, leaving it at 4.
                int space = tilesPanel.Top + 4 - Items[0].Top;
                firstTileTop += space < scrollInterval ? space : scrollInterval;
            }
            else if (direction == ScrollDirection.Down)
            {
                // The tiles move up by at most scrollInterval, and the last step aligns the last
                // tile's bottom with the panel's bottom.
                int space = Items[Items.Count - 1].Bottom - tilesPanel.Bottom;
                firstTileTop -= space < scrollInterval ? space : scrollInterval;
            }

            LayoutTiles();
        }

        /// <summary>
        /// Instantiates a standard tile. Valid constant types are Assets, Home, Monitors, Policies, Reports, Scans, Tasks.
        /// </summary>
        public Tile CreateStandardTile(StandardTileType type)
        {
            switch (type)
            {
                case StandardTileType.Assets:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_ASSETS"), StandardTileType.Assets);
                case StandardTileType.Home:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_HOME"), StandardTileType.Home);
                case StandardTileType.Monitors:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_MONITORS"), StandardTileType.Monitors);
                case StandardTileType.Policies:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_POLICIES"), StandardTileType.Policies);
                case StandardTileType.Reports:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_REPORTS"), StandardTileType.Reports);
                case StandardTileType.Scans:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_SCANS"), StandardTileType.Scans);
                case StandardTileType.Tasks:
                    return CreateStandardTile(StringTable.GetString("NAVBAR_TASKS"), StandardTileType.Tasks);
            }
            // Reached only for values outside the enum, such as an integer cast. The returned tile
            // is not added to Items.
            return null;
        }

        /// <summary>
        /// Instantiates a standard tile. Valid constant types are Assets, Home, Monitors, Policies, Reports, Scans, Tasks.
        /// </summary>
        /// <param name="title">The title of the tile.</param>
        /// <param name="type">The standard tile type.</param>
        private Tile CreateStandardTile(string title, StandardTileType type)
        {
            // The image index is the enum's ordinal, so StandardTileType must stay in the same
            // order as the images in standardTileImageList (Assets32 at 0 through Tasks32 at 6). A
            // new enum value needs an image at the matching position.
            return new Tile(title, standardTileImageList.Images[(int)type]);
        }

        /// <summary>
        /// Attempts to reset the position of the first tile (the tile at the top of the navBar). This method should be called whenever a tile
        /// is added or removed from the navBar or when the navBar is resized.
        /// </summary>
        private void ResetFirstTilePosition()
        {
            if (Items == null || Items.Count <= 1)
            {
                return;
            }
            Tile lastTile = Items[Items.Count - 1];
            Tile firstTile = Items[0];
            // If every tile fits, any scroll offset is dropped and the first tile returns to the 4
            // px margin. Otherwise, if a gap has opened below the last tile, the tiles shift down
            // to close it. For example, with a panel bottom of 356 and a last tile bottom of 300,
            // firstTileTop grows by 56.
            if (lastTile.Bottom - firstTile.Top < tilesPanel.Height)
            {
                firstTileTop = 4;
                return;
            }
            else if (tilesPanel.Bottom > lastTile.Bottom)
            {
                firstTileTop = firstTileTop + (tilesPanel.Bottom - lastTile.Bottom);
            }
        }

        /// <summary>
        /// Brings the specified tile in to view. ShowScrollButtons need to be true in order for this to work.
        /// </summary>
        public void BringTileIntoView(Tile tile)
        {
            if (!ShowScrollButtons)
            {
                // Scrolling into view is refused while scroll buttons are off, matching
                // ScrollTiles.
                throw new Exception(StringTable.GetString("NAVBAR_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE"));
            }
            if (tile == null)
            {
                throw new ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
            }
            if (!Items.Contains(tile))
            {
                throw new ArgumentException(StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") + ":" + tile.ToString());
            }
            if (tile.Top >= 0 && tile.Bottom <= tilesPanel.Height)
            {
                // Already in the view, so get out
                return;
            }

            if (tile.Top < 0)
            {
                // The tile lands at the 4 px margin. For example, Top -30 moves every tile down by
                // 34.
                firstTileTop += 4 - tile.Top;
            }
            else if (tile.Bottom > tilesPanel.Height)
            {
                // The tile's bottom is aligned with the panel. For example, Bottom 400 in a 356 px
                // panel moves every tile up by 44.
                firstTileTop -= tile.Bottom - tilesPanel.Height;
            }

            LayoutTiles();
        }

        /// <summary>
        /// Brings the specified tile in to view. ShowScrollButtons need to be true in order for this to work.
        /// </summary>
        /// <param name="index">The index of the tile in the Items collection.</param>
        public void BringTileIntoView(int index)
        {
            // The index is checked against Items before the tile overload applies its own checks.
            if (index < 0 || index >= Items.Count)
            {
                throw new ArgumentOutOfRangeException(StringTable.GetString("NAVBAR_INVALID_INDEX") + ": " + index);
            }
            BringTileIntoView(this.Items[index]);
        }

        /// <summary>
        /// Adjusts the color of the control based on the specified arguments.
        /// </summary>
        /// <param name="scrollControl">The control to change the color of.</param>
        /// <param name="focussedNow">True if the control currently has focus; false otherwise.</param>
        private void ScrollMouseHover(Control scrollControl, bool focussedNow)
        {
            // On leave, the control takes the parent's color instead of keeping a color of its
            // own.
            scrollControl.BackColor = focussedNow ? Enterprise.PrimaryNavBar.ScrollButtonFocusColor : scrollControl.Parent.BackColor;
        }
    }
}
