/*
 * Carries the data needed to write a list's XML entry: the list id, name, full URL, tp_flags value
 * and the template of the web that owns the list. SPHandleListEventChanges fills it from the
 * content database. CombinXml then picks the XmlSerializerProvider call by testing the event type
 * bits: Add creates the file, Modify updates it, Rename renames it, and any other type throws
 * CannotHandleChangeEventException.
 */
using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// This class will used to store all the adding new list info.
    /// </summary>
    public class SPListChangeInfoForXml : SPChangeInfoForXml
    {
        private ulong m_listflags;
        private int m_parentWebTemplate;
        /// <summary>
        /// The construction function .
        /// </summary>
        public SPListChangeInfoForXml(SPEventChange oEventchange, Guid parentId, string strName, string strfullUrl, ulong flags, int parentWebTemplate)
            : base(oEventchange, parentId)
        {
            SPSO12Log.Verbose("SPListChangeInfoForXml.SPListChangeInfoForXml() Entered");
            // The object id is the list id as a string, and the parent id goes to the base
            // constructor.
            this.m_objectId = oEventchange.ListID.ToString();
            this.m_fullURL = strfullUrl;
            this.m_objectName = strName;
            m_listflags = flags;
            this.m_parentWebTemplate = parentWebTemplate;
            SPSO12Log.Verbose("SPListChangeInfoForXml.SPListChangeInfoForXml() Exited");
        }

        public ulong Flags
        {
            get
            {
                return m_listflags;
            }
        }

        public int ParentWebTemplate
        {
            get
            {
                return m_parentWebTemplate;
            }
        }
        public override void CombinXml(XmlSerializerProvider provider)
        {
            SPSO12Log.Verbose("SPListChangeInfoForXml.CombinXml() Entered");
            // Bits are tested in the order Add, Modify, Rename, so an event with several bits set
            // is handled only by the first match. MoveInto has no branch here and ends in the
            // exception.
            if ((Convert.ToInt32(SPEventChange.SPEventType.Add) & m_eventType) != 0)
            {
                provider.SerrializeOneXMLFile(this);
            }
            else if ((Convert.ToInt32(SPEventChange.SPEventType.Modify) & m_eventType) != 0)
            {
                provider.UpdateOneXMLFile(this);
            }
            else if ((Convert.ToInt32(SPEventChange.SPEventType.Rename) & m_eventType) != 0)
            {
                provider.RenameOneXMLFile(this.ID, this.Name, this.FullUrl);
            }
            else
            {
                SPSO12Log.Warning("Can not support this combinxml type, eventtype : {0}, objecttype {1}", m_eventType, m_objectType);
                CannotHandleChangeEventException excEvent = new CannotHandleChangeEventException(m_eventType, m_objectType);
                throw excEvent;
            }
            SPSO12Log.Verbose("SPListChangeInfoForXml.CombinXml() Exited");
        }
    }
}
