/*
 * Adds a NOT NULL Display column holding 'ResponseMs' to the ICMP ping node table, picking the
 * script by the connection's SQL dialect; other dialects run nothing. Each queued script runs in
 * its own transaction, which is committed after ScriptHelper.ExecuteScript returns.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader105
{
    public class Upgrader_5026 : UpgradeStep
    {
        private string fbSqlScript =
@"alter table ST_CommonICMPPingNodes add Display VARCHAR(50) DEFAULT 'ResponseMs' NOT NULL";

        /// <summary>
        /// On SQL Server the named default fills the existing rows during the add and is then
        /// dropped, so later inserts must give Display a value, while the Firebird column keeps its
        /// default.
        /// </summary>
        private string msSqlScript =

@"alter table [ST_CommonICMPPingNodes] add [Display] VARCHAR(50) NOT NULL CONSTRAINT ipd_Created DEFAULT 'ResponseMs';
GO
ALTER TABLE[ST_CommonICMPPingNodes]
    DROP CONSTRAINT ipd_Created
GO";

        public Upgrader_5026()
            : base(5026)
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
