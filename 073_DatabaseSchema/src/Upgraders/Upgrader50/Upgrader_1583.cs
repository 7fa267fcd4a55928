/*
 * Creates the Esc_Rule table and its foreign key to Sec_Users, using the script for whichever of
 * two SQL dialects the server connection reports. Upgrade picks the Firebird or SQL Server script
 * by dialect. It opens the connection only when a script was chosen. The whole script then runs
 * inside one transaction that is committed at the end.
 */
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader50 {
    public class Upgrader_1583 : UpgradeStep {
        public Upgrader_1583 ()
            : base(1583)
        {
        }

        public override void Upgrade()
        {
            using( var con = SqlConnection.CreateFromServer() )
            {
                // Stays null for any other dialect, so the step does nothing and never opens the
                // connection.
                string script = null;
                if( con.SqlDialect is FirebirdDialect )
                {
                    script = fbSqlScript;
                }
                else if( con.SqlDialect is MsSqlDialectBase )
                {
                    script = msSqlScript;
                }

                if( script != null )
                {
                    con.Open();
                    using( IDbTransaction t = con.BeginTransaction( IsolationLevel.Unspecified ) )
                    {
                        ScriptHelper.ExecuteScript( con, t, script );
                        t.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Firebird has no IDENTITY column here, so Id values come from the Gen_Esc_Rule generator,
        /// and Enabled is NUMERIC(1) where SQL Server uses BIT.
        /// </summary>
        private static readonly string fbSqlScript = @"CREATE TABLE Esc_Rule (
    Id INT NOT NULL,
    Enabled NUMERIC(1) NOT NULL,
    UserId INT,
    Description VARCHAR(150) NOT NULL,
    AlarmDelay INT NOT NULL,
    ResetDelay INT NOT NULL,
    Culture VARCHAR(10),
    Status VARCHAR(30) NOT NULL,
    Category VARCHAR(150),
    RegEx VARCHAR(250),
    ActionAsXml BLOB SUB_TYPE 1 NOT NULL,
    PRIMARY KEY (Id)
);
GO
CREATE GENERATOR Gen_Esc_Rule;
/* SET GENERATOR Gen_Esc_Rule TO 1000; */
GO
ALTER TABLE Esc_Rule
ADD CONSTRAINT FK_Esc_R_UserId FOREIGN KEY (UserId) REFERENCES Sec_Users(Id);";
        /// <summary>
        /// Id is IDENTITY(1,1), so SQL Server assigns the keys itself, starting at 1.
        /// </summary>
        private static readonly string msSqlScript = @"CREATE TABLE [Esc_Rule] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [Enabled] BIT NOT NULL,
    [UserId] INT NULL,
    [Description] VARCHAR(150) NOT NULL,
    [AlarmDelay] INT NOT NULL,
    [ResetDelay] INT NOT NULL,
    [Culture] VARCHAR(10) NULL,
    [Status] VARCHAR(30) NOT NULL,
    [Category] VARCHAR(150) NULL,
    [RegEx] VARCHAR(250) NULL,
    [ActionAsXml] TEXT NOT NULL,
    PRIMARY KEY ([Id])
);
GO
ALTER TABLE [Esc_Rule]
    ADD CONSTRAINT [FK_Esc_R_UserId] FOREIGN KEY ([UserId]) REFERENCES [Sec_Users]([Id])";
    }
}
