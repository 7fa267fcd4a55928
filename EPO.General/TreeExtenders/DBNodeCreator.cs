using System;
using DatabaseSchema;
using DatabaseSchema.StatusTreeEditors;
using EPO.Interfaces.StatusTree.Editor;

namespace EPO.General.TreeExtenders
{
    /// <summary>
    /// Makes a node in the database when the edit is saved: its ST_Nodes row, its label
    /// (ST_LabelNodes, when a label name was given) and the rows of its type.
    /// </summary>
    [Serializable]
    public abstract class DBNodeCreator : TreeNodeCreator, TreeNodeConstructActionWithDBId.IInternalNodeCreator
    {
        private const string LabelNameProperty = "Label.Name";
        private const string LabelTextProperty = "Label.Text";

        public override TreeEditAction CreateNode(int newDatabaseId, int? parentDatabaseId, string labelName, string labelValue)
        {
            TreeNodeConstructActionWithDBId action = new TreeNodeConstructActionWithDBId(newDatabaseId, parentDatabaseId, this);
            action.Properties[LabelNameProperty] = labelName;
            action.Properties[LabelTextProperty] = labelValue;
            return action;
        }

        public int? Create(ITreeSaveContext context, TreeNodeConstructActionWithDBId action)
        {
            int? id = new NodeWithIdCreator().Create(context, action);
            if (id == null)
            {
                return null;
            }
            string labelName = (string)action.Properties[LabelNameProperty];
            if (labelName != null)
            {
                ST_LabelNodes label = ST_LabelNodes.Create();
                label.Id = id.Value;
                label.Name = labelName;
                label.Text = (string)action.Properties[LabelTextProperty];
                label.Save(context.GetTransaction(), context.IDTracer);
                context.Changed(ST_LabelNodes.DBNames.TableName, id.Value);
            }
            CreateRows(context, id.Value);
            return id;
        }

        /// <summary>
        /// Writes the rows of the node's type for the node just made.
        /// </summary>
        protected abstract void CreateRows(ITreeSaveContext context, int nodeId);
    }
}
