/*
 * Loads name/value string pairs from an XML resource file into this dictionary and escapes each
 * value so it can be placed into XML later. Load returns false when the file does not exist and
 * true once the whole file has been read.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Xml;
    using System.Resources;

    using ObmeLix.Agent.SPSO12;

    public sealed class LocalizationResource : Dictionary<string, string>
    {
        internal bool Load(string path)
        {
            if (!File.Exists(path))
                return false;

            using (FileStream streamLocal = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlTextReader xtrLocal = new XmlTextReader(streamLocal);
                xtrLocal.XmlResolver = null;
                xtrLocal.MoveToContent();

                // Element names are matched case-insensitively. For each data element, the scan
                // moves forward to the first value element and takes its text.
                while (xtrLocal.Read())
                {
                    if (xtrLocal.NodeType == XmlNodeType.Element && xtrLocal.LocalName.ToLower() == "data")
                    {
                        string strName = xtrLocal.GetAttribute("name");
                        // A lowercase name attribute wins; Name is only the fallback.
                        if (null == strName)
                            strName = xtrLocal.GetAttribute("Name");

                        while (xtrLocal.Read())
                        {
                            if (xtrLocal.NodeType == XmlNodeType.Element && xtrLocal.LocalName.ToLower() == "value")
                            {
                                string strValue = xtrLocal.ReadString();

                                // A value that looks like XML markup has only '&' escaped, so the
                                // markup survives; any other value has every character in
                                // CommonUtil.InvalidXmlChar escaped.
                                if (CommonUtil.IsXmlElement(strValue))
                                    strValue = CommonUtil.EscapeXmlChar(strValue, new char[] { '&' });
                                else
                                    strValue = CommonUtil.EscapeXmlChar(strValue, CommonUtil.InvalidXmlChar);

                                // The indexer overwrites, so a repeated name keeps the last value
                                // read.
                                this[strName] = strValue;
                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
