/*
 * Deletes the label-node row whose Id is the real id of the given node, using the tree-save
 * transaction from the context, and reports the label table as changed.
 */
using System;
using EPO.Database.Sql.Queries;
using EPO.Framework.Objects;
using EPO.Interfaces.Database;
using EPO.Interfaces.StatusTree.Editor;
using EPO.Database.Sql.Objects;
using System.Data;

namespace DatabaseSchema.StatusTreeEditors
{
    [Serializable]
    [ShortTypeName("StatusTreeEditors.DeleteOrphanLabelsAction")]
    public class DeleteOrphanLabelsAction : TreeEditAction
    {
        private int dbId;

        public DeleteOrphanLabelsAction(int dbId)
        {
            this.dbId = dbId;
        }

        public override void Save(ITreeSaveContext context)
        {
            IDbTransaction trans = context.GetTransaction();
            int realId = context.IDTracer.GetRealId(dbId);
            DeleteQuery labelDelete = ST_LabelNodes.CreateDeleteQuery().AddWhere(
                    ST_LabelNodes.DBSchema.Id, MatchType.Equals, realId);
            labelDelete.ExecuteNonQuery(trans);

            context.Changed("ST_LabelNodes");
        }

        /// <summary>
        /// Left empty, so this action does not change the editor's in-memory tree.
        /// </summary>
        protected override void Simulate(StatusTreeEditor editor)
        {
        }
    }
}
