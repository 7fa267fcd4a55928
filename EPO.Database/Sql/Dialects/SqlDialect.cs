using System;
using System.Data;
using Npgsql;

namespace EPO.Database.Sql.Dialects
{
    /// <summary>
    /// What differs between the database servers: quoting of names, making connections, reading
    /// back the id an insert generated, and the module revision table.
    /// </summary>
    [Serializable]
    public abstract class SqlDialect
    {
        public virtual string QuoteName(string name)
        {
            return "\"" + name + "\"";
        }

        public abstract IDbConnection CreateConnection(string connectionString);

        /// <summary>
        /// The insert statement extended so that it returns the generated value of the id column.
        /// </summary>
        public virtual string ReturningId(string insert, string idColumn)
        {
            return insert + " RETURNING " + QuoteName(idColumn);
        }

        /// <summary>
        /// Creates the Modules table (module name, revision) when it does not exist.
        /// </summary>
        public abstract string CreateModulesTable { get; }

        /// <summary>
        /// The dialect of a connection: the one a <see cref="SqlConnection"/> was made with, else
        /// the one its provider speaks.
        /// </summary>
        public static SqlDialect For(IDbConnection connection)
        {
            SqlConnection sqlConnection = connection as SqlConnection;
            if (sqlConnection != null)
            {
                return sqlConnection.SqlDialect;
            }
            if (connection is NpgsqlConnection)
            {
                return new PostgresqlDialect();
            }
            if (connection is System.Data.SqlClient.SqlConnection)
            {
                return new MsSqlDialect();
            }
            throw new NotSupportedException("No SQL dialect for " + connection.GetType());
        }
    }

    [Serializable]
    public class PostgresqlDialect : SqlDialect
    {
        public override IDbConnection CreateConnection(string connectionString)
        {
            return new NpgsqlConnection(connectionString);
        }

        public override string CreateModulesTable
        {
            get { return "CREATE TABLE IF NOT EXISTS \"Modules\" (\"Id\" SERIAL PRIMARY KEY, \"ModuleName\" VARCHAR(150) NOT NULL, \"Revision\" INT NOT NULL)"; }
        }
    }

    [Serializable]
    public abstract class MsSqlDialectBase : SqlDialect
    {
        public override string QuoteName(string name)
        {
            return "[" + name + "]";
        }

        public override IDbConnection CreateConnection(string connectionString)
        {
            return new System.Data.SqlClient.SqlConnection(connectionString);
        }

        public override string ReturningId(string insert, string idColumn)
        {
            return insert + "; SELECT CAST(SCOPE_IDENTITY() AS INT)";
        }

        public override string CreateModulesTable
        {
            get { return "IF OBJECT_ID('Modules') IS NULL CREATE TABLE [Modules] ([Id] INT IDENTITY(1,1) PRIMARY KEY, [ModuleName] VARCHAR(150) NOT NULL, [Revision] INT NOT NULL)"; }
        }
    }

    /// <summary>
    /// SQL Server.
    /// </summary>
    [Serializable]
    public class MsSqlDialect : MsSqlDialectBase
    {
    }

    /// <summary>
    /// Firebird: no data provider for it is part of this program, so it cannot be connected to.
    /// </summary>
    [Serializable]
    public class FirebirdDialect : SqlDialect
    {
        public override IDbConnection CreateConnection(string connectionString)
        {
            throw new NotSupportedException("No Firebird data provider is installed");
        }

        public override string CreateModulesTable
        {
            get { throw new NotSupportedException("No Firebird data provider is installed"); }
        }
    }
}
