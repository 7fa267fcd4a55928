using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows;
using ObmeLix.UIControl;
using ObmeLix.UI.Dashboard.BranchNavigation;
using ObmeLix.CommunicationFoundation.Client;
using System.Text;
using System.IO;
using System.Xml;
using ObmeLix.UI.Dashboard.Common;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Saves and restores portlet properties marked with PreferenceAttribute in one per-user XML
    /// document held on the server.
    /// </summary>
    public class PreferUtil
    {
        // A static readonly Dictionary<string, PropertyInfo[]>,
        // The key of Dictionary is portlet Type full name,
        // The PropertyInfo[] are the portlet properties which have PreferenceAttribute attached.
        private static readonly Dictionary<string, PropertyInfo[]> propertiesMap = new Dictionary<string, PropertyInfo[]>();
        private const string RootElemName = "userpref";

        // XML document will represent the preference file
        private static XmlDocument doc = null;

        /// <summary>
        /// Get portlet's preference file from server.
        /// </summary>
        private static void GetPreference()
        {
            bool isLoadSuccess = false;
            // XmlResolver is null so loading the server string never resolves external entities or
            // DTDs.
            doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                string preference = ServiceManager.ASDB.GetPreference(ServiceManager.CurrentUserId);
                if (!string.IsNullOrEmpty(preference))
                {
                    doc.LoadXml(preference);
                    isLoadSuccess = true;
                }
            }
            catch
            {
                // Malformed XML is discarded, and a fresh document starts from an empty root.
                doc = new XmlDocument();
                isLoadSuccess = false;
            }

            // An empty or unreadable preference produces a document with only the declaration and
            // an empty <userpref> root, so later XPath lookups still find the root.
            if (!isLoadSuccess)
            {
                try
                {
                    // Root element <userpref ...>
                    XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                    doc.AppendChild(node);
                    node = doc.CreateElement(RootElemName);
                    doc.AppendChild(node);
                }
                catch (Exception ex)
                {
                    ExceptionLogger.LogException(ex);
                }
            }    
        }

        /// <summary>
        /// Save preference file to server.
        /// </summary>
        public static void SavePreferenceToServer()
        {
            try
            {
                // UTF8StringWriter makes the saved declaration say UTF-8 rather than the UTF-16 a
                // plain StringWriter reports.
                UTF8StringWriter preference = new UTF8StringWriter();
                doc.Save(preference);
                // Save failures are swallowed, so unsaved preferences are lost without notice.
                ServiceManager.ASDB.SavePreferece(ServiceManager.CurrentUserId, preference.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Find the properties of portlet which have PreferenceAttribute declared.
        /// </summary>
        /// <param name="type">the specific portlet's Type</param>
        /// <returns>returns the properties need save/restore from preference file</returns>
        public static PropertyInfo[] GetPreferenceProperty(Type type)
        {
            List<PropertyInfo> ppResult = new List<PropertyInfo>();
            if (type == null)
                return ppResult.ToArray();

            // Gets properties which declared in type. 
            IEnumerable<PropertyInfo> pi = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            // Climbs the base types only while each one still implements IPortlet, so properties
            // from non-portlet ancestors are never collected.
            Type baseType = type.BaseType;

            // Recursively gets properties from all ancestor classes which implements IPortlet to construct a properties set.
            while ((baseType != null)
                && (baseType.GetInterface(typeof(IPortlet).Name) != null))
            {
                // Union drops duplicate PropertyInfo entries that appear at more than one level.
                pi = pi.Union(baseType.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance));
                baseType = baseType.BaseType;
            }

            // Filter out all properties that have PreferenceAttribute declared.
            foreach (PropertyInfo p in pi)
            {
                object[] attributes = p.GetCustomAttributes(typeof(PreferenceAttribute), false);
                // Contains guards against adding the same property twice, in addition to the
                // Union.
                if (attributes.Any(item => item is PreferenceAttribute)
                                     && (ppResult.Contains(p) == false))
                    ppResult.Add(p);
            }

            return ppResult.ToArray();
        }

        /// <summary>
        /// Restore portlet's value which had declared in preference file.
        /// </summary>
        /// <param name="obj">the portlet object that need to restore its value from preference file</param>
        public static void InitPreference(object obj)
        {
            // The document is fetched lazily on the first restore and reused after that.
            if (doc == null)
                GetPreference();

            Type objType = obj.GetType();

            //Disable IPortlet to update its view, so that the page need update just once when restored from preference file.
            IPortlet portlet = obj as IPortlet;
            // Updates are suppressed while properties are set, so the view refreshes once, after
            // the loop.
            if (portlet != null)
                portlet.IsUpdateViewDisabled = true;

            PropertyInfo[] propertyInfoArray = new PropertyInfo[0];
            if (propertiesMap.ContainsKey(objType.FullName))
                propertyInfoArray = propertiesMap[objType.FullName];
            else
                propertyInfoArray = GetPreferenceProperty(objType);

            // A property is left unchanged when it has no stored node or the stored text cannot be
            // converted.
            foreach (PropertyInfo pi in propertyInfoArray)
            {
                object value = GetValueByName(obj, pi);
                if (value != null)
                    pi.SetValue(obj, value, null);

            }
            // Re-enabling is not in a finally block, so an exception from SetValue leaves updates
            // disabled.
            if (portlet != null)
                portlet.IsUpdateViewDisabled = false;
        }

        /// <summary>
        /// ConvertToPropertyType coverts the property value from preference file (string) to its desired type.
        /// If the value format is wrong, this method will return null.
        /// </summary>
        /// <param name="pi">PropertyInfo</param>
        /// <param name="value">The value stored in Preference</param>
        private static object ConvertToPropertyType(PropertyInfo pi, string value)
        {
            if ((pi == null) || string.IsNullOrEmpty(value))
                return null;

            // All stored value are string type.
            object obj = value;

            // Dispatch is by the simple type name, so Int32, UInt16, Int64 and Boolean are parsed;
            // other non-enum types keep the raw string.
            string typeName = pi.PropertyType.Name;
            try
            {
                if (!string.IsNullOrEmpty(typeName))
                {
                    if (typeName.Equals("Int32"))
                    {
                        obj = Int32.Parse((string)obj);
                    }
                    else if (typeName.Equals("UInt16"))
                    {
                        obj = UInt16.Parse((string)obj);
                    }
                    else if (typeName.Equals("Int64"))
                    {
                        obj = Int64.Parse((string)obj);
                    }
                    else if (typeName.Equals("Boolean"))
                    {
                        obj = Boolean.Parse((string)obj);
                    }
                    else if (pi.PropertyType.IsEnum)
                    {
                        // Enum.Parse accepts member names and numeric text such as "2".
                        obj = Enum.Parse(pi.PropertyType, value);
                    }
                    else if (pi.PropertyType == typeof(UIBranchParameter))
                    {
                        // Relies on a conversion operator from string that UIBranchParameter
                        // defines.
                        obj = (UIBranchParameter)value;
                    }
                }
            }
            catch
            { 
                // Just ignore exceptions here.
                return null;
            }

            return obj;
        }

        /// <summary>
        /// Get the property value from preference file.
        /// </summary>
        /// <param name="obj">The portlet object</param>
        /// <param name="pi">The property of portlet</param>
        /// <returns>The property's value from preference file</returns>
        private static object GetValueByName(object obj, PropertyInfo pi)
        {
            // Path is userpref/<portlet type full name>/<property name>, e.g.
            // userpref/A.B.Portlet/Width.
            string xpath = RootElemName + "/" + obj.GetType().FullName + "/" + pi.Name;
            
            // Get the target node.
            XmlNode targetNode = doc.SelectSingleNode(xpath);

            object value = null;
            if (targetNode != null)
            {
                value = ConvertToPropertyType(pi, targetNode.InnerText);
            }

            return value;
        }

        /// <summary>
        /// Save obj's properties value to preference file
        /// </summary>
        /// <param name="obj">The portlet object</param>
        public static void SavePreference(object obj)
        {
            // Uses propertiesMap as the lock object so concurrent saves do not edit the shared
            // document at once.
            lock (propertiesMap)
            {
                Type objType = obj.GetType();
                PropertyInfo[] pis = GetPreferenceProperty(objType);

                foreach (PropertyInfo p in pis)
                {
                    object value = p.GetValue(obj, null);
                    if (value != null)
                    {
                        // Values are stored through ToString, which must give text the matching
                        // Parse call in ConvertToPropertyType accepts.
                        string strValue = value.ToString();
                        SetValueByName(objType, p.Name, strValue);
                    }
                }
            }
        }

        /// <summary>
        /// Save property's value to XML document, the document represents the preference file.
        /// </summary>
        /// <param name="type">Type of the Portlet</param>
        /// <param name="propertyName">The property name of portlet</param>
        /// <param name="value">The property's value</param>
        public static void SetValueByName(Type type, string propertyName, string value)
        {
            try
            {
                const string ElemName = "userpref/";
                // Type.FullName becomes an element name, so a name with characters invalid in XML
                // makes CreateElement throw, and the catch drops that save.
                string xpath = ElemName + "" + type.FullName + "/" + propertyName;

                // Get the target node.
                XmlNode targetNode = doc.SelectSingleNode(xpath);
                if (value != null)
                {
                    if (targetNode == null)
                    {
                        // To store properties value in format:
                        // <userpref.....>
                        //     <portlet_name .....>
                        //          <property1 .....>value</property1>
                        //          <property2 .....>value</property2>
                        //     </portlet_name>
                        // </userpref>
                        
                        // Find the portlet_name node
                        targetNode = doc.SelectSingleNode(ElemName + "" + type.FullName);
                        // Creates the portlet element under the root only when it does not exist
                        // yet, so each portlet has one element.
                        if (targetNode == null)
                        {
                            // Either portlet_name node or its properties does not exist, create one.
                            // 1. Find userpref node
                            targetNode = doc.SelectSingleNode(RootElemName);
                            // 2. Create portlet_name node
                            XmlNode pn = doc.CreateElement(type.FullName);
                            // 3. Append portlet_name node to userpref
                            targetNode.AppendChild(pn);
                            // 4. change current node to portlet_name
                            targetNode = pn;
                        }

                        // Create property node.
                        XmlNode propertyNode = doc.CreateElement(propertyName);
                        targetNode.AppendChild(propertyNode);
                        targetNode = propertyNode;
                    }
                    // Overwrites an existing value in place, so repeated saves never duplicate
                    // property nodes.
                    targetNode.InnerText = value;
                }
                else if (targetNode != null)
                {
                    // if the value is null, remove the target node.
                    XmlNode portletNode = targetNode.ParentNode;
                    // A null value deletes the stored property, so the next restore leaves the
                    // default in place.
                    portletNode.RemoveChild(targetNode);
                }
            }
            catch { }
        }

        // Represent the preference file use UTF-8 encoding.
        private class UTF8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get
                {
                    return Encoding.UTF8;
                }
            }
        }
    }
}
