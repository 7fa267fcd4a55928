/*
 * Wraps one SqlConnection that tracks one local transaction, running every operation except
 * Release inside a DBServicePInvokeImpl.Impersonate scope. GetConnection only builds the
 * connection. beginTrans opens it and starts the transaction, and GetReader and ExecuteNoQuery
 * bind their commands to that transaction while transStart is set. commitTrans or rollbackTrans
 * end it and close the connection, and Release rolls back whatever is pending and closes.
 */
using System;
using System.Data.SqlClient;

namespace ObmeLix.CommunicationFoundation.Impl.SyncServiceDumpImple.GDBSync
{
    class SQLDatabaseConnection : DatabaseConnectionWrapper
    {
        private string conString = string.Empty;
        private SqlTransaction trans;
        private Boolean transStart;
        private SqlConnection sqlCon;

        public static SQLDatabaseConnection GetConnection(String instance, String initDB, string username, string password)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                SQLDatabaseConnection dbCon = new SQLDatabaseConnection();
                // Integrated security is used when either credential is null or both are empty.
                // Otherwise the user name and password go into the connection string as a SQL
                // login.
                if (username == null || password == null || (username == string.Empty && password == string.Empty))
                {
                    dbCon.conString = String.Format("Data Source={0}; Initial Catalog={1};Integrated Security=True", instance, initDB);
                }
                else
                {
                    dbCon.conString = String.Format("Data Source={0};Initial Catalog={1}; Persist Security Info=True;User ID={2};PWD={3}", instance, initDB, username, password);
                }

                // The connection is created closed; the server is first contacted when a
                // transaction or command opens it.
                dbCon.sqlCon = new SqlConnection(dbCon.conString);
                dbCon.transStart = false;

                return dbCon;
            }            
        }

        public void beginTrans()
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                if (sqlCon.State == System.Data.ConnectionState.Closed)
                {
                    sqlCon.Open();
                }

                // Starts a ReadCommitted transaction. transStart then routes later commands
                // through trans until commit or rollback.
                trans = sqlCon.BeginTransaction(System.Data.IsolationLevel.ReadCommitted, "SampleTransaction");
                transStart = true;
            }            
        }

        public void commitTrans()
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                if (transStart)
                {
                    // The flag is cleared before committing, so even if Commit throws, later calls
                    // run outside the transaction. Closing afterwards means the next command
                    // reopens the connection.
                    transStart = false;
                    trans.Commit();
                    sqlCon.Close();
                }
            }            
        }

        public void rollbackTrans()
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                if (transStart)
                {
                    transStart = false;
                    trans.Rollback();
                    sqlCon.Close();
                }
            }            
        }

        public SqlDataReader GetReader(String sqlCmd)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                SqlCommand command = null;
                // SqlClient requires a command on a connection with a pending transaction to name
                // that transaction, so the command is bound to trans.
                if (transStart)
                {
                    command = sqlCon.CreateCommand();
                    command.Connection = sqlCon;
                    command.Transaction = trans;
                    command.CommandText = sqlCmd;
                }
                else
                {
                    // Outside a transaction, the connection is closed and reopened before each
                    // reader, which also ends any reader still open on it. The returned reader
                    // keeps the connection open until the caller closes it.
                    if (sqlCon.State == System.Data.ConnectionState.Open)
                    {
                        sqlCon.Close();
                    }
                    sqlCon.Open();
                    command = new SqlCommand(sqlCmd, sqlCon);
                }
                return command.ExecuteReader();
            }            
        }

        public int ExecuteNoQuery(string query)
        {
            using (DBServicePInvokeImpl.Impersonate())
            {
                SqlCommand command;
                if (this.transStart)
                {
                    command = this.sqlCon.CreateCommand();
                    command.Connection = this.sqlCon;
                    command.Transaction = this.trans;
                    command.CommandText = query;
                }
                else
                {
                    // Unlike GetReader, this reuses an already open connection and leaves it open
                    // afterwards. The result is the affected row count.
                    if (this.sqlCon.State == System.Data.ConnectionState.Closed)
                    {
                        this.sqlCon.Open();
                    }
                    command = new SqlCommand(query, this.sqlCon);
                }
                return command.ExecuteNonQuery();
            }            
        }

        public void Release()
        {
            try
            {
                // Rollback and close sit in separate try blocks, so a failed rollback is traced
                // and the connection is still closed.
                if (this.transStart && this.trans != null)
                {
                    this.trans.Rollback();
                    this.transStart = false;
                }
            }
            catch (Exception ex)
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.TraceError(this.ToString(), ex.Message);
            }

            try
            {
                if (this.sqlCon != null && this.sqlCon.State != System.Data.ConnectionState.Closed)
                {
                    this.sqlCon.Close();
                }
            }
            catch (Exception ex)
            {
                ObmeLix.CommunicationFoundation.Trace.ASTrace.TraceError(this.ToString(), ex.Message);
            }
        }
    }
}
