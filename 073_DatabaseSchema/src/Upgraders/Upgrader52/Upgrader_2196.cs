/*
 * Creates the ST_Note table, linked to ST_Nodes through a NodeId foreign key, with the script that
 * matches the connection's dialect. At most one script is queued, and it runs in one transaction
 * that commits after all of its statements. An unknown dialect leaves the connection unopened.
 */
using System.Collections.Generic;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using System.Data;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52 {
    public class Upgrader_2196 : UpgradeStep {
        public Upgrader_2196()
            : base(2196) {
        }

        public override void Upgrade() {
            using (var con = SqlConnection.CreateFromServer()) {
                var scripts = new List<string>();
                if (con.SqlDialect is FirebirdDialect) {
                    scripts.Add(fbSqlScript);
                }
                else if (con.SqlDialect is MsSqlDialectBase) {
                    scripts.Add(msSqlScript);
                }

                foreach (string script in scripts) {
                    con.Open();
                    using (IDbTransaction t = con.BeginTransaction(IsolationLevel.Unspecified)) {
                        ScriptHelper.ExecuteScript(con, t, script);
                        t.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// When is quoted because WHEN is a reserved word in Firebird SQL, and Id values come from
        /// the Gen_ST_Note generator rather than an identity column.
        /// </summary>
        private static readonly string fbSqlScript = @"CREATE TABLE ST_Note (
    Id INT NOT NULL,
    NodeId INT NOT NULL,
    ""When"" TIMESTAMP NOT NULL,
    UserName VARCHAR(50) NOT NULL,
    Note BLOB SUB_TYPE 1 NOT NULL,
    PRIMARY KEY (Id)
);
GO
CREATE GENERATOR Gen_ST_Note;
GO
ALTER TABLE ST_Note
    ADD CONSTRAINT FK_STNote_N_Id FOREIGN KEY (NodeId) REFERENCES ST_Nodes(Id);
GO";
        /// <summary>
        /// NodeId is created NOT NULL here; Upgrader_2285 later makes it nullable and adds
        /// NoteDataKey.
        /// </summary>
        private static readonly string msSqlScript = @"CREATE TABLE [ST_Note] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [NodeId] INT NOT NULL,
    [When] DATETIME NOT NULL,
    [UserName] VARCHAR(50) NOT NULL,
    [Note] TEXT NOT NULL,
    PRIMARY KEY ([Id])
);
GO
ALTER TABLE [ST_Note]
    ADD CONSTRAINT [FK_STNote_N_Id] FOREIGN KEY ([NodeId]) REFERENCES [ST_Nodes]([Id])
GO";
    }
}
