/*
 * Creates four node tables, each with a unique index on Id, and then registers one more
 * tree-extender plugin in the TreeExtenders.module XML file. The database part picks one script by
 * dialect and commits it in a single transaction. The file part runs afterwards, outside the
 * connection's using block, so an exception from the script leaves the file untouched. The file
 * edit is guarded, so a second run, or a file that already lists the plugin, changes nothing.
 * Upgrader_2160 later deletes the same item again.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1820 : UpgradeStep {
        public Upgrader_1820 ()
            : base(1820)
        {
        }

        public override void Upgrade()
        {
            #region [07.09.2016] T4P-740
            using( var con = SqlConnection.CreateFromServer() )
            {
                var scripts = new List<string>();
                if( con.SqlDialect is FirebirdDialect )
                {
                    scripts.Add( fbSqlScript );
                }
                else if( con.SqlDialect is MsSqlDialectBase )
                {
                    scripts.Add( msSqlScript );
                }

                // At most one script is queued, so the connection is opened once; an unknown
                // dialect skips the database work but still performs the file edit below.
                foreach( var script in scripts )
                {
                    con.Open();
                    using( IDbTransaction t = con.BeginTransaction( IsolationLevel.Unspecified ) )
                    {
                        ScriptHelper.ExecuteScript( con, t, script );
                        t.Commit();
                    }
                }
            }
            #endregion [07.09.2016] T4P-740

            // Modify 'TreeExtenders.module'
            // 25.08.2016 Issue with new adoute units for AIDIDO device support
            {
                var moduleFileName = EPOApp.ExpandFileName( "TreeExtenders.module" );
                // A missing module file is not created; the step then has no effect on disk.
                if( File.Exists( moduleFileName ))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load( moduleFileName );

                    // The pattern match is false both when the root has no Configuration child and
                    // when that child is not an element, and in either case the file is left as it
                    // is.
                    if( doc.DocumentElement.SelectSingleNode( "Configuration" ) is XmlElement configurationNode )
                    {
                        // The XPath matches an item whose PluginFactory child has exactly this
                        // type attribute, which keeps repeated runs from adding duplicates.
                        if( configurationNode.SelectSingleNode(
                            "item/PluginFactory[@type='EPO.Probes.AIDIDO.TreeExtenders']") == null )
                        {
                            // The new item is appended after all existing items and is built as an
                            // item holding LoadOrder plus a PluginFactory with four empty property
                            // elements.
                            var itemNode = doc.CreateElement( "item" );
                            configurationNode.AppendChild(itemNode);

                            var loadOrder = doc.CreateElement("LoadOrder");
                            loadOrder.InnerText = "15";
                            itemNode.AppendChild( loadOrder );

                            var pluginFactory = doc.CreateElement("PluginFactory");
                            pluginFactory.SetAttribute( "type", "EPO.Probes.AIDIDO.TreeExtenders");
                            itemNode.AppendChild( pluginFactory );
                            pluginFactory.AppendChild( doc.CreateElement("IOProperties"));
                            pluginFactory.AppendChild( doc.CreateElement("ADCProperties"));
                            pluginFactory.AppendChild( doc.CreateElement("OneWireProperties"));
                            pluginFactory.AppendChild( doc.CreateElement("OneWireCProperties"));

                            // Saved only when an item was added, so an unchanged file is never
                            // rewritten.
                            doc.Save( moduleFileName );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All four tables share Id, Caption, Device and Port as required columns, while the
        /// threshold columns are nullable REALs; each table gets a unique index on Id instead of a
        /// primary key.
        /// </summary>
        private static readonly string fbSqlScript = @"CREATE TABLE ST_AIDIDO_IO_Nodes (Id INT NOT NULL, Caption VARCHAR(150) NOT NULL,Device VARCHAR(50) NOT NULL,
Port INT NOT NULL);
GO
CREATE UNIQUE INDEX ST_AIDIDO_IO_Idx ON ST_AIDIDO_IO_Nodes (Id);
GO
CREATE TABLE ST_AIDIDO_ADCNodes (Id INT NOT NULL, Caption VARCHAR(150) NOT NULL, Device VARCHAR(50) NOT NULL,
Warning REAL, Critical REAL, LowerWarning REAL, LowerCritical REAL, Port INT NOT NULL);
GO
CREATE UNIQUE INDEX ST_AIDIDO_ADC_Idx ON ST_AIDIDO_ADCNodes (Id);
GO
CREATE TABLE ST_AIDIDO_1WTempNodes (Id INT NOT NULL, Caption VARCHAR(150) NOT NULL, Device VARCHAR(50) NOT NULL,
Warning REAL, Critical REAL, LowerWarning REAL, LowerCritical REAL, Port INT NOT NULL);
GO
CREATE UNIQUE INDEX ST_AIDIDO_1WT_Idx ON ST_AIDIDO_1WTempNodes (Id);
GO
CREATE TABLE ST_AIDIDO_1WCurrentNodes (Id INT NOT NULL, Caption VARCHAR(150) NOT NULL, Device VARCHAR(50) NOT NULL,
Correction REAL, Warning REAL, Critical REAL, GroundSignalLine INT NOT NULL, GroundWarning REAL, GroundCritical REAL, Port INT NOT NULL);
GO
CREATE UNIQUE INDEX ST_AIDIDO_1WC_Idx ON ST_AIDIDO_1WCurrentNodes (Id);
GO";
        /// <summary>
        /// Mirrors the Firebird script column for column, with NULL written out and each unique
        /// index clustered.
        /// </summary>
        private static readonly string msSqlScript = @"CREATE TABLE [ST_AIDIDO_IO_Nodes] ([Id] INT NOT NULL, [Caption] VARCHAR(150) NOT NULL, [Device] VARCHAR(50) NOT NULL,
[Port] INT NOT NULL);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_AIDIDO_IO_Idx] ON [ST_AIDIDO_IO_Nodes] ([Id]);
GO
CREATE TABLE [ST_AIDIDO_ADCNodes] ([Id] INT NOT NULL, [Caption] VARCHAR(150) NOT NULL, [Device] VARCHAR(50) NOT NULL,
[Warning] REAL NULL, [Critical] REAL NULL, [LowerWarning] REAL NULL, [LowerCritical] REAL NULL, [Port] INT NOT NULL);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_AIDIDO_ADC_Idx] ON [ST_AIDIDO_ADCNodes] ([Id]);
GO
CREATE TABLE [ST_AIDIDO_1WTempNodes] ([Id] INT NOT NULL, [Caption] VARCHAR(150) NOT NULL, [Device] VARCHAR(50) NOT NULL,
[Warning] REAL NULL, [Critical] REAL NULL, [LowerWarning] REAL NULL, [LowerCritical] REAL NULL, [Port] INT NOT NULL);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_AIDIDO_1WT_Idx] ON [ST_AIDIDO_1WTempNodes] ([Id]);
GO
CREATE TABLE [ST_AIDIDO_1WCurrentNodes] ([Id] INT NOT NULL, [Caption] VARCHAR(150) NOT NULL, [Device] VARCHAR(50) NOT NULL,
[Correction] REAL NULL, [Warning] REAL NULL, [Critical] REAL NULL, [GroundSignalLine] INT NOT NULL, [GroundWarning] REAL NULL,
[GroundCritical] REAL NULL, [Port] INT NOT NULL);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_AIDIDO_1WC_Idx] ON [ST_AIDIDO_1WCurrentNodes] ([Id]);
GO";
    }
}
