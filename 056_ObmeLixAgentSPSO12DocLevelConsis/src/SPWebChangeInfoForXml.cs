/*
 * Carries the data for a web's XML entry: the web id, parent id, name and full URL, whether it is
 * the root web, and the templates of the web and of its site collection's root web.
 * SPHandleWebEventChanges builds it from one database row. CombinXml dispatches on the event type
 * bits to create, update or rename the XML file through XmlSerializerProvider; any other event
 * type, MoveInto included, throws CannotHandleChangeEventException.
 */
using System;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// This class will used to store all the adding new site info.
    /// </summary>
    public class SPWebChangeInfoForXml : SPChangeInfoForXml
    {
        private bool m_isRootWeb;
        /// <summary>
        /// -1 when the root web's template column was null, as read by the handler.
        /// </summary>
        private int m_rootWebTemplate;
        private int m_webTemplate;
        /// <summary>
        /// The construction function .
        /// </summary>
        public SPWebChangeInfoForXml(SPEventChange oEventchange, Guid parentId, bool isRootWeb, string strName, string strfullUrl, int rootWebTemplate, int webTemplate)
            :base(oEventchange, parentId)
        {
            SPSO12Log.Verbose("SPWebChangeInfoForXml.SPWebChangeInfoForXml() Entered");
            // The object id is the web id as a string. The parent id, which is a parent web id or
            // the site id for a root web, goes to the base constructor.
            this.m_objectId = oEventchange.WebID.ToString();
            this.m_isRootWeb = isRootWeb;
            this.m_objectName = strName;
            this.m_fullURL = strfullUrl;
            this.m_rootWebTemplate = rootWebTemplate;
            this.m_webTemplate = webTemplate;
            SPSO12Log.Verbose("SPWebChangeInfoForXml.SPWebChangeInfoForXml() Exited");
        }

        /// <summary>
        /// To show whether this is a root web. 
        /// The root web is a top-level site.
        /// </summary>
        public bool IsRootWeb
        {
           get { return m_isRootWeb; }
        }

        public int RootWebTemplate
        {
           get { return m_rootWebTemplate; }
        }

        public int WebTemplate
        {
           get { return m_webTemplate; }
        }
        public override void CombinXml(XmlSerializerProvider provider)
        {
            SPSO12Log.Verbose("SPWebChangeInfoForXml.CombinXml() Entered");
            // Add is tested before Modify and Rename, so an event with several of these bits set
            // is treated as an Add.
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
            SPSO12Log.Verbose("SPWebChangeInfoForXml.CombinXml() Exited");
        }
    }
}
