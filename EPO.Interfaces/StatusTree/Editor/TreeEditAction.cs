using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using EPO.Framework;
using EPO.Interfaces.Database;

namespace EPO.Interfaces.StatusTree
{
    /// <summary>
    /// A node of the status tree as the editor shows it.
    /// </summary>
    public interface IStatusTreeNode
    {
        IStatusTreeNode[] Children { get; }

        /// <summary>
        /// The editor of the node's type (from its tree extender); null when it has none.
        /// </summary>
        Editor.TreeNodeEditor GetEditor();

        void Delete();
    }

    /// <summary>
    /// A program's copy of a status tree: the program that shows the tree (the editor host) loads
    /// its nodes under <see cref="RootNode"/> and sets AmLoading/AmUpdating while it does.
    /// </summary>
    public class StatusTreeClient : IDisposable
    {
        private readonly int treeId;

        public StatusTreeClient(int treeId)
        {
            this.treeId = treeId;
            RootNode = new RootTreeNode();
        }

        public int TreeId
        {
            get { return treeId; }
        }

        public IStatusTreeNode RootNode { get; set; }

        public bool AmLoading { get; set; }

        public bool AmUpdating { get; set; }

        public void Dispose()
        {
        }

        private class RootTreeNode : IStatusTreeNode
        {
            public IStatusTreeNode[] Children
            {
                get { return new IStatusTreeNode[0]; }
            }

            public Editor.TreeNodeEditor GetEditor()
            {
                return null;
            }

            public void Delete()
            {
            }
        }
    }
}

namespace EPO.Interfaces.StatusTree.Editor
{
    /// <summary>
    /// What a tree edit is saved with on the server: the open transaction, the tree edited, the
    /// tracer of the ids made in this edit, and where changed tables are reported.
    /// </summary>
    public interface ITreeSaveContext
    {
        IDTracer IDTracer { get; }

        int TreeId { get; }

        IDbConnection GetConnection();

        IDbTransaction GetTransaction();

        void Changed(string tableName);

        void Changed(string tableName, int id);
    }

    /// <summary>
    /// Saves the edits of a status tree (the server's tree-save plugin).
    /// </summary>
    public interface ISaveTreeEdits
    {
        void Save(int treeId, TreeEditAction[] actions);
    }

    /// <summary>
    /// Edits of a node type: what deleting a node of that type takes.
    /// </summary>
    public abstract class TreeNodeEditor
    {
        public abstract void Delete(EditContext context, bool deleteLinkedNodes);
    }

    /// <summary>
    /// The edits made since the editor's context was last finished.
    /// </summary>
    public class EditContext
    {
        public readonly List<TreeEditAction> Actions = new List<TreeEditAction>();
    }

    /// <summary>
    /// Edits a status tree: edits go to the active context, finished contexts are kept until
    /// <see cref="Save"/> hands them to the registered <see cref="ISaveTreeEdits"/> plugin. The
    /// editor host overrides how edits are shown in its tree (RootNode, FindNodeByDatabaseId,
    /// MoveNode).
    /// </summary>
    public class StatusTreeEditor : IDisposable
    {
        private readonly StatusTreeClient tree;
        private readonly List<TreeEditAction> finished = new List<TreeEditAction>();
        private EditContext activeEditContext = new EditContext();

        public StatusTreeEditor(object owner, StatusTreeClient tree)
        {
            this.tree = tree;
        }

        public virtual IStatusTreeNode RootNode
        {
            get { return tree.RootNode; }
        }

        public EditContext ActiveEditContext
        {
            get { return activeEditContext; }
        }

        public virtual IStatusTreeNode FindNodeByDatabaseId(int databaseId)
        {
            return null;
        }

        public virtual void MoveNode(IStatusTreeNode node, IStatusTreeNode newParent)
        {
        }

        /// <summary>
        /// Ends the active context: its edits are kept for saving when commit is true, else
        /// dropped.
        /// </summary>
        public void FinishEditingContexts(bool commit)
        {
            if (commit)
            {
                finished.AddRange(activeEditContext.Actions);
            }
            activeEditContext = new EditContext();
        }

        public void Save()
        {
            if (finished.Count == 0)
            {
                return;
            }
            ISaveTreeEdits saver = EPOApp.FindPlugin(typeof(ISaveTreeEdits)) as ISaveTreeEdits;
            if (saver == null)
            {
                throw new InvalidOperationException("No status tree save plugin is registered");
            }
            saver.Save(tree.TreeId, finished.ToArray());
            finished.Clear();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One change made in the status-tree editor: applied to the editor's tree at once
    /// (<see cref="Simulate"/>) and saved to the database with the others when the edit is saved.
    /// </summary>
    [Serializable]
    public abstract class TreeEditAction
    {
        public abstract void Save(ITreeSaveContext context);

        protected internal abstract void Simulate(StatusTreeEditor editor);
    }

    /// <summary>
    /// Makes a new node whose database id the editor chose (a fake id of the edit's tracer); the
    /// creator writes the rows. Properties holds the node's settings by name ("Node.Propagate").
    /// </summary>
    [Serializable]
    public class TreeNodeConstructActionWithDBId : TreeEditAction
    {
        public interface IInternalNodeCreator
        {
            int? Create(ITreeSaveContext context, TreeNodeConstructActionWithDBId action);
        }

        public int NewDatabaseId;
        public int? ParentDatabaseId;
        public readonly Hashtable Properties = new Hashtable();
        private readonly IInternalNodeCreator creator;

        public TreeNodeConstructActionWithDBId(int newDatabaseId, int? parentDatabaseId, IInternalNodeCreator creator)
        {
            NewDatabaseId = newDatabaseId;
            ParentDatabaseId = parentDatabaseId;
            this.creator = creator;
        }

        public override void Save(ITreeSaveContext context)
        {
            creator.Create(context, this);
        }

        protected internal override void Simulate(StatusTreeEditor editor)
        {
        }
    }
}
