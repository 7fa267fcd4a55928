/*
 * Creates a folder node: when the toolbox item gives no label, this creator's own label is used,
 * and the node's type row is one ST_FolderNodes row holding the caption.
 */
using System;
using DatabaseSchema;
using EPO.Interfaces.StatusTree.Editor;

namespace EPO.General.TreeExtenders.Folder
{
    /// <summary>
    /// Makes a folder node (ST_FolderNodes); it carries its own label for toolbox items that name
    /// none.
    /// </summary>
    [Serializable]
    public class FolderNodeCreator : DBNodeCreator
    {
        /// <summary>
        /// The caption is stored in the serializable creator and becomes the folder row's Caption
        /// when the node is saved.
        /// </summary>
        public FolderNodeCreator(string caption)
        {
            Caption = caption;
        }

        public string CustomLabelName { get; set; }

        public string LabelValue { get; set; }

        public override TreeEditAction CreateNode(int newDatabaseId, int? parentDatabaseId, string labelName, string labelValue)
        {
            // Only null counts as having no label; an empty name is passed on as given, and a null
            // CustomLabelName means the base writes no label row.
            return labelName == null
                ? base.CreateNode(newDatabaseId, parentDatabaseId, CustomLabelName, LabelValue)
                : base.CreateNode(newDatabaseId, parentDatabaseId, labelName, labelValue);
        }

        protected override void CreateRows(ITreeSaveContext context, int nodeId)
        {
            ST_FolderNodes folder = ST_FolderNodes.Create();
            folder.Id = nodeId;
            folder.Caption = Caption;
            folder.Save(context.GetTransaction(), context.IDTracer);
            // The node id is that of the ST_Nodes row the base created moments earlier.
            context.Changed("ST_FolderNodes", nodeId);
        }
    }
}
