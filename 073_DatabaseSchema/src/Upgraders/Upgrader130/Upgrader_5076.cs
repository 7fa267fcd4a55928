/*
 * Adds an optional Comment column of up to 200 characters to Sec_Users. The script is chosen by
 * the connection's SQL dialect and runs in its own committed transaction; for other dialects
 * nothing is changed.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader130
{
    public class Upgrader_5076 : UpgradeStep
    {
        /// <summary>
        /// Without a NOT NULL clause the Firebird column accepts nulls, matching the explicit NULL
        /// in the SQL Server script, so existing users simply get no comment.
        /// </summary>
        private string fbSqlScript =
            "alter table Sec_Users add Comment VARCHAR(200)";

        private string msSqlScript =
@"alter table [Sec_Users] add [Comment] VARCHAR(200) NULL;
GO";
 
        public Upgrader_5076()
            : base(5076)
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
