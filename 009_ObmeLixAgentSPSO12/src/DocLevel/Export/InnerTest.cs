/*
 * Static helpers that run pieces of the export code by hand and print what they produce. They
 * decode a hex string into web meta-info properties, list the global field schema files under the
 * local TEMPLATE folder with the time taken, look up web templates by language, and run a manifest
 * post-process pass. The largest part loads each top-level .resx file under the Resources folder
 * twice, once as plain text values and once as inner XML. It then writes the entries whose two
 * readings differ to two text files.
 */
using System;
using System.Collections.Generic;
using ObmeLix.Agent.SPSO12;
using System.IO;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using System.Resources;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    public class InnerTest
    {
        public static void MetaInfoHandlerTest(string str)
        {
            // The hex string is turned into raw bytes before WebMetaInfoHandler parses them.
            byte[] bs = CommonUtil.HexStringToBytes(str);
            WebMetaInfoHandler webMetaInfo = new WebMetaInfoHandler(bs);
            Hashtable propertySet = webMetaInfo.ToDictionary();
            foreach (DictionaryEntry entry in propertySet)
            {
                // Prints each property name and value, one pair per line, in Hashtable enumeration
                // order, which is unsorted.
                Console.WriteLine("{0} {1}", entry.Key, (entry.Value as MetaInfoProperty).Value);
            }
        }

        public static IEnumerable<string> GetGlobalFieldsSchemaPath()
        {
            string path = Path.Combine(DLEnvironmentInfo.LocalWebServerExtensionPath, "TEMPLATE");
            TemplateInfo templateInfo = new TemplateInfo(path);
            return templateInfo.GlobalFieldsSchemaFile;

        }

        public static void TestLoadAllLists()
        {
            // Wall-clock readings from DateTime.Now bracket the enumeration, and the printed
            // difference is a TimeSpan.
            DateTime startTime = DateTime.Now;
            string path = Path.Combine(DLEnvironmentInfo.LocalWebServerExtensionPath, "TEMPLATE");
            TemplateInfo templateInfo = new TemplateInfo(path);

            foreach (string file in templateInfo.GlobalFieldsSchemaFile)
            {
                Console.WriteLine(file);
            }

            DateTime endTime = DateTime.Now;
            Console.WriteLine(endTime - startTime);
        }

        /// <summary>
        /// Maps each data element's name to the text of the first value element read after it. For
        /// example, a .resx entry data name="Title" holding value "Home" gives Title -&gt; Home.
        /// Element names match case-insensitively, and a repeated name keeps the last value read.
        /// </summary>
        public static Dictionary<string, string> LoadResAsString(string path)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read,FileShare.Read);
                XmlTextReader xTextDoc = new XmlTextReader(fs);
                // With no resolver, external DTDs or entity files named in the document are not
                // fetched.
                xTextDoc.XmlResolver = null;
                // MoveToContent positions the reader on the root element, so the loop below starts
                // with the root's content.
                xTextDoc.MoveToContent();
                while (xTextDoc.Read())
                {
                    if (xTextDoc.NodeType == XmlNodeType.Element && xTextDoc.LocalName.ToLower() == "data")
                    {
                        string name = xTextDoc.GetAttribute("name");
                        // Falls back to the capitalised attribute name. A data element with
                        // neither attribute gives a null key, which the Dictionary indexer rejects
                        // with ArgumentNullException.
                        if (name == null)
                        {
                            name = xTextDoc.GetAttribute("Name");
                        }

                        while (xTextDoc.Read())
                        {
                            if (xTextDoc.NodeType == XmlNodeType.Element && xTextDoc.LocalName.ToLower() == "value")
                            {
                                // ReadString returns the element's text content with entities
                                // decoded.
                                string value = xTextDoc.ReadString();
                                dict[name] = value;
                                // Stops at the first value, so the outer loop resumes scanning for
                                // the next data element.
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Closing in finally releases the file even if parsing throws; only the stream is
                // closed, not the XmlTextReader over it.
                if (fs != null)
                {
                    fs.Close();
                }
            }
            
            return dict;
        }

        /// <summary>
        /// Uses the same traversal as LoadResAsString, so for one file both give the same keys;
        /// only the way each value is read differs.
        /// </summary>
        public static Dictionary<string, string> LoadResAsInnerXml(string path)
        {
            FileStream fs = null;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read,FileShare.Read);
                XmlTextReader xTextDoc = new XmlTextReader(fs);
                xTextDoc.XmlResolver = null;
                xTextDoc.MoveToContent();
                while (xTextDoc.Read())
                {
                    if (xTextDoc.NodeType == XmlNodeType.Element && xTextDoc.LocalName.ToLower() == "data")
                    {
                        string name = xTextDoc.GetAttribute("name");
                        if (name == null)
                        {
                            name = xTextDoc.GetAttribute("Name");
                        }

                        while (xTextDoc.Read())
                        {
                            if (xTextDoc.NodeType == XmlNodeType.Element && xTextDoc.LocalName.ToLower() == "value")
                            {
                                // ReadInnerXml keeps child markup and entity-escaped text, e.g. "a
                                // &amp; b" stays escaped where ReadString would return "a & b".
                                string value = xTextDoc.ReadInnerXml();
                                dict[name] = value;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return dict;
        }


        public static void TestResource()
        {

            string path = Path.Combine(DLEnvironmentInfo.LocalWebServerExtensionPath, "Resources");
            // Only .resx files directly inside Resources are read; subfolders are skipped.
            string[] arr = Directory.GetFiles(path, "*.resx", SearchOption.TopDirectoryOnly);
            StreamWriter writer1 = null;
            StreamWriter writer2 = null;
            try
            {
                // Relative names, so both files land in the process's current directory, replacing
                // any existing file of that name.
                writer1 = new StreamWriter(@"strres.txt");
                writer2 = new StreamWriter(@"xmlres.txt");
                foreach (string file in arr)
                {
                    Dictionary<string, string> dictStr = LoadResAsString(file);
                    Dictionary<string, string> dictXml = LoadResAsInnerXml(file);
                    // Each resource file's name goes to both outputs even when none of its entries
                    // differ.
                    writer1.WriteLine(Path.GetFileName(file));
                    writer2.WriteLine(Path.GetFileName(file));
                    foreach (KeyValuePair<string, string> pair in dictStr)
                    {
                        // The indexer throws KeyNotFoundException if dictXml lacks the key; both
                        // dictionaries are built from the same file by the same traversal.
                        string strvalue = dictXml[pair.Key];
                        // A pair differs where the value holds entity-escaped characters or child
                        // markup. The plain-text reading goes to strres.txt and the console, and
                        // the inner-XML reading goes to xmlres.txt and the console.
                        if (!pair.Value.Equals(strvalue))
                        {
                            writer1.WriteLine(pair.Value);
                            Console.WriteLine(pair.Value);
                            writer2.WriteLine(strvalue);
                            Console.WriteLine(strvalue);
                        }
                    }
                }
            }
            finally
            {
                // Closing in finally flushes whatever was written, even if a later resource file
                // fails to load.
                if (writer1 != null)
                {
                    writer1.Close();
                }

                if (writer2 != null)
                {
                    writer2.Close();
                }
            }
        }

        public static string SerializeNode(XmlNode node)
        {
            return ExportXmlUtil.SerializeNode(node);
        }

        /// <summary>
        /// Get Templates for Web provisioning based on languageid
        /// </summary>
        /// <param name="languageId">language ID</param>
        /// <returns>dictionary same as site Template returned by RPC Control Service.</returns>
        public static Dictionary<int, string> GetWebTemplates(int languageId)
        {


            //1. Load GlobalTemplates.xml
            string templateRoot = Path.Combine(DLEnvironmentInfo.LocalWebServerExtensionPath, "Template");
            TemplateInfo templateInfo = new TemplateInfo(templateRoot);
            //2. Get Templates for Web and return//found; find matching language; return.
            Dictionary<int, string> templateDict = templateInfo.GetWebTmplIdNamesByLanguage(languageId);

            return templateDict;
        }

        /// <summary>
        /// Calls the processor for one fileUrl, passing the same version list for both file and
        /// list item versions, between BeginProcessManifestXml and EndProcessManifestXml.
        /// </summary>
        public static void ExportPostProcessTest(string dumpFolder, string fileUrl, List<string> fileVersions)
        {
            ExportPostProcess processor = new ExportPostProcess(dumpFolder);
            processor.BeginProcessManifestXml();
            processor.RemoveExceptFileVersions(fileUrl, fileVersions);
            processor.RemoveExceptListItemVersions(fileUrl, fileVersions);
            processor.EndProcessManifestXml();
        }
    }
}
