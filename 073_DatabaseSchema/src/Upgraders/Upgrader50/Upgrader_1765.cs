/*
 * Creates the ST_MergeFolderNodes table and a unique index on its Id column, choosing the Firebird
 * or SQL Server script from the connection's dialect. Only one script is ever queued, and it runs
 * in a single transaction committed after the whole script. Other dialects queue nothing, and the
 * connection stays closed.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1765 : UpgradeStep {
        public Upgrader_1765 ()
            : base(1765)
        {
        }

        public override void Upgrade()
        {
            #region [24.08.2016] T4P-688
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
            #endregion [24.08.2016] T4P-688
        }

        /// <summary>
        /// The table has no primary key, so uniqueness of Id rests only on the unique index;
        /// PropagateBest is NUMERIC(1) where SQL Server uses BIT.
        /// </summary>
        private static readonly string fbSqlScript = @"CREATE TABLE ST_MergeFolderNodes (
Id INT NOT NULL,
Caption VARCHAR(150) NOT NULL,
PropagateBest NUMERIC(1) NOT NULL
);
GO
CREATE UNIQUE INDEX ST_MergeFolderNodes_Id_Idx ON ST_MergeFolderNodes (
Id);
GO";
        /// <summary>
        /// The unique index is clustered, so it also fixes the physical row order by Id.
        /// </summary>
        private static readonly string msSqlScript = @"CREATE TABLE [ST_MergeFolderNodes] (
[Id] INT NOT NULL,
[Caption] VARCHAR(150) NOT NULL,
[PropagateBest] BIT NOT NULL);
GO
CREATE UNIQUE CLUSTERED INDEX [ST_MergeFolderNodes_Id_Idx] ON [ST_MergeFolderNodes] (
[Id]);
GO";
    }
}
