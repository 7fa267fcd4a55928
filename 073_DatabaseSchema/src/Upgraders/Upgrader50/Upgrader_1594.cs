/*
 * Adds a Created column to ST_Nodes and a nullable ServiceWindowId foreign key to Esc_Rule, using
 * per-dialect scripts. Firebird gets two scripts, run in order, each in its own committed
 * transaction. The column changes are therefore committed before the UPDATE fills Created on
 * existing rows. SQL Server needs only one script.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1594 : UpgradeStep {
        public Upgrader_1594 ()
            : base( 1594 )
        {
        }

        public override void Upgrade()
        {
            using( var con = SqlConnection.CreateFromServer() )
            {
                var scripts = new List<string>();
                if( con.SqlDialect is FirebirdDialect )
                {
                    scripts.Add( fbSqlScript );
                    scripts.Add( fbSqlScript2 );

                }
                else if( con.SqlDialect is MsSqlDialectBase )
                {
                    scripts.Add( msSqlScript );
                }

                // Opened even when no script was added for an unknown dialect; the loop then does
                // nothing.
                con.Open();
                foreach( var script in scripts )
                {
                    using( IDbTransaction t = con.BeginTransaction( IsolationLevel.Unspecified ) )
                    {
                        ScriptHelper.ExecuteScript( con, t, script );
                        t.Commit();
                    }
                }
            }
        }

        private static readonly string fbSqlScript = @"ALTER TABLE ST_Nodes ADD
    Created TIMESTAMP NOT NULL;
GO
ALTER TABLE Esc_Rule ADD
    ServiceWindowId INT;
GO
ALTER TABLE Esc_Rule
    ADD CONSTRAINT FK_Esc_R_ServiceWId FOREIGN KEY (ServiceWindowId) REFERENCES SW_ServiceWindow(Id);
";
        private static readonly string fbSqlScript2 = @"UPDATE ST_Nodes 
SET Created = '2001-01-01'
WHERE Created IS NULL;";

        /// <summary>
        /// The DF_Created default exists only while the column is added, so SQL Server fills every
        /// existing row with it; dropping it afterwards means later inserts must supply Created
        /// themselves.
        /// </summary>
        private static readonly string msSqlScript = @"ALTER TABLE [ST_Nodes] ADD
    [Created] DATETIME NOT NULL CONSTRAINT DF_Created DEFAULT '2001-01-01'
GO
ALTER TABLE [ST_Nodes]
    DROP CONSTRAINT DF_Created
GO
ALTER TABLE [Esc_Rule] ADD
    [ServiceWindowId] INT NULL
GO
ALTER TABLE [Esc_Rule]
    ADD CONSTRAINT [FK_Esc_R_ServiceWId] FOREIGN KEY ([ServiceWindowId]) REFERENCES [SW_ServiceWindow]([Id])";
    }
}
