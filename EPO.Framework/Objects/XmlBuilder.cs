/*
 * Rebuilds object graphs from XML by recursing over elements. BuildFromXml first settles the
 * target type: a type attribute replaces the declared type, then Nullable is unwrapped. It then
 * treats the element as a simple value parsed from its text, an array or List, a Dictionary, or a
 * class whose [Field] members are filled from child elements of the same name. The internal
 * helpers describe types in the same way. ToText writes bool, DateTime and TimeSpan in the
 * XmlConvert forms that FromText reads back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace EPO.Framework.Objects
{
    /// <summary>
    /// Builds objects from XML. An element stands for one object: its [Field] members are child
    /// elements of the same name, an array's or a List's elements are "item" children (a Dictionary's
    /// "item" holds a "Key" and a "Value"), a simple value is the element's text, and a "type"
    /// attribute (see <see cref="TypeSeeker"/>) names the object's type where it differs from the
    /// declared one.
    /// </summary>
    public static class XmlBuilder
    {
        public static object BuildFromXmlString(Type type, string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return BuildFromXml(type, document.DocumentElement);
        }

        public static object BuildFromXml(Type type, XmlElement element)
        {
            // GetAttribute returns an empty string when the attribute is absent, so the declared
            // type stays.
            string typeName = element.GetAttribute("type");
            if (typeName.Length > 0)
            {
                // The named type replaces the declared one without any check that the two are
                // related here. A mismatch surfaces later, in the caller's cast or in SetValue.
                type = TypeSeeker.FindType(typeName);
            }
            // A Nullable target is built as its underlying type, so a present element always
            // yields a value; null comes only from leaving the element out.
            type = Nullable.GetUnderlyingType(type) ?? type;

            if (IsSimple(type))
            {
                // InnerText joins all text below the element.
                return FromText(type, element.InnerText);
            }
            if (type.IsArray || IsGeneric(type, typeof(List<>)))
            {
                Type elementType = ItemType(type);
                // Array items are first collected in a List<object>, because the count is only
                // known after the children are read. A List type is created and filled directly.
                IList items = type.IsArray ? new List<object>() : (IList)Activator.CreateInstance(type);
                foreach (XmlNode node in element.ChildNodes)
                {
                    // Only child elements named "item" count; text, comments and other elements
                    // are skipped.
                    if (node is XmlElement && node.Name == "item")
                    {
                        items.Add(BuildFromXml(elementType, (XmlElement)node));
                    }
                }
                if (!type.IsArray)
                {
                    return items;
                }
                // Example: an int[] element with three items gives three boxed ints, which are
                // copied into a new int[3]; SetValue unboxes each one.
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            if (IsGeneric(type, typeof(Dictionary<,>)))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                Type[] keyAndValue = type.GetGenericArguments();
                foreach (XmlNode node in element.ChildNodes)
                {
                    if (node is XmlElement && node.Name == "item")
                    {
                        XmlElement value = node["Value"];
                        // An item without a Value element stores null for its key. Setting through
                        // the indexer means a repeated key keeps the last value instead of
                        // throwing.
                        dictionary[BuildFromXml(keyAndValue[0], node["Key"])] = value == null ? null : BuildFromXml(keyAndValue[1], value);
                    }
                }
                return dictionary;
            }
            // Reached only for types none of the branches above handled. An abstract declared type
            // needs the type attribute to name a concrete type.
            if (type.IsAbstract || type.IsInterface)
            {
                throw new InvalidOperationException(string.Format("Element {0} needs a type attribute to build a {1}", element.Name, type.FullName));
            }

            // A class without a parameterless constructor is made uninitialized; its [Field]
            // members are set from the XML below.
            object result = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true) : FormatterServices.GetUninitializedObject(type);
            foreach (MemberInfo member in GetFields(type))
            {
                // The indexer returns the first child element with that name. A member with no
                // such child keeps what the constructor set, or its default when the object was
                // created uninitialized.
                XmlElement child = element[member.Name];
                if (child != null)
                {
                    SetValue(member, result, BuildFromXml(MemberType(member), child));
                }
            }
            return result;
        }

        /// <summary>
        /// The [Field] properties and fields of a type, base class members first.
        /// </summary>
        internal static List<MemberInfo> GetFields(Type type)
        {
            // names lets a member declared in a derived class hide a base member of the same name,
            // because derived levels are visited first. Properties and fields share one set of
            // names.
            List<MemberInfo> result = new List<MemberInfo>();
            List<string> names = new List<string>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                List<MemberInfo> own = new List<MemberInfo>();
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((m is PropertyInfo || m is FieldInfo) && m.IsDefined(typeof(FieldAttribute), true) && !names.Contains(m.Name))
                    {
                        names.Add(m.Name);
                        own.Add(m);
                    }
                }
                // Each level's members are inserted at the front, so base members end up first.
                // For example, Base.A followed by Derived.B gives [A, B].
                result.InsertRange(0, own);
            }
            return result;
        }

        internal static Type MemberType(MemberInfo member)
        {
            PropertyInfo p = member as PropertyInfo;
            // Anything that is not a property is taken to be a field; GetFields only returns these
            // two kinds.
            return p != null ? p.PropertyType : ((FieldInfo)member).FieldType;
        }

        internal static object GetValue(MemberInfo member, object target)
        {
            PropertyInfo p = member as PropertyInfo;
            return p != null ? p.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
        }

        private static void SetValue(MemberInfo member, object target, object value)
        {
            PropertyInfo p = member as PropertyInfo;
            if (p == null)
            {
                ((FieldInfo)member).SetValue(target, value);
            }
            else if (p.GetSetMethod(true) != null)
            {
                p.SetValue(target, value, null);
            }
        }

        /// <summary>The type of an array's or a List's items.</summary>
        internal static Type ItemType(Type type)
        {
            // For T[] this is the element type; for List<T> it is the single generic argument.
            return type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
        }

        internal static bool IsGeneric(Type type, Type definition)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
        }

        internal static bool IsSimple(Type type)
        {
            // IsPrimitive covers bool, char, the integer types, float, double and the
            // pointer-sized integers. decimal, DateTime, TimeSpan and Guid are not primitive, so
            // they are listed separately.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        private static object FromText(Type type, string text)
        {
            // Strings keep their whitespace; every other type is trimmed before parsing.
            if (type == typeof(string))
            {
                return text;
            }
            text = text.Trim();
            if (type.IsEnum)
            {
                // Enum.Parse accepts a name, comma-separated flag names, or the number.
                return Enum.Parse(type, text);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type == typeof(DateTime))
            {
                // RoundtripKind keeps a trailing Z as UTC and an offset as local, matching what
                // ToText writes.
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (type == typeof(TimeSpan))
            {
                // Reads the XML duration form, such as PT1H30M, that ToText writes.
                return XmlConvert.ToTimeSpan(text);
            }
            if (type == typeof(Guid))
            {
                return new Guid(text);
            }
            // The remaining types, numbers and char, are parsed with the invariant culture, so
            // "1.5" reads the same on any machine.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static string ToText(object value)
        {
            if (value is bool)
            {
                // XmlConvert writes lowercase "true" and "false", which bool.Parse accepts.
                return XmlConvert.ToString((bool)value);
            }
            if (value is DateTime)
            {
                // UTC values get a Z suffix, so the kind survives the round trip through FromText.
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (value is TimeSpan)
            {
                return XmlConvert.ToString((TimeSpan)value);
            }
            // A null value becomes an empty string.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
