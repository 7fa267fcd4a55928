/*
 * Wraps one change event in an object holding string ids, URL, name and types, and applies it to
 * XML files through an XmlSerializerProvider. The base class handles deletes by asking the
 * provider to delete the object's file and rejects every other event type with
 * CannotHandleChangeEventException. The site subclass instead serializes one file for add events
 * and rejects the rest. Event types are tested as bit flags, so any event whose type includes the
 * tested flag is handled, whatever other bits it carries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
	public class SPChangeInfoForXml
	{
        protected string m_objectId;
        protected string m_objectName;
        protected string m_fullURL;
        protected int m_objectType;
        protected string m_parentId;
        protected int m_eventType;
        protected DateTime m_eventtime;
        protected Guid m_siteId;

	    /// <summary>
	    /// Sets every field except the site id, which stays Guid.Empty until the SiteID setter is
	    /// used.
	    /// </summary>
	    public SPChangeInfoForXml(Guid objectId, string objectName, string fullUrl,
	        int objectType, Guid parentId, int eventType, DateTime eventTime)
	    {
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Entered");
            m_objectId = objectId.ToString();
            m_objectName = objectName;
            m_fullURL = fullUrl;
            m_objectType = objectType;
            m_parentId = parentId.ToString();
            m_eventType = eventType;
            m_eventtime = eventTime;
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Exited");
	    }

        /// <summary>
        /// Uses DocID as the object id whatever the object type, with the parent id given
        /// separately.
        /// </summary>
        public SPChangeInfoForXml(SPEventChange oEventchange, Guid parentId)
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Entered");
            m_objectId = oEventchange.DocID.ToString();
            m_objectName = oEventchange.ItemName;
            m_fullURL = oEventchange.ItemFullUrl;
            m_objectType = oEventchange.ObjectType;
            m_eventType = oEventchange.EventType;
            m_parentId = parentId.ToString();
            m_eventtime = oEventchange.EventTime;
            m_siteId = oEventchange.SiteID;
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Exited");
        }
        
        /// <summary>
        /// Picks the object id from the event according to its object type and leaves the parent
        /// empty. Object types outside the six listed cases leave the id null; callers can still
        /// set it through the ID property.
        /// </summary>
        public SPChangeInfoForXml(SPEventChange oEventchange)
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Entered");
            m_objectName = oEventchange.ItemName;
            m_fullURL = oEventchange.ItemFullUrl;
            m_objectType = oEventchange.ObjectType;
            m_eventType = oEventchange.EventType;
            m_parentId = string.Empty;
            m_siteId = oEventchange.SiteID;
            m_eventtime = oEventchange.EventTime;

            switch ((SPEventChange.SPEventObjectType)m_objectType)
            {
                case SPEventChange.SPEventObjectType.Site:
                    m_objectId = oEventchange.SiteID.ToString();
                    break;
                case SPEventChange.SPEventObjectType.Web:
                    m_objectId = oEventchange.WebID.ToString();
                    break;
                case SPEventChange.SPEventObjectType.List:
                    m_objectId = oEventchange.ListID.ToString();
                    break;
                case SPEventChange.SPEventObjectType.ListItem:
                case SPEventChange.SPEventObjectType.File:
                case SPEventChange.SPEventObjectType.Folder:
                    m_objectId = oEventchange.DocID.ToString();
                    break;
            }
            SPSO12Log.Verbose("SPChangeInfoForXml.SPChangeInfoForXml() Exited");
        }
        
        /// <summary>
        /// Example: an event type containing the Delete flag, even combined with other bits,
        /// deletes the object's file; an Add-only event throws.
        /// </summary>
        public virtual void CombinXml(XmlSerializerProvider provider)
        {
            SPSO12Log.Verbose("SPChangeInfoForXml.CombinXml() Entered");

            //delete a object
            if ((m_eventType & System.Convert.ToInt32(SPEventChange.SPEventType.Delete)) != 0)
            {
                provider.DeleteXMLFile(this);
            }
            else
            {
                SPSO12Log.Warning("Can not support this combinxml type, eventtype : {0}, objecttype {1}",m_eventType, m_objectType);

                CannotHandleChangeEventException e = new CannotHandleChangeEventException(m_eventType, m_objectType);
                throw e;
            }

            SPSO12Log.Verbose("SPChangeInfoForXml.CombinXml() Exited");
        }
		
	    public String ID
	    {
	        get { return m_objectId; }
            set { m_objectId = value; }
	    }

        public String Name
        {
            get { return m_objectName; }
        }

	    public String FullUrl
	    {
	        get { return m_fullURL; }
	    }

	    public int Type
	    {
	        get { return m_objectType; }
	    }

	    public String ParentID
	    {
	        get { return m_parentId; }
	    }

	    public int ChangeEventType
	    {
	        get { return m_eventType; }
	    }

	    public Guid SiteID
	    {
	        get { return m_siteId; }
	        set { m_siteId = value; }
	    }

        public DateTime EventTime
	    {
	        get { return m_eventtime; }
	    }
    }

    public class SPSiteChangeInfoForXml : SPChangeInfoForXml
    {
        /// <summary>
        /// Builds on the DocID-based constructor, then replaces the id with the site id and takes
        /// URL and name from the arguments rather than from the event.
        /// </summary>
        public SPSiteChangeInfoForXml(SPEventChange oEventchange, Guid parentId, string strFullUrl, string Name)
            : base(oEventchange, parentId)
        {
            SPSO12Log.Verbose("SPSiteChangeInfoForXml.SPSiteChangeInfoForXml() Entered");
            //The DocID and SiteID, WebID, onlyone has the value
            m_objectId = oEventchange.SiteID.ToString();
            m_fullURL = strFullUrl;
            m_objectName = Name;
            SPSO12Log.Verbose("SPSiteChangeInfoForXml.SPSiteChangeInfoForXml() Exited");
        }

        /// <summary>
        /// Replaces the delete handling entirely: a site change with the Add flag is serialized as
        /// one XML file, and a site delete throws like any other unsupported type.
        /// </summary>
        public override void CombinXml(XmlSerializerProvider provider)
        {
            SPSO12Log.Verbose("SPSiteChangeInfoForXml.CombinXml() Entered");

            // Serrialize the XML file
            if ((System.Convert.ToInt32(SPEventChange.SPEventType.Add) & m_eventType) != 0)
            {
                provider.SerrializeOneXMLFile(this);
            }
            else
            {
                SPSO12Log.Warning("Can not support this combinxml type, eventtype : {0}, objecttype {1}",m_eventType, m_objectType);

                CannotHandleChangeEventException e = new CannotHandleChangeEventException(m_eventType, m_objectType);
                throw e;
            }

            SPSO12Log.Verbose("SPSiteChangeInfoForXml.CombinXml() Exited");
        }

    }
}
