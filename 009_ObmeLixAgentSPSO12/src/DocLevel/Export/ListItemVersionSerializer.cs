/*
 * Serializes one list item version by passing its data row and parent web id to
 * ListItemSerializer.SaveListItem, naming the version field relation tables and passing -1 as the
 * final argument.
 */
using System;
using System.Runtime.Serialization;
using System.Data;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class ListItemVersionSerializer : ExportSerializer
    {
        public ListItemVersionSerializer(ExportContext context)
            : base(context)
        {
        }

        protected void GetDataFromDataSet(object obj, SerializationInfo info)
        {
            ExportObject exObj = (ExportObject)obj;
            // obj must be an ExportObject whose SPObject is a DataRow. Anything else fails the
            // casts with InvalidCastException.
            DataRow row = (DataRow)exObj.SPObject;

            ListItemSerializer.SaveListItem(m_context, row, "ListItemVersionFieldVersionRelation", "ListItemMvlVersionFieldVersionRelation", 
                info, exObj.ParentWebId, -1);
         }

        public override void GetObjectData(Object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            this.GetDataFromDataSet(obj, info);
        }
    }
}
