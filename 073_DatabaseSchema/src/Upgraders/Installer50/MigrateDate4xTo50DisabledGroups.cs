/*
 * Copies disabled groups and their node links from a 4.x database into the current one. The 4.x
 * connection string is read from a saved config file; with no file or an empty value, the step
 * does nothing. Rows become new objects through MigrateInformation, which maps old GUID keys to
 * new ids, including ids stored by earlier migration steps. The connections, transaction and
 * migration information are kept in fields, so Upgrade must set them before calling
 * AddDisabledGroups.
 */
using System;
using System.Text;
using EPO.Database.Sql;
using EPO.Interfaces.Server;
using EPO.Interfaces.Database;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using System.Data;
using EPO.Framework;
using System.Xml;
using DatabaseSchema.Upgraders.Migrate;
using System.IO;

namespace DatabaseSchema.Upgraders.Installer50
{
    /// <summary>
    /// <para>
    /// Migrate disabled groups. Groups should retain their existing relationship.
    /// </para>
    /// </summary>
    public class MigrateDate4xTo50DisabledGroups :
        UpgradeStep
    {

        #region Data members

        /// <summary>
        /// Set in Upgrade and read in AddDisabledGroups; usable only while the using blocks in
        /// Upgrade are open.
        /// </summary>
        SqlConnection oldConnection;
        SqlConnection newConnection;
        IDbTransaction transaction;
        MigrateInformation info;

        #endregion
        #region Constructors
        public MigrateDate4xTo50DisabledGroups() : base (1000)
        {
            

        }

        #endregion
        #region Public methods


        /// <summary>
        /// Do the upgrade
        /// </summary>
        public override void Upgrade()
        {
            // The 4.x server can't run in parallel with 5.x, so the old connection string is read from its config file
            string configFile = EPOApp.ExpandFileName("EPOServerSvc.exe.config.v4x");
            if (File.Exists(configFile))
            {
                XmlDocument oDocument = new XmlDocument();
                oDocument.Load(configFile);
                // Selects the appSettings add element whose key is orDataConnectionString; its
                // value attribute holds the 4.x connection string.
                XmlElement orDataConnectionElement = oDocument.DocumentElement.SelectSingleNode("/configuration/appSettings/add[@key='orDataConnectionString']") as XmlElement;
                if (orDataConnectionElement != null && orDataConnectionElement.GetAttribute("value") != "")
                {
                    SqlDatabase oldDatabase = SqlDatabase.CreateFromString(orDataConnectionElement.GetAttribute("value"));
                    using (oldConnection = oldDatabase.CreateSqlConnection())
                    {
                        oldConnection.Open();

                        using (newConnection = SqlConnection.CreateFromServer())
                        {
                            newConnection.Open();
                            // This transaction is not committed here; info.Save saves every
                            // created object and then commits it.
                            using (transaction = newConnection.BeginTransaction(IsolationLevel.Unspecified))
                            {
                                // Load reads the id and key maps that earlier migration steps
                                // wrote to file; the node pass below needs them to resolve node
                                // keys.
                                info = MigrateInformation.Load();
                                
                                EPOApp.LogI("Reading disabled groups");
                                AddDisabledGroups();


                                EPOApp.LogI("Saving data");
                                // After committing, Save replaces temporary ids with real ones and
                                // writes both maps back to file for later steps.
                                info.Save(transaction);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes two passes over the old database, groups first and then group–node links, so every
        /// group already has an id when a link refers to it.
        /// </summary>
        private void AddDisabledGroups()
        {
            Table oDisabledGroups = new Table("ST_DisabledGroup");
            SelectQuery query = new SelectQuery()
                .AddColumn(new ExtendedColumn(oDisabledGroups, "Key", SqlType.Guid, true, null, true))
                .AddColumn(oDisabledGroups, "summary")
                .AddColumn(oDisabledGroups, "description")
                .AddColumn(oDisabledGroups, "from")
                .AddColumn(oDisabledGroups, "till")
                .AddFrom(oDisabledGroups);


            using (IDataReader reader = query.ExecuteReader(oldConnection))
            {
                while (reader.Read())
                {
                    Guid key = reader.GetGuid(0);
                    String summary = reader.GetString(1);
                    // Only description and till are checked for DBNull; key, summary and from are
                    // read directly.
                    String description = null;
                    if (!reader.IsDBNull(2))
                    {
                        description = reader.GetString(2);
                    }
                    DateTime from = reader.GetDateTime(3);
                    DateTime? till = null;
                    if (!reader.IsDBNull(4))
                    {
                        till = reader.GetDateTime(4);
                    }

                    // Fix time errors!
                    if (till.HasValue && till < from)
                    {
                        till = from.AddSeconds(1);
                        EPOApp.LogI("'Till' is greater than 'from', adding Disabled group with 'till' sligthly larger than 'from'");
                    }

                    // Create the node
                    ST_DisabledGroup disabledGroup = info.Create<ST_DisabledGroup>(key);
                    disabledGroup.Summary = summary;
                    disabledGroup.Description = description;
                    disabledGroup.From = from;
                    disabledGroup.Till = till;
                }
            }

            // Add nodes in the disabled group
            oDisabledGroups = new Table("ST_DisabledNode");
            query = new SelectQuery()
                .AddColumn(new ExtendedColumn(oDisabledGroups, "group_K", SqlType.Guid, false, null, true))
                .AddColumn(new ExtendedColumn(oDisabledGroups, "node_K", SqlType.Guid, false, null, true))
                .AddFrom(oDisabledGroups);
            using (IDataReader reader = query.ExecuteReader(oldConnection))
            {
                while (reader.Read())
                {
                    Guid groupKey = reader.GetGuid(0);
                    Guid nodeKey = reader.GetGuid(1);

                    // Links whose node has no recorded id are skipped. The group key is looked up
                    // without a check, so it must come from the first pass or from the loaded ids.
                    if (info.HasIdFor(nodeKey))
                    {
                        // Created without a key, so the link gets no GUID mapping but is still
                        // saved by info.Save.
                        ST_DisabledNode disabledNode = info.Create<ST_DisabledNode>();
                        disabledNode.DisabledGroupId = info.GetIdFor(groupKey);
                        disabledNode.NodeId = info.GetIdFor(nodeKey);
                    }
                }
            }
        }

        #endregion
    }
}
