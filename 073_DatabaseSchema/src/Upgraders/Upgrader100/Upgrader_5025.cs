/*
 * Adds the ST_HardwareNodes table when it is missing and registers a hardware tree extender plugin
 * in the TreeExtenders module configuration. The create script is an embedded text resource chosen
 * by SQL dialect. The table's existence is probed by running a select on it. The configuration
 * edit runs after the database part, whether or not the table had to be created.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Server;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader100
{
    public class Upgrader_5025 :
        UpgradeStep
    {
        /// <summary>
        /// Let the base class know what revision we are upgrading to
        /// </summary>
        public Upgrader_5025()
            : base(5025)
        {

        }

        public override void Upgrade()
        {


            // Add some tables with data to the database
            using (SqlConnection oSqlConnection = SqlConnection.CreateFromServer())
            {
                // Opened before the dialect check; the connection stays open for the probe and the
                // scripts.
                oSqlConnection.Open();
                // Create a list of create script
                var createScripts = new List<string>();

                // Only Firebird and the MS SQL dialect family have a script. On any other dialect
                // the list stays empty and nothing is created, even when the table is missing.
                if (oSqlConnection.SqlDialect is FirebirdDialect)
                {

                    // Load the create script for firebird
                    createScripts.Add(new System.IO.StreamReader(this.GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader100.fbST_HardwareNodes.txt")).ReadToEnd());
                }
                else if (oSqlConnection.SqlDialect is MsSqlDialectBase)
                {
                    createScripts.Add(new System.IO.StreamReader(this.GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader100.mssqlST_HardwareNodes.txt")).ReadToEnd());
                }

                // Check if the table exists
                bool tableDoesNotExists = false;
                // Any exception from the probe select, not only a missing table, is taken to mean
                // the table does not exist. The reader is opened and disposed without reading
                // rows.
                try
                {
                    SelectQuery query = DBObject<ST_HardwareNodes>.CreateSelectQuery();
                    using (IDataReader r = query.ExecuteReader(oSqlConnection))
                    {
                    }
                }
                catch
                {
                    tableDoesNotExists = true;
                }


                if (tableDoesNotExists)
                {
                    // Run the create scripts
                    foreach (string strScript in createScripts)
                    {
                        // Each script runs and commits in its own transaction, so an earlier
                        // script stays committed if a later one throws.
                        using (IDbTransaction oTransaction = oSqlConnection.BeginTransaction(IsolationLevel.Unspecified))
                        {
                            ScriptHelper.ExecuteScript(oSqlConnection, oTransaction, strScript);
                            oTransaction.Commit();
                        }
                    }

                }
            }



            // Update the module configuration file
            string strFileName = EPOApp.ExpandFileName("TreeExtenders.module");
            // If the module file is missing, or its root has no Configuration child, the file is
            // left untouched.
            if (File.Exists(strFileName))
            {
                // Load the configuration file
                XmlDocument oDocument = new XmlDocument();
                oDocument.Load(strFileName);
                XmlElement oElConfiguration = oDocument.DocumentElement.SelectSingleNode("Configuration") as XmlElement;
                if (oElConfiguration != null)
                {
                    // Appends an item to Configuration holding LoadOrder 15, a PluginFactory with
                    // a type attribute and a HardwareProperties list.
                    XmlElement oElItem = oDocument.CreateElement("item");
                    XmlElement oElLoadOrder = oDocument.CreateElement("LoadOrder");
                    oElLoadOrder.InnerText = "15";
                    oElItem.AppendChild(oElLoadOrder);
                    XmlElement oElPluginFactory = oDocument.CreateElement("PluginFactory");
                    XmlAttribute oAttrType = oDocument.CreateAttribute("type");
                    oAttrType.Value = "EPO.Probes.Hardware.TreeExtenders";
                    oElPluginFactory.Attributes.Append(oAttrType);
                    oElItem.AppendChild(oElPluginFactory);
                    oElConfiguration.AppendChild(oElItem);

                    // Add the CustomProperty to the config file
                    XmlElement oElCustomProperties = oDocument.CreateElement("HardwareProperties");
                    oElItem.AppendChild(oElCustomProperties);

                    // Add Hardware.Warning CustomProperty
                    XmlElement oElWarning = oDocument.CreateElement("item");
                    oElCustomProperties.AppendChild(oElWarning);
                    XmlElement oElWarningName = oDocument.CreateElement("Name");
                    oElWarningName.InnerText = "Hardware.Warning";
                    oElWarning.AppendChild(oElWarningName);

                    // Add Hardware.Critical CustomProperty
                    XmlElement oElCritical = oDocument.CreateElement("item");
                    oElCustomProperties.AppendChild(oElCritical);
                    XmlElement oElCriticalName = oDocument.CreateElement("Name");
                    oElCriticalName.InnerText = "Hardware.Critical";
                    oElCritical.AppendChild(oElCriticalName);

                    // Add Hardware.LowerWarning CustomProperty
                    XmlElement oElLowerWarning = oDocument.CreateElement("item");
                    oElCustomProperties.AppendChild(oElLowerWarning);
                    XmlElement oElLowerWarningName = oDocument.CreateElement("Name");
                    oElLowerWarningName.InnerText = "Hardware.LowerWarning";
                    oElLowerWarning.AppendChild(oElLowerWarningName);

                    // Add Hardware.LowerCritical CustomProperty
                    XmlElement oElLowerCritical = oDocument.CreateElement("item");
                    oElCustomProperties.AppendChild(oElLowerCritical);
                    XmlElement oElLowerCriticalName = oDocument.CreateElement("Name");
                    oElLowerCriticalName.InnerText = "Hardware.LowerCritical";
                    oElLowerCritical.AppendChild(oElLowerCriticalName);

                    // Overwrites the module file in place with the edited document.
                    oDocument.Save(strFileName);
                }
            }
        }
    }
}
