/*
 * Adds a nullable NoteDataKey column to ST_Note and removes the NOT NULL rule from its NodeId
 * column, with two scripts per dialect. The connection is opened once, and each script gets its
 * own transaction. The new column therefore stays committed even if the second script fails.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52 {
    public class Upgrader_2285 : UpgradeStep
    {
        public Upgrader_2285 () : base( 2285 )
        {
        }

        public override void Upgrade()
        {
            using( var con = SqlConnection.CreateFromServer() )
            {
                con.Open();

                var scripts = new List<string>();
                if( con.SqlDialect is FirebirdDialect )
                {
                    scripts.Add( fbSqlScript1 );
                    scripts.Add( fbSqlScript2 );
                }
                else if( con.SqlDialect is MsSqlDialectBase )
                {
                    scripts.Add( msSqlScript1 );
                    scripts.Add( msSqlScript2 );
                }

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

        private static readonly string fbSqlScript1 = @"ALTER TABLE ST_Note ADD
    NoteDataKey VARCHAR(250);
GO";
        /// <summary>
        /// Firebird keeps the NOT NULL flag in the RDB$RELATION_FIELDS system table, so clearing
        /// RDB$NULL_FLAG there drops the rule; the names are upper case because unquoted
        /// identifiers are stored that way.
        /// </summary>
        private static readonly string fbSqlScript2 = @"UPDATE RDB$RELATION_FIELDS SET RDB$NULL_FLAG = NULL
WHERE RDB$FIELD_NAME = 'NODEID' AND RDB$RELATION_NAME = 'ST_NOTE';
GO";

        private static readonly string msSqlScript1 = @"ALTER TABLE [ST_Note] ADD
    [NoteDataKey] VARCHAR(250) NULL
GO";
        private static readonly string msSqlScript2 = @"ALTER TABLE [ST_Note] ALTER COLUMN
    [NodeId] INT NULL
GO";
    }
}
