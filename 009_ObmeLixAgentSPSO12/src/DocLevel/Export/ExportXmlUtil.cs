/*
 * Static XML helpers for the export code. They look up Field and FieldRef children by id or
 * attribute, and copy attributes between nodes with upsert, overwrite-only or filtered rules. They
 * also load and localize XML, escape stray ampersands and write elements back out through an
 * XmlTextWriter. The methods share no state: the attribute copiers all go through AddAttr or
 * OverWriteAttr, and the two serializers recurse only into element children.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.IO;
    using System.Globalization;

    using ObmeLix.Agent.SPSO12;

    class ExportXmlUtil
    {
        /// <summary>
        /// Acts on this node only and does nothing when the attribute is absent;
        /// RemoveXmlAttributeR does the same across the whole subtree.
        /// </summary>
        internal static void RemoveXmlAttribute(XmlNode node, string name)
        {
            XmlAttribute attr = node.Attributes[name];
            if (attr != null)
                node.Attributes.Remove(attr);
        }

        internal static void RemoveXmlAttributeR(XmlNode node, string name)
        {
            // Non-element nodes such as text have null Attributes, hence the check before the
            // lookup; the recursion then visits every descendant, depth first.
            if (node.Attributes != null && node.Attributes.Count > 0)
            {
                XmlAttribute attr = node.Attributes[name];
                if (attr != null)
                    node.Attributes.Remove(attr);
            }

            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    RemoveXmlAttributeR(childNode, name);
                }
            }
        }

        /// <summary>
        /// Looks only at direct FieldRef element children and returns the first one with an
        /// attribute of exactly this name and value, compared case-sensitively; returns null when
        /// the parent is null or nothing matches.
        /// </summary>
        internal static XmlNode FindRefNodeByAttr(string attrName, string attrValue, XmlNode latestFieldsNode)
        {
            if (latestFieldsNode != null)
            {
                foreach (XmlNode tmpNode in latestFieldsNode.ChildNodes)
                {
                    if (tmpNode.NodeType == XmlNodeType.Element && tmpNode.LocalName == "FieldRef")
                    {
                        foreach (XmlAttribute attr in tmpNode.Attributes)
                        {
                            if (attr.Name.Equals(attrName) && attr.Value.Equals(attrValue))
                                return tmpNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches direct Field children by their ID attribute, falling back to Id. Only the node's
        /// value is normalized, so a value "{ABC}" matches id "abc" or "ABC" (case is ignored) but
        /// not "{ABC}"; the id must be passed without braces.
        /// </summary>
        internal static XmlNode FindField(string id,  XmlNode latestFieldsNode)
        {
            if (latestFieldsNode != null)
            {
                foreach (XmlNode tmpNode in latestFieldsNode.ChildNodes)
                {
                    if (tmpNode.NodeType == XmlNodeType.Element && tmpNode.LocalName == "Field"
                        )
                    {
                        XmlAttribute idAttr = tmpNode.Attributes["ID"];
                        if (idAttr == null)
                        {
                            idAttr = tmpNode.Attributes["Id"];
                        }
                        if (idAttr != null)
                        {
                            string strxx = Util.NormalFieldId(idAttr.Value);
                            if (strxx.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                                return tmpNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates the attribute in the node's own document so it can be appended; the collection's
        /// Append replaces any existing attribute of the same name.
        /// </summary>
        internal static void AppendAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        /// <summary>
        /// Finds the FieldRef in refSearchNode that carries the same attribute name and value as
        /// attrKey, and copies every attribute whose name contains "ColName" onto dstNode. A null
        /// key or no matching FieldRef leaves dstNode unchanged.
        /// </summary>
        internal static void CombineColNameAttrsFromRef(XmlNode dstNode, XmlAttribute attrKey, XmlNode refSearchNode)
        {
            if (attrKey != null)
            {
                XmlNode refNode = FindRefNodeByAttr(attrKey.Name, attrKey.Value, refSearchNode);
                if (refNode != null)
                {
                    foreach (XmlAttribute refNodeAttr in refNode.Attributes)
                    {
                        if (refNodeAttr.Name.Contains("ColName"))
                        {
                            AppendAttribute(dstNode, refNodeAttr.Name, refNodeAttr.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Upsert: an existing attribute of that name takes the new value, otherwise a copy is
        /// created in dstNode's document, so the source attribute is never moved out of its node.
        /// </summary>
        internal static void AddAttr(XmlNode dstNode, XmlAttribute attr)
        {
            XmlAttribute dstAttr = dstNode.Attributes[attr.Name];
            if (dstAttr == null)
                AppendAttribute(dstNode, attr.Name, attr.Value);
            else
                dstAttr.Value = attr.Value;
        }

        /// <summary>
        /// Update-only: attributes that dstNode lacks are ignored, never added.
        /// </summary>
        internal static void OverWriteAttr(XmlNode dstNode, XmlAttribute attr)
        {
            XmlAttribute dstAttr = dstNode.Attributes[attr.Name];
            if (dstAttr != null)
            {
                dstAttr.Value = attr.Value;
            }
        }

        /// <summary>
        /// The new attribute only carries the name and value; AddAttr copies them into place.
        /// </summary>
        internal static void AddAttr(XmlNode dstNode, string name, string value)
        {
            XmlAttribute dstAttr = dstNode.OwnerDocument.CreateAttribute(name);
            dstAttr.Value = value;
            AddAttr(dstNode, dstAttr);
        }

        internal static void AddAttr(XmlNode dstNode, XmlNode srcNode, string attrName)
        {
            XmlAttribute attr = srcNode.Attributes[attrName];
            if (attr != null)
            {
                AddAttr(dstNode, attr); 
            }
        }

        /// <summary>
        /// Every source attribute is upserted, so on a name clash the source value wins, and
        /// dstNode keeps any attributes the source lacks.
        /// </summary>
        internal static void CombineAttr(XmlNode dstNode, XmlNode srcNode)
        {
            foreach (XmlAttribute attr in srcNode.Attributes)
            {
                AddAttr(dstNode, attr);
            }
        }

        /// <summary>
        /// Unlike CombineAttr, this only refreshes attributes that dstNode already has.
        /// </summary>
        internal static void OverWriteAttr(XmlNode dstNode, XmlNode srcNode)
        {
            foreach (XmlAttribute attr in srcNode.Attributes)
            {
                OverWriteAttr(dstNode, attr);
            }
        }

        /// <summary>
        /// The "&lt;%=" and "%&gt;" markers are swapped for the Localization placeholders before
        /// parsing, because they are not valid XML markup. With XmlResolver null, no external DTD
        /// or entity is fetched. Disposing the reader also closes the file stream.
        /// </summary>
        internal static XmlDocument LoadXmlFile(string path)
        {
            FileStream rawStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            using (StreamReader rawReader = new StreamReader(rawStream))
            {
                string rawXml = rawReader.ReadToEnd();
                rawXml = rawXml.Replace("<%=", Localization.DynamicCodePrefix);
                rawXml = rawXml.Replace("%>", Localization.DynamicCodePosix);

                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.LoadXml(rawXml);

                return xdoc;
            }
        }

        /// <summary>
        /// Reads only the exact-case "ID" attribute and lowercases it, keeping any braces; returns
        /// null when the attribute is absent.
        /// </summary>
        internal static string GetIdByIdAttr(XmlNode node)
        {
            XmlAttribute xa = node.Attributes["ID"];
            if (xa == null)
            {
                return null;
            }
            return xa.Value.ToLower();
        }

        /// <summary>
        /// Resolves the Name attribute through the built-in field table; an unknown name
        /// (Guid.Empty) and a missing attribute both give null.
        /// </summary>
        internal static string GetIdByNameAttr(XmlNode node)
        {
            XmlAttribute xa = node.Attributes["Name"];
            if (xa != null)
            {
                Guid builtinId = DLBuiltInFieldId.GetBuiltinId(xa.Value);
                if (builtinId != Guid.Empty)
                {
                    return builtinId.ToString().ToLower();
                }
            }

            return null;
        }

        /// <summary>
        /// The node is round-tripped as text: the replacements are applied to its outer XML and the
        /// result is parsed into a new XmlDocument. The returned element therefore belongs to that
        /// document and must be imported before it is added to another one. The replaced text must
        /// still be well-formed, or LoadXml throws.
        /// </summary>
        internal static XmlNode LocalizeXmlNode(XmlNode node, Localization localize)
        {
            string buffer = node.OuterXml;

            buffer = localize.LocalizeMultiple(buffer);
            buffer = localize.LocalizeCodeMultiple(buffer);

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(buffer);

            return xd.DocumentElement;
        }

        /// <summary>
        /// Escapes bare ampersands but leaves entities from a fixed set alone: "a &amp; b &amp;amp;
        /// c" becomes "a &amp;amp; b &amp;amp; c". A string without '&amp;' is returned as the same
        /// instance, with no copy.
        /// </summary>
        internal static string EscapeXmlAndChar(string source)
        {
            int copyPos = 0;
            int ampPos = source.IndexOf('&', copyPos);
            if (-1 != ampPos)
            {
                int length = source.Length;
                StringBuilder sb = new StringBuilder(length + 16);
                while (-1 != ampPos)
                {
                    sb.Append(source, copyPos, ampPos - copyPos);
                    // Six characters is the longest entity checked, "&quot;" or "&apos;". The
                    // window is shortened near the end of the string.
                    int delta = Math.Min(6, length - ampPos);
                    string substr = source.Substring(ampPos, delta);
                    if (substr.Contains("&lt;") || substr.Contains("&gt;") ||
                        substr.Contains("&quot;") || substr.Contains("&apos;") ||
                        substr.Contains("&amp;"))
                    {
                        sb.Append('&');
                    }
                    else
                    {
                        sb.Append("&amp;");
                    }
                    // Copying resumes right after this '&', so the rest of a kept entity is copied
                    // verbatim by the next Append.
                    copyPos = ampPos + 1;
                    ampPos = source.IndexOf('&', copyPos);
                }
                
                sb.Append(source, copyPos, length - copyPos);
                
                return sb.ToString();
            }
            
            return source;
        }

        /// <summary>
        /// Writes the element name and attributes, then recurses into element children. Every other
        /// child (text, CDATA and the like) is written raw from its OuterXml, so existing escaping
        /// is kept as it is. The comment check applies when this method is handed a comment; a
        /// comment among the children goes to the raw branch instead.
        /// </summary>
        internal static void SerializeNode(XmlNode node, XmlTextWriter xtw)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return; // Do not serialize comments

            xtw.WriteStartElement(node.Name);

            if (node.Attributes != null && node.Attributes.Count > 0)
            {
                foreach (XmlAttribute attr in node.Attributes)
                {
                    xtw.WriteAttributeString(attr.Name, attr.Value);
                }
            }

            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.Element )
                    {
                        SerializeNode(childNode, xtw);
                    }
                    else
                    {                       
                        xtw.WriteRaw(childNode.OuterXml);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(node.InnerXml))
            {
                xtw.WriteRaw(node.InnerXml);
            }

            xtw.WriteEndElement();
        }

        /// <summary>
        /// Wraps the writer around a StringBuilder using the invariant culture and returns what was
        /// written as a string.
        /// </summary>
        internal static string SerializeNode(XmlNode node)
        {
            StringBuilder sb = new StringBuilder();

            StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
            XmlTextWriter xtw = new XmlTextWriter(sw);

            SerializeNode(node, xtw);

            return sb.ToString();
        }

        /// <summary>
        /// Same walk as SerializeNode, except that an attribute named ignoreAttrName is dropped at
        /// every element level; a null name drops nothing.
        /// </summary>
        internal static void SerializeNodeWithFilter(XmlNode node, XmlTextWriter xtw, string ignoreAttrName)
        {
            if (node.NodeType == XmlNodeType.Comment)
                return; // Do not serialize comments

            xtw.WriteStartElement(node.Name);

            if (node.Attributes != null && node.Attributes.Count > 0)
            {
                foreach (XmlAttribute attr in node.Attributes)
                {
                    if(ignoreAttrName ==null || attr.Name!=ignoreAttrName)
                        xtw.WriteAttributeString(attr.Name, attr.Value);
                }
            }

            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        SerializeNodeWithFilter(childNode, xtw, ignoreAttrName);
                    }
                    else
                    {
                        xtw.WriteRaw(childNode.OuterXml);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(node.InnerXml))
            {
                xtw.WriteRaw(node.InnerXml);
            }

            xtw.WriteEndElement();
        }

        internal static string SerializeNodeWithFilter(XmlNode node, string ignoreAttrName)
        {
            StringBuilder sb = new StringBuilder();

            StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
            XmlTextWriter xtw = new XmlTextWriter(sw);

            SerializeNodeWithFilter(node, xtw, ignoreAttrName);

            return sb.ToString();
        }

        internal static void SerializeAttribute(XmlTextWriter xtw, XmlNode node, string attrName)
        {
            XmlAttribute attr = node.Attributes[attrName];
            if (attr != null)
            {
                xtw.WriteAttributeString(attr.Name, attr.Value);
            }
        }

        /// <summary>
        /// Works on a clone of the field's node, so the original field is untouched; the combined
        /// node becomes a new DLField that keeps FromBaseType.
        /// </summary>
        internal static DLField CombineAttrToFieldWithFilter(DLField field, XmlNode node)
        {
            XmlNode clonednode = field.XmlNode.Clone();
            CombineAttrWithFilter(clonednode, node);
            DLField combinedField = new DLField(clonednode, null, field.FromBaseType);
            return combinedField;
        }

        internal static void CombineAttrWithFilter(XmlNode dstNode, XmlNode srcNode)
        {
            foreach (XmlAttribute attr in srcNode.Attributes)
            {
                // xmlns and ID (in any case) are skipped, so the destination keeps its own
                // namespace declaration and identity.
                if (attr.Name == "xmlns" || attr.Name.Equals("ID", StringComparison.InvariantCultureIgnoreCase)) 
                    continue;
                AddAttr(dstNode, attr);
            }
        }

        /// <summary>
        /// Returns null when the attribute is absent, as opposed to the empty string that an
        /// existing empty attribute gives.
        /// </summary>
        internal static string GetAttr(XmlNode node, string attrName)
        {
            XmlAttribute attr = node.Attributes[attrName];
            if (attr == null)
                return null;
            return attr.Value;
        }
    }
}
