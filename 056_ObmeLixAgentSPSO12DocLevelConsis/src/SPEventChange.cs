/*
 * Carries one change event as plain get/set properties, with two enums naming the numeric codes
 * that the integer event-type and object-type properties may hold. Apart from preallocating the
 * content-type buffer, the class does no work; callers fill it and read it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class SPEventChange
    {
         /// <summary>
         /// Apart from Version at 0, each object kind is a distinct power of two.
         /// </summary>
         public enum SPEventObjectType : int
        {
            Version = 0,
            ListItem=1,
            List=2,
            Web=4,
            Site=8,
            File=16,
            Folder=32
        }
        
        /// <summary>
        /// Each event code is a separate single bit, so no two codes overlap.
        /// </summary>
        public enum SPEventType: int
        {
           Add = 0x00001000,
           Modify = 0x00002000,
           Delete = 0x00004000,
           Rename = 0x00008000,
           MoveInto = 0x00010000,
           MoveAway = 0x04000000
        }

        private DateTime m_eventTime;
        private Int64    m_id;
        private Guid     m_siteId;
        private Guid     m_webId;
        private Guid     m_listId;
        private Guid     m_docId;
        private Guid     m_guid0;
        private Int32    m_itemId;
        private string   m_itemName;
        private string   m_itemFullUrl;
        private Int32    m_int0;
        private Int32    m_int1;
        private Byte[]   m_contentTypeId;
        private Int32    m_eventType;
        private Int32    m_objectType;
        private DateTime m_timeLastModifed;

        public SPEventChange() 
        {
            SPSO12Log.Verbose("SPEventChange.SPEventChange() Entered");

            // A 512-byte buffer is allocated up front so ContentTypeID is non-null on a new
            // instance. The setter replaces the array rather than copying into it.
            m_contentTypeId = new Byte[512];

            SPSO12Log.Verbose("SPEventChange.SPEventChange() Exited");
        }
        public DateTime EventTime { get { return m_eventTime; } set{ m_eventTime = value;} }
        public Int64 ID { get { return m_id; } set { m_id = value; } }
        public Guid SiteID {get{return m_siteId;} set{m_siteId=value;}}
        public Guid WebID {get{return m_webId;} set{m_webId=value;}}
        public Guid DocID {get{return m_docId;} set{m_docId=value;}}
        public Guid ListID {get{return m_listId;} set{m_listId=value;}}
        public Guid GUID0 {get{return m_guid0;} set{m_guid0=value;}}
        public Int32 ItemId { get { return m_itemId; } set { m_itemId = value; } }
        public string   ItemName {get{return m_itemName;} set{m_itemName=value;}}
        public string   ItemFullUrl {get{return m_itemFullUrl;} set{m_itemFullUrl=value;}}
        public Int32 Int0 { get { return m_int0; } set { m_int0 = value; } }
        public Int32 Int1 { get { return m_int1; } set { m_int1 = value; } }
        public  byte[] ContentTypeID { get { return m_contentTypeId; } set { m_contentTypeId = value; } }
        /// <summary>
        /// Stored as Int32 rather than SPEventType, so any integer is accepted, and comparing with
        /// the enum needs a cast.
        /// </summary>
        public Int32 EventType { get { return m_eventType; } set { m_eventType = value; } }
         /// <summary>
         /// Also a plain Int32, so comparing with SPEventObjectType needs a cast.
         /// </summary>
         public Int32 ObjectType { get { return m_objectType; } set { m_objectType = value; } }
        public DateTime TimeLastModified { get { return m_timeLastModifed; } set { m_timeLastModifed = value; } }
    }

}
