/*
 * Wraps one SQL Server connection that opens as soon as a session is built. It hands out commands
 * bound to that connection, each with the session's timeout. After Dispose or Close, creating a
 * command throws ObjectDisposedException. Commands are not tracked, so callers dispose of them.
 */
using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12
{
    public class SqlSession : IDisposable
    {
        public SqlSession(SqlConnInfo connInfo)
            : this( connInfo, DefaultCommandTimeout )
        {
        }
        public SqlSession(SqlConnInfo connInfo, int commandTimeout)
        {
            string connStr = connInfo.ConnectionString;
            m_sqlConn = new SqlConnection( connStr );
            // Because Open runs in the constructor, a failed connection throws here and no session
            // is returned.
            m_sqlConn.Open();
            m_commandTimeOut = commandTimeout;
        }
        
        public SqlSession(string connStr)
            : this( connStr, DefaultCommandTimeout )
        {
        }
        public SqlSession(string connStr, int commandTimeout)
        {
            // The builder parses the connection string, so a malformed string throws before any
            // connection is attempted.
            SqlConnectionStringBuilder sqlConStrBuilder = new SqlConnectionStringBuilder( connStr );
            m_sqlConn = new SqlConnection( sqlConStrBuilder.ToString() );
            m_sqlConn.Open();
            m_commandTimeOut = commandTimeout;
        }

        #region IDisposable Members
        public void Dispose()
        {
            this.Dispose( true );
        }

        public void Close()
        {
            this.Dispose();
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing beyond setting the flag again, because m_sqlConn
            // is already null.
            if ( !m_disposed && m_sqlConn != null )
            {
                if ( disposing )
                {
                    // Dispose managed resource associated with m_sqlConn.
                    m_sqlConn.Dispose();
                    m_sqlConn = null;
                }
            }
            m_disposed = true;
        }

        private void CheckDisposed()
        {
            if ( m_disposed )
            {
                throw new ObjectDisposedException( "SqlSession" );
            }
        }
        #endregion

        public SqlCommand CreateSqlCommand(string cmdStr)
        {
            CheckDisposed();
            SqlCommand sqlCmd = new SqlCommand( cmdStr, m_sqlConn );
            sqlCmd.CommandTimeout = this.m_commandTimeOut;
            return sqlCmd;
        }
        public SqlCommand CreateSqlCommand()
        {
            CheckDisposed();
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Connection = this.m_sqlConn;
            sqlCmd.CommandTimeout = this.m_commandTimeOut;
            return sqlCmd;
        }

        /// <summary>
        /// This value is in seconds, as SqlCommand.CommandTimeout expects, so 3600 allows each
        /// command one hour.
        /// </summary>
        public const int DefaultCommandTimeout = 3600;

        private int m_commandTimeOut = DefaultCommandTimeout;
        private SqlConnection m_sqlConn;
        private bool m_disposed = false;
    }
}
