/*
 * Deletes schedules, lists schedules, records schedule action history, and writes, reads and
 * clears log messages in the database over ODBC. Each IDBService method follows one pattern: trace
 * entry, check arguments, enter the Impersonate() context, open a fresh OdbcConnection, run
 * parameterized SQL, and close the connection in a finally block. Methods that write wrap their
 * SQL in DBBeginTransaction/DBCommit and roll back on error. Inner handlers trace the error,
 * rethrow a FaultException unchanged and pass anything else to ReportError. An outer handler
 * traces and rethrows, and the events V000004 and V000005 bracket every call. Private helpers
 * delete one schedule, map message levels to the integers stored in the log table, and test the
 * bit flags used to build the log query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data.SqlClient;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

using System.Web;
using System.Web.Services;
using ObmeLix.CommunicationFoundation.Trace;
using System.Security.Principal;
using System.Data.Odbc;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Deletes one schedule and its email rows in a single transaction on a connection the
        /// caller has already opened. It returns 0 on success, -1 when no schedule has that ID and
        /// -2 when any step throws. The caller owns the connection and this method only begins,
        /// commits or rolls back the transaction on it, so a list of IDs can share one open
        /// connection with each deletion committed separately.
        /// </summary>
        private int DeleteOneSchedule(OdbcConnection odbcConn, int scheduleId)
        {
            try
            {
                // The transaction starts before the existence check so the check and the deletes
                // run in one unit. On the not-found path it is rolled back rather than left open
                // on the shared connection.
                DBBeginTransaction(odbcConn);
                if (IsScheduleExisted(odbcConn, scheduleId) == false)
                {
                    DBRollBack(odbcConn);
                    // -1 is kept distinct from -2 because DeleteSchedules treats only -2 as a
                    // failure.
                    return -1;
                }

                // Clear email reports of the schedule.
                int scheduleEmailRecId = GetScheduleEmailRecId(odbcConn, scheduleId);
                // The email record ID is looked up before anything is removed, since both the
                // report cleanup here and the scheduleemail DELETE below key on it.
                ClearEmailReports(odbcConn, scheduleEmailRecId);

                // delete as_dashboard_scheduleemail
                {
                  // The email row is removed by the record ID found above, before the schedule
                  // row, so all removals commit or roll back together with the schedule.
                  string deleteScheduleEmailSql = @"DELETE FROM as_dashboard_scheduleemail WHERE ID = ?";
                  OdbcCommand scheduleEmailCommand = odbcConn.CreateCommand();
                  scheduleEmailCommand.CommandText = deleteScheduleEmailSql;
                  scheduleEmailCommand.CommandTimeout = commandTimeOut;
                  // ODBC binds ? placeholders by position, so the name "@ID" is only a label and
                  // the single ? takes this value.
                  scheduleEmailCommand.Parameters.Add(new OdbcParameter("@ID", Convert.ToInt32(scheduleEmailRecId)));
                  TraceOdbcCommand(scheduleEmailCommand);
                  scheduleEmailCommand.ExecuteNonQuery();
                }
                // delete as_dashboard_schedule
                {
                  string deleteSql = @"DELETE FROM as_dashboard_schedule WHERE ID = ?";
                  OdbcCommand deleteCommand = odbcConn.CreateCommand();
                  deleteCommand.CommandText = deleteSql;
                  deleteCommand.CommandTimeout = commandTimeOut;
                  deleteCommand.Parameters.Add(new OdbcParameter("@ID", Convert.ToInt32(scheduleId)));
                  TraceOdbcCommand(deleteCommand);
                  deleteCommand.ExecuteNonQuery();
                }

                // Committing before marking the cache means the data-changed flag is raised only
                // for a deletion that is already committed. It is not raised on the -1 or -2
                // paths.
                DBCommit(odbcConn);

                // Notify backend that schedule update.
                ScheduleCache cache = ScheduleCache.GetInstance();
                cache.SetDataChanged();

                return 0;
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, the cleanup or either DELETE lands here. It is
                // traced with the schedule ID and turned into the -2 return code instead of
                // propagating.
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error deleting schedule. Schedule ID: {1}", System.Reflection.MethodInfo.GetCurrentMethod(), scheduleId);
                try
                {
                    // Rollback errors are swallowed so that a broken connection still yields -2
                    // rather than a new exception escaping from the handler.
                    DBRollBack(odbcConn);
                }
                catch
                {
                }

                return -2;
            }
        }

        // IDBService

        void IDBService.DeleteSchedules(int[] scheduleIds)
        {
            // V000004 marks method entry and the finally at the end traces V000005, so the two
            // bracket every call, including calls that throw.
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            // A null array is traced and passed to ReportError as InvalidArgument before the
            // impersonation context or the connection is set up.
            if (scheduleIds == null)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. scheduleIds is null.", System.Reflection.MethodInfo.GetCurrentMethod());
                this.ReportError(ErrorCode.InvalidArgument);
            }

            try
            {

                // Impersonate() is entered before the connection is created and opened, so the
                // database login runs while that context is active. The using blocks dispose the
                // connection first and the context last.
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            // bOK collects the outcome of the whole batch, so one failed schedule
                            // does not stop the loop and the remaining IDs are still attempted.
                            bool bOK = true;
                            foreach (int scheduleId in scheduleIds)
                            {
                                // Each call commits or rolls back its own transaction, so earlier
                                // deletions stay committed if a later one fails. Only -2 counts as
                                // a failure. A -1 result (no such schedule) goes to the else
                                // branch and is traced as deleted; for example, IDs {4, 99, 7}
                                // with 99 missing finish with bOK still true.
                                if (DeleteOneSchedule(conn, scheduleId) == -2)
                                {
                                    bOK = false;
                                }
                                else
                                {
                                    ASTrace.TraceInformation(COMPONENT_NAME, "Schedule deleted. Schedule ID: {0}", scheduleId);
                                }
                            }

                            if (bOK == false)
                            {
                                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Not all schedules are deleted.", System.Reflection.MethodInfo.GetCurrentMethod() );
                                // DatabaseException is reported once after the loop, however many
                                // IDs failed, and does not say which ones. The per-ID details are
                                // only in the trace written by DeleteOneSchedule.
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error deleting schedules.", System.Reflection.MethodInfo.GetCurrentMethod() );
                            // A FaultException is rethrown unchanged so that its own error code
                            // survives, and any other exception is mapped to DatabaseException.
                            if (ex is FaultException)
                            {
                                throw;
                            }
                            else
                            {
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        finally
                        {
                            // Close errors are ignored so they cannot hide the exception or result
                            // from the try block. The using block still disposes the connection
                            // afterwards.
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer handler only traces and rethrows, so whatever the inner handler raised
                // reaches the caller as is.
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns a user's schedules sorted by name, in two passes. First the matching IDs are
        /// read, then each schedule is loaded in full by GetOneSchedule on the same connection. No
        /// transaction is used because nothing is written.
        /// </summary>
        Schedule[] IDBService.GetScheduleList(int userId)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: User ID: {1}", System.Reflection.MethodInfo.GetCurrentMethod(), userId);

            // Declared outside the connection block so that the return statement after the using
            // blocks can read it.
            List<Schedule> listSchedule = new List<Schedule>();

            try
            {
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            string selectSql = "SELECT * FROM as_dashboard_schedule";
                            // A userId of -1 means all users, and both the WHERE clause and its
                            // parameter are skipped. For userId 5 the text becomes "SELECT * FROM
                            // as_dashboard_schedule WHERE UserID = ? ORDER BY Name ASC" with one
                            // parameter. The two userId checks must stay in step so the
                            // placeholder count matches the parameter count.
                            if( userId != -1) selectSql+= " WHERE UserID = ?";
                            selectSql+=" ORDER BY Name ASC";

                            OdbcCommand selectCommand = conn.CreateCommand();
                            selectCommand.CommandText = selectSql;
                            selectCommand.CommandTimeout = commandTimeOut;

                            if (userId != -1) selectCommand.Parameters.Add(new OdbcParameter("@UserID", Convert.ToInt32(userId)));

                            TraceOdbcCommand(selectCommand);
                            var reader = selectCommand.ExecuteReader();

                            // Get schedule ID list.
                            List<int> listScheduleId = new List<int>();
                            while (reader.Read())
                            {
                                listScheduleId.Add(GetInt32(reader, "ID"));
                            }
                            // The reader is closed before GetOneSchedule runs further commands on
                            // the same connection, so only one result set is active on it at a
                            // time. The ID list keeps the name order from the query.
                            reader.Close();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Get schedule ID list OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            // Get schedule.
                            foreach (int scheduleId in listScheduleId)
                            {
                                Schedule schedule;
                                // Each schedule is fetched by its own query, so N schedules cost
                                // N+1 queries. GetOneSchedule fills the out variable that is then
                                // added to the list.
                                GetOneSchedule(conn, scheduleId, out schedule);
                                listSchedule.Add(schedule);
                            }

                            ASTrace.TraceInformation(COMPONENT_NAME, "Get schedule list OK. User ID: {0}", userId);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error getting schedule list. User ID: {1}", System.Reflection.MethodInfo.GetCurrentMethod(), userId);
                            // Every exception here, FaultException included, is reported as
                            // DatabaseException. No rollback is needed because nothing was
                            // written.
                            this.ReportError(ErrorCode.DatabaseException);
                        }
                        finally
                        {
                            // Close database.
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The list is copied because the contract returns Schedule[]. With no matching
                // rows the result is an empty array, not null.
                return listSchedule.ToArray() ;
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Records when a schedule last acted and how many times, overwriting LastActionTime and
        /// ActedTimes on its as_dashboard_schedule row inside one transaction.
        /// </summary>
        void IDBService.SetScheduleActionHistory(int scheduleId, ScheduleActionHistory actionHistory)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            if (actionHistory == null)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. actionHistory is null.", System.Reflection.MethodInfo.GetCurrentMethod() );
                this.ReportError(ErrorCode.InvalidArgument);
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: scheduleId: {1}", System.Reflection.MethodInfo.GetCurrentMethod(), scheduleId);

            try
            {
               
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            // Beginning the transaction right after opening keeps the existence
                            // check and the UPDATE in one unit. The catch below rolls it back on
                            // any failure, including a missing schedule.
                            DBBeginTransaction(conn);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            if (IsScheduleExisted(conn, scheduleId) == false)
                            {
                                // A missing schedule is reported as ScheduleNotExists from inside
                                // the try. If that surfaces as a FaultException, the catch rolls
                                // back and rethrows it instead of turning it into
                                // DatabaseException.
                                this.ReportError(ErrorCode.ScheduleNotExists);
                            }

                            // Modify as_dashboard_schedule.

                            string updateSql = "UPDATE as_dashboard_schedule SET \n\tLastActionTime = ?, \n\tActedTimes = ? \nWHERE ID = ?";
                            OdbcCommand updateCommand = conn.CreateCommand();
                            updateCommand.CommandText = updateSql;
                            updateCommand.CommandTimeout = commandTimeOut;

                            // The three parameters are added in the order of the ? placeholders in
                            // updateSql: time, count, then ID. ODBC binds them by position, so
                            // reordering either side would bind values to the wrong columns.
                            updateCommand.Parameters.Add(new OdbcParameter("@LastActionTime", actionHistory.LastActionTime));
                            updateCommand.Parameters.Add(new OdbcParameter("@ActedTimes", Convert.ToInt32(actionHistory.ActedTimes)));
                            updateCommand.Parameters.Add(new OdbcParameter("@ScheduleID", Convert.ToInt32(scheduleId)));

                            TraceOdbcCommand(updateCommand);
                            // The affected-row count is not read, so the existence check above is
                            // what detects an unknown schedule ID.
                            updateCommand.ExecuteNonQuery();

                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Update as_dashboard_schedule OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            DBCommit(conn);
                            ASTrace.TraceInformation(COMPONENT_NAME, "Write schedule action history OK. Schedule ID: {0}", scheduleId);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error setting action history. Schedule ID: {1}", System.Reflection.MethodInfo.GetCurrentMethod(), scheduleId);
                            try
                            {
                                // A rollback failure is ignored so that the original exception
                                // still decides what is reported.
                                DBRollBack(conn);
                            }
                            catch
                            {
                            }

                            if (ex is FaultException)
                            {
                                throw;
                            }
                            else
                            {
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        finally
                        {
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Maps a level to the integer stored in the Level column: Error is 1, Information is 2 and
        /// Verbose is 3. Any other enum value also becomes 3, so it is stored as Verbose.
        /// </summary>
        private int MessageLevelToInt(MessageLevel level)
        {
            if (level == MessageLevel.Error) return 1;
            if (level == MessageLevel.Information) return 2;
            if (level == MessageLevel.Verbose) return 3;

            return 3;
        }
        /// <summary>
        /// Inverse of MessageLevelToInt for values read back from the Level column. The values 1, 2
        /// and 3 round-trip exactly, and any other stored number, such as 0 or 7, is read as
        /// Verbose.
        /// </summary>
        private MessageLevel IntToMessageLevel(int intLevel)
        {
            if (intLevel == 1) return MessageLevel.Error;
            if (intLevel == 2) return MessageLevel.Information;
            if (intLevel == 3) return MessageLevel.Verbose;

            return MessageLevel.Verbose;
        }

        /// <summary>
        /// Inserts one row into as_dashboard_logmessage stamped with the service's current local
        /// time, not a time supplied by the caller.
        /// </summary>
        void IDBService.WriteLogMessage(int userId, MessageLevel level, string source, string message)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            // Both strings are required, and a null in either is passed to ReportError as
            // InvalidArgument before the connection is set up. An empty string passes this check.
            if (source == null || message == null)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. source or message is null.", System.Reflection.MethodInfo.GetCurrentMethod());
                this.ReportError(ErrorCode.InvalidArgument);
            }

            // The full message text goes to the verbose trace as well as to the table.
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: userId: {1}, level: {2}, source, '{3}', message: '{4}'", System.Reflection.MethodInfo.GetCurrentMethod(), userId, level, source, message);

            try
            {
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            DBBeginTransaction(conn);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            // Insert into as_dashboard_logmessage.
                            string insertSql = "INSERT INTO as_dashboard_logmessage ( \n\tTime, UserID, Level, Source, Message \n) VALUES ( ?, ?, ?, ?, ? )";

                            OdbcCommand insertCommand = conn.CreateCommand();
                            insertCommand.CommandText = insertSql;
                            insertCommand.CommandTimeout = commandTimeOut;

                            // DateTime.Now is the local clock of the machine running this code.
                            // GetLogMessageList orders messages newest first by this Time column.
                            insertCommand.Parameters.Add( new OdbcParameter("@Time",DateTime.Now));
                            insertCommand.Parameters.Add( new OdbcParameter("@UserID", Convert.ToInt32(userId)));
                            // The level is stored as its integer code so that GetLogMessageList
                            // can turn it back with IntToMessageLevel.
                            insertCommand.Parameters.Add( new OdbcParameter("@Level", Convert.ToInt32(this.MessageLevelToInt(level))));
                            insertCommand.Parameters.Add( new OdbcParameter("@Source", source));
                            insertCommand.Parameters.Add( new OdbcParameter("@Message", message));

                            TraceOdbcCommand(insertCommand);
                            insertCommand.ExecuteNonQuery();

                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Insert into as_dashboard_logmessage OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            // Done.
                            DBCommit(conn);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error writing log message.", System.Reflection.MethodInfo.GetCurrentMethod());
                            try
                            {
                                DBRollBack(conn);
                            }
                            catch
                            {
                            }

                            if (ex is FaultException)
                            {
                                throw;
                            }
                            else
                            {
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        finally
                        {
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// True only when every bit of testFlag is also set in filterFlag. With filterFlag 0b011
        /// and a test flag of 0b010, 0b011 &amp; 0b010 gives 0b010, which equals the flag, so it
        /// matches. With filterFlag 0b001 the result is 0, so it does not match.
        /// </summary>
        private bool FilterLogMessageBy(uint filterFlag, LogMessageFilterFlag testFlag)
        {
            return (filterFlag & (uint)testFlag) == (uint)testFlag;
        }
        /// <summary>
        /// Joins SQL conditions with AND, starting fresh when sql is empty. ("", "A = ?") gives "A
        /// = ?", and ("A = ?", "B = ?") gives "A = ? AND B = ?".
        /// </summary>
        private string AppendSqlFilter(string sql, string filter)
        {
            if (sql == "") return filter;

            return sql + " AND " + filter;
        }

        /// <summary>
        /// Returns log messages newest first, filtered by the flags in filter and optionally paged
        /// by skipping rows while reading. Rows stored with UserID -1 are always included alongside
        /// those of the requested user.
        /// </summary>
        LogMessage[] IDBService.GetLogMessageList(LogMessageFilter filter, int startIndex, int count)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            if (filter == null)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. filter is null.", System.Reflection.MethodInfo.GetCurrentMethod() );
                this.ReportError(ErrorCode.InvalidArgument);
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: User ID: {1}, Source: '{2}'", System.Reflection.MethodInfo.GetCurrentMethod(), filter.UserId, filter.Source);

            var listLogMessage = new List<LogMessage>();

            try
            {
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", System.Reflection.MethodInfo.GetCurrentMethod());

                            // Get log message list.
                            string selectSql;
                            {
                                // params1 extends the IN list and params2 appends a Source
                                // condition, each only when its flag is set. With both flags the
                                // query reads "WHERE UserID IN (-1, ?) AND Source = ?". With
                                // neither flag it reads "WHERE UserID IN (-1)", so only messages
                                // stored with UserID -1 come back.
                                string params1 = "";
                                if (FilterLogMessageBy(filter.FilterFlag, LogMessageFilterFlag.UserId) == true )
                                {
                                    params1 = ", ?";
                                }

                                string params2 = "";
                                if (FilterLogMessageBy(filter.FilterFlag, LogMessageFilterFlag.Source) == true)
                                {
                                    params2 = " AND Source = ?";
                                }

                                selectSql = string.Format( "SELECT * FROM as_dashboard_logmessage \nWHERE UserID IN (-1{0}){1} \nORDER BY Time DESC", params1, params2);
                            }

                            OdbcCommand selectCommand = conn.CreateCommand();
                            selectCommand.CommandText = selectSql;
                            selectCommand.CommandTimeout = commandTimeOut;

                            // Parameters are added in the order their placeholders appear, user ID
                            // before source, and under the same flag tests used to build the text,
                            // so the ? count and the parameter count match.
                            if (FilterLogMessageBy(filter.FilterFlag, LogMessageFilterFlag.UserId) == true)
                            {
                                selectCommand.Parameters.Add(new OdbcParameter("@UserId", Convert.ToInt32(filter.UserId)));
                            }
                            if (FilterLogMessageBy(filter.FilterFlag, LogMessageFilterFlag.Source) == true)
                            {
                                selectCommand.Parameters.Add(new OdbcParameter("@Source", filter.Source));
                            }

                            TraceOdbcCommand(selectCommand);
                            var reader = selectCommand.ExecuteReader();

                            // Paging happens while reading. With startIndex -1 every row is
                            // returned; otherwise only rows startIndex through startIndex + count
                            // - 1 are kept. For startIndex 10 and count 5, lastIndex is 14: rows 0
                            // to 9 are skipped, rows 10 to 14 are added, and the loop stops on
                            // reading row 15. With startIndex 10 and count 0, lastIndex is 9 and
                            // the loop stops at row 10 with nothing added.
                            int index = 0;
                            int lastIndex = startIndex + count - 1;
                            while (reader.Read())
                            {
                                if( startIndex != -1 )
                                {
                                    // Breaking early stops reading once the page is full, but the
                                    // rows before startIndex are still fetched and discarded.
                                    if(index > lastIndex) break;
                                }
                                if( startIndex == -1 || index >= startIndex )
                                {
                                  LogMessage message = new LogMessage();
                                  message.UserId = GetInt32(reader, "UserID");
                                  message.Time = GetDateTime(reader, "Time");
                                  // A stored level other than 1, 2 or 3 comes back as Verbose
                                  // through IntToMessageLevel.
                                  message.Level = this.IntToMessageLevel(GetInt32(reader, "Level"));
                                  message.Source = GetString(reader, "Source");
                                  message.Message = GetString(reader, "Message");

                                  listLogMessage.Add(message);
                                }

                                index += 1;
                            }
                            reader.Close();

                            ASTrace.TraceInformation(COMPONENT_NAME, "Get log message list OK. User ID: {0}", filter.UserId);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error getting log message list.", System.Reflection.MethodInfo.GetCurrentMethod());
                            if (ex is FaultException)
                            {
                                throw;
                            }
                            else
                            {
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        finally
                        {
                            // Close database.
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }

              // The result is an empty array when nothing matches or when the page starts past the
              // last row.
              return listLogMessage.ToArray();
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Deletes log messages inside a transaction. A userId of -1 removes every row in the
        /// table, and any other value removes only rows stored with that exact UserID.
        /// </summary>
        void IDBService.ClearLogMessages(int userId)
        {
            ASTrace.Trace(ASEvents.V000004, System.Reflection.MethodInfo.GetCurrentMethod());

            try
            {
                using (var impersonateContext = Impersonate())
                {
                    using (var conn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            DBBeginTransaction(conn);

                            // Clear log messages.
                            string deleteSql = @"DELETE FROM as_dashboard_logmessage";
                            // For a specific user, the shared UserID -1 rows that
                            // GetLogMessageList shows with every user's messages are kept; only a
                            // call with -1 clears them.
                            if (userId != -1) deleteSql += " WHERE UserID = ?";

                            OdbcCommand deleteCommand = conn.CreateCommand();
                            deleteCommand.CommandText = deleteSql;
                            deleteCommand.CommandTimeout = commandTimeOut;
                            // The parameter is added under the same userId test as the WHERE
                            // clause, so a placeholder exists exactly when a value is bound.
                            if (userId != -1) deleteCommand.Parameters.Add(new OdbcParameter("@UserID", Convert.ToInt32(userId)));

                            TraceOdbcCommand(deleteCommand);
                            deleteCommand.ExecuteNonQuery();

                            DBCommit(conn);
                        }
                        catch (Exception ex)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error clearing log messages. User ID: {1}", System.Reflection.MethodInfo.GetCurrentMethod(),userId);
                            try
                            {
                                // A rollback failure is ignored so that the original exception
                                // still decides what is reported to the caller.
                                DBRollBack(conn);
                            }
                            catch
                            {
                            }
                            if (ex is FaultException)
                            {
                                throw;
                            }
                            else
                            {
                                this.ReportError(ErrorCode.DatabaseException);
                            }
                        }
                        finally
                        {
                            // Close database.
                            try
                            {
                                conn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error.", System.Reflection.MethodInfo.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, System.Reflection.MethodInfo.GetCurrentMethod());
            }
        }
   }
}
