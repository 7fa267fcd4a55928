/*
 * Removes a status-tree node from the database within the tree-save transaction supplied by the
 * context, and mirrors the removal in the editor through Simulate. Save first maps the stored id
 * to its real id through the IDTracer and can optionally remove the nodes linked to it, with their
 * label and disabled rows. It then removes link rows, notes and finally the node, reporting each
 * table to context.Changed. Nothing is committed here.
 */
using System;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Database.Sql.Objects;
using System.Data;
using System.Collections.Generic;
using EPO.Interfaces.StatusTree;
using System.Data.SqlClient;

namespace DatabaseSchema.StatusTreeEditors
{
    [Serializable]
    [ShortTypeName("StatusTreeEditors.DeleteAction")]
    public class DeleteAction : TreeEditAction
    {
        public int DBId;

        /// <summary>
        /// When true, Save also deletes every node whose link row points at this node.
        /// </summary>
        private bool deleteLinkedNodes = false;

        public DeleteAction(int dbId, bool deleteLinkedNodes)
        {
            this.DBId = dbId;
            this.deleteLinkedNodes = deleteLinkedNodes;
        }

        public override void Save(ITreeSaveContext context)
        {
            int realId = context.IDTracer.GetRealId(DBId);

            IDbTransaction trans = context.GetTransaction();
            if (deleteLinkedNodes)
            {
                // Reads all link rows and filters them in memory; only rows whose LinkedNode
                // equals realId are acted on.
                List<LinkedNodes> links = LinkedNodes.Read(trans.Connection, trans);
                foreach (LinkedNodes link in links)
                {
                    if (link.LinkedNode == realId)
                    {
                        DeleteQuery labelDelete = ST_LabelNodes.CreateDeleteQuery().AddWhere(
                            ST_LabelNodes.DBSchema.Id, MatchType.Equals, link.Id);
                        labelDelete.ExecuteNonQuery(trans);
                        context.Changed("ST_LabelNodes");

                        DeleteQuery disabledDelete = ST_DisabledNode.CreateDeleteQuery().AddWhere(
                                ST_DisabledNode.DBSchema.NodeId, MatchType.Equals, link.Id);
                        disabledDelete.ExecuteNonQuery(trans);
                        context.Changed("ST_DisabledNode");

                        ST_Nodes.DeleteById(trans, link.Id);
                    }
                }
            }

            // Link rows are removed in both directions, where this node is the target and where it
            // is the link row itself, before its notes and the node row.
            DeleteQuery dq = LinkedNodes.CreateDeleteQuery().AddWhere(
                    LinkedNodes.DBSchema.LinkedNode, MatchType.Equals, realId);
            dq.ExecuteNonQueryWithTransaction(context.GetConnection(), trans);

            dq = LinkedNodes.CreateDeleteQuery().AddWhere(
                    LinkedNodes.DBSchema.Id, MatchType.Equals, realId);
            dq.ExecuteNonQueryWithTransaction(context.GetConnection(), trans);
            context.Changed(LinkedNodes.DBSchema.Table.Name);

            DeleteQuery noteDelete = ST_Note.CreateDeleteQuery().AddWhere(
                    ST_Note.DBSchema.NodeId, MatchType.Equals, realId);
            noteDelete.ExecuteNonQueryWithTransaction(context.GetConnection(), trans);

            context.Changed(ST_Note.DBSchema.Table.Name);

            ST_Nodes.DeleteById(trans, realId);
            context.Changed("ST_Nodes", realId);
        }

        protected override void Simulate(StatusTreeEditor treeEditor)
        {
            IStatusTreeNode child = treeEditor.FindNodeByDatabaseId(DBId);
            // Does nothing when the editor holds no node with that id.
            child?.Delete();
        }
    }
}
