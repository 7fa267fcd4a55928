/*
 * Loads one catalog XML file and exposes its object id, name, parent, type, relative URL, flags,
 * size, child ids and an XML string for later use. The constructor chooses the path from the file
 * name alone. A name containing an underscore is a version catalog: its data is read from the base
 * file, named by the part before the last underscore, and written out as a new, smaller XML
 * document. Any other file is read directly, and the entries that follow its property node become
 * child ids and are stripped from the stored XML. All state is filled in during construction, and
 * the class has no setters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;


namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public class CatalogInfoFromXml : ICatalogInfoFromXml
    {
        string m_strPath;
        string m_objId;
        string m_objName;
        string m_objParentId;
        string m_objRelativeUrl;
        CatalogItemType m_objType;
        List<string> m_objChildrenId;
        /// <summary>
        /// Holds either the loaded document with its entries after the property node removed, or a
        /// freshly written version document.
        /// </summary>
        string      m_xmlContent;
        /// <summary>
        /// Parsed from the property node's flags attribute. In the direct path this happens only
        /// for file and folder types, where bit 128 decides whether child ids are collected.
        /// </summary>
        long        m_flags;
        ulong         m_size;
        /// <summary>
        /// Text between the file name's last underscore and its last dot, set only for version
        /// files; for example "abc_3.0.xml" gives "3.0".
        /// </summary>
        string      m_strVersion;
        string      m_dbId;
        string      m_SiteId;
        string      m_ListBaseType;
        string      m_ListTemplate;
        string      m_siteAbsoluteUrl;

        public long flags
        {
            get { return m_flags; }
        }

        public string xmlContent
        {
            get
            {
                return (m_xmlContent);
            }
        }
        public string ObjId { get { return m_objId; } }
        public string ObjName { get { return m_objName; } }
        public string ParentID { get { return m_objParentId; } }
        public string RelativeURL { get { return m_objRelativeUrl; } }
        public CatalogItemType Type { get { return m_objType; } }
        /// <summary>
        /// Empty for version catalogs and for files whose flags lack bit 128; otherwise holds the
        /// first child's text of each entry after the property node, in document order.
        /// </summary>
        public List<string> ChildrenId { get { return m_objChildrenId; } }
        public ulong Size { get { return m_size; } }

        public CatalogInfoFromXml(string strPath)
        {
            SPSO12Log.Verbose("CatalogInfoFromXml.CatalogInfoFromXml() Entered");

            m_strPath = strPath;
            m_objChildrenId = new List<string>();
            // Starts at 0; the loader sets it when the file stores a flags value.
            m_flags = 0;
            // Both branches load XML with no exception handling here, so I/O, parse and Convert
            // exceptions escape the constructor.
            if (IsCatalogforVersion())
            {
                getCatalogInfoforVersion();
            }
            else
            {
                getCatalogInfo();
            }

            SPSO12Log.Verbose("CatalogInfoFromXml.CatalogInfoFromXml() Exited");
        }

        bool IsCatalogforVersion()
        {
            SPSO12Log.Verbose("CatalogInfoFromXml.IsCatalogforVersion() Entered");

            string[] pathFragments = m_strPath.Split('\\');
            // Only backslash separators are recognised, so a bare file name or a path using
            // forward slashes is never treated as a version catalog.
            if (pathFragments.Length > 1)
            {
                string fileName = pathFragments[pathFragments.Length - 1];
                string[] fragments = fileName.Split('_');
                // Any underscore in the file name marks it as a version file; for example
                // "abc_3.0.xml" splits into "abc" and "3.0.xml".
                if (fragments.Length > 1)
                {
                    string tmp = fragments[fragments.Length - 1];
                    int index = tmp.LastIndexOf('.');
                    // The version is the last fragment up to its final dot. Without a dot,
                    // m_strVersion stays null, yet the method still returns true.
                    if (index != -1)
                    {
                        m_strVersion = tmp.Substring(0, index);
                    }
                    return true;
                }
            }
            return false;
        }

        void getCatalogInfoforVersion()
        {
            SPSO12Log.Verbose("CatalogInfoFromXml.getCatalogInfoforVersion() Entered");

            //  construct the location of the catalog xml file that is not for version
            int delimiterIndex = m_strPath.LastIndexOf('_');
            string strOriginalName = string.Empty;
            // IsCatalogforVersion guaranteed an underscore in the file name, so the last
            // underscore lies there and cutting at it gives the base path: "dir\abc_3.0.xml"
            // becomes "dir\abc", then "dir\abc.xml".
            if (delimiterIndex != -1)
            {
                strOriginalName = m_strPath.Substring(0, delimiterIndex);
            }
            strOriginalName += ".xml";

            XmlDocument doc = new XmlDocument();
            // With a null resolver, the load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(strOriginalName);
            XmlNode attrNode;
            XmlNode propNode;
            XmlNode siblingNode;


            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogDBID);
            if (attrNode != null)
            {
                m_dbId = attrNode.InnerText;
            }

            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogSiteID);
            if (attrNode != null)
            {
                m_SiteId = attrNode.InnerText;
            }
            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogSiteAbsolutedURL);
            if (attrNode != null)
            {
                m_siteAbsoluteUrl = attrNode.InnerText;
            }
            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogObjectId);
            if (attrNode != null)
            {
                m_objParentId = attrNode.InnerText;
                // The version's id joins the base object id and the version, so "42" and "3.0"
                // give "42_3.0". The base object becomes the parent, and the version string
                // becomes the name.
                m_objId = m_objParentId + "_" + m_strVersion;
                m_objName = m_strVersion;
            }

            // The type is fixed to version regardless of what the base file stores.
            m_objType = CatalogItemType.CATALOG_VERSION;

            // The property node is the first property element one level below the content element,
            // and its following siblings are the per-entry nodes.
            propNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/*/" + CatalogXmlDefinition.CatalogProperty);

            if (propNode != null)
            {
                attrNode = (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeURLFullPath);
                if (attrNode != null)
                {
                    m_objRelativeUrl = attrNode.InnerText;
                }
               
                attrNode = (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeListBasedType);
                if (attrNode != null)
                {
                    m_ListBaseType = attrNode.InnerText;
                }

                attrNode = (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeListServerTemplate);
                if (attrNode != null)
                {
                    m_ListTemplate = attrNode.InnerText;
                }
            }
            // A file with no property node keeps flags at 0.
            XmlNode macthXmlNode = propNode == null ? null : (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttrrbuteFlages);
            // Flags come from the base file's property node, so a version carries its base
            // object's flags.
            if (macthXmlNode != null)
            {
                m_flags = Convert.ToInt64(macthXmlNode.InnerText);
            }

            // Scans the entries after the property node for the one whose first child's text
            // equals the composed version id, and reads its Size child. With no match, the size
            // stays 0.
            for (siblingNode = propNode != null ? propNode.NextSibling : null; siblingNode != null; siblingNode = siblingNode.NextSibling)
            {
                string id = siblingNode.FirstChild.InnerText;
                if (id.CompareTo(m_objId) == 0)
                {
                    XmlNode sizeNode = siblingNode["Size"];
                    m_size = Convert.ToUInt64(sizeNode.InnerText);
                    break;
                }
            }
            // Runs last because the generated XML embeds every field gathered above, including the
            // size.
            m_xmlContent = internalGenerateVersioncatalogfile();

            SPSO12Log.Verbose("CatalogInfoFromXml.getCatalogInfoforVersion() Exited");
        }

        /// <summary>
        /// Writes a content element holding the version's ids, name, size, parent and type, then a
        /// file-version element with one property element carrying the URL, version, a "0"
        /// name-modified attribute, list base type and template.
        /// </summary>
        string internalGenerateVersioncatalogfile()
        {
            SPSO12Log.Verbose("CatalogInfoFromXml.internalGenerateVersioncatalogfile() Entered");

            XmlWriterSettings settings = new XmlWriterSettings();
            // With character checking off, values containing characters outside the XML range are
            // written without an exception.
            settings.CheckCharacters = false;
            settings.Indent = false;
            settings.Encoding = Encoding.Unicode;
            StringBuilder sBuilder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sBuilder,settings))
            {
              writer.WriteStartElement(CatalogXmlDefinition.CatalogContent);
              writer.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);
              writer.WriteElementString(CatalogXmlDefinition.CatalogSiteID, m_SiteId);
              writer.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, m_siteAbsoluteUrl);
              writer.WriteElementString(CatalogXmlDefinition.CatalogObjectId, m_objId);
              writer.WriteElementString(CatalogXmlDefinition.CatalogObjectName, m_strVersion);
              writer.WriteElementString("Size", m_size.ToString());
              writer.WriteElementString(CatalogXmlDefinition.CatalogParentId, m_objParentId);
              // The type is written as its integer value, which is how getCatalogInfo reads it
              // back with Convert.ToInt32.
              writer.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.CATALOG_VERSION).ToString());
              writer.WriteStartElement(CatalogXmlDefinition.CatalogFileVersion);
              writer.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
              writer.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, m_objRelativeUrl);
              writer.WriteAttributeString(CatalogXmlDefinition.AttributeVersion, m_strVersion);
              writer.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
              writer.WriteAttributeString(CatalogXmlDefinition.AttributeListBasedType, m_ListBaseType);
              writer.WriteAttributeString(CatalogXmlDefinition.AttributeListServerTemplate, m_ListTemplate);
              writer.WriteEndElement();
              // The still-open file-version and content elements are closed when the writer is
              // disposed at the end of the using block.
              writer.Flush();
            }

            SPSO12Log.Verbose("CatalogInfoFromXml.internalGenerateVersioncatalogfile() Existed");
            return sBuilder.ToString();
        }

        void getCatalogInfo()
        {
            SPSO12Log.Verbose("CatalogInfoFromXml.getCatalogInfo() Entered");

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(m_strPath);
            XmlNode attrNode;
            XmlNode propNode = null;
            XmlNode siblingNode;

            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogObjectId);
            if (attrNode != null)
            {
                m_objId = attrNode.InnerText;
            }

            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogObjectName);
            if (attrNode != null)
            {
                m_objName = attrNode.InnerText;
            }

            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogParentId);
            if (attrNode != null)
            {
                m_objParentId = attrNode.InnerText;
            }

            attrNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogType);
            if (attrNode != null)
            {
                // The integer is cast straight to the enum, so a value CatalogItemType does not
                // define passes through as is; non-numeric text throws.
                m_objType = (CatalogItemType)Convert.ToInt32(attrNode.InnerText);
            }

            XmlNode tmpNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/Size");
            if (tmpNode != null)
            {
                m_size = Convert.ToUInt64(tmpNode.InnerText);
            }
             

            propNode = doc.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/*/" + CatalogXmlDefinition.CatalogProperty); 

            if ( propNode != null )
            {
                attrNode = (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeURLFullPath);
                if (attrNode != null)
                {
                    m_objRelativeUrl = attrNode.InnerText;
                }
            }
            
            // Flags are read only for file and folder entries, so every other type keeps 0.
            if (propNode != null && (m_objType == CatalogItemType.CATALOG_FILE || m_objType == CatalogItemType.CATALOG_FOLDER))
            {
                XmlNode macthXmlNode = (XmlNode)propNode.Attributes.GetNamedItem(CatalogXmlDefinition.AttrrbuteFlages);
                if (macthXmlNode != null)
                {
                  m_flags = Convert.ToInt64(macthXmlNode.InnerText);
                }
            }

            bool bNeedLoadVersions = true;
            // Only file entries are gated here. If bit 128 of the flags is clear, a warning is
            // logged and no child ids are recorded, though the entries are still removed below.
            if (m_objType == CatalogItemType.CATALOG_FILE && (m_flags & 128L) == 0)
            {
                SPSO12Log.Warning("file {0} don't enable version", m_objRelativeUrl);
                bNeedLoadVersions = false;
            }

            // The entries are gathered first and removed afterwards, because removing a node
            // during the NextSibling walk would detach it and end the loop early.
            List<XmlNode> siblingNodes = new List<XmlNode>();
            // A file with no property node has no entries to walk.
            for (siblingNode = propNode != null ? propNode.NextSibling : null; siblingNode != null; siblingNode = siblingNode.NextSibling)
            {
                siblingNodes.Add(siblingNode);
                if (bNeedLoadVersions)
                {
                    m_objChildrenId.Add(siblingNode.FirstChild.InnerText);
                }
            }
            // parentNode is null only when propNode is null, and then siblingNodes is empty, so
            // the removal loop never runs.
            XmlNode parentNode = propNode != null ? propNode.ParentNode : null;
            foreach (XmlNode p in siblingNodes)
            {
                parentNode.RemoveChild(p);
            }
            
            // For example, a property node followed by three entries leaves only the property node
            // in the stored XML.
            m_xmlContent = doc.InnerXml;

            SPSO12Log.Verbose("CatalogInfoFromXml.getCatalogInfo() Exited");
        }
    }
}
