/*
 * Wraps one open SQL connection. Each constructor opens it at once, so a bad connection string or
 * an unreachable server throws from the constructor. Every command created afterwards is bound to
 * that connection with the session's timeout in seconds. Disposing, or calling Close, disposes the
 * connection, and later CreateSqlCommand calls throw ObjectDisposedException.
 */
using System.Data.SqlClient;
using System;

namespace ObmeLix.Agent.SPSO12
{
    public class SqlSession : IDisposable
    {
        /// <summary>
        /// Seconds per command, used by the constructors without a timeout argument.
        /// </summary>
        public const int DefaultCommandTimeout = 3600; // 1 hour

        public SqlSession(SqlConnInfo connInfo)
            : this(connInfo, DefaultCommandTimeout)
        {
        }

        int m_commandTimeOut = DefaultCommandTimeout;

        public SqlSession(SqlConnInfo connInfo, int commandTimeout)
        {
            string connStr = connInfo.ConnectionString;
            m_sqlConn = new SqlConnection(connStr);
            m_sqlConn.Open();
            m_commandTimeOut = commandTimeout;
        }

        public SqlSession(string connStr)
            : this(connStr, DefaultCommandTimeout)
        {
        }

        public SqlSession(string connStr, int commandTimeout)
        {
            // Parsing through the builder rejects a malformed string before any connection
            // attempt, and the connection receives the builder's rebuilt string.
            SqlConnectionStringBuilder ssb = new SqlConnectionStringBuilder(connStr);

            m_sqlConn = new SqlConnection(ssb.ToString());
            m_sqlConn.Open();
            m_commandTimeOut = commandTimeout;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        public void Close()
        {
            Dispose();
        }

        void CheckDisposed()
        {
            if (m_disposed)
                throw new ObjectDisposedException("SqlSession");
        }

        /// <summary>
        /// The second and later calls find m_disposed set and do nothing. With disposing false, the
        /// connection is left alone and only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_sqlConn != null)
                    {
                        m_sqlConn.Dispose();
                        m_sqlConn = null;
                    }
                }
            }
            m_disposed = true;
        }

        public SqlCommand CreateSqlCommand(string cmdStr)
        {
            CheckDisposed();

            // The returned command is not tracked by the session; disposing the session disposes
            // the connection it points to.
            SqlCommand sqlcmd = new SqlCommand(cmdStr, m_sqlConn);
            sqlcmd.CommandTimeout = m_commandTimeOut;
            return sqlcmd;
        }

        public SqlCommand CreateSqlCommand()
        {
            CheckDisposed();

            SqlCommand sqlcmd = new SqlCommand();
            sqlcmd.Connection = m_sqlConn;
            sqlcmd.CommandTimeout = m_commandTimeOut;
            return sqlcmd;
        }

        SqlConnection m_sqlConn;

        bool m_disposed = false;
    }
} //namespace
