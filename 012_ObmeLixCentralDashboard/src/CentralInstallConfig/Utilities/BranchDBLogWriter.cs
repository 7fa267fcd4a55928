/*
 * Writes one row of severity, message and local timestamp into the branch log table of the
 * database named by BranchConfig, running under the identity returned by SyncSecurity.Impersonate.
 * AddBranchDBLog builds a parameterized insert through AddParameter and passes it to
 * PrintfSqlCommandInfo, so the statement with its values filled in reaches the text log, and then
 * executes it. Failures are written to Logger and never reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using ObmeLix.CentralDashboard.RemotingService;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    class BranchDBLogWriter
    {
        public static void AddBranchDBLog(SyncLogSeverity severity, string message)
        {
            Logger.Current.WriteLog("Enter AddBranchDBLog()", LogLevel.INFO);
            // The impersonation scope encloses the whole connection lifetime, so it is disposed
            // only after the finally block has closed the connection.
            using (SyncSecurity.Impersonate())
            {
                SqlConnection conn = null;
                try
                {
                    conn = new SqlConnection(BranchConfig.Instance.ASDBConnectionString);
                    conn.Open();
                    SqlCommand command = conn.CreateCommand();
                    // int.Parse throws when the configured timeout is missing or not a whole
                    // number, and the command then falls back to 300 seconds.
                    try
                    {
                        command.CommandTimeout = int.Parse(BranchConfig.Instance.ASDB.Timeout);
                    }
                    catch
                    {
                        command.CommandTimeout = 300;
                    }
                    command.CommandText = string.Format("insert into dbo.cdb_branch_logs(Severity, Message, DateTime) Values(@Severity, @Message, @DateTime)");

                    AddParameter(command, "@Severity", SqlDbType.Int, severity);
                    AddParameter(command, "@Message", SqlDbType.VarChar, message);
                    // DateTime.Now stores local machine time, not UTC.
                    AddParameter(command, "@DateTime", SqlDbType.DateTime, DateTime.Now);


                    // The statement is logged before execution, so its text is recorded even when
                    // ExecuteNonQuery fails.
                    PrintfSqlCommandInfo(command);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any failure in opening, preparing or executing lands here and is only
                    // logged, so a caller cannot tell whether the row was written.
                    Logger.Current.WriteLog("AddBranchDBLog Error: " + ex.Message, LogLevel.ERROR);
                }
                finally
                {
                    // conn stays null when the SqlConnection constructor throws, for instance on a
                    // malformed connection string, hence the null check.
                    if (conn != null && conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
            Logger.Current.WriteLog("Leave AddBranchDBLog()", LogLevel.INFO);
        }

        /// <summary>
        /// Sets the typed SqlValue with an explicit SqlDbType, so each parameter carries the type
        /// the caller chose rather than one inferred from the value.
        /// </summary>
        private static void AddParameter(SqlCommand command, string parameterName, SqlDbType parameterType, object parameterValue)
        {
            SqlParameter newParameter = command.CreateParameter();

            newParameter.ParameterName = parameterName;
            newParameter.SqlDbType = parameterType;
            newParameter.SqlValue = parameterValue;

            command.Parameters.Add(newParameter);
        }

        /// <summary>
        /// Builds a readable copy of the command text with each parameter name replaced by its
        /// value, for the log only; the command itself is not changed.
        /// </summary>
        private static void PrintfSqlCommandInfo(SqlCommand command)
        {
            Logger.Current.WriteLog("Enter PrintfSqlCommandInfo()", LogLevel.INFO);
            if (command != null)
            {
                String commandText = command.CommandText;

                foreach (SqlParameter parameter in command.Parameters)
                {
                    // Character and date types are wrapped in single quotes and others are
                    // inserted bare, so severity 2 with message disk full logs as Values(2, 'disk
                    // full', followed by the quoted date.
                    if (parameter.SqlDbType == SqlDbType.VarChar ||
                        parameter.SqlDbType == SqlDbType.Char ||
                        parameter.SqlDbType == SqlDbType.NChar ||
                        parameter.SqlDbType == SqlDbType.NText ||
                        parameter.SqlDbType == SqlDbType.NVarChar ||
                        parameter.SqlDbType == SqlDbType.Text ||
                        parameter.SqlDbType == SqlDbType.DateTime ||
                        parameter.SqlDbType == SqlDbType.DateTime2)
                    {
                        commandText = commandText.Replace(parameter.ParameterName, "\'" + parameter.Value.ToString() + "\'");
                    }
                    else
                    {
                        commandText = commandText.Replace(parameter.ParameterName, parameter.Value.ToString());
                    }
                }

                Logger.Current.WriteLog("command.CommandText = " + commandText, LogLevel.INFO);
            }
            Logger.Current.WriteLog("Leave PrintfSqlCommandInfo()", LogLevel.INFO);
        }
    }
}
