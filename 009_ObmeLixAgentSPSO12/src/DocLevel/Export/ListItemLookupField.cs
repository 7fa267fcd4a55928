using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Lookup field that records whether it points at user info or a list, and whether it holds
    /// several values.
    /// </summary>
    internal class ListItemLookupField : ListItemField
    {
        private bool m_isMultiValue;
        private bool m_isUserLookup;
        private Guid m_lookupListId;

        public ListItemLookupField(string name, string sqlColumnName, int row, string lookupList, bool isMultipleValue, Guid fieldId)
            : base(name, sqlColumnName, row)
        {
            //----------------------------------------------------------------------------------- -----------------------------
            // Lookup field is alway treated as string. The id mapping is handled separately in ContnetTypeDeserializer.cs. In 
            // addtion, the id list is stored in the column row-1, while the id-string map is stored in the column row.    
            // -----------------------------------------------------------------------------------------------------------------
            if (lookupList == @"UserInfo")
            {
                // A user lookup keeps LookupListId as Guid.Empty.
                m_isUserLookup = true;
            }
            else
            {
                //-------------------------------------------------------------------------------------------------------
                //Claim intrinsic fields masquarade as lookupList with value "Lists/Tasks" and this should not be treated
                //as lookup list to prevent exception thrown by ContentTypeSerializer::GetLookupListValue()
                //------------------------------------------------------------------------------------------------------
                if (ContentTypeSerializer.IsPossibleListGuidLookup(lookupList))
                {
                    // Only a lookupList value that passes the GUID check is parsed; other values
                    // leave LookupListId as Guid.Empty instead of throwing.
                    m_lookupListId = new Guid(lookupList);
                }
            }

            m_isMultiValue = isMultipleValue;
            // Id is set here so the field carries its field id even though the base constructor
            // does not take it.
            Id = fieldId;
        }

        public bool IsMultiValue
        {
            get { return m_isMultiValue; }
            set { m_isMultiValue = value; }
        }

        public bool IsUserLookup
        {
            get { return m_isUserLookup; }
            set { m_isUserLookup = value; }
        }

        public Guid LookupListId
        {
            get { return m_lookupListId; }
            set { m_lookupListId = value; }
        }

    }
}
