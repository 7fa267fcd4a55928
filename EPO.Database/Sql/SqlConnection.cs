using System;
using System.Configuration;
using System.Data;
using EPO.Database.Sql.Dialects;

namespace EPO.Database.Sql
{
    /// <summary>
    /// A database: the connection string and the dialect spoken to it.
    /// </summary>
    public class SqlDatabase
    {
        /// <summary>
        /// The connection string the server's database is found under when no name is given.
        /// </summary>
        public const string DefaultName = "EPO";

        private readonly SqlDialect dialect;
        private readonly string connectionString;

        public SqlDatabase(SqlDialect dialect, string connectionString)
        {
            this.dialect = dialect;
            this.connectionString = connectionString;
        }

        /// <summary>
        /// A PostgreSQL database when the string names a Host, else SQL Server.
        /// </summary>
        public static SqlDatabase CreateFromString(string connectionString)
        {
            bool postgres = connectionString.IndexOf("Host=", StringComparison.OrdinalIgnoreCase) >= 0;
            return new SqlDatabase(postgres ? (SqlDialect)new PostgresqlDialect() : new MsSqlDialect(), connectionString);
        }

        /// <summary>
        /// The server's database of the given name (null: <see cref="DefaultName"/>), from the
        /// connectionStrings of the program's configuration; providerName "Npgsql" is PostgreSQL,
        /// "FirebirdSql.Data.FirebirdClient" Firebird, any other SQL Server.
        /// </summary>
        public static SqlDatabase FromServer(string databaseName)
        {
            string name = databaseName ?? DefaultName;
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new InvalidOperationException(string.Format("No connection string named {0} is configured", name));
            }
            SqlDialect dialect;
            switch (settings.ProviderName)
            {
                case "Npgsql":
                    dialect = new PostgresqlDialect();
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    dialect = new FirebirdDialect();
                    break;
                default:
                    dialect = new MsSqlDialect();
                    break;
            }
            return new SqlDatabase(dialect, settings.ConnectionString);
        }

        public SqlDialect SqlDialect
        {
            get { return dialect; }
        }

        public SqlConnection CreateSqlConnection()
        {
            return new SqlConnection(dialect, dialect.CreateConnection(connectionString));
        }
    }

    /// <summary>
    /// A connection to a database together with the dialect it speaks.
    /// </summary>
    public class SqlConnection : IDbConnection
    {
        private readonly SqlDialect dialect;
        private readonly IDbConnection connection;

        public SqlConnection(SqlDialect dialect, IDbConnection connection)
        {
            this.dialect = dialect;
            this.connection = connection;
        }

        public static SqlConnection CreateFromServer()
        {
            return CreateFromServer(null);
        }

        public static SqlConnection CreateFromServer(string databaseName)
        {
            return SqlDatabase.FromServer(databaseName).CreateSqlConnection();
        }

        public SqlDialect SqlDialect
        {
            get { return dialect; }
        }

        public string ConnectionString
        {
            get { return connection.ConnectionString; }
            set { connection.ConnectionString = value; }
        }

        public int ConnectionTimeout
        {
            get { return connection.ConnectionTimeout; }
        }

        public string Database
        {
            get { return connection.Database; }
        }

        public ConnectionState State
        {
            get { return connection.State; }
        }

        public IDbTransaction BeginTransaction()
        {
            return connection.BeginTransaction();
        }

        /// <summary>
        /// Unspecified gives the database's default isolation.
        /// </summary>
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return il == IsolationLevel.Unspecified ? connection.BeginTransaction() : connection.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            connection.ChangeDatabase(databaseName);
        }

        public void Close()
        {
            connection.Close();
        }

        public IDbCommand CreateCommand()
        {
            return connection.CreateCommand();
        }

        public void Open()
        {
            connection.Open();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
