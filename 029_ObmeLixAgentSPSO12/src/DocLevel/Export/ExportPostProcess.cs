/*
 * Trims the Manifest.xml of an exported content-deployment package so that one file and its list
 * item keep only a chosen set of versions. The static entry point runs the steps in the order they
 * need: Begin copies the manifest to a unique .bak file and loads it, the two Remove methods edit
 * the shared in-memory document, and End saves it back as Manifest.xml. The Remove methods
 * dereference m_manifestXml, so Begin must run before them. Each Remove method finds a top-level
 * SPObject by ObjectType and Url, picks the version nodes whose Version is reserved, promotes the
 * highest reserved version onto the parent element, and then either drops the Versions element or
 * rebuilds it from the reserved nodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Deployment;

using System.Xml;

using System.Diagnostics;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    public class ExportPostProcess
    {
        /// <summary>
        /// Exceptions are logged and swallowed, so the caller cannot tell a trimmed manifest from
        /// an untouched one. If a step fails after the copy, Manifest.xml is left untouched.
        /// </summary>
        public static void ProcessForRestoreFileVersions(string dumpLocation, string fileObjUrl, List<string> reservedVersions)
        {
            try
            {
                // An empty list stops the run here, so Manifest.xml is neither copied nor
                // rewritten.
                if (reservedVersions.Count > 0) 
                {
                    ExportPostProcess postProcess = new ExportPostProcess(dumpLocation);
                    postProcess.BeginProcessManifestXml();
                    postProcess.RemoveExceptFileVersions(fileObjUrl, reservedVersions);
                    postProcess.RemoveExceptListItemVersions(fileObjUrl, reservedVersions);
                    postProcess.EndProcessManifestXml();

                }
                else
                {
                    DLLog.Warning("ProcessForRestoreFileVersions: Reserved version count is 0");
                }
            }
            catch (Exception ex)
            {
                DLLog.Error("Try to remove file version failed. Exception Message: {0} Stack Trace: {1}",
                    ex.Message, ex.StackTrace);
            }
        }
              
        
        public ExportPostProcess(string exportDumpFolder)
        {
            m_exportDumpFolder = exportDumpFolder;
        }

        public void BeginProcessManifestXml()
        {
            // The untouched manifest is copied to a unique .bak name and read from there. End
            // then writes a new Manifest.xml, so the original stays next to it.
            string manifestPath = Path.Combine(m_exportDumpFolder, ManifestFileName);
            
           

            // The GUID makes the backup name unique, so repeated runs never collide with an
            // earlier .bak, which matters because this File.Copy overload throws when the target
            // already exists.
            string oriManifestPath = manifestPath + "_" + Guid.NewGuid().ToString() + ".bak";

            File.Copy(manifestPath, oriManifestPath);

            m_manifestXml = new XmlDocument();

            m_manifestXml.Load(oriManifestPath);
        }

        public void EndProcessManifestXml()
        {
            // Calling End without Begin, or calling it twice, writes nothing, because the document
            // is cleared after the first save.
            if (m_manifestXml != null)
            {
                string manifestPath = Path.Combine(m_exportDumpFolder, ManifestFileName);

                m_manifestXml.Save(manifestPath);

                m_manifestXml = null;
            }
        }

        public void RemoveExceptFileVersions(string fileUrl, List<string> reservedVersions)
        {
            if (reservedVersions.Count <= 0)
            {
                DLLog.Warning("Reserved version list is empty.");
                return;
            }

            XmlNode manifestNode = m_manifestXml.DocumentElement;

            // The Url attribute is matched as "/" plus fileUrl, exact and case-sensitive, so a
            // fileUrl of "sites/a/Docs/x.docx" matches Url="/sites/a/Docs/x.docx", while
            // "/sites/a/..." would need "//sites/a/...".
            KeyValuePair<string, string>[] pairs =
                new KeyValuePair<string, string>[2] {
                    new KeyValuePair<string, string>("ObjectType", "SPFile"),                    
                    new KeyValuePair<string, string>("Url", "/" + fileUrl)};                    

            XmlNode fileObjNode = FindNode(manifestNode, "SPObject", pairs);

            if (fileObjNode == null)
            {
                DLLog.Warning("Try to remove file version, but not found file node. File Url: {0}",
                    fileUrl);

                return;
            }

            XmlNode fileNode = fileObjNode["File"];

            XmlNode versionsNode = fileNode["Versions"];

            if (versionsNode != null)
            {
                // Only counts are compared, not names: with 3 reserved versions and 3 version
                // nodes the manifest is left as is, even if the names differ.
                if( reservedVersions.Count >= versionsNode.ChildNodes.Count ) 
                {
                    DLLog.Warning("Reserved all file versions, don't need extra process");
                    return ;
                }

                List<XmlNode> reservedNodes = new List<XmlNode>();
                XmlNode latestVersionNode = null;
                // Fills reservedNodes in document order and sets latestVersionNode to the node of
                // the numerically highest reserved version.
                GetReservedVersionNodes(versionsNode.ChildNodes, reservedVersions, reservedNodes, ref latestVersionNode);

                if (reservedVersions.Count <= 0)
                {
                    ErrorLogNotFoundVersion(fileUrl, reservedVersions);
                    return;
                }

                // Null when the highest reserved version string has no matching Version node in
                // this file.
                if (latestVersionNode == null)
                {
                    DLLog.Error("Not found latest version. File Url: {0}, Version: {1}", fileUrl, reservedVersions[reservedVersions.Count - 1]);
                    return;
                }

                // Each AddAttr call gets the File element, the latest reserved version node and an
                // attribute name, so the File element reports that version's number and times.
                XmlUtil.AddAttr(fileNode, latestVersionNode, "Version");
                XmlUtil.AddAttr(fileNode, latestVersionNode, "TimeCreated");
                XmlUtil.AddAttr(fileNode, latestVersionNode, "TimeLastModified");

                // With one kept version there is nothing left to list, so the File element takes
                // that version's author, editor and content value as well, and the Versions
                // element is dropped.
                if (1 == reservedNodes.Count)
                {
                    DLLog.Warning("Reserved single version for file. Url: {0} Version: {1}", fileUrl, reservedVersions[0]);

                    XmlUtil.AddAttr(fileNode, latestVersionNode, "Author");
                    XmlUtil.AddAttr(fileNode, latestVersionNode, "ModifiedBy");
                    XmlUtil.AddAttr(fileNode, latestVersionNode, "FileValue");

                    XmlNode propertiesNode = latestVersionNode["Properties"];
                    fileNode.RemoveChild(versionsNode);
                    // InsertAfter with a null reference node inserts at the beginning, so the kept
                    // version's Properties become the first child of File, detached from the
                    // removed version node.
                    fileNode.InsertAfter(propertiesNode, null);
                }
                else
                {
                    // RemoveAll clears the Versions element's attributes as well as its children;
                    // the reserved nodes survive because reservedNodes still references them, and
                    // they are re-appended in their original order.
                    versionsNode.RemoveAll();

                    foreach(XmlNode reservedNode in reservedNodes)
                    {
                        DLLog.Warning("Reserved version for file. Url: {0} Version: {1}", fileUrl, reservedNode.Attributes["Version"].Value);

                        versionsNode.AppendChild(reservedNode);
                    }
                }
            }
            else
            {
                DLLog.Warning("Not found versions for file. Url: {0}", fileUrl);
            }
        }

        public void RemoveExceptListItemVersions(string fileUrl, List<string> reservedVersions)
        {
            if (reservedVersions.Count <= 0)
            {
                DLLog.Warning("Reserved version list is empty");
                return;
            }

            XmlNode manifestNode = m_manifestXml.DocumentElement;

            KeyValuePair<string, string>[] pairs =
                new KeyValuePair<string, string>[2] {
                    new KeyValuePair<string, string>("ObjectType", "SPListItem"),
                    new KeyValuePair<string, string>("Url", "/" + fileUrl)};  

            XmlNode listitemObjNode = FindNode(manifestNode, "SPObject", pairs);
           

            if (listitemObjNode == null)
            {
                DLLog.Warning("Try to remove listitem version, but not found listitem node. Url: {0}",
                    fileUrl);

                return;
            }

            XmlNode listitemNode = listitemObjNode["ListItem"];

            XmlNode versionsNode = listitemNode["Versions"];

            if (versionsNode != null)
            {
                if (reservedVersions.Count >= versionsNode.ChildNodes.Count)
                {
                    DLLog.Warning("Reserved all list item versions, don't need extra process");
                    return;
                }

                List<XmlNode> reservedNodes = new List<XmlNode>();
                XmlNode latestVersionNode = null;
                GetReservedVersionNodes(versionsNode.ChildNodes, reservedVersions, reservedNodes, ref latestVersionNode);
                
                if (reservedVersions.Count <= 0)
                {
                    ErrorLogNotFoundVersion(fileUrl, reservedVersions);
                    return;
                }

                if (latestVersionNode == null)
                {
                    DLLog.Error("Not found latest version. File Url: {0}, Version: {1}", fileUrl, reservedVersions[reservedVersions.Count - 1]);
                    return;
                }

                // Ensure file version is right
                XmlUtil.AddAttr(listitemNode, latestVersionNode, "Version");

                // Save fields node
                XmlNode fieldsNode = listitemNode["Fields"];
                // Taken from the latest reserved version so the item's current fields match the
                // version that is kept as current.
                XmlNode newFieldsNode = latestVersionNode["Fields"];

                // Replace current item's fields with new fields
                listitemNode.ReplaceChild(newFieldsNode.Clone(), fieldsNode);

               
                
                if (1 == reservedNodes.Count)
                {
                    DLLog.Warning("Reserved single version for list item. Url: {0} Version: {1}",
                        fileUrl, reservedVersions[0]);

                    // Unlike the file case, nothing is moved out first, because the needed Fields
                    // were already copied onto the item.
                    listitemNode.RemoveChild(versionsNode);
                }
                else
                {
                    versionsNode.RemoveAll();

                    foreach (XmlNode reservedNode in reservedNodes)
                    {
                        DLLog.Warning("Reserved versions for list item. Url: {0} Version: {1}",
                            fileUrl, reservedNode.Attributes["Version"].Value);

                        versionsNode.AppendChild(reservedNode);
                    }
                }
            }
            else
            {
                DLLog.Warning("Not found version for file. Url: {0}", fileUrl);
            }
        }

        /// <summary>
        /// Fills the caller's reservedNodes list and sets latestVersionNode; the caller's
        /// latestVersionNode must be null on entry, since it is only assigned while still null.
        /// </summary>
        private void GetReservedVersionNodes(XmlNodeList versionNodes, List<string> reservedVersions, 
            List<XmlNode> reservedNodes, ref XmlNode latestVersionNode)
        {
            // Example: reserved {"1.0", "2.1", "1.5"} convert to 512, 1025 and 517, so
            // maxVersionIndex ends at 1 and "2.1" is the latest.
            int maxVersion = 0;      // bigger than 0, min file version is 0.1
            int maxVersionIndex = -1;
            for (int i = 0; i < reservedVersions.Count; i++)
            {
                int ver = SPSUtil.ConvertStrFileVersionToInt(reservedVersions[i]);

                if (ver > maxVersion)
                {
                    maxVersion = ver;
                    maxVersionIndex = i;
                }
            }

            string latestVersionStr = reservedVersions[maxVersionIndex];

            foreach (XmlNode versionNode in versionNodes)
            {
                string versionStr = versionNode.Attributes["Version"].Value;

                // BinarySearch uses the default string comparer, so reservedVersions must be
                // sorted in that string order rather than numerically, e.g. "10.0" before "2.0",
                // or reserved versions can be missed.
                if (reservedVersions.BinarySearch(versionStr) >= 0)
                {
                    reservedNodes.Add(versionNode);

                    // The first node whose text equals the latest string wins; "2.1" and "2.10"
                    // are different strings and different numbers.
                    if (latestVersionNode == null && latestVersionStr.Equals(versionStr, StringComparison.InvariantCultureIgnoreCase))
                    {
                        latestVersionNode = versionNode;
                    }
                }
            }
        }

        private void ErrorLogNotFoundVersion(string fileUrl, List<string> reservedVersions)
        {
            StringBuilder sb = new StringBuilder(128);
            sb.Append("No version node found for reserved versions. File Url: ");
            sb.Append(fileUrl);
            sb.Append("Reserved Versions:");

            foreach (string version in reservedVersions)
            {
                sb.Append(" ");
                sb.Append(version);
            }

            DLLog.Error(sb.ToString());
        }

        /// <summary>
        /// Scans only the direct children of parent and returns the first element whose local name
        /// matches and whose attributes match every pair; an empty pair array matches the first
        /// element with that name.
        /// </summary>
        private XmlNode FindNode(XmlNode parent, string nodeName, KeyValuePair<string, string>[] attrs)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.LocalName.Equals(nodeName))
                {
                    bool isMatch = true;
                    foreach (KeyValuePair<string, string> pair in attrs)
                    {
                        if (!IsContainsAttr(node, pair.Key, pair.Value))
                        {
                            isMatch = false;
                            break;
                        }
                    }

                    if (isMatch)
                    {
                        return node;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A missing attribute or a node with no attributes counts as no match; the value
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        private bool IsContainsAttr(XmlNode node, string name, string value)
        {
            if (node.Attributes != null)
            {
                XmlAttribute attr = node.Attributes[name];

                if (attr != null)
                {
                    if (attr.Value.Equals(value))
                        return true;
                }
            }

            return false;
        }

        private const string ManifestFileName = "Manifest.xml";

        private string m_exportDumpFolder;

        /// <summary>
        /// Set by BeginProcessManifestXml, edited by the Remove methods and cleared by
        /// EndProcessManifestXml.
        /// </summary>
        private XmlDocument m_manifestXml;
    }
}
