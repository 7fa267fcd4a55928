// Stand-in for Crownwood DotNetMagic's TreeControl and Node (a vendor control that no package
// serves): a tree drawn as groups of items, with only the members the Alvovio sidebar uses.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public enum TreeControlStyles { Group }

    public enum LineBoxVisibility { Nowhere }

    public enum TreeBorderStyle { None }

    public enum GroupBorderStyle { Mixed }

    public enum SelectMode { Single }

    /// <summary>Draws a node's text; a node without one gets the tree's plain text.</summary>
    public interface INodeVC
    {
        void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft);
    }

    public class Node
    {
        private string text;
        private bool visible = true;

        public Node()
        {
            Nodes = new NodeCollection(this);
        }

        public Node(string text) : this()
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; Invalidate(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Invalidate(); }
        }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public INodeVC VC { get; set; }

        public NodeCollection Nodes { get; private set; }

        public Node Parent { get; internal set; }

        public TreeControl TreeControl
        {
            get { return Parent != null ? Parent.TreeControl : tree; }
        }

        internal TreeControl tree;

        protected void Invalidate()
        {
            if (TreeControl != null)
            {
                TreeControl.Invalidate();
            }
        }
    }

    public class NodeCollection : Collection<Node>
    {
        private readonly Node owner;
        private readonly TreeControl tree;

        internal NodeCollection(Node owner)
        {
            this.owner = owner;
        }

        internal NodeCollection(TreeControl tree)
        {
            this.tree = tree;
        }

        protected override void InsertItem(int index, Node item)
        {
            item.Parent = owner;
            item.tree = tree;
            base.InsertItem(index, item);
            TreeControl control = owner != null ? owner.TreeControl : tree;
            if (control != null)
            {
                control.Invalidate();
            }
        }
    }

    /// <summary>
    /// Top-level nodes are drawn as group headers, their children as rows below them; a click on
    /// a row or header goes to OnNodeClick.
    /// </summary>
    public class TreeControl : Control
    {
        public TreeControl()
        {
            Nodes = new NodeCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            GroupFont = new Font(Font, FontStyle.Bold);
            GroupBackColor = SystemColors.Control;
        }

        public NodeCollection Nodes { get; private set; }

        /// <summary>
        /// In this stub Style, LineVisibility, BorderStyle, GroupBorderStyle and SelectMode are
        /// only stored: OnPaint and the click handling never read them, so setting them changes
        /// neither drawing nor selection, unlike the DotNetMagic control, whose appearance follows
        /// its style settings.
        /// </summary>
        public TreeControlStyles Style { get; set; }

        public LineBoxVisibility LineVisibility { get; set; }

        public TreeBorderStyle BorderStyle { get; set; }

        public GroupBorderStyle GroupBorderStyle { get; set; }

        public SelectMode SelectMode { get; set; }

        public Font GroupFont { get; set; }

        public Color GroupBackColor { get; set; }

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        private int GroupHeight
        {
            get { return GroupFont.Height + 8; }
        }

        /// <summary>
        /// Every visible group's visible children are always drawn in this stub, since nodes here
        /// cannot expand or collapse, and nothing scrolls; rows past the bottom edge are simply
        /// clipped.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = Padding.Top;
            int width = Width - Padding.Horizontal;
            foreach (Node group in Nodes)
            {
                if (!group.Visible)
                {
                    continue;
                }
                Rectangle header = new Rectangle(Padding.Left, y, width, GroupHeight);
                using (Brush back = new SolidBrush(GroupBackColor))
                {
                    e.Graphics.FillRectangle(back, header);
                }
                TextRenderer.DrawText(e.Graphics, group.Text, GroupFont, header, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                y += GroupHeight;
                foreach (Node item in group.Nodes)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    int left = Padding.Left + 4;
                    if (item.Image != null)
                    {
                        e.Graphics.DrawImage(item.Image, left, y + (RowHeight - 16) / 2, 16, 16);
                        left += 20;
                    }
                    Rectangle text = new Rectangle(left, y, width - left, RowHeight);
                    if (item.VC != null)
                    {
                        item.VC.DrawText(this, item, e.Graphics, text, left);
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, item.Text, Font, text, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                    }
                    y += RowHeight;
                }
            }
        }

        /// <summary>
        /// A click in this stub selects nothing and toggles no group: it only hands the node at the
        /// pointer's Y (X is ignored) to OnNodeClick.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Node node = NodeAt(e.Y);
            if (node != null)
            {
                OnNodeClick(node);
            }
        }

        protected virtual void OnNodeClick(Node node)
        {
        }

        private Node NodeAt(int pointY)
        {
            int y = Padding.Top;
            foreach (Node group in Nodes)
            {
                if (!group.Visible)
                {
                    continue;
                }
                if (pointY >= y && pointY < y + GroupHeight)
                {
                    return group;
                }
                y += GroupHeight;
                foreach (Node item in group.Nodes)
                {
                    if (item.Visible)
                    {
                        if (pointY >= y && pointY < y + RowHeight)
                        {
                            return item;
                        }
                        y += RowHeight;
                    }
                }
            }
            return null;
        }
    }
}
