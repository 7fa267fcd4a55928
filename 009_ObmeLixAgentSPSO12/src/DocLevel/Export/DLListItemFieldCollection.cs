/*
 * Holds the ListItemField entries gathered for one list and tracks how many rows they span. As an
 * ExportSerializer it also writes one ListItemFieldValue's name, value, second value and field id.
 * Only the constructor taking a list id creates the backing list, so Add and Fields need an
 * instance built that way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class DLListItemFieldCollection : ExportSerializer, IEnumerable
    {
        List<ListItemField> m_List;
        Guid m_ListId;
        int m_Rows;

        public DLListItemFieldCollection()
	    {
	    }

        public DLListItemFieldCollection(Guid listId)
        {
            m_ListId = listId;
            m_List = new List<ListItemField>();
        }

        public void Add(ListItemField field)
        {
            m_List.Add(field);
            // Rows are zero-based, so the count is the highest Row plus one: fields added at rows
            // 0, 3 and 1 give TotalRows 4.
            int rows = field.Row + 1;
            if( rows > m_Rows )
            {
                m_Rows = rows;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_List.GetEnumerator();
        }

        public override void GetObjectData(object obj, SerializationInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            ListItemFieldValue fieldValue = obj as ListItemFieldValue;
            if (fieldValue == null)
            {
                throw new InvalidOperationException();
            }

            info.AddValue("Name", fieldValue.Name);
            // Value is left out when null or empty, and Value2 is written only when the field has
            // a second column.
            if (!string.IsNullOrEmpty(fieldValue.Value))
            {
                info.AddValue("Value", fieldValue.Value);
            }
            if (fieldValue.HasSqlColumnName2)
            {
                info.AddValue("Value2", fieldValue.Value2);
            }
            if (fieldValue.Id != Guid.Empty)
            {
                info.AddValue("FieldId", fieldValue.Id);
            }
            else
            {
                // Without a field id, a new random GUID is written on each call, so repeated
                // exports differ.
                info.AddValue("FieldId", Guid.NewGuid().ToString());
            }
        }

        public List<ListItemField> Fields
        {
            get
            {
                return m_List;
            }
        }


        public Guid ListId
        {
            get
            {
                return m_ListId;
            }
        }

        public int TotalRows
        {
            get
            {
                return m_Rows;
            }
        }
    }
}
