/*
 * Builds a lookup from a GUID to a .NET type for the controls listed under SharePoint/SafeControls
 * in one configuration file. The first GetType call triggers InitSafeCtrl. It reads the
 * SafeControl nodes, loads each named assembly while an extra folder is appended to the process
 * Path, and files either one named type or all matching namespace types. Each type is filed under
 * an id hashed from the Assembly attribute text and the type's full name. Later calls only read
 * the filled dictionary. AssemblyNameFromString and GetKeyValue are standalone static parsers for
 * assembly display names.
 */
using ObmeLix.Agent.SPSO12;
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// contains all the safe controls on the farm (no web application distinctions)
    /// </summary>
    internal class SafeControlManager
    {        
        #region static helper methods
        /// <summary>
        /// Token text that, compared case-insensitively, means the name carries no public key
        /// token.
        /// </summary>
        private const string CSTNullTokenString = "NULL";
        /// <summary>
        /// A literal pair of double quotes; a Culture value equal to this text is treated as the
        /// invariant culture.
        /// </summary>
        private const string CSTNoTokenString = "\"\"";
        private const string CSTNeutralCulture = "NEUTRAL";
        
        internal static AssemblyName AssemblyNameFromString(string assemblyName)
        {
            string asmName;
            byte[] tok = null;
            int i = 0;
            bool commaFound = false;

            AssemblyName an = new AssemblyName();

            // Searches for the first comma not preceded by a backslash. A miss makes IndexOf
            // return -1, the increment turns that into 0 and the loop ends. A comma at index 0, or
            // an escaped one, moves the search to one past it.
            do
            {
                i = assemblyName.IndexOf(",", i);
                if (i > 0 && assemblyName[i - 1] != '\\')
                {
                    commaFound = true;
                    break;
                }
                i++;  // can't find a new comma
            } while (i > 0);

            if (!commaFound) // no properties
            {
                asmName = assemblyName;
            }
            else
            {
                // i still points at the comma, so Name excludes it and the property text starts at
                // i + 1.
                asmName = assemblyName.Substring(0, i);

                // get the version of the incoming assembly
                // and ensure that we have the correct format
                // for this assembly
                string version = GetKeyValue(assemblyName.Substring(i + 1), "Version");
                // A missing Version leaves the name unversioned; a malformed one makes the Version
                // constructor throw.
                if (version == null)
                    an.Version = null;
                else
                    an.Version = new Version(version);

                string cultureName = GetKeyValue(assemblyName.Substring(i + 1), "Culture");
                // A missing culture, the quoted-empty text or NEUTRAL in any case all become the
                // invariant culture; any other name must be one CultureInfo accepts, or it throws.
                if (cultureName != null
                    && cultureName != CSTNoTokenString
                    && String.Compare(cultureName, CSTNeutralCulture, true, System.Globalization.CultureInfo.InvariantCulture) !=0)
                    an.CultureInfo = new System.Globalization.CultureInfo(cultureName);
                else
                    an.CultureInfo = System.Globalization.CultureInfo.InvariantCulture;

                // Get the public key out of the incoming assembly
                // and ensure that we have the same data under the
                // same name.
                string key = GetKeyValue(assemblyName.Substring(i + 1), "PublicKeyToken");
                // An absent, empty or NULL token is stored as an empty byte array rather than left
                // unset.
                if (key == null || key.Length == 0 || String.Compare(key, CSTNullTokenString, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    an.SetPublicKeyToken(new byte[0]);
                }
                else
                {
                    // Each byte takes two hex digits, so an odd length is rejected with a bare
                    // Exception; a pair that isn't hex makes Convert.ToByte throw.
                    if ((key.Length % 2) != 0)
                        throw new System.Exception();

                    tok = new byte[key.Length / 2];
                    // For "ab12", j=0 reads "ab" into tok[0] and j=2 reads "12" into tok[1].
                    for (int j = 0; j < key.Length; j += 2)
                        tok[j / 2] = Convert.ToByte(key.Substring(j, 2), 16);

                    an.SetPublicKeyToken(tok);
                }
            }

            an.Name = asmName.Trim();

            return an;
        }

        /// <summary>
        /// Returns the trimmed text after '=' for key within a comma-separated list, or null when
        /// key isn't found or its segment has no '='. Both strings are upper-cased with the
        /// invariant culture only to find positions; the value is cut from the original s, so its
        /// case is kept. The first occurrence of the key text anywhere in s is the one used.
        /// </summary>
        protected static string GetKeyValue(string s, string key)
        {
            int segmentLength;
            string us = s.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
            string uk = key.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

            int keyStart = us.IndexOf(uk);
            int commaIndex;
            if (keyStart != -1)
            {
                segmentLength = 0;
                // The segment runs from the key to the next comma, or to the end of the string for
                // the last pair, and '=' is searched for only inside it.
                commaIndex = us.IndexOf(",", keyStart);
                if (commaIndex == -1) // Last key
                {
                    segmentLength = us.Length - keyStart;
                }
                else    // keys in middle
                {
                    segmentLength = commaIndex - keyStart;
                }
            }
            else
                return null;

            int valueStart = us.IndexOf("=", keyStart, segmentLength);
            if (valueStart != -1)
            {
                // For s = "Version=1.0, Culture=x" and key Version, keyStart is 0, segmentLength is 11,
                // valueStart is 7, and the result is "1.0".
                return s.Substring(valueStart + 1, segmentLength - (valueStart + 1 - keyStart)).Trim();
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Nothing is read here; both paths are used on the first GetType call. A null search path
        /// leaves Path as it is.
        /// </summary>
        public SafeControlManager(string configPath, string sharePointBinSearchPath)
        {
            m_configPath = configPath;
            m_sharePointBinSearchPath = sharePointBinSearchPath;
        }

        // returns the type loaded for the id passed in.
        // the id is calculated in the function below, GetTypeId.
        public Type GetType(Guid id) 
        {      
            // The id must be built the way GetTypeId builds it: a hash of the Assembly attribute
            // text, '|', and the full type name. An unknown id returns null. The table is built
            // once, so later edits to the config file aren't seen.
            if(m_dictIdToSafeCtrl == null)
            {
                InitSafeCtrl();
            }

            Type type;
            m_dictIdToSafeCtrl.TryGetValue(id, out type);
            return type;
        }

        private void InitSafeCtrl()
        {
            // The dictionary is assigned before loading. If reading the config throws, later
            // GetType calls find it non-null and don't retry; they only search whatever was added.
            m_dictIdToSafeCtrl = new Dictionary<Guid, Type>();

            //Store the path env.
            String sharepointBinOriginalPath = System.Environment.GetEnvironmentVariable("Path");
            string sharepointBinPath;
            // Put SharePoint bin folder into Search Path
            if (m_sharePointBinSearchPath != null)
            {
                sharepointBinPath = sharepointBinOriginalPath
                    + ";" + m_sharePointBinSearchPath;
            }
            else
            {
                sharepointBinPath = sharepointBinOriginalPath;
            }

            try
            {
                // Path is changed for the whole process while the assemblies load; the finally
                // restores the original value whether loading succeeds or throws.
                System.Environment.SetEnvironmentVariable("Path", sharepointBinPath);
                // One hash provider serves every SafeControl node and is disposed after the last
                // one.
                using (MD5HashProvider provider = new MD5HashProvider())
                {
                    List<XmlNode> safeControls = 
                        LoadSafeControlConfig();
                    foreach (XmlNode safeCtrlNode in safeControls)
                    {
                        LoadAssembly(safeCtrlNode, provider );
                    }
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("Path", sharepointBinOriginalPath);
            }

        }

        //parse the web.config file to get the Safe Control nodes
        private List<XmlNode> LoadSafeControlConfig()
        {
            try
            {
                List<XmlNode> safeControls = new List<XmlNode>();
                StreamReader streamreader = new StreamReader(File.OpenRead(m_configPath));
                XmlDocument xmlConfiguration = new XmlDocument();
                // With no resolver, external resources the file refers to aren't fetched while
                // parsing.
                xmlConfiguration.XmlResolver = null;
                xmlConfiguration.LoadXml(streamreader.ReadToEnd());
                // Expects the document element to have a SharePoint child holding a SafeControls
                // child. If either is absent, the null dereference lands in the catch below and is
                // reported as a DLException naming the file.
                XmlNode nodeSharePoint = 
                    xmlConfiguration.DocumentElement["SharePoint"];
                XmlNode nodeSafeControls = nodeSharePoint["SafeControls"];
                foreach (XmlNode node in nodeSafeControls.ChildNodes)
                {
                    // Comments and other elements are skipped; SafeControl elements are returned
                    // in file order.
                    if (node.Name == "SafeControl")
                    {
                        safeControls.Add(node);
                    }
                }

                return safeControls;
            }
            catch (Exception e)
            {
                string msg = string.Format("Load safe controls configuration, config file: {0}", 
                    m_configPath);
                throw new DLException(msg, e);
            }            
        }

        #region Assembly Loading methods
        /// <summary>
        /// Returns null instead of throwing when Assembly.Load fails, after logging the exception
        /// type, message and stack trace as a warning.
        /// </summary>
        private System.Reflection.Assembly LoadAssembly(AssemblyName an)
        {
            Assembly assembly = null;
            try
            {
                assembly = System.Reflection.Assembly.Load(an);
            }
            catch (Exception e)
            {
                DLLog.Warning( "Load Assembly Failed. Exception Type: {0} Message: {1} Stack Trace: {2}", 
                    new object[3]{e.GetType(), e.Message, e.StackTrace });
            }

            return assembly;
        }
        
        //LoadAssembly by one node in SafeControls node
        private void LoadAssembly(XmlNode safeControlNode, MD5HashProvider provider)
        {
            string assemblyName =
                    ExportXmlUtil.GetAttr(safeControlNode, "Assembly");
            if (string.IsNullOrEmpty(assemblyName))
                return;

            Assembly assembly = LoadAssembly(new AssemblyName(assemblyName));
            if (assembly == null)
                return;

            XmlAttribute typeAttr = safeControlNode.Attributes["TypeName"];
            // A missing TypeName is treated like "*", which registers the namespace's types
            // instead of one.
            string typeName = typeAttr != null ? typeAttr.Value : "*";
            string friendlyName = assemblyName;

            if (typeName != "*")
            {
                // Single type
                Type type = assembly.GetType(typeName);
                if (type != null)
                {
                    Guid id = GetTypeId(provider, type, friendlyName);
                    // When two nodes produce the same id, the first registration is kept.
                    if (!m_dictIdToSafeCtrl.ContainsKey(id))
                    {
                        m_dictIdToSafeCtrl.Add(id, type);
                    }
                }
            }
            else
            {
                // Multiple types in namespace
                Type[] types = assembly.GetTypes();
                string namespaceName = ExportXmlUtil.GetAttr(safeControlNode, "Namespace");
                foreach (Type type in types)
                {
                    // A type is kept when its namespace is non-empty and occurs as a substring of
                    // the Namespace attribute text; types with no namespace are never registered.
                    if (!string.IsNullOrEmpty(type.Namespace)
                        && namespaceName.Contains(type.Namespace))
                    {
                        Guid id = GetTypeId(provider, type, friendlyName);
                        if (!m_dictIdToSafeCtrl.ContainsKey(id))
                        {
                            m_dictIdToSafeCtrl.Add(id, type);
                        }
                    }
                }
            }
        }
        #endregion

        #region Id methods
        //given a type and assembly name, calls the next overload to calculate the id
        private static Guid GetTypeId(System.Type type, string assemblyName)
        {
            using (MD5HashProvider md5Provider = new MD5HashProvider())
            {
                return GetTypeId(md5Provider, type, assemblyName);
            }
        }
        
        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of assemblyName + "|" + type.FullName and turns
        /// the digest into a Guid. For assembly "A" and type "N.T" the hashed text is "A|N.T". The
        /// Guid constructor needs exactly 16 bytes from GetHash.
        /// </summary>
        private static Guid GetTypeId(MD5HashProvider md5Provider, System.Type type, string assemblyName)
        {
            byte[] data = new UnicodeEncoding().GetBytes(assemblyName + "|" + type.FullName);            

            return new Guid(md5Provider.GetHash(data));
        }

        //given a type name and assembly name, calculates the id of the type ,it is used to be searched in the dictionary file
        private static Guid GetTypeId(MD5HashProvider md5Provider, string typeFullName, string assemblyName)
        {
            byte[] data = new UnicodeEncoding().GetBytes(assemblyName + "|" + typeFullName);

            return new Guid(md5Provider.GetHash(data));
        }
        #endregion

        #region Member Variables
        private string m_configPath;
        /// <summary>
        /// Null until the first GetType call; afterwards maps GetTypeId ids to loaded types.
        /// </summary>
        private Dictionary<Guid, Type> m_dictIdToSafeCtrl;

        /// <summary>
        /// Folder appended to Path while assemblies load; null leaves Path unchanged.
        /// </summary>
        private string m_sharePointBinSearchPath;
        #endregion
    }
}
