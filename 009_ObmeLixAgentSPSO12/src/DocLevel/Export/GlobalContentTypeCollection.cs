using System;
using System.Collections.Generic;
using System.Xml;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class GlobalContentTypeCollection : Dictionary<DLContentTypeId, DLContentType>
    {
        /// <summary>
        /// Returns the text after the last backslash. With no backslash LastIndexOf gives -1, so
        /// idx is 0 and the whole path comes back.
        /// </summary>
        private string GetLeafName(string path)
        {
            int idx = path.LastIndexOf('\\') + 1;
            return path.Substring(idx);
        }

        /// <summary>
        /// Returns the name of the folder that holds the leaf. For a\b\c.xml the last backslash is
        /// at 3, so the search restarts from 2, finds the backslash at 1 and yields "b".
        /// </summary>
        private string GetLastSecondName(string path)
        {
            int secondLast = path.LastIndexOf('\\') - 1;
            int idx = path.LastIndexOf('\\', secondLast) + 1;
            return path.Substring(idx, (secondLast - idx + 1));
        }
        
        /// <summary>
        /// Reads every ContentType element directly under the root, localizes its ID attribute
        /// through the template manager, and adds a DLContentType built from that node.
        /// Dictionary.Add throws if a key equal to an earlier one is added, including one loaded
        /// from another file.
        /// </summary>
        private void Load(string ctypeFilePath, string featureId, DLTemplateManager tmplMgr)
        {
            XmlDocument ctypeDoc = new XmlDocument();
            ctypeDoc.XmlResolver = null;
            ctypeDoc.Load(ctypeFilePath);
            foreach (XmlNode ctypeNode in ctypeDoc.DocumentElement.ChildNodes)
            {
                if (ctypeNode.NodeType == XmlNodeType.Element && ctypeNode.LocalName == "ContentType")
                {
                    string ctypeIdStr = ctypeNode.Attributes["ID"].Value;
                    // the ID might be localized
                    ctypeIdStr = tmplMgr.Localization.LocalizeMultiple(ctypeIdStr);
                    
                    DLContentTypeId ctypeId = new DLContentTypeId(ctypeIdStr);

                    DLContentType ctype = new DLContentType(ctypeId, featureId, ctypeNode, tmplMgr);

                    Add(ctypeId, ctype);
                }
            }
        }

        /// <summary>
        /// Each key is a content type file path and each value is the feature ID passed on to the
        /// types read from that file.
        /// </summary>
        public void LoadAll(IDictionary<string, string> globalContTypeToFeatureId, DLTemplateManager tmplMgr)
        {
            foreach (KeyValuePair<string, string> focIdPair in globalContTypeToFeatureId)
            {
                Load(focIdPair.Key, focIdPair.Value, tmplMgr);
            }
        }
    }
}
