using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Alvovio.Resources;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Controls
{

    /// <summary>
    /// The LinkLabel argument is the crumb that was clicked.
    /// </summary>
    public delegate void BreadCrumbClickedHandler(object sender, LinkLabel breadCrumb);
    /// <summary>
    /// The LinkLabel argument is the crumb whose Visible changed.
    /// </summary>
    public delegate void BreadCrumbVisibleChangedHandler(object sender, LinkLabel breadCrumb);

    /// <summary>
    /// This control displays bread crumbs at the top. The first crumb
    /// will be left aligned. The bread crumbs that can't be shown will be
    /// scroll-able on giving the appropriate inputs from the user.
    /// You can add additional toolstrip items to the control that will be
    /// visible to the right of the scroll buttons.
    /// The scroll buttons themselves are displayed only when necessary.
    /// NOTE: 
    /// For a bread crumb which needs a link on being clicked you need to 
    /// create a LinkLabel from it.
    /// FEATURES.
    /// <list type="bullet">
    /// <item>
    /// <description>Add LinkLabels to the Items collection.</description>
    /// </item>
    /// <item>
    /// <description> Clicked Event for the breadcrumb</description>
    /// </item>
    /// <item>
    /// <description> Separator icon between breadcrumbs.</description>
    /// </item>
    /// <item>
    /// <description>Scroll buttons to scroll the BreadCrumbsBar</description>
    /// </item>
    /// <item>
    /// <description> Additional toolstrip items to the right of the 
    /// scroll buttons.</description>
    /// </item>
    /// <item>
    /// <description>Tooltips for the items.</description>
    /// </item>
    /// <item>
    /// <description>Customization of appearance</description>
    /// </item>
    /// <item>
    /// <description>After a crumb is clicked should all trailing 
    /// crumbs be automatically removed,</description>
    /// </item>
    /// <item>
    /// <description>Left toolstrip dropdownbutton to the left of 
    /// bread crumbs on the usercontrol (only when fully minimized)</description>
    /// </item>
    /// </list>
    /// </summary>
    [Designer(typeof(BreadCrumbsBarDesigner))]
    public class BreadCrumbsBar : UserControl
    {
        #region Designer variables.

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Panel scrollButtonsPanel;
        private Label scrollLeftLabel;
        private Label scrollRightLabel;
        private Panel itemsPanel;
        private ImageList imageList1;
        private ToolStrip toolStripOptional;
        private Panel pnlItemsBase;
        private ToolStrip toolStripLeftDocked;
        private ToolStripDropDownButton btnLeftDocked;

        #endregion // Designer variables.

        #region Events.

        /// <summary>
        /// Raised when a bread crumb is clicked.
        /// </summary>
        public event BreadCrumbClickedHandler BreadCrumbClicked;

        /// <summary>
        /// Raised when the visibility of a bread crumb changes.
        /// </summary>
        public event BreadCrumbVisibleChangedHandler BreadCrumbVisibleChanged;

        #endregion // Events.

        #region private variables.

        /// <summary>
        /// The bread crumb items.
        /// </summary>
        private ArrangedItemsCollection<LinkLabel> breadCrumbItems;

        /// <summary>
        /// The bread crumb items together with the separator icons.
        /// </summary>
        private ArrangedItemsCollection<Control> internalItemsWithSeps;

        /// <summary>
        /// Preferred visibility of each bread crumb item.
        /// </summary>
        private Dictionary<LinkLabel, bool> preferredItemVisibility;

        /// <summary>
        /// Tooltip for the bread crumb items.
        /// </summary>
        private ToolTip tooltip;

        /// <summary>
        /// The icon shown between two bread crumbs.
        /// </summary>
        private Image separatorIcon;

        /// <summary>
        /// Should the left toolstrip button be shown?
        /// </summary>
        private bool showLeftToolstripButton;

        /// <summary>
        /// Should the bread crumbs be scrolled by one item?
        /// </summary>
        private bool scrollByOneItem;

        /// <summary>
        /// The left which the first bread crumb can have!
        /// </summary>
        private int firstItemLeft = 10;

        /// <summary>
        /// Horizontal padding between two bread crumbs.
        /// </summary>
        private int itemHorizontalPadding = 2;

        /// <summary>
        /// Should the scroll buttons be shown? Default is true.
        /// </summary>
        private bool showScrollButtons = true;

        /// <summary>
        /// The interval by which BreadCrumbsBar is scrolled.
        /// </summary>
        private int scrollInterval = 25;

        /// <summary>
        /// Defines whether the separator icon should be shown or not.
        /// </summary>
        private bool showSeparatorIcon = true;

        /// <summary>
        /// Should the trailing breadcrumbs be removed automatically after a 
        /// click event is generated on a given bread crumb. Default is true.
        /// </summary>
        private bool autoRemoveTrailingBreadCrumbs = true;
        
        #endregion // private variables.

        #region constructors.

        /// <summary>
        /// Constructor for the bread crumb bar control.
        /// </summary>
        public BreadCrumbsBar()
        {
            breadCrumbItems = new ArrangedItemsCollection<LinkLabel>();
            breadCrumbItems.ArrangedItemAdded += OnItemAdded;
            breadCrumbItems.ArrangedItemRemoved += OnItemRemoved;

            preferredItemVisibility = new Dictionary<LinkLabel, bool>();
            internalItemsWithSeps = new ArrangedItemsCollection<Control>();
            tooltip = new ToolTip();

            // Creates the panels and tool strips used by the renderer assignments below.
            InitializeComponent();

            //Initializing the breadcrumb bar based on the active theme.
            Height = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.Height;
            BackColor = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BackgroundColor;
            Font = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.Font;
            separatorIcon = Alvovio.UI.Properties.Resources.breadcrumb.ToBitmap();

            toolStripOptional.Renderer = new BreadCrumbBarToolStripRenderer();
            toolStripLeftDocked.Renderer = new BreadCrumbBarToolStripRenderer();
            LayoutItems();
        }
        #endregion // constructors.

        #region Component designer generated code.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(BreadCrumbsBar));
            scrollButtonsPanel = new Panel();
            scrollRightLabel = new Label();
            imageList1 = new ImageList(components);
            scrollLeftLabel = new Label();
            itemsPanel = new Panel();
            toolStripOptional = new ToolStrip();
            pnlItemsBase = new Panel();
            toolStripLeftDocked = new ToolStrip();
            btnLeftDocked = new ToolStripDropDownButton();
            scrollButtonsPanel.SuspendLayout();
            pnlItemsBase.SuspendLayout();
            toolStripLeftDocked.SuspendLayout();
            SuspendLayout();
            // 
            // scrollButtonsPanel
            // 
            scrollButtonsPanel.Controls.Add(scrollRightLabel);
            scrollButtonsPanel.Controls.Add(scrollLeftLabel);
            scrollButtonsPanel.Dock = DockStyle.Right;
            scrollButtonsPanel.Location = new Point(494, 0);
            scrollButtonsPanel.Margin = new Padding(0);
            scrollButtonsPanel.Name = "scrollButtonsPanel";
            scrollButtonsPanel.Size = new Size(35, 25);
            scrollButtonsPanel.TabIndex = 0;
            scrollButtonsPanel.Paint += new PaintEventHandler(scrollButtonsPanel_Paint);
            // 
            // scrollRightLabel
            // 
            scrollRightLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            scrollRightLabel.ImageIndex = 1;
            scrollRightLabel.ImageList = imageList1;
            scrollRightLabel.Location = new Point(19, 0);
            scrollRightLabel.Name = "scrollRightLabel";
            scrollRightLabel.Size = new Size(15, 24);
            scrollRightLabel.TabIndex = 0;
            scrollRightLabel.MouseLeave += new EventHandler(scrollLabel_MouseLeave);
            scrollRightLabel.MouseDown += new MouseEventHandler(scrollRightLabel_MouseDown);
            scrollRightLabel.MouseEnter += new EventHandler(scrollLabel_MouseEnter);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "leftwistarrows16.ico");
            imageList1.Images.SetKeyName(1, "righttwistarrows16.ico");
            // 
            // scrollLeftLabel
            // 
            scrollLeftLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            scrollLeftLabel.ImageIndex = 0;
            scrollLeftLabel.ImageList = imageList1;
            scrollLeftLabel.Location = new Point(1, 0);
            scrollLeftLabel.Name = "scrollLeftLabel";
            scrollLeftLabel.Size = new Size(15, 24);
            scrollLeftLabel.TabIndex = 0;
            scrollLeftLabel.MouseLeave += new EventHandler(scrollLabel_MouseLeave);
            scrollLeftLabel.MouseDown += new MouseEventHandler(scrollLeftLabel_MouseDown);
            scrollLeftLabel.MouseEnter += new EventHandler(scrollLabel_MouseEnter);
            // 
            // itemsPanel
            // 
            itemsPanel.BackColor = SystemColors.Control;
            itemsPanel.Dock = DockStyle.Fill;
            itemsPanel.Location = new Point(0, 0);
            itemsPanel.Name = "itemsPanel";
            itemsPanel.Size = new Size(494, 25);
            itemsPanel.TabIndex = 1;
            itemsPanel.Resize += new EventHandler(itemsPanel_Resize);
            itemsPanel.Paint += new PaintEventHandler(itemsPanel_Paint);
            // 
            // toolStripOptional
            // 
            toolStripOptional.CanOverflow = false;
            toolStripOptional.Dock = DockStyle.Right;
            toolStripOptional.GripStyle = ToolStripGripStyle.Hidden;
            toolStripOptional.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStripOptional.Location = new Point(529, 0);
            toolStripOptional.Margin = new Padding(3, 0, 0, 0);
            toolStripOptional.Name = "toolStripOptional";
            toolStripOptional.Size = new Size(34, 25);
            toolStripOptional.Stretch = true;
            toolStripOptional.TabIndex = 2;
            toolStripOptional.TabStop = true;
            toolStripOptional.Visible = false;
            // 
            // pnlItemsBase
            // 
            pnlItemsBase.Controls.Add(itemsPanel);
            pnlItemsBase.Controls.Add(scrollButtonsPanel);
            pnlItemsBase.Controls.Add(toolStripLeftDocked);
            pnlItemsBase.Dock = DockStyle.Fill;
            pnlItemsBase.Location = new Point(0, 0);
            pnlItemsBase.Name = "pnlItemsBase";
            pnlItemsBase.Size = new Size(529, 25);
            pnlItemsBase.TabIndex = 0;
            // 
            // toolStripLeftDocked
            // 
            toolStripLeftDocked.CanOverflow = false;
            toolStripLeftDocked.Dock = DockStyle.Left;
            toolStripLeftDocked.GripStyle = ToolStripGripStyle.Hidden;
            toolStripLeftDocked.Items.AddRange(new ToolStripItem[] { btnLeftDocked });
            toolStripLeftDocked.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStripLeftDocked.Location = new Point(0, 0);
            toolStripLeftDocked.Name = "toolStripLeftDocked";
            toolStripLeftDocked.Size = new Size(50, 25);
            toolStripLeftDocked.TabIndex = 0;
            toolStripLeftDocked.TabStop = true;
            toolStripLeftDocked.Text = "toolStrip1";
            toolStripLeftDocked.Visible = false;
            // 
            // btnLeftDocked
            // 
            btnLeftDocked.ImageTransparentColor = Color.Magenta;
            btnLeftDocked.Margin = new Padding(3, 1, 0, 2);
            btnLeftDocked.Name = "btnLeftDocked";
            btnLeftDocked.Size = new Size(13, 22);
            // 
            // BreadCrumbsBar
            // 
            Controls.Add(pnlItemsBase);
            Controls.Add(toolStripOptional);
            Margin = new Padding(0);
            Name = "BreadCrumbsBar";
            Size = new Size(563, 25);
            Paint += new PaintEventHandler(BreadCrumbsBar_Paint);
            scrollButtonsPanel.ResumeLayout(false);
            pnlItemsBase.ResumeLayout(false);
            pnlItemsBase.PerformLayout();
            toolStripLeftDocked.ResumeLayout(false);
            toolStripLeftDocked.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion // Component designer generated code.

        #region Private methods

        /// <summary>
        /// Called when any of the properties are changed, LayoutItems
        /// rearranges the bread crumb items, positions the scroll buttons
        /// etc.
        /// </summary>
        private void LayoutItems()
        {
            if (Items == null || Items.Count <= 0) return;

            // The layout list alternates crumbs and separators when separators are on, for example
            // [L0, S, L1, S, L2], so each separator follows its crumb.
            bool itemVisible = false;
            int nextItemLeft = firstItemLeft;
            Control prevItem = null;

            // Arranging all the bread crumb items and the separator
            // icons and simultaneously showing them if it is possible to do so.
            for (short i = 0; i < internalItemsWithSeps.Count; i++)
            {
                if (internalItemsWithSeps[i] is LinkLabel)
                {
                    // Separators are not LinkLabels, so itemVisible keeps the value of the crumb
                    // just before each separator. A separator is therefore laid out only when the
                    // crumb to its left is preferred-visible.
                    itemVisible = preferredItemVisibility[
                        (LinkLabel)internalItemsWithSeps[i]];
                    internalItemsWithSeps[i].Visible = itemVisible;

                    // If only one item exists, we don't show the separator.
                    if (showSeparatorIcon && Items.Count > 1 &&
                        i != internalItemsWithSeps.Count - 1)
                    {
                        int sepIndex = i + 1;
                        internalItemsWithSeps[sepIndex].Visible = itemVisible;
                    }
                }
                // Controls whose preferred visibility is false get no position and take no width:
                // the next laid-out control starts right after the previous one that was placed.
                if (itemVisible)
                {
                    // The first placed control starts at firstItemLeft; each later one starts at
                    // the previous right edge plus the padding. With firstItemLeft 10 and a first
                    // crumb 40 wide, the next control starts at 10 + 40 + 2 = 52.
                    if (prevItem != null)
                        nextItemLeft = prevItem.Right + itemHorizontalPadding;

                    prevItem = internalItemsWithSeps[i];

                    // Centres the control vertically using integer division. A bar 25 high and a
                    // crumb 13 high give top 6.
                    int top = (Height - internalItemsWithSeps[i].Height) / 2;
                    Point location = internalItemsWithSeps[i].Location;
                    // Controls already at the target point are skipped, so only controls that need
                    // to move are repositioned.
                    if (location.X == nextItemLeft)
                    {
                        if (internalItemsWithSeps[i].Location.Y == top)
                        {
                            continue;
                        }
                    }
                    internalItemsWithSeps[i].Location = new Point(nextItemLeft, top);
                }
            }
            // We don't want a separator icon if the last icon is a separator.
            if (prevItem is PictureBox) prevItem.Visible = false;

            // Sets whether scroll buttons should be visible and if or not enabled.
            SetScrollButtonsVisibility();
        }

        /// <summary>
        /// Method called when a LinkLabel breadCrumb item is added to the 
        /// collection. This also sets all event handlers required for the 
        /// LinkLabel item. It also puts an appropriate separator image after
        /// the item if ShowSeparatorIcon is true.
        /// </summary>
        /// <param name="index">Where in the collection is the item 
        /// added?</param>
        /// <param name="item">Which LinkLabel item is being added?</param>
        private void InsertItem(int index, LinkLabel item)
        {
            // Width must follow the text, since layout and scrolling work from each crumb's Right.
            item.AutoSize = true;
            // When Tag is set, it must be a string holding the full text, or the cast throws. The
            // tooltip is added only when the displayed Text is shorter than Tag, that is, when the
            // crumb is shortened.
            if (item.Tag != null)
            {
                if (item.Text.Length < ((string)item.Tag).Length)
                    tooltip.SetToolTip(item, (string)item.Tag);
            }

            // Moves the existing children from index onward up by one, so the new crumb can be
            // pinned at index in the child order.
            if (index != itemsPanel.Controls.Count)
            {
                for (int i = index; i < itemsPanel.Controls.Count; i++)
                {
                    itemsPanel.Controls.SetChildIndex(
                        itemsPanel.Controls[i], i + 1);
                }
            }
            itemsPanel.Controls.Add(item);
            itemsPanel.Controls.SetChildIndex(item, index);

            // BreadCrumbClicked is raised before trailing crumbs are removed, so handlers still
            // see the full trail.
            item.Click += delegate(object itemSender, EventArgs e)
            {
                // A crumb with links raises it from LinkClicked, which the same mouse click fires.
                if (item.Links.Count > 0) return;
                // Raise click event for bread crumb.
                if (BreadCrumbClicked != null)
                {
                    BreadCrumbClicked(this, item);
                }
                // Does nothing when AutoRemoveTrailing is false.
                RemoveTrailingBreadCrumbs(item);
            };

            item.LinkClicked += delegate(object itemSender,
                LinkLabelLinkClickedEventArgs e)
            {
                // Raise click event for bread crumb.
                if (BreadCrumbClicked != null)
                {
                    BreadCrumbClicked(this, item);
                }
                RemoveTrailingBreadCrumbs(item);
            };

            item.VisibleChanged += delegate(object itemSender, EventArgs e)
            {
                if (BreadCrumbVisibleChanged != null)
                {
                    BreadCrumbVisibleChanged(this, item);
                }
            };

            // Enter fires on keyboard focus. The guard is needed because BringItemIntoView throws
            // when scroll buttons are hidden.
            item.Enter += delegate(object sender, EventArgs e)
            {
                // Scroll bread crumbs only if scroll buttons are shown.
                if (ShowScrollButtons) BringItemIntoView(item);
            };

            // Must be set before LayoutItems below, which looks up every crumb in this dictionary.
            preferredItemVisibility.Add(item, true);

            // If items.Count is 1, we don't show any separator..
            if (showSeparatorIcon && Items.Count > 1)
            {
                PictureBox pb = new PictureBox();
                pb.Size = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BitmapSize;
                pb.Image = separatorIcon;
                itemsPanel.Controls.Add(pb);

                // A crumb at index k sits at 2k in the layout list, and the separator before it
                // sits at 2k - 1. Adding index 2 to [L0, S, L1] puts the separator at 3 and the
                // crumb at 4. At index 0, the new crumb is inserted at 0 in front of the
                // separator, so the separator ends up after the first crumb.
                int indexOfSep;
                if (index == 0)
                    indexOfSep = 0;
                else
                    indexOfSep = index * 2 - 1;
                internalItemsWithSeps.Insert(indexOfSep, pb);

                itemsPanel.Controls.Add(pb);
                internalItemsWithSeps.Insert(index * 2, item);
            }
            else
            {
                internalItemsWithSeps.Insert(index, item);
            }
            LayoutItems();
            // Guarded for the same reason: BringItemIntoView throws when ShowScrollButtons is
            // false.
            if (ShowScrollButtons) BringItemIntoView(item);
        }

        /// <summary>
        /// Method called when a bread crumb item is removed from the collection
        /// It also removes the appropriate separator after this item is removed
        /// in case showSeparatorIcon is set to True.
        /// </summary>
        /// <param name="index">Where in the collection is the item 
        /// removed?</param>
        /// <param name="item">Which LinkLabel item is being removed?</param>
        private void RemoveItemAt(int index, LinkLabel item)
        {
            int widthOffset = 0; // to decrease left values of trailing items.

            // Store the reference to the separator of the pair that is
            // to be removed and remove both the controls.
            if (showSeparatorIcon && Items.Count >= 1)
            {
                int pbIndex;
                // For the first crumb, its separator follows it at 1. For any later crumb, the
                // separator before it at 2k - 1 goes. Removing index 2 drops the separator at 3.
                if (index == 0)
                    pbIndex = 1;
                else
                    pbIndex = 2 * index - 1;

                Control picture = internalItemsWithSeps[pbIndex];
                // Without separators, the control at this position is a crumb, so only a
                // PictureBox is taken out here.
                if (picture is PictureBox)
                {
                    internalItemsWithSeps.Remove(picture);
                    itemsPanel.Controls.Remove(picture);
                    // The extra 2 matches the default itemHorizontalPadding. A 16-wide separator
                    // and a 50-wide crumb give an offset of 18 + 52 = 70.
                    widthOffset += picture.Width + 2;
                }
            }
            internalItemsWithSeps.Remove(item);
            itemsPanel.Controls.Remove(item);
            preferredItemVisibility.Remove(item);
            widthOffset += item.Width + 2;

            // Items[index] is taken as the crumb that followed the removed one. It and every
            // control after it slide left by the offset to close the gap before the layout pass.
            if (index < Items.Count)
            {
                int displacedItemIndex = internalItemsWithSeps.IndexOf(
                    Items[index]);

                for (int i = displacedItemIndex;
                    i < internalItemsWithSeps.Count; i++)
                {
                    internalItemsWithSeps[i].Left -= widthOffset;
                }
            }
            // The start position is adjusted before layout so the trail fills the panel again
            // after the removal.
            ResetFirstItemPosition();
            LayoutItems();
        }

        /// <summary>
        /// Removes all breadcrumbs except for the ones before the breadcrumbs 
        /// item specified in the Items collection. Also removes separators 
        /// between all such breadcrumb items. This method is called if
        /// AutoRemoveTrailing is true and a breadcrumb is clicked.
        /// </summary>
        /// <param name="item">The breadcrumb that is clicked.</param>
        private void RemoveTrailingBreadCrumbs(LinkLabel item)
        {
            if (!autoRemoveTrailingBreadCrumbs)
                return;
            
            int index = Items.IndexOf(item);
            // A crumb no longer in Items gives -1, and nothing is removed.
            if (index < 0 || index >= Items.Count)
                return;

            // Removes from the end backwards, so the indices of the crumbs still waiting to be
            // removed do not shift. Each removal raises ArrangedItemRemoved and so runs
            // RemoveItemAt.
            for (int i = Items.Count - 1; i > index; i--)
                Items.RemoveAt(i);
        }

        /// <summary>
        /// Used to set the preferred visibility of item in the items collection,
        /// consequently changing the width of item as all the items are arranged
        /// and visibility of the item if necessary within the available bounds.
        /// </summary>
        /// <param name="item">
        /// The LinkLabel item in Items collection whose visibility we want to
        /// change.
        /// </param>
        /// <param name="preferredVisibility">
        /// Boolean its value(true or false) signifies the preferred visibility
        /// for the item. If this value is false, this item's width becomes 0 and 
        /// all the items are rearranged closer to one another, this may hide 
        /// some of them if not enough space is available.
        /// If this value is set to true, it just reverts back the initial width
        /// and makes the item visible, this may cause some of the items to 
        /// become invisible again if there isn't enough space available.
        /// </param>
        public void SetPreferedVisibility(LinkLabel item,
            bool preferredVisibility)
        {
            if (item == null)
                throw new ArgumentNullException(StringTable.GetString(
                    "BREADCRUMBS_ITEM_NULL"));

            if (!Items.Contains(item))
            {
                throw new ArgumentException(StringTable.GetString(
                  "BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": "+ item);
            }
            // Layout runs only when the stored value actually changes. The lookup is safe because
            // Items membership was checked above.
            if (preferredItemVisibility[item] != preferredVisibility)
            {
                preferredItemVisibility[item] = preferredVisibility;
                LayoutItems();
            }
        }

        /// <summary>
        /// Returns the preferred visibility for an item in
        /// the Items collection as set by SetPreferredVisibility method.
        /// </summary>
        /// <param name="item">
        /// The LinkLabel item in Items collection whose preferred visibility
        /// we want to find out.
        /// </param>
        /// <returns>True if preferred visibility is set, false otherwise.</returns>
        public bool GetPreferredVisibility(LinkLabel item)
        {
            if (item == null)
                throw new ArgumentNullException(StringTable.GetString(
                    "BREADCRUMBS_ITEM_NULL"));

            if (!Items.Contains(item))
            {
                throw new ArgumentException(StringTable.GetString(
                  "BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": " + item.ToString());
            }
            return preferredItemVisibility[item];
        }

        /// <summary>
        /// This method sets the scroll buttons visibility and their enabled flag.
        /// </summary>
        private void SetScrollButtonsVisibility()
        {
            // Checking whether scroll buttons need to be enabled.
            scrollRightLabel.Enabled = Items.Count > 1 &&
                Items[Items.Count - 1].Right > itemsPanel.Right;
            // A first crumb with a negative Left lies partly off the panel, so there is something
            // to scroll back to. With one crumb or none, both buttons stay disabled.
            scrollLeftLabel.Enabled = Items.Count > 1 && Items[0].Left < 0;

            // Show scroll buttons panel if it is hidden and vice-versa.
            if (!Contains(scrollButtonsPanel) && showScrollButtons)
            {
                if (scrollRightLabel.Enabled || scrollLeftLabel.Enabled)Controls.Add(scrollButtonsPanel);
            }
            else if(Controls.Contains(scrollButtonsPanel))
            {
                if (!showScrollButtons || (
                    !scrollRightLabel.Enabled && !scrollLeftLabel.Enabled))
                    Controls.Remove(scrollButtonsPanel);
            }
            ResumeLayout();
        }

        /// <summary>
        /// Sets the first items left to be 10 if all the items can be
        /// arranged within the breadcrumbpanel. Otherwise sets the first
        /// items left such that all items are within the breadcrumb area.
        /// </summary>
        private void ResetFirstItemPosition()
        {
            if (Items == null || Items.Count <= 1) return;
            

            LinkLabel last = Items[Items.Count - 1];
            LinkLabel first = Items[0];

            // If the whole trail is narrower than the panel, everything fits, so the start goes
            // back to the left margin of 10. With first.Left -30, last.Right 400 and a panel width
            // of 450, the span is 430 and the start resets.
            if (last.Right - first.Left < itemsPanel.Width)
            {
                firstItemLeft = 10;
                return;
            }
            // Otherwise, any empty space to the right of the last crumb is taken up by shifting
            // the trail right. A panel Right of 450 with last.Right at 420 adds 30.
            if (itemsPanel.Right > last.Right)
            {
                firstItemLeft += itemsPanel.Right - last.Right;
            }
        }
        
        /// <summary>
        /// Scrolls the bread crumb items.
        /// </summary>
        /// <param name="direction">Direction of scrolling.</param>
        private void ScrollItems(ScrollDirection direction)
        {
            // Return if scroll buttons are disabled or only one 
            // bread crumb item exists.
            if(!showScrollButtons || Items == null || Items.Count <= 1) 
                return;

            // Scrolling stops at either end: leftward once the first crumb starts inside the
            // panel, rightward once the last crumb fits.
            if ((Items[0].Left > 0 && direction == ScrollDirection.Left) ||
                (Items[Items.Count - 1].Right <= itemsPanel.Width
                && direction == ScrollDirection.Right)) 
                return;

            if (scrollByOneItem)
            {
                const int margin = 10;

                LinkLabel adjacentHiddenItem = null;

                if (direction == ScrollDirection.Left)
                {
                    // Picks the rightmost crumb that starts left of the margin, which is the
                    // nearest one cut off on the left.
                    for (int i = 0; i < Items.Count; i++)
                    {
                        LinkLabel subItem = Items[i];
                        if (subItem.Left < margin)
                        {
                            if (adjacentHiddenItem == null ||
                                subItem.Left > adjacentHiddenItem.Left)
                            {
                                adjacentHiddenItem = subItem;
                            }
                        }
                    }
                }
                else if (direction == ScrollDirection.Right)
                {
                    // Picks the leftmost crumb that runs past the right edge, which is the nearest
                    // one cut off on the right.
                    for (int i = Items.Count - 1; i >= 0; i--)
                    {
                        LinkLabel subItem = Items[i];
                        if (subItem.Right > itemsPanel.Width)
                        {
                            if (adjacentHiddenItem == null ||
                                subItem.Right < adjacentHiddenItem.Right)
                            {
                                adjacentHiddenItem = subItem;
                            }
                        }
                    }
                }
                if (adjacentHiddenItem != null)
                    BringItemIntoView(adjacentHiddenItem);
            }
            else // (!scrollByOneItem)
            {
                if (direction == ScrollDirection.Left)
                {
                    // Moves by the remaining gap or by scrollInterval, whichever is smaller. With
                    // the first crumb at -40 and the panel at 0, the gap is 50 and a press moves
                    // 25.
                    int diff = itemsPanel.Left + 10 - Items[0].Left;
                    firstItemLeft += (diff < scrollInterval) ? diff :
                        scrollInterval;
                }
                else if (direction == ScrollDirection.Right)
                {
                    // With last.Right 480 and the panel Right 450, one press moves 25. The next
                    // press moves only the remaining 5.
                    int diff = Items[Items.Count - 1].Right - itemsPanel.Right;
                    firstItemLeft -= (diff < scrollInterval) ? diff :
                        scrollInterval;
                }
            }
            LayoutItems();
        }

        /// <summary>
        /// Removes all the separator icons between the bread crumb items.
        /// </summary>
        private void RemoveAllSeparatorIcons()
        {
            // Iterates backwards so RemoveAt does not skip the control that follows a removed one.
            for (int i = internalItemsWithSeps.Count - 1; i >= 0; i--)
            {
                Control item = internalItemsWithSeps[i];
                if (item is PictureBox)
                {
                    internalItemsWithSeps.RemoveAt(i);
                    itemsPanel.Controls.Remove(item);
                }
            }
        }

        /// <summary>
        /// Used to reset and set separator icons between the bread crumb items.
        /// </summary>
        private void AddAllSeparatorIcons()
        {
            // Nothing to do if no or one breadcrumb item exists.
            if (Items == null || Items.Count <= 1) return;

            // Expects the layout list to hold only crumbs. Inserting at 1, 3, 5 puts a separator
            // after every crumb but the last. [L0, L1, L2] becomes [L0, S, L1, S, L2].
            for (int i = 0, j = 1; i < Items.Count; i++)
            {
                // Not required after the last element.
                if (i == Items.Count - 1) return;

                PictureBox pb = new PictureBox();
                pb.Size = Alvovio.UI.Themes.Enterprise.MenuStatusStrip.BitmapSize;
                pb.Image = separatorIcon;
                internalItemsWithSeps.Insert(j, pb);
                itemsPanel.Controls.Add(pb);
                j += 2;
            }
        }
        
        /// <summary>
        /// Shades the scroll button while the mouse is over it, otherwise
        /// gives it the background of its parent.
        /// </summary>
        /// <param name="scrollControl">The scroll button.</param>
        /// <param name="focussedNow">Is the mouse over the button.</param>
        private void ScrollMouseHover(Control scrollControl,
            bool focussedNow)
        {
            // When the mouse leaves, the parent's BackColor is taken back, so the button blends in
            // again.
            scrollControl.BackColor = focussedNow ? 
                Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.ScrollButtonFocusColor :
                scrollControl.Parent.BackColor;
        }

        #endregion // Private methods.

        #region Public methods.

        /// <summary>
        /// Scrolls the breadcrumbs in the view, such that the breadcrumb x is
        /// brought into view. Specifically it does the following: if it is 
        /// completely out of bounds then it is scrolled by one item, otherwise 
        /// if in partial view it moves just enough to show the entire link. 
        /// If the breadcrumb is in bounds then view doesn't move.
        /// </summary>
        /// <param name="item">The item that should be brought into view.</param>
        public void BringItemIntoView(LinkLabel item)
        {
            // With scroll buttons hidden, the trail is pinned at the left margin and cannot be
            // scrolled.
            if (!ShowScrollButtons)
            {
                throw new Exception(StringTable.GetString(
                    "BREADCRUMBS_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE"));
            }
            if (item == null)
                throw new ArgumentNullException(StringTable.GetString(
                    "BREADCRUMBS_ITEM_NULL"));
            if (!Items.Contains(item))
            {
                throw new ArgumentException(StringTable.GetString(
                  "BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": " + item.ToString());
            }

            // 10 is the left margin that the first crumb gets when nothing is scrolled.
            if (item.Left >= 10 && item.Right <= itemsPanel.Width)
            {
                // nothing to do if completely visible.
                return;
            }
            // Only one side is corrected. For a crumb wider than the panel, its left edge wins.
            if (item.Left < 10)
            {
                // Shifts the trail so the crumb starts at 10. A crumb at -30 adds 40.
                firstItemLeft += 10 - item.Left;
            }
            else if(item.Right > itemsPanel.Width)
            {
                // A crumb ending at 500 in a 450-wide panel shifts the trail 50 left.
                firstItemLeft -= item.Right - itemsPanel.Width;
            }
            LayoutItems();
        }

        /// <summary>
        /// Scrolls the breadcrumbs in the view, such that the breadcrumb at 
        /// index is brought into view. Specifically it does the following: 
        /// if it is completely out of bounds then it is scrolled by one item, 
        /// otherwise if in partial view it moves just enough to show the 
        /// entire link. If the breadcrumb is in bounds then view doesn't move.
        /// </summary>
        /// <param name="index">The index of the item that should be brought
        /// into view.</param>
        public void BringItemIntoView(int index)
        {
            // Throws ArgumentOutOfRangeException for an index outside Items, including any index
            // on an empty collection.
            if (index < 0 || index >= Items.Count)
                throw new ArgumentOutOfRangeException(
                    StringTable.GetString("BREADCRUMBS_INVALID_INDEX") + 
                    ": " + index);

            BringItemIntoView(Items[index]);
        }

        /// <summary>
        /// Adds a toolstrip item which will be displayed after the scrollbuttons.
        /// </summary>
        /// <param name="item">The ToolStrip item to be added.</param>
        public void AddToolStripItem(ToolStripItem item)
        {
            toolStripOptional.Visible = true;
            toolStripOptional.Items.Add(item);
            // Repaints so the right bevel, drawn only while the optional strip is visible, shows
            // up.
            scrollButtonsPanel.Refresh();
        }

        #endregion // Public methods.

        #region Event handlers.

        /// <summary>
        /// Add the item to the breadcrumbpanel.
        /// </summary>
        /// <param name="sender">The sender of the item-added-event.
        /// </param>
        /// <param name="item">The item added.</param>
        /// <param name="index">The index in which the item has been added.
        /// </param>
        private void OnItemAdded(object sender, LinkLabel item, int index)
        {
            InsertItem(index, item);
        }

        /// <summary>
        /// Remove the item from the breadcrumbpanel.
        /// </summary>
        /// <param name="sender">The sender of the item-removed-event.
        /// </param>
        /// <param name="item">The item to be removed.</param>
        /// <param name="index">The index from from which the item should
        /// be removed.</param>
        private void OnItemRemoved(object sender, LinkLabel item, int index)
        {
            RemoveItemAt(index, item);
        }

        /// <summary>
        /// Paint event for the control. Resets the style of the control.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event arguments.</param>
        private void BreadCrumbsBar_Paint(object sender, PaintEventArgs e)
        {
            // Theme values are reapplied on every paint, so values set from outside this control
            // are overwritten by the next paint.
            BackColor = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BackgroundColor;
            Font = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.Font;
            Height = Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.Height;
        }

        /// <summary>
        /// Event for resize of the items panel. LayoutItems is invoked here.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event arguments.</param>
        private void itemsPanel_Resize(object sender, EventArgs e)
        {
            // The start position must be corrected for the new width before the crumbs are placed.
            ResetFirstItemPosition();
            LayoutItems();
        }

        /// <summary>
        /// MouseDown event for the scroll left label.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void scrollLeftLabel_MouseDown(object sender, MouseEventArgs e)
        {
            ScrollItems(ScrollDirection.Left);
        }

        /// <summary>
        /// MouseDown event for the scroll right label.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void scrollRightLabel_MouseDown(object sender,
            MouseEventArgs e)
        {
            ScrollItems(ScrollDirection.Right);
        }

        /// <summary>
        /// Paint method for the scroll buttons panel. Draws the bevel on the 
        /// respective sides of the panel.
        /// </summary>
        /// <param name="sender">Objext that generated this event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void scrollButtonsPanel_Paint(object sender,
            PaintEventArgs e)
        {
            using (SolidBrush drawBrush = new SolidBrush(
                Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BevelColor))
            {
                Rectangle r =
                    new Rectangle(0, 0, 1, e.ClipRectangle.Height);
                e.Graphics.FillRectangle(drawBrush, r);
                e.Graphics.FillRectangle(drawBrush, 0,
                    scrollButtonsPanel.Height - 1, scrollButtonsPanel.Width, 1);
                // The right-hand bevel separates this panel from the optional tool strip, so it is
                // drawn only while that strip is visible.
                if (toolStripOptional.Visible)
                {
                    // Bevel on the right side if the optional
                    // toolstrip is seen.
                    r = new Rectangle(scrollButtonsPanel.Width - 1, 0, 1,
                        scrollButtonsPanel.Height);
                    e.Graphics.FillRectangle(drawBrush, r);
                }
            }
        }

        /// <summary>
        /// Paint method for the items panel. Draws the bevel on the respective 
        /// sides of the panel.
        /// </summary>
        /// <param name="sender">Objext that generated this event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void itemsPanel_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush drawBrush = new SolidBrush(
                Alvovio.UI.Themes.Enterprise.BreadCrumbsBar.BevelColor))
            {
                //line at the bottom;
                e.Graphics.FillRectangle(drawBrush, 0, itemsPanel.Height - 1,
                    itemsPanel.Width, 1);

                // The left bevel separates the crumbs from the left drop-down strip and is drawn
                // only while that strip shows.
                if (toolStripLeftDocked.Visible)
                {
                    Rectangle r =
                        new Rectangle(0, 0, 1, itemsPanel.Height);
                    e.Graphics.FillRectangle(drawBrush, r);
                }
            }
        }

        /// <summary>
        /// MouseLeave event for the scroll buttons. Lightens the button
        /// as the mouse is no longer over it.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event arguments.</param>
        private void scrollLabel_MouseLeave(object sender, EventArgs e)
        {
            ScrollMouseHover((Control)sender, false);
        }

        /// <summary>
        /// MouseEnter event for the scroll buttons. Shades the button
        /// as the mouse is over it.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event arguments.</param>
        private void scrollLabel_MouseEnter(object sender, EventArgs e)
        {
            ScrollMouseHover((Control)sender, true);
        }

        #endregion // Event handlers.

        #region Public properties.
        
        /// <summary>
        /// Breadcrumb items control.
        /// </summary>
        public ArrangedItemsCollection<LinkLabel> Items
        {
            // Adding to or removing from this collection runs InsertItem or RemoveItemAt through
            // its events.
            get
            {
                return breadCrumbItems;
            }
        }

        /// <summary>
        /// TypeConverter Attributes so that this property will be visible in
        /// Propertygrid.
        /// </summary>
        [
        Description("If true then whenever necessary scroll buttons are "
            + "shown to scroll the bread crumb items."),
        Browsable(true),
        Category("Behavior"),
        DefaultValue(true)
        ]
        public bool ShowScrollButtons
        {
            get
            {
                return showScrollButtons;
            }
            set
            {
                if (showScrollButtons == value) return;

                showScrollButtons = value;
                SetScrollButtonsVisibility();
                // Without scroll buttons there is no way to scroll back, so the trail returns to
                // the left margin.
                if (!showScrollButtons)
                {
                    firstItemLeft = 10;
                    LayoutItems();
                }
            }
        }

        /// <summary>
        /// Should (the button on) the left toolstrip be shown?
        /// </summary>
        [Category("Behavior"),
        DefaultValue(false),
        Description("If true, the toolstrip dropdown button on the left "
            + "will be visible."),
        Browsable(true)]
        public bool ShowLeftToolstripButton
        {
            get
            {
                return showLeftToolstripButton;
            }
            set
            {
                if (showLeftToolstripButton == value) return;

                showLeftToolstripButton = value;
                if (showLeftToolstripButton)
                {
                    toolStripLeftDocked.Visible = true;
                    btnLeftDocked.Visible = true;
                    // Repaints so the left bevel in itemsPanel_Paint appears or disappears with
                    // the strip.
                    itemsPanel.Refresh();
                }
                else
                {
                    toolStripLeftDocked.Visible = false;
                    btnLeftDocked.Visible = false;
                    itemsPanel.Refresh();
                }
            }
        }

        /// <summary>
        /// Gets a reference to the ToolStripDropDownButton.
        /// </summary>
        public ToolStripDropDownButton LeftToolStripDropDownButton
        {
            get
            {
                return btnLeftDocked;
            }
        }

        /// <summary>
        /// If true separator image shows up between breadcrumb items.
        /// </summary>
        [Description("If true then the SeparatorIcon is shown between "
            + "bread crumbs."),
        Category("Behavior"),
        DefaultValue(true),
        Browsable(true)]
        public bool ShowSeparatorIcon
        {
            get
            {
                return showSeparatorIcon;
            }
            set
            {
                if (value == showSeparatorIcon) return;
                showSeparatorIcon = value;
                if (showSeparatorIcon)
                {
                    // Separators are rebuilt or dropped in the layout list first, and then
                    // positions are recomputed.
                    AddAllSeparatorIcons();
                }
                else
                {
                    RemoveAllSeparatorIcons();
                }
                LayoutItems();
            }
        }

        /// <summary>
        /// The Separator icon that separates the items. Shows up only if
        /// ShowSeparatorIcon property is set to true.
        /// </summary>
        [Category("Appearance"),
        Description("The icon that separates the bread crumb items."),
        Browsable(true)]
        public Image SeparatorIcon
        {
            get
            {
                return separatorIcon;
            }
            set
            {
                if (separatorIcon == value) return;

                // Old separators hold the previous image, so they are removed before the image
                // changes. Removing first also leaves a crumb-only list for AddAllSeparatorIcons.
                RemoveAllSeparatorIcons();
                separatorIcon = value;
                if (showSeparatorIcon) AddAllSeparatorIcons();
                LayoutItems();
            }
        }

        /// <summary>
        /// The interval by which the BreadCrumbsBar is to be scrolled by.
        /// The value should be greater than zero else an exception is thrown.
        /// </summary>
        [Category("Behavior"),
        Description("The interval by which the BreadCrumbsBar is to be "
            + "scrolled."),
        DefaultValue(25),
        Browsable(true)]
        public int ScrollInterval
        {
            get
            {
                return scrollInterval;
            }
            set
            {
                // Rejects zero and negatives, because each interval-mode press must move the trail
                // at least one pixel.
                if (value <= 0)
                    throw new ArgumentException(StringTable.GetString(
                        "BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE")
                        + ": " + value);
                scrollInterval = value;
            }
        }

        /// <summary>
        /// True if the breadcrumbs should be scrolled by one item.
        /// Default value is false.
        /// </summary>
        [Description("Should the scroll bar be scrolled by one item."),
        Category("Behavior"),
        Browsable(true),
        DefaultValue(false)]
        public bool ScrollByOneItem
        {
            get
            {
                return scrollByOneItem;
            }
            set
            {
                if (scrollByOneItem == value) return;

                // Read at the next scroll press; no relayout is needed.
                scrollByOneItem = value;
            }
        }

        /// <summary>
        /// True if the breadcrumbitems after this which are not in the Items
        /// collecion(if any) should be automatically removed when a breadcrumb
        /// is clicked (to preent loss of state.)
        /// </summary>
        [Browsable(true),
        Category("Behavior"),
        DefaultValue(true),
        Description("If a bread crumb is clicked, should all trailing bread crumbs be automatically removed?")]
        public bool AutoRemoveTrailing
        {
            get
            {
                return autoRemoveTrailingBreadCrumbs;
            }
            set
            {
                if (autoRemoveTrailingBreadCrumbs == value) return;
                autoRemoveTrailingBreadCrumbs = value;
            }
        }

        /// <summary>
        /// Collection of toolstrip items that appear after the scrollbuttons.
        /// </summary>
        public ToolStripItemCollection ToolStripItems
        {
            get
            {
                return toolStripOptional.Items;
            }
        }

        #endregion // Public properties.

        #region Nested types.

        /// <summary>
        /// Direction in which the bread crumbs are scrolled.
        /// </summary>
        private enum ScrollDirection
        {
            Left = 0,
            Right = 1,
        }

        #endregion // Nested types.
    }
}
