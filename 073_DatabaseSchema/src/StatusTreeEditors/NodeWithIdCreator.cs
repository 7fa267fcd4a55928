/*
 * Creates a new ST_Nodes row for a tree node construction, using the id chosen by the action and
 * the parent's real id from the IDTracer. It returns the saved id, or null when the node cannot be
 * created.
 */
using System;
using EPO.Framework.Objects;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Database.Sql.Objects;
using System.Data;

namespace DatabaseSchema.StatusTreeEditors
{
    [Serializable]
    [ShortTypeName("StatusTreeEditors.NodeWithIdCreator")]
    public class NodeWithIdCreator : TreeNodeConstructActionWithDBId.IInternalNodeCreator
    {
        public NodeWithIdCreator()
        {
        }
        public int? Create(ITreeSaveContext context, TreeNodeConstructActionWithDBId action)
        {
            IDbTransaction transaction = context.GetTransaction();
            ST_Nodes node = ST_Nodes.Create();
            node.Id = action.NewDatabaseId;
            node.TreeId = context.TreeId;
            if (action.ParentDatabaseId == null)
            {
                node.ParentId = null;
            }
            else
            {
                node.ParentId = context.IDTracer.GetRealId(action.ParentDatabaseId.Value);
                // Returns null without saving when the parent row is not found within this
                // transaction.
                if (ST_Nodes.FindById(transaction, node.ParentId.Value) == null)
                    return null;
            }
            object propagateObj = action.Properties["Node.Propagate"];
            // A missing Node.Propagate property counts as true; any other value must be a bool.
            node.Propagate = (propagateObj == null || (bool)propagateObj);
            if (!node.Save(transaction, context.IDTracer))
                return null;

            context.Changed("ST_Nodes", node.Id);

            return node.Id;
        }
    }
}
