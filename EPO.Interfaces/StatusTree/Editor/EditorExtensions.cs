using System;
using System.Windows.Forms;

namespace EPO.Interfaces.StatusTree.Editor
{
    /// <summary>
    /// Makes nodes of one type in the status-tree editor (a toolbox item holds one).
    /// </summary>
    [Serializable]
    public abstract class TreeNodeCreator
    {
        public string Caption { get; set; }

        /// <summary>
        /// The edit that makes the node, with the new (fake) database id the editor chose, under
        /// the parent (null: a root); a label name labels the node with the label value.
        /// </summary>
        public abstract TreeEditAction CreateNode(int newDatabaseId, int? parentDatabaseId, string labelName, string labelValue);
    }

    /// <summary>
    /// The status-tree editor's window as its extensions see it (the editor program is the host).
    /// </summary>
    public interface IEditorWindow
    {
        ToolBox ToolBox { get; }
    }

    /// <summary>
    /// The editor's toolbox, implemented by the editor program: tabs of tool controls, the
    /// external objects and data keys the server knows, and making a toolbox item's node where
    /// the user works.
    /// </summary>
    public abstract class ToolBox
    {
        /// <summary>
        /// Raised by <see cref="Refresh"/>: the tool controls fill themselves again.
        /// </summary>
        public event EventHandler Refreshing;

        public abstract string[] GetExternalToolBoxObjects();

        public abstract string[] GetDataKeys();

        public abstract void AddToolControl(Control control);

        public abstract void FocusToolControl(Control control);

        public abstract void CreateNode(TreeNodeCreator creator, string labelName, string labelValue);

        public void Refresh()
        {
            Refreshing?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A toolbox tab: items registered under a path; double-clicking an item makes its node.
    /// </summary>
    public class ToolBoxControl : TreeView
    {
        private class Item
        {
            public TreeNodeCreator Creator;
            public string LabelName;
            public string LabelValue;
        }

        public ToolBoxControl(ToolBox toolBox)
        {
            ToolBox = toolBox;
            Dock = DockStyle.Fill;
            toolBox.Refreshing += delegate { RefreshItems(); };
        }

        public ToolBox ToolBox { get; private set; }

        /// <summary>
        /// Raised on each refresh of the toolbox, after the items were cleared.
        /// </summary>
        public event EventHandler ToolBoxRefresh;

        public void RefreshItems()
        {
            BeginUpdate();
            Nodes.Clear();
            ToolBoxRefresh?.Invoke(this, EventArgs.Empty);
            ExpandAll();
            EndUpdate();
        }

        public void Register(string[] path, TreeNodeCreator creator, string labelName = null, string labelValue = null)
        {
            TreeNodeCollection nodes = Nodes;
            TreeNode node = null;
            foreach (string part in path)
            {
                node = nodes[part] ?? nodes.Add(part, part);
                nodes = node.Nodes;
            }
            node.Tag = new Item { Creator = creator, LabelName = labelName, LabelValue = labelValue };
        }

        /// <summary>
        /// Makes the node of a toolbox item; false for a path node that holds no item.
        /// </summary>
        public bool CreateNode(TreeNode toolBoxItem)
        {
            Item item = toolBoxItem.Tag as Item;
            if (item == null)
            {
                return false;
            }
            ToolBox.CreateNode(item.Creator, item.LabelName, item.LabelValue);
            return true;
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            CreateNode(e.Node);
        }
    }

    /// <summary>
    /// An extender's part of the editor, made on the server and handed to the editor program,
    /// which sets <see cref="Editor"/> and calls <see cref="CreatedToolBox"/>.
    /// </summary>
    [Serializable]
    public abstract class StatusTreeEditorExtension
    {
        [NonSerialized]
        private IEditorWindow editor;

        public IEditorWindow Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        /// <summary>
        /// The editor's toolbox exists: the extension adds its tool controls.
        /// </summary>
        public virtual void CreatedToolBox()
        {
        }
    }
}
