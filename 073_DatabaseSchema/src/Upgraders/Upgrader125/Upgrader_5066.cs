/*
 * Creates the common event service node table when it cannot be queried yet, then adds an empty
 * EventServiceProperties element under the plugin factory for the common tree extenders in a
 * module XML file. The dialect decides which embedded script is loaded. A select on the table is
 * attempted, and a thrown exception triggers the scripts, each committed separately. The XML step
 * follows once the connection is disposed and runs regardless of the database outcome.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DatabaseSchema.Upgraders.Upgrader125
{
    public class Upgrader_5066 : UpgradeStep
    {
        public Upgrader_5066() : base(5066) { }
        public override void Upgrade()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                List<string> scripts = new List<string>();

                if (conn.SqlDialect is FirebirdDialect)
                {
                    scripts.Add(new StreamReader(GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader125.fbST_CommonEventServiceNodes.txt")).ReadToEnd());
                }
                else if (conn.SqlDialect is MsSqlDialectBase)
                {
                    // Each resource name must equal a manifest name embedded in this assembly, or
                    // the stream is null and the StreamReader constructor throws.
                    scripts.Add(new StreamReader(GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader125.mssqlST_CommonEventServiceNode.txt")).ReadToEnd());
                }

                bool createTables = false;

                try
                {
                    // Executing the select and disposing the reader unread serves only as a probe;
                    // the catch-all means any failure, not just a missing table, leads to
                    // creation.
                    var q = DBObject<ST_CommonEventServiceNodes>.CreateSelectQuery();

                    using (var reader = q.ExecuteReader(conn))
                    {
                    }
                }
                catch
                {
                    // happens because this table wasn't added yet
                    createTables = true;
                }

                if (createTables)
                {
                    // No script is queued for dialects other than Firebird and SQL Server, so a
                    // failed probe then creates nothing.
                    foreach (string sqlScript in scripts)
                    {
                        using (IDbTransaction trx = conn.BeginTransaction(IsolationLevel.Unspecified))
                        {
                            ScriptHelper.ExecuteScript(conn, trx, sqlScript);
                            trx.Commit();
                        }
                    }
                }
            }
            const string configFileoldLORVATRO = "TreeExtenders.module";
            string dllFileNameoldLORVATRO = EPO.Framework.EPOApp.ExpandFileName(configFileoldLORVATRO);
            if (File.Exists(dllFileNameoldLORVATRO))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(dllFileNameoldLORVATRO);
                XmlElement configurationElement = xDoc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;
                if (configurationElement != null)
                {
                    // The path looks for a PluginFactory under an item child of Configuration
                    // whose type attribute equals the string exactly.
                    XmlElement pluginFactory = configurationElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Probes.Common.TreeExtenders']") as XmlElement;
                    XmlElement propertiesElement = xDoc.CreateElement("EventServiceProperties");
                    pluginFactory.AppendChild(propertiesElement);
                    xDoc.Save(dllFileNameoldLORVATRO);
                }
            }
        }
    }
}
