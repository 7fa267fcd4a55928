/*
 * Adds a required UseRegEx flag to Esc_Rule with existing rows set to 1. The scripts are chosen by
 * SQL dialect and run in list order, each in its own committed transaction; other dialects change
 * nothing.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader51
{
    public class Upgrader_2060 : UpgradeStep
    {
        private static readonly string fbSqlScript =
@"ALTER TABLE Esc_Rule ADD
    UseRegEx NUMERIC(1) NOT NULL;
GO";

        /// <summary>
        /// Committed after the ALTER, this UPDATE sets 1 wherever the new Firebird column is still
        /// null.
        /// </summary>
        private static readonly string fbSqlScript2 =
@"UPDATE Esc_Rule 
SET UseRegEx = 1
WHERE UseRegEx IS NULL;
GO";

        /// <summary>
        /// The named default DF_UseRegEx gives existing rows 1 while the column is added and is
        /// dropped right after, so later inserts must supply the value.
        /// </summary>
        private static readonly string msSqlScript =
@"ALTER TABLE [Esc_Rule] ADD
    [UseRegEx] BIT NOT NULL CONSTRAINT DF_UseRegEx DEFAULT 1
GO
ALTER TABLE [Esc_Rule]
    DROP CONSTRAINT DF_UseRegEx
GO";

        public Upgrader_2060()
            : base(2060)
        {

        }

        public override void Upgrade()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();
                List<string> scripts = new List<string>();

                if (conn.SqlDialect is FirebirdDialect)
                {
                    scripts.Add(fbSqlScript);
                    scripts.Add(fbSqlScript2);
                }
                else if (conn.SqlDialect is MsSqlDialectBase)
                {
                    scripts.Add(msSqlScript);
                }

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
    }
}
