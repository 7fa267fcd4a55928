/*
 * Creates the business view table and its node link table, adds a BusinessViewId column to
 * ST_Nodes, and ties them together with foreign keys. One script is picked by SQL dialect and run
 * in a committed transaction; for other dialects nothing is queued and the connection is never
 * opened.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;

namespace DatabaseSchema.Upgraders.Upgrader51
{
    public class Upgrader_2010 : UpgradeStep
    {
        /// <summary>
        /// In the Firebird script Id has no identity clause, and a generator is created beside each
        /// table; flags are NUMERIC(1) and the image is a BLOB. Both tables exist before the
        /// foreign keys that reference BV_BusinessView, and the ST_Nodes column is added before its
        /// own constraint.
        /// </summary>
        private static readonly string fbSqlScript = 
@"CREATE TABLE BV_BusinessView (
    Id INT NOT NULL,
    Caption VARCHAR(150) NOT NULL,
    Image BLOB NOT NULL,
    PRIMARY KEY (Id)
);
GO
CREATE GENERATOR Gen_BV_BusinessView;
GO
	
CREATE TABLE BV_BusinessViewNodeLink (
    Id INT NOT NULL,
    BusinessViewId INT NOT NULL,
    NodeId INT NOT NULL,
    NodeSubPath VARCHAR(200),
    X INT NOT NULL,
    Y INT NOT NULL,
    FillColorRGB INT NOT NULL,
    UseBorder NUMERIC(1) NOT NULL,
    BorderColorRGB INT NOT NULL,
    ToleranceRGB INT NOT NULL,
    DontColorNormal NUMERIC(1) NOT NULL,
    Opacity INT NOT NULL,
    PRIMARY KEY (Id)
);
GO
CREATE GENERATOR Gen_BV_BusinessViewNodeLink;
GO
ALTER TABLE BV_BusinessViewNodeLink
    ADD CONSTRAINT FK_BVBVNLBV_Id FOREIGN KEY (BusinessViewId) REFERENCES BV_BusinessView(Id);
GO
ALTER TABLE BV_BusinessViewNodeLink
    ADD CONSTRAINT FK_BVBVNLN_Id FOREIGN KEY (NodeId) REFERENCES ST_Nodes(Id);
GO
ALTER TABLE ST_Nodes ADD
    BusinessViewId INT;
GO
ALTER TABLE ST_Nodes
    ADD CONSTRAINT FK_BV_BusinessViewId FOREIGN KEY (BusinessViewId) REFERENCES BV_BusinessView(Id);
GO";

        /// <summary>
        /// On SQL Server Id is an IDENTITY(1,1) column starting at 1, flags are BIT and the image
        /// uses IMAGE. The new ST_Nodes column allows null, so existing nodes need no business view
        /// for the foreign key to hold.
        /// </summary>
        private static readonly string msSqlScript =
@"CREATE TABLE [BV_BusinessView] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [Caption] VARCHAR(150) NOT NULL,
    [Image] IMAGE NOT NULL,
    PRIMARY KEY ([Id])
);
GO
CREATE TABLE [BV_BusinessViewNodeLink] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [BusinessViewId] INT NOT NULL,
    [NodeId] INT NOT NULL,
    [NodeSubPath] VARCHAR(200) NULL,
    [X] INT NOT NULL,
    [Y] INT NOT NULL,
    [FillColorRGB] INT NOT NULL,
    [UseBorder] BIT NOT NULL,
    [BorderColorRGB] INT NOT NULL,
    [ToleranceRGB] INT NOT NULL,
    [DontColorNormal] BIT NOT NULL,
    [Opacity] INT NOT NULL,
    PRIMARY KEY ([Id])
);
GO
ALTER TABLE [BV_BusinessViewNodeLink]
    ADD CONSTRAINT [FK_BVBVNLBV_Id] FOREIGN KEY ([BusinessViewId]) REFERENCES [BV_BusinessView]([Id])
GO
ALTER TABLE [BV_BusinessViewNodeLink]
    ADD CONSTRAINT [FK_BVBVNLN_Id] FOREIGN KEY ([NodeId]) REFERENCES [ST_Nodes]([Id])
GO
ALTER TABLE [ST_Nodes] ADD
    [BusinessViewId] INT NULL
GO
ALTER TABLE [ST_Nodes]
    ADD CONSTRAINT [FK_BV_BusinessViewId] FOREIGN KEY ([BusinessViewId]) REFERENCES [BV_BusinessView]([Id])
GO";

        public Upgrader_2010()
            : base(2010)
        {

        }

        public override void Upgrade()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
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
                    // The connection is opened inside the loop, just before the transaction; with
                    // one script per dialect this happens once.
                    conn.Open();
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
