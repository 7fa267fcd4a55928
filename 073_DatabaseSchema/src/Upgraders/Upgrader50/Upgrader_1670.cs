/*
 * Rebuilds ST_LabelNodes_Id_Idx as a unique index over Id and Name, dropping and recreating it
 * with the dialect's own script. Each dialect adds exactly one script, which runs in one committed
 * transaction. An unknown dialect leaves the list empty and the connection unopened.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1670 : UpgradeStep {
        public Upgrader_1670 ()
            : base(1670)
        {
        }

        public override void Upgrade()
        {
            #region [17.02.2016] T4P-562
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
            #endregion [17.02.2016] T4P-562
        }

        /// <summary>
        /// SET STATISTICS makes Firebird recompute the selectivity of the newly created index.
        /// </summary>
        private static readonly string fbSqlScript = @"DROP INDEX ST_LabelNodes_Id_Idx;
GO
CREATE UNIQUE INDEX ST_LabelNodes_Id_Idx ON ST_LabelNodes (
Id,
Name);
GO
SET Statistics INDEX ST_LabelNodes_Id_Idx;
";
        /// <summary>
        /// On SQL Server the recreated index is also clustered, so table rows are stored in (Id,
        /// Name) order.
        /// </summary>
        private static readonly string msSqlScript = @"DROP INDEX [ST_LabelNodes].[ST_LabelNodes_Id_Idx];
GO
CREATE UNIQUE CLUSTERED INDEX [ST_LabelNodes_Id_Idx] ON [ST_LabelNodes] (
[Id],
[Name]);
GO";
    }
}
