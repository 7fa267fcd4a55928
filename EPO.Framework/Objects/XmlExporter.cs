/*
 * Turns an object graph into XML: ExportToXml puts the value under a root element of the caller's
 * name, and Export recurses through it. Export chooses the form by runtime type: text for simple
 * types, "item" children for arrays and List<>, "item" children with Key and Value for
 * Dictionary<,>, and otherwise one child per field from XmlBuilder.GetFields. A "type" attribute
 * is added wherever the runtime type differs from the declared one. Null values are left out at
 * every level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace EPO.Framework.Objects
{
    /// <summary>
    /// Writes objects as XML in the form <see cref="XmlBuilder"/> reads; the root names the value's
    /// type, so the XML reads back without being told it.
    /// </summary>
    public static class XmlExporter
    {
        public static string ExportToXmlString(string rootName, object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                using (XmlTextWriter xml = new XmlTextWriter(writer))
                {
                    xml.Formatting = Formatting.Indented;
                    ExportToXml(xml, rootName, value);
                }
                // Read only after the inner using has disposed the XmlTextWriter, so that all its
                // output has been flushed into the StringWriter.
                return writer.ToString();
            }
        }

        public static void ExportToXml(XmlWriter writer, string rootName, object value)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(rootName);
            document.AppendChild(root);
            // A null value leaves just an empty root element.
            if (value != null)
            {
                // Passing object as the declared type means any non-null root value gets a "type"
                // attribute, so a reader needs no type from outside.
                Export(root, value, typeof(object));
            }
            document.WriteTo(writer);
        }

        private static void Export(XmlElement element, object value, Type declaredType)
        {
            Type type = value.GetType();
            // Nullable is unwrapped first: an int value declared as int? gets no attribute, but a
            // ValueMeasurement declared as Measurement does.
            if (type != (Nullable.GetUnderlyingType(declaredType) ?? declaredType))
            {
                element.SetAttribute("type", TypeSeeker.GetTypeName(type));
            }

            if (XmlBuilder.IsSimple(type))
            {
                element.InnerText = XmlBuilder.ToText(value);
            }
            else if (type.IsArray || XmlBuilder.IsGeneric(type, typeof(List<>)))
            {
                Type elementType = XmlBuilder.ItemType(type);
                foreach (object item in (IEnumerable)value)
                {
                    // Null items are left out, so a list with nulls reads back shorter and its
                    // indexes shift.
                    if (item != null)
                    {
                        XmlElement child = element.OwnerDocument.CreateElement("item");
                        element.AppendChild(child);
                        Export(child, item, elementType);
                    }
                }
            }
            else if (XmlBuilder.IsGeneric(type, typeof(Dictionary<,>)))
            {
                Type[] keyAndValue = type.GetGenericArguments();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    XmlElement child = element.OwnerDocument.CreateElement("item");
                    element.AppendChild(child);
                    Export((XmlElement)child.AppendChild(element.OwnerDocument.CreateElement("Key")), entry.Key, keyAndValue[0]);
                    // A null dictionary value gives an item holding only a Key element.
                    if (entry.Value != null)
                    {
                        Export((XmlElement)child.AppendChild(element.OwnerDocument.CreateElement("Value")), entry.Value, keyAndValue[1]);
                    }
                }
            }
            else
            {
                foreach (MemberInfo member in XmlBuilder.GetFields(type))
                {
                    object memberValue = XmlBuilder.GetValue(member, value);
                    // Null members get no element at all.
                    if (memberValue != null)
                    {
                        XmlElement child = element.OwnerDocument.CreateElement(member.Name);
                        element.AppendChild(child);
                        Export(child, memberValue, XmlBuilder.MemberType(member));
                    }
                }
            }
        }
    }
}
