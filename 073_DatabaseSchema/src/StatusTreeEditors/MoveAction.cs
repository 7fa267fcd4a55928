/*
 * Re-parents a status-tree node, in the database during a tree save and in the editor's in-memory
 * tree during Simulate. A null NewParentId means the node moves to the top level.
 */
using System;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Database.Sql.Objects;
using System.Data;
using EPO.Interfaces.StatusTree;

namespace DatabaseSchema.StatusTreeEditors
{
    [Serializable]
    [ShortTypeName("StatusTreeEditors.MoveAction")]
    public class MoveAction : TreeEditAction
    {
        public int DBId;

        public int? NewParentId;

        public MoveAction(int dbId, int? newParentId)
        {
            DBId = dbId;
            NewParentId = newParentId;
        }

        public override void Save(ITreeSaveContext context)
        {
            IDbTransaction trans = context.GetTransaction();
            // DBId and NewParentId both pass through the IDTracer before they are used against the
            // database.
            int realId = context.IDTracer.GetRealId(DBId);
            ST_Nodes node = ST_Nodes.FindById(trans, realId);
            // Moves only a node that exists and belongs to the tree being saved, compared against
            // the real id of context.TreeId; any other node is left unchanged without an error.
            if ((node != null) && (node.TreeId == context.IDTracer.GetRealId(context.TreeId)))
            { 
                if (NewParentId != null)
                    node.ParentId = context.IDTracer.GetRealId(NewParentId.Value);
                else
                    node.ParentId = null;
                node.Save(trans, context.IDTracer);
                context.Changed("ST_Nodes");
            }

        }

        protected override void Simulate(StatusTreeEditor editor)
        {
            IStatusTreeNode child = editor.FindNodeByDatabaseId(DBId);
            if (child == null)
            {
                return;
            }
            IStatusTreeNode parent;
            if (NewParentId != null)
            {
                parent = editor.FindNodeByDatabaseId(NewParentId.Value);
            }
            else
            {
                parent = editor.RootNode;
            }
            // If the new parent is not in the editor, the child is removed from the editor's tree
            // instead of being moved.
            if (parent != null)
            {
                editor.MoveNode(child, parent);
            }
            else
            {
                child.Delete();
            }
        }
    }
}
