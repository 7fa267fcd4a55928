/*
 * Adds a required PropagateBusinessView flag to ST_Nodes and sets it to 0 for existing nodes. The
 * scripts are chosen by SQL dialect and run in list order, each in its own committed transaction;
 * other dialects change nothing.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader51
{
    public class Upgrader_2055 : UpgradeStep
    {
        private static readonly string fbSqlScript =
@"ALTER TABLE ST_Nodes ADD
    PropagateBusinessView NUMERIC(1) NOT NULL;
GO";

        /// <summary>
        /// Runs as a separate, later transaction, so the column added by the first script is
        /// committed before this UPDATE sets it to 0 wherever it is null.
        /// </summary>
        private static readonly string fbSqlScript2 =
@"UPDATE ST_Nodes 
SET PropagateBusinessView = 0
WHERE PropagateBusinessView IS NULL;
GO";

        /// <summary>
        /// SQL Server fills the existing rows through the named default during the add, then drops
        /// that default, so new rows must set the flag themselves.
        /// </summary>
        private static readonly string msSqlScript =
@"ALTER TABLE [ST_Nodes] ADD
    [PropagateBusinessView] BIT NOT NULL CONSTRAINT DF_PropagateBusinessView DEFAULT 0
GO
ALTER TABLE [ST_Nodes]
    DROP CONSTRAINT DF_PropagateBusinessView
GO";

        public Upgrader_2055()
            : base(2055)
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
