/*
 * Reads single settings from the IRM.config XML file in the plugin's Config folder and turns them
 * into numbers with fallbacks. ReadConfigData opens and parses the whole file on every call,
 * selects the first node matching an XPath expression and hands back its text through the ref
 * parameter. Each getter passes its own XPath and default string, then converts the text. A
 * missing file, unparsable XML, absent node or unconvertible number all end in the getter's
 * built-in default, so callers get no exception from here.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace DalvaVik
{
    class CConfigurationData
    {        
        /// <summary>
        /// The ref value is assigned on every path out: the node's text when found, otherwise
        /// defaultValue, including when opening or parsing the file throws.
        /// </summary>
        public static void ReadConfigData(string xPathExpression, string defaultValue, ref string value)
        {
            try
            {
                string configPath = CHelper.Instance.GetConfigFilePath() + "\\IRM.config";
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are skipped, and the null resolver keeps the reader from loading any
                // external resource the file refers to.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                XPathDocument xmlDoc;
                using (XmlReader reader = XmlReader.Create(configPath, settings))
                {
                    xmlDoc = new XPathDocument(reader);
                }

                if (xmlDoc == null)
                {
                    value = defaultValue;
                    return;
                }

                XPathNavigator xNavigator = xmlDoc.CreateNavigator();

                // For an element node, Value is the concatenated text of all its descendants, so a
                // node with child elements returns their text joined together.
                XPathNavigator XmlValue = xNavigator.SelectSingleNode(xPathExpression);

                if (XmlValue != null)
                {
                    value = XmlValue.Value;
                }
                else
                {
                    value = defaultValue;
                }
            }
            catch
            {
                value = defaultValue;
            }
        }

        public static uint GetDebugLevel()
        {
            try
            {
                string value = "3";
                ReadConfigData("/IRMConfig/Debug/DebugValue", "3", ref value);
                // A negative or non-numeric setting such as "-1" or "abc" makes Convert throw; the
                // empty catch then lets the method return the default 3.
                return Convert.ToUInt32(value);
            }
            catch
            {
            }

            return 3;
        }

        public static short GetMaxNoOfLogs()
        {
            try
            {
                string value = "3";
                ReadConfigData("/IRMConfig/Debug/MaxNoOfLogs", "3", ref value);
                // Int16 caps the value at 32767, so a setting like "40000" overflows and falls
                // back to 3.
                return Convert.ToInt16(value);
            }
            catch
            {
            }

            return 3;
        }

        public static uint GetMaxRetryCount()
        {
            try
            {
                string value = "3";
                ReadConfigData("/IRMConfig/Config/MaxRetryCount", "3", ref value);
                return Convert.ToUInt32(value);
            }
            catch
            {
            }
            return 3;
        }

        public static uint GetWaitTimeNextRetry()
        {
            try
            {
                string value = "0";
                ReadConfigData("/IRMConfig/Config/WaitTimeNextRetry", "0", ref value);
                return Convert.ToUInt32(value);
            }
            catch
            {
            }
            return 0;
        }
        public static long GetDefaultChunkSize()
        {
            try
            {
                string value = "1048576";
                ReadConfigData("/IRMConfig/Config/DefaultChunkSize", "1048576", ref value);
                return Convert.ToUInt32(value);
            }
            catch
            {
            }
            return 1048576;//hardcoding it if it couldnt read from config file
        }
    }
}
