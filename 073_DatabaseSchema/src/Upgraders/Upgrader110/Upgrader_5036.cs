/*
 * Creates the backup node table when it cannot be queried yet, then adds an empty properties
 * element to one plugin factory entry in a module XML file. The create script comes from an
 * embedded resource picked by SQL dialect. A select on the table is tried first, and only if it
 * throws are the scripts run, each in a committed transaction. The XML edit runs after the
 * connection is disposed, whether or not tables were created.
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

namespace DatabaseSchema.Upgraders.Upgrader110
{
    public class Upgrader_5036 : UpgradeStep
    {
        public Upgrader_5036()
            : base(5036) { }

        public override void Upgrade()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                List<string> scripts = new List<string>();

                if (conn.SqlDialect is FirebirdDialect)
                {
                    // The name must match the embedded resource's full manifest name; otherwise
                    // GetManifestResourceStream returns null and the StreamReader constructor
                    // throws.
                    scripts.Add(new StreamReader(GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader110.fbST_BackupVeeamNodes.txt")).ReadToEnd());
                }
                else if (conn.SqlDialect is MsSqlDialectBase)
                {
                    scripts.Add(new StreamReader(GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader110.mssqlST_BackupVeeamNodes.txt")).ReadToEnd());
                }

                bool createTables = false;

                try
                {
                    // The reader is opened and disposed without reading any row, only to test the
                    // table; any exception, whatever its cause, sets createTables.
                    var q = DBObject<ST_BackupVeeamNodes>.CreateSelectQuery();
                    using (var reader = q.ExecuteReader(conn))
                    {
                    }
                }
                catch
                {
                    //happens because this table wasn't added yet
                    createTables = true;
                }

                if (createTables)
                {
                    // With a dialect other than Firebird or SQL Server the list is empty, so
                    // nothing is created even after a failed probe.
                    foreach (var sqlScript in scripts)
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
            if (System.IO.File.Exists(dllFileNameoldLORVATRO))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(dllFileNameoldLORVATRO);
                // Configuration is searched only among the root's direct children; without it the
                // file is neither changed nor saved.
                XmlElement configurationElement = xDoc.DocumentElement.SelectSingleNode("Configuration") as XmlElement;
                if (configurationElement != null)
                {
                    XmlElement pluginFactory = configurationElement.SelectSingleNode("item/PluginFactory[@type='LORVATRO.Probes.Backup.TreeExtenders']") as XmlElement;
                    XmlElement propertiesElement = xDoc.CreateElement("VeeamProperties");
                    pluginFactory.AppendChild(propertiesElement);
                    xDoc.Save(dllFileNameoldLORVATRO);
                }
            }
        }
    }
}
