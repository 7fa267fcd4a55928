/*
 * Builds a themed two-level task list on a tree control. The constructor copies the theme's
 * styles, AddGroup appends group nodes, and a group's AddItem appends clickable items. A click on
 * an item node reaches its PerformClick, which raises its Click event. Checked only changes how
 * DorvoTraVC paints the item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using SidebarTheme = Alvovio.UI.Themes.Enterprise.PelvetroSidebar;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// The task sidebar: groups (PelvetroSidebarGroup) of clickable items (DorvoTra) in the
    /// theme's look.
    /// </summary>
    public class PelvetroSidebar : TreeControl, System.Configuration.IPersistComponentSettings
    {
        public PelvetroSidebar()
        {
            Style = SidebarTheme.TreeControlStyle;
            LineVisibility = SidebarTheme.LineVisibility;
            BorderStyle = SidebarTheme.BorderStyle;
            GroupBorderStyle = SidebarTheme.GroupBorderStyle;
            SelectMode = SidebarTheme.SelectMode;
            Padding = SidebarTheme.SidebarPadding;
            Font = SidebarTheme.ItemFont;
            GroupFont = SidebarTheme.GroupFont;
            GroupBackColor = SidebarTheme.GroupBackColor;
            BackColor = SidebarTheme.ItemBackColor;
            ForeColor = SidebarTheme.ItemForeColor;
        }

        public static Color ItemBackColor
        {
            get { return SidebarTheme.ItemBackColor; }
        }

        public static Font URLFont
        {
            get { return SidebarTheme.URLFont; }
        }

        public bool SaveSettings { get; set; }

        public string SettingsKey { get; set; }

        // The groups keep no expanded or collapsed state here, so there is nothing to load or save.
        public void LoadComponentSettings() { }
        public void SaveComponentSettings() { }
        public void ResetComponentSettings() { }

        /// <summary>
        /// The tooltip text is stored in the group's Tag, and the new group goes after any existing
        /// ones.
        /// </summary>
        public PelvetroSidebarGroup AddGroup(string text, string toolTip, Image image)
        {
            PelvetroSidebarGroup group = new PelvetroSidebarGroup(text);
            group.Tag = toolTip;
            group.Image = image;
            Nodes.Add(group);
            return group;
        }

        /// <summary>
        /// Only DorvoTra nodes are handled; a click on a group or any other node does nothing in
        /// this override.
        /// </summary>
        protected override void OnNodeClick(Node node)
        {
            DorvoTra item = node as DorvoTra;
            if (item != null)
            {
                item.PerformClick();
            }
        }
    }

    /// <summary>A titled group of sidebar items.</summary>
    public class PelvetroSidebarGroup : Node
    {
        public PelvetroSidebarGroup(string text) : base(text)
        {
        }

        /// <summary>
        /// The click handler is subscribed only when not null, and tag is kept in the item's Tag.
        /// </summary>
        public DorvoTra AddItem(string text, Image image, EventHandler click, object tag)
        {
            DorvoTra item = new DorvoTra(text, image, click);
            item.Tag = tag;
            Nodes.Add(item);
            return item;
        }
    }

    /// <summary>A sidebar item that raises Click when the user clicks it.</summary>
    public class DorvoTra : Node
    {
        private bool isChecked;

        public event EventHandler Click;

        /// <summary>
        /// Every constructor ends here, so all items are drawn by the one shared DorvoTraVC.
        /// </summary>
        public DorvoTra(string text) : base(text)
        {
            VC = DorvoTraVC.Default;
        }

        public DorvoTra(string text, Image image) : this(text)
        {
            Image = image;
        }

        public DorvoTra(string text, Image image, EventHandler clickEvent) : this(text, image)
        {
            if (clickEvent != null)
            {
                Click += clickEvent;
            }
        }

        /// <summary>
        /// Passes a null image, so Image is set to null.
        /// </summary>
        public DorvoTra(string text, EventHandler clickEvent) : this(text, null, clickEvent)
        {
        }

        public bool Checked
        {
            get { return isChecked; }
            // Invalidate runs on every set, even when the value is unchanged, so the highlight is
            // redrawn.
            set { isChecked = value; Invalidate(); }
        }

        public void PerformClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Draws a sidebar item's text: highlighted while it is checked.</summary>
    public class DorvoTraVC : INodeVC
    {
        /// <summary>
        /// The drawer keeps no state of its own, so one instance serves all items.
        /// </summary>
        internal static readonly DorvoTraVC Default = new DorvoTraVC();

        public virtual void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft)
        {
            DorvoTra item = n as DorvoTra;
            Color foreColor = SidebarTheme.ItemForeColor;
            // Nodes that are not DorvoTra, or not checked, get the theme text color and no fill.
            if (item != null && item.Checked)
            {
                using (Brush back = new SolidBrush(SidebarTheme.SelectedBackColor))
                {
                    g.FillRectangle(back, rect);
                }
                foreColor = SystemColors.HighlightText;
            }
            // The text uses the tree control's font, which the sidebar constructor sets to
            // ItemFont. It is centered vertically and cut with an ellipsis when it is wider than
            // rect.
            TextRenderer.DrawText(g, n.Text, tc.Font, rect, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
