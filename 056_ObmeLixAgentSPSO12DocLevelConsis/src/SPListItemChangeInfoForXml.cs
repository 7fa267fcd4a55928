/*
 * Holds the data for one list item's XML entry: its UI version, item type, name and URL, the
 * list's flags, base type and server template. It also keeps a map from version string to size for
 * the versions whose XML must be refreshed. The full constructor takes all item data; the short
 * one sets only the event and an empty version map, which is then filled through addFileVersion.
 * CombinXml selects the XmlSerializerProvider call from the event type bits, and for a Modify also
 * from whether the object type is a version.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// This class will used to store all the adding new list item info.
    /// </summary>
    public class SPListItemChangeInfoForXml : SPChangeInfoForXml
    {
        private int m_UIversion;
        private int m_ItemType;
        /// <summary>
        /// Keyed by the string from ContentDBUtil.ToUIVersionString. Both constructors create it,
        /// so it is never null.
        /// </summary>
        private Dictionary<string, ulong> m_fileVersionToSize;
        private ulong m_listflags;
        private int m_listBasedType;
        private int m_serverTemplate;
        /// <summary>
        /// Set only through the Size property; neither constructor assigns it, so it starts at 0.
        /// </summary>
        private int m_size;
        /// <summary>
        /// The construction function .
        /// </summary>
        public SPListItemChangeInfoForXml(SPEventChange oEventchange, Guid parentId, int itemType, int version, string strName, string strfullUrl, ulong tp_flags, int listBasedType, int serverTemplate)
            : base(oEventchange, parentId)
        {
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.SPListItemChangeInfoForXml() Entered");
            this.m_UIversion = version;
            this.m_ItemType = itemType;
            this.m_fullURL = strfullUrl;
            this.m_objectName = strName;
            this.m_listflags = tp_flags;
            m_fileVersionToSize = new Dictionary<string, ulong>();
            m_listBasedType = listBasedType;
            m_serverTemplate = serverTemplate;

            SPSO12Log.Verbose("SPListItemChangeInfoForXml.SPListItemChangeInfoForXml() Exited");
        }

        /// <summary>
        /// For Update verion.
        /// </summary>
        public SPListItemChangeInfoForXml(SPEventChange oEventchange)
            : base(oEventchange, Guid.Empty)
        {
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.SPListItemChangeInfoForXml() Entered");
            // Only the event and the empty map are set; the item's own numeric fields stay 0, and
            // the parent id is Guid.Empty.
            m_fileVersionToSize = new Dictionary<string, ulong>();
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.SPListItemChangeInfoForXml() Exited");
        }

        /// <summary>
        /// This function will add the file version information into the class.
        /// This version information will show the versions which the XML file need update.
        /// </summary>
        public void addFileVersion(int UIVersion, ulong size)
        {
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.addFileVersion() Entered");
            // Dictionary.Add throws ArgumentException if the same UI version is added twice, so
            // call clearFileVersions before refilling.
            m_fileVersionToSize.Add(ContentDBUtil.ToUIVersionString(UIVersion), size);
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.addFileVersion() Exited");
        }

        /// <summary>
        /// This function will return the version strings which the XML file need update.
        /// </summary>
        public Dictionary<string, ulong> FileVersionAndSize
        {
            get
            {
                // Returns the live dictionary, so changes made by the caller are seen by this
                // object.
                return m_fileVersionToSize;
            }
        }
        
        public void clearFileVersions()
        {
            m_fileVersionToSize.Clear();
        }

        public string VersionString
        {
            get
            {
                // Splits the UI version by 512 into major and minor parts. For 1026, this gives
                // 1026/512 = 2 and 1026%512 = 2, so "2.2".
                return Convert.ToString(this.m_UIversion / 512) + "." + Convert.ToString(this.m_UIversion % 512);
            }
        }

        public int ItemType
        {
            get
            {
                return this.m_ItemType;
            }
        }

        public ulong list_flag
        {
            get { return m_listflags; }
        }

        public int ListBasedType
        {
            get { return m_listBasedType; }
        }

        public int ServerTemplate
        {
            get { return m_serverTemplate; }
        }

        public int Size
        {
            get
            {
                return this.m_size;
            }
            set
            {
                this.m_size = value;
            }
        }
        public override void CombinXml(XmlSerializerProvider provider)
        {
            SPSO12Log.Verbose("SPListItemChangeInfoForXml.CombinXml() Entered");
            // Tests run in the order Add, Modify, Rename, MoveInto, and the first matching bit
            // wins.
            if ((Convert.ToInt32(SPEventChange.SPEventType.Add) & m_eventType) != 0)
            {
                provider.SerrializeOneXMLFile(this);
            }
            else if ((Convert.ToInt32(SPEventChange.SPEventType.Modify) & m_eventType) != 0)
            {
                // A modify on a version object goes to UpdateFileVersionXMLFile, which receives
                // this object with its per-version map. Any other modify goes to UpdateOneXMLFile.
                if (Convert.ToInt32(SPEventChange.SPEventObjectType.Version) == m_objectType)
                {
                    provider.UpdateFileVersionXMLFile(this);
                }
                else
                {
                    provider.UpdateOneXMLFile(this);
                }
            }
            else if ((Convert.ToInt32(SPEventChange.SPEventType.Rename) & m_eventType) != 0)
            {
                provider.RenameOneXMLFile(this.ID, this.Name, this.FullUrl);
            }
            else if ((Convert.ToInt32(SPEventChange.SPEventType.MoveInto) & m_eventType) != 0)
            {
                provider.MoveIntoXMLFile(this);
            }
            else
            {
                SPSO12Log.Warning("Can not support this combinxml type, eventtype : {0}, objecttype {1}", m_eventType, m_objectType);
                CannotHandleChangeEventException excEvent = new CannotHandleChangeEventException(m_eventType, m_objectType);
                throw excEvent;
            }

            SPSO12Log.Verbose("SPListItemChangeInfoForXml.CombinXml() Exited");
        }
    }
}
