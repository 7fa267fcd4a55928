/*
 * Creates the ST_CommonEmailNodes table with a unique index on Id, using the script for the
 * connection's dialect. Upgrade queues at most one script, opens the connection for it and commits
 * it as one transaction. With an unrecognised dialect nothing runs.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1795 : UpgradeStep {
        public Upgrader_1795 ()
            : base(1795)
        {
        }

        public override void Upgrade()
        {
            #region [12.09.2016] T4P-638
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
            #endregion [12.09.2016] T4P-638
        }

        /// <summary>
        /// Warning and Critical are the only nullable columns, so rows may omit them while Caption,
        /// DataKey and Device are required; Id is kept unique by the index alone, as there is no
        /// primary key.
        /// </summary>
        private static readonly string fbSqlScript = @"CREATE TABLE ST_CommonEmailNodes (
Id INT NOT NULL,
Caption VARCHAR(150) NOT NULL,
DataKey VARCHAR(250) NOT NULL,
Device VARCHAR(50) NOT NULL,
Warning REAL,
Critical REAL
);
GO
CREATE UNIQUE INDEX ST_CommonEmailNodes_Id_Idx ON ST_CommonEmailNodes (
Id
);
GO";
        /// <summary>
        /// Same columns as the Firebird script, with NULL stated explicitly and the index made
        /// clustered.
        /// </summary>
        private static readonly string msSqlScript = @"CREATE TABLE [ST_CommonEmailNodes] (
[Id] INT NOT NULL,
[Caption] VARCHAR(150) NOT NULL,
[DataKey] VARCHAR(250) NOT NULL,
[Device] VARCHAR(50) NOT NULL,
[Warning] REAL NULL,
[Critical] REAL NULL
);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_CommonEmailNodes_Id_Idx] ON [ST_CommonEmailNodes] (
[Id]
);
GO";
    }
}
