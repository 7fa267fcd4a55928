/*
 * Rewrites a change-record XML document for sync. On construction it loads the table schemas
 * embedded in the assembly into a static dictionary. For each row element, the matching schema and
 * the row's attributes go to RowSerializer. A Table element carrying the record's table name, ID
 * and Type is then appended to the root, and the whole document is returned as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple
{
    public class SyncDataXmlSerializer
    {
        DateTime DATE_BASE = new DateTime(1970, 1, 1, 0, 0, 0); 

        /// <summary>
        /// Static and replaced by every constructor call, so all instances share whichever schema
        /// load ran last.
        /// </summary>
        public static Dictionary<string, TableSchema> asdbTables = new Dictionary<string, TableSchema>();

        public SyncDataXmlSerializer()
        {
            asdbTables = LoadDBSchema();
        }

        public string SerializerChangeRecordToXML(ChangedRecord log, int serverTimeOffset)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the record are not
            // fetched while parsing.
            doc.XmlResolver = null;
            doc.LoadXml(log.Contents);
            XmlNodeList rows = doc.GetElementsByTagName("row");

                RowSerializer RowHander = new RowSerializer();
                foreach (XmlNode node in rows)
                {
                    if (node == null)
                        continue;

                    StringBuilder log_oper = new StringBuilder();
                    StringBuilder log_old = new StringBuilder();
                    StringBuilder log_new = new StringBuilder();
                    // The key is the lower-cased table name without its prefix, matching how
                    // LoadDBSchema stores keys. A table absent from the schema throws
                    // KeyNotFoundException.
                    TableSchema tableSchema = asdbTables[SyncDataXmlSerializer.TrimTableName(log.TableName).ToLower()];
                    XmlAttributeCollection attributes = node.Attributes;

                    if (null != attributes)
                    {
                        RowHander.Init(SyncDataXmlSerializer.TrimTableName(log.TableName).ToLower(), attributes);
                        // attributes goes by ref, and the rows are changed in place inside doc, so
                        // the conversions appear in the returned XML.
                        RowHander.ConvertDateForXML(ref attributes, tableSchema);
                    }
                }
       
            
            XmlNode tableNode = doc.CreateNode(XmlNodeType.Element, "Table", null);

            XmlAttribute tableNameAttr = doc.CreateAttribute("tableName");
            tableNameAttr.Value = log.TableName;
            tableNode.Attributes.Append(tableNameAttr);
            
            XmlAttribute logIdAttr = doc.CreateAttribute("ID");
            logIdAttr.Value = log.ID.ToString();
            tableNode.Attributes.Append(logIdAttr);

            XmlAttribute typeAttr = doc.CreateAttribute("Type");
            typeAttr.Value = log.Type.ToString();
            tableNode.Attributes.Append(typeAttr);

            // Appended as the last child of the root, after the row elements.
            doc.DocumentElement.AppendChild(tableNode);

            return doc.InnerXml;
        }

        /// <summary>
        /// Reads DBSchema.xml from the assembly's embedded resources and builds a TableSchema per
        /// Table element, keyed by lower-cased name. Any exception is swallowed, so the result
        /// holds only the tables added before the failure.
        /// </summary>
        public static  Dictionary<string, TableSchema> LoadDBSchema()
        {
            Dictionary<string, TableSchema> tables = new Dictionary<string, TableSchema>();

            try
            {
                XmlDocument doc = new XmlDocument();
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream file = thisExe.GetManifestResourceStream(SyncConfiguration.DefaultResNameSpace + ".DBSchema.xml");
                doc.Load(file);
                XmlNodeList tableslist = doc.GetElementsByTagName("Table");

                tables.Clear();

                foreach (XmlNode nTable in tableslist)
                {
                    TableSchema table = new TableSchema();

                    // Every column goes through AddColumn, and key columns are also registered
                    // through AddKeyColumn. A column without an IsKey attribute throws, which ends
                    // the whole load.
                    XmlNodeList cols = nTable["Columns"].GetElementsByTagName("Column");
                    foreach (XmlNode column in cols)
                    {
                        if ("True".Equals(column.Attributes["IsKey"].Value))
                        {
                            bool bAutoincrement = false;
                            if (column.Attributes["IsIdentity"] != null && "True".Equals(column.Attributes["IsIdentity"].Value))
                            {
                                bAutoincrement = true;
                            }
                            table.AddKeyColumn(column.Attributes["Name"].Value, column.Attributes["DataType"].Value, bAutoincrement);
                        }

                        table.AddColumn(column.Attributes["Name"].Value, column.Attributes["DataType"].Value);
                    }
                    // A duplicate table name throws ArgumentException here, which also ends the
                    // load silently.
                    tables.Add(nTable.Attributes["Name"].Value.ToLower(), table);
                }
            }
            catch (Exception)
            {
            }

            return tables;
        }


        /// <summary>
        /// Keeps only the text after the last dot. Example: "db.dbo.tbl_x" becomes "tbl_x", a name
        /// with no dot is returned unchanged, and "a." becomes an empty string.
        /// </summary>
        public static string  TrimTableName(string tableName)
        {
            string retStr = "";
            int lastDotPos = tableName.LastIndexOf(".");
            if (lastDotPos >= 0)
            {
                retStr = tableName.Substring(lastDotPos + 1, tableName.Length - lastDotPos - 1);
            }
            else
            {
                retStr = tableName; 
            }
            return retStr;
        }
    }
}
