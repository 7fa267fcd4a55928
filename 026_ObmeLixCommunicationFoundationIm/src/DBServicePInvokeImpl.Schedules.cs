/*
 * Adds, reads and updates schedules stored over ODBC as one row in as_dashboard_schedule, one
 * linked row in as_dashboard_scheduleemail and any number of rows in as_dashboard_emailreport.
 * Each public method enters Impersonate, opens its own connection from connectionString, traces
 * entry and exit, rethrows FaultException unchanged and replaces any other exception with
 * ReportError(DbOperationFailed). The add and update paths run their statements between
 * DBBeginTransaction and DBCommit, try DBRollBack on failure, and mark ScheduleCache as changed
 * after a commit. The private helpers take the caller's open connection, so they run inside its
 * transaction and leave opening, committing and closing to the caller.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Security.Principal;
using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.Odbc;
using ObmeLix.CommunicationFoundation.Trace;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.CommunicationFoundation.Impl
{
    public partial class DBServicePInvokeImpl : IDBService
    {
        #region IDBService Implementation

        /// <summary>
        /// Inserts the schedule row, its email row and its report rows in one transaction and
        /// returns the identity of the new schedule row.
        /// </summary>
        int IDBService.AddNewSchedule(int userId, Schedule schedule)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());
            // A null schedule is reported as InvalidInputParams before impersonation starts or a
            // connection is opened.
            if (null == schedule)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. schedule is null.", MethodBase.GetCurrentMethod());
                ReportError(ErrorCode.InvalidInputParams);
            }

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: userId: {1}, schedule.Name: '{2}'", MethodBase.GetCurrentMethod(), userId, schedule.Name);

            // Holds the identity of the inserted as_dashboard_schedule row and is assigned only
            // after that insert succeeds.
            int scheduleId = 0;

            try
            {
                // Impersonation is entered before the connection is built, so opening it and every
                // command below run under the impersonated identity. Disposing the context at the
                // end of the using block reverts the impersonation.
                WindowsImpersonationContext impersonationContext = Impersonate();
                using (impersonationContext)
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(this.connectionString))
                    {
                        try
                        {
                            odbcConn.Open();
                            DBBeginTransaction(odbcConn);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", MethodBase.GetCurrentMethod());

                            string sqlCmd;
                            OdbcCommand odbcCmd;
                            // A single timestamp is taken, so CreatedAt and LastModifiedAt of the
                            // new row are equal.
                            DateTime time = DateTime.Now;

                            // Id is set to -1 before the name check and is not changed afterwards.
                            // Callers get the new ID from the return value, not from schedule.Id.
                            schedule.Id = -1;
                            // A duplicate name for this user stops the add before anything is
                            // written. If ReportError raises a FaultException, the catch below
                            // rolls back and rethrows it instead of replacing it with
                            // DbOperationFailed.
                            if (IsNameConflict(odbcConn, userId, schedule))
                            {
                                ASTrace.TraceWarning(COMPONENT_NAME, "{0}: Name conflict. User ID: {1}, Schedule name: '{2}'",
                                    MethodBase.GetCurrentMethod(), userId, schedule.Name);
                                ReportError(ErrorCode.ScheduleNameDuplicate);
                            }

                            // add new schedule
                            sqlCmd = @"INSERT INTO as_dashboard_schedule (
	Name, Description, ActionType, ScheduleType, 
	ScheduleParam, ActionTime, RepeatFrom, RepeatType, 
	RepeatParam, LastActionTime, ActedTimes, UserID, 
	CreatedAt, LastModifiedAt ) 
VALUES ( ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";

                            // ODBC binds parameters by position to the ? markers, so the Add calls
                            // must keep the order of the column list above. The @ names do not
                            // choose the column.
                            odbcCmd = odbcConn.CreateCommand();
                            odbcCmd.CommandTimeout = commandTimeOut;
                            odbcCmd.CommandText = sqlCmd;
                            odbcCmd.Parameters.Add(new OdbcParameter("@Name", schedule.Name));
                            odbcCmd.Parameters.Add(new OdbcParameter("@Description", schedule.Description));
                            // ActionType is written as Email whatever value the incoming schedule
                            // holds.
                            odbcCmd.Parameters.Add(new OdbcParameter("@ActionType", Convert.ToInt32(Schedule.TActionType.Email)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleType", Convert.ToInt32(schedule.ScheduleType)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleParam", schedule.ScheduleParam));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ActionTime", schedule.ActionTime));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatFrom", schedule.RepeatFrom));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatType", Convert.ToInt32(schedule.RepeatType)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatParam", schedule.RepeatParam));
                            // A new schedule has not run yet, so LastActionTime is stored as NULL
                            // and ActedTimes as 0.
                            odbcCmd.Parameters.Add(new OdbcParameter("@LastActionTime", DBNull.Value));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ActedTimes", Convert.ToInt32(0)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@UserId", Convert.ToInt32(userId)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@CreatedAt", time));
                            odbcCmd.Parameters.Add(new OdbcParameter("@LastModifiedAt", time));
                            TraceOdbcCommand(odbcCmd);
                            odbcCmd.ExecuteNonQuery();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Insert into as_dashboard_schedule OK.", MethodBase.GetCurrentMethod());

                            // GetIdentityValue is called right after the insert on the same
                            // connection. Its result becomes the ScheduleID foreign key of the
                            // email row below and the method's return value.
                            scheduleId = GetIdentityValue(odbcConn);

                            // add new email info
                            sqlCmd = @"INSERT INTO as_dashboard_scheduleemail ( 
	ScheduleID, SenderName, 
	FromAddress, ToAddresses, CCAddresses, Priority, 
	MailSubject, MailComment ) 
VALUES ( ?, ?, ?, ?, ?, ?, ?, ? )";
                            odbcCmd = odbcConn.CreateCommand();
                            odbcCmd.CommandTimeout = commandTimeOut;
                            odbcCmd.CommandText = sqlCmd;
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleID", Convert.ToInt32(scheduleId)));
                            // schedule.EmailInfo is used here without a null check. A null
                            // EmailInfo throws inside the transaction, which is rolled back and
                            // reported as DbOperationFailed.
                            odbcCmd.Parameters.Add(new OdbcParameter("@SenderName", schedule.EmailInfo.SenderName));
                            odbcCmd.Parameters.Add(new OdbcParameter("@FromAddress", schedule.EmailInfo.From));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ToAddresses", schedule.EmailInfo.To));
                            odbcCmd.Parameters.Add(new OdbcParameter("@CCAddresses", schedule.EmailInfo.CC));
                            odbcCmd.Parameters.Add(new OdbcParameter("@Priority", Convert.ToInt32(schedule.EmailInfo.Priority)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@MailSubject", schedule.EmailInfo.MailSubject));
                            odbcCmd.Parameters.Add(new OdbcParameter("@MailComment", schedule.EmailInfo.MailComment));
                            TraceOdbcCommand(odbcCmd);
                            odbcCmd.ExecuteNonQuery();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Insert into as_dashboard_scheduleemail OK.", MethodBase.GetCurrentMethod());

                            // The email row's identity, not the schedule ID, is the EmailID under
                            // which the report rows are inserted next.
                            int emailInfoId = GetIdentityValue(odbcConn);

                            // add report list
                            InsertEmailReports(odbcConn, emailInfoId, schedule.EmailInfo.Reports);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Insert reports OK.", MethodBase.GetCurrentMethod());

                            // The commit follows all three inserts, so a failure in any of them
                            // leaves no partial schedule behind after the rollback.
                            DBCommit(odbcConn);

                            ASTrace.TraceInformation(COMPONENT_NAME, "New schedule added. Schedule ID: {0}, Schedule name: '{1}'", scheduleId, schedule.Name);

                            // The cache is flagged only after a successful commit, so a
                            // rolled-back add never marks it as changed.
                            ScheduleCache cache = ScheduleCache.GetInstance();
                            cache.SetDataChanged();

                        }
                        catch (Exception e)
                        {
                            // Any failure reaches this handler, including the ReportError call
                            // from the name check. The rollback is attempted, and its own
                            // exception is swallowed so it cannot hide the original one.
                            ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error adding new schedule.", MethodBase.GetCurrentMethod());
                            try
                            {
                                DBRollBack(odbcConn);
                            }
                            catch
                            {
                            }
                            // FaultException instances are rethrown as they are, so an error code
                            // already chosen above reaches the caller. Every other exception is
                            // replaced with DbOperationFailed.
                            if (e is FaultException)
                            {
                                throw;
                            }
                            ReportError(ErrorCode.DbOperationFailed);
                        }
                        finally
                        {
                            // Errors from Close are ignored. The enclosing using block still
                            // disposes the connection.
                            try
                            {
                                odbcConn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // The outer handler only traces and rethrows. It covers failures of Impersonate as
                // well as faults coming out of the inner handler.
                ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error.", MethodBase.GetCurrentMethod());
                throw;
            }
            finally
            {
                // The exit event is traced on both success and failure.
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            return scheduleId;
        }

        /// <summary>
        /// Loads one schedule, its email info and its reports into a new object. It returns 0 on
        /// success, -1 with schedule set to null when no row has the ID, and -2 with schedule set
        /// to null on any exception. Everything runs inside one try/catch, so the method reports
        /// failure only through these codes, which GetSchedule maps to errors.
        /// </summary>
        private int GetOneSchedule(OdbcConnection odbcConn, int scheduleId, out Schedule schedule)
        {
            try
            {
                schedule = new Schedule();

                string sqlCmd = "SELECT * FROM as_dashboard_schedule WHERE ID = ?";
                OdbcCommand odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.Parameters.Add(new OdbcParameter("@ID", Convert.ToInt32(scheduleId)));
                TraceOdbcCommand(odbcCmd);
                // Only the first row matching the ID is read.
                OdbcDataReader reader = odbcCmd.ExecuteReader();
                if (!reader.Read())
                {
                    ASTrace.TraceWarning(COMPONENT_NAME, "{0}: Schedule ID not found. Schedule ID: {1}", MethodBase.GetCurrentMethod(), scheduleId);
                    schedule = null;
                    return -1;
                }

                // Columns are read by name through GetInt32, GetString and GetDateTime.
                // ScheduleType and RepeatType are cast straight from their stored integers to the
                // enum types.
                schedule.Id = GetInt32(reader, "ID");
                schedule.UserId = GetInt32(reader, "UserID");
                schedule.Name = GetString(reader, "Name");
                schedule.Description = GetString(reader, "Description");
                schedule.ScheduleType = (Schedule.TScheduleType)GetInt32(reader, "ScheduleType");
                schedule.ScheduleParam = GetString(reader, "ScheduleParam");
                schedule.ActionTime = GetDateTime(reader, "ActionTime");
                schedule.RepeatFrom = GetDateTime(reader, "RepeatFrom");
                schedule.RepeatType = (ObmeLix.CommunicationFoundation.TransferObject.Schedule.TRepeatType)GetInt32(reader, "RepeatType");
                schedule.RepeatParam = GetString(reader, "RepeatParam");
                schedule.LastActionTime = GetDateTime(reader, "LastActionTime");
                schedule.ActedTimes = GetInt32(reader, "ActedTimes");
                schedule.CreatedAt = GetDateTime(reader, "CreatedAt");
                schedule.LastModifiedAt = GetDateTime(reader, "LastModifiedAt");
                // Each reader is closed before the next command runs, so only one reader is open
                // at a time on this connection.
                reader.Close();


                sqlCmd = "SELECT * FROM as_dashboard_scheduleemail WHERE ScheduleID = ?";
                odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleID", Convert.ToInt32(schedule.Id)));
                TraceOdbcCommand(odbcCmd);
                reader = odbcCmd.ExecuteReader();
                // A schedule with no email row is treated as a read failure. The exception thrown
                // here is caught below and yields -2.
                if (!reader.Read())
                {
                    throw new Exception();
                }

                schedule.EmailInfo = new ObmeLix.CommunicationFoundation.TransferObject.ScheduleEmail();
                // The email row's own ID is the key for the report query below.
                int emailInfoId = GetInt32(reader, "ID");
                schedule.EmailInfo.SenderName = GetString(reader, "SenderName");
                schedule.EmailInfo.From = GetString(reader, "FromAddress");
                schedule.EmailInfo.To = GetString(reader, "ToAddresses");
                schedule.EmailInfo.CC = GetString(reader, "CCAddresses");
                schedule.EmailInfo.Priority = GetInt32(reader, "Priority");
                schedule.EmailInfo.MailSubject = GetString(reader, "MailSubject");
                schedule.EmailInfo.MailComment = GetString(reader, "MailComment");
                reader.Close();

                // Every matching report row is collected. When there are none, the schedule gets
                // an empty array rather than null.
                List<EmailReport> reports = new List<EmailReport>();
                sqlCmd = "SELECT * FROM as_dashboard_emailreport WHERE EmailID = ?";
                odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.Parameters.Add(new OdbcParameter("@EmailID", Convert.ToInt32(emailInfoId)));
                TraceOdbcCommand(odbcCmd);
                reader = odbcCmd.ExecuteReader();
                while (reader.Read())
                {
                    EmailReport report = new EmailReport();
                    report.ReportId = GetInt32(reader, "ReportID");
                    report.ReportParam = GetString(reader, "ReportParam");
                    reports.Add(report);
                }

                schedule.EmailInfo.Reports = reports.ToArray();
                reader.Close();
            }
            catch (Exception e)
            {
                // Any exception becomes -2, so a caller cannot tell a query failure from a missing
                // email row.
                ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error getting schedule. Schedule ID: {1}", MethodBase.GetCurrentMethod(), scheduleId);
                schedule = null;
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Performs a read-only lookup. It opens a connection without a transaction and maps
        /// GetOneSchedule's result codes to service errors.
        /// </summary>
        Schedule IDBService.GetSchedule(int scheduleId)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: scheduleId: {1}", MethodBase.GetCurrentMethod(), scheduleId);

            Schedule schedule = null;

            try
            {
                WindowsImpersonationContext impersonationContext = Impersonate();
                using (impersonationContext)
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(this.connectionString))
                    {
                        try
                        {
                            odbcConn.Open();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", MethodBase.GetCurrentMethod());

                            // A result of 0 means schedule is filled. -1 becomes ScheduleNotFound,
                            // and -2 or any other value becomes DbOperationFailed. For example, ID
                            // 42 with a schedule row but no email row throws inside
                            // GetOneSchedule, which returns -2, so the caller sees
                            // DbOperationFailed.
                            int retVal = GetOneSchedule(odbcConn, scheduleId, out schedule);
                            switch (retVal)
                            {
                                case -1:
                                    ReportError(ErrorCode.ScheduleNotFound);
                                    break;

                                case -2:
                                    ReportError(ErrorCode.DbOperationFailed);
                                    break;

                                case 0:
                                    break;

                                default:
                                    ReportError(ErrorCode.DbOperationFailed);
                                    break;
                            }

                            ASTrace.TraceInformation(COMPONENT_NAME, "Get schedule OK. Schedule ID: {0}, Schedule name: '{1}'", scheduleId, schedule.Name);
                        }
                        catch (Exception e)
                        {
                            ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error getting schedule. Schedule ID: {1}", MethodBase.GetCurrentMethod(), scheduleId);
                            // No rollback is needed here because nothing is written. Faults pass
                            // through unchanged, and other exceptions become DbOperationFailed.
                            if (e is FaultException)
                            {
                                throw;
                            }
                            ReportError(ErrorCode.DbOperationFailed);
                        }
                        finally
                        {
                            try
                            {
                                odbcConn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Traces and rethrows anything that escapes the inner handler or Impersonate.
                ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error.", MethodBase.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

            return schedule;
        }

        /// <summary>
        /// COUNT(*) always returns exactly one row, so the single Read needs no check, and a count
        /// of 0 means the ID is absent. Query errors propagate to the caller's transaction handler,
        /// while the finally block only closes the reader.
        /// </summary>
        private bool IsScheduleExisted(OdbcConnection odbcConn, int scheduleId)
        {
            string sqlCmd;
            OdbcCommand odbcCmd = null;
            OdbcDataReader reader = null;

            try
            {
                sqlCmd = "SELECT COUNT(*) AS Count FROM as_dashboard_schedule WHERE ID = ?";
                odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.Parameters.Add(new OdbcParameter("@ID", Convert.ToInt32(scheduleId)));
                TraceOdbcCommand(odbcCmd);
                reader = odbcCmd.ExecuteReader();
                reader.Read();
                return (0 != GetInt32(reader, "Count"));
            }
            finally
            {
                if (null != reader) reader.Close();
            }
        }

        /// <summary>
        /// Returns the ID of the schedule's email row, or -1 when there is none. If several rows
        /// match, the first one read is used. The reader is closed in finally even when the query
        /// throws.
        /// </summary>
        private int GetScheduleEmailRecId(OdbcConnection odbcConn, int scheduleId)
        {
            string sqlCmd;
            OdbcCommand odbcCmd = null;
            OdbcDataReader reader = null;

            try
            {
                sqlCmd = "SELECT ID FROM as_dashboard_scheduleemail WHERE ScheduleID = ?";
                odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleID", Convert.ToInt32(scheduleId)));
                TraceOdbcCommand(odbcCmd);
                reader = odbcCmd.ExecuteReader();
                if (!reader.Read())
                {
                    return -1;
                }
                return GetInt32(reader, "ID");
            }
            finally
            {
                if (null != reader) reader.Close();
            }
        }

        /// <summary>
        /// Deletes every report row of one email row. Deleting zero rows is not an error.
        /// </summary>
        private void ClearEmailReports(OdbcConnection odbcConn, int emailId)
        {
            string sqlCmd = "DELETE FROM as_dashboard_emailreport WHERE EmailID = ?";
            OdbcCommand odbcCmd = odbcConn.CreateCommand();
            odbcCmd.CommandText = sqlCmd;
            odbcCmd.CommandTimeout = commandTimeOut;
            odbcCmd.Parameters.Add(new OdbcParameter("@EmailID", Convert.ToInt32(emailId)));
            TraceOdbcCommand(odbcCmd);
            odbcCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts one row per report, building a fresh command each time. An empty array writes
        /// nothing, and a null array throws from the foreach, which the caller's handler turns into
        /// a rollback.
        /// </summary>
        private void InsertEmailReports(OdbcConnection odbcConn, int emailId, EmailReport[] reports)
        {
            string sqlCmd;
            OdbcCommand odbcCmd = null;
            foreach (EmailReport report in reports)
            {
                sqlCmd = @"INSERT INTO as_dashboard_emailreport ( 
	EmailID, ReportID, ReportParam ) 
VALUES ( ?, ?, ? )";
                odbcCmd = odbcConn.CreateCommand();
                odbcCmd.CommandTimeout = commandTimeOut;
                odbcCmd.CommandText = sqlCmd;
                odbcCmd.Parameters.Add(new OdbcParameter("@EmailID", Convert.ToInt32(emailId)));
                odbcCmd.Parameters.Add(new OdbcParameter("@ReportID", Convert.ToInt32(report.ReportId)));
                odbcCmd.Parameters.Add(new OdbcParameter("@ReportParam", report.ReportParam));
                TraceOdbcCommand(odbcCmd);
                odbcCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rewrites an existing schedule in one transaction. It checks that the schedule exists and
        /// that its name is free, updates the schedule and email rows, then replaces the whole
        /// report list. ActionType, LastActionTime, ActedTimes, UserID and CreatedAt keep their
        /// stored values.
        /// </summary>
        void IDBService.UpdateSchedule(Schedule schedule)
        {
            ASTrace.Trace(ASEvents.V000004, MethodBase.GetCurrentMethod());

            if (null == schedule)
            {
                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Invalid parameter. schedule is null", MethodBase.GetCurrentMethod());
                ReportError(ErrorCode.InvalidInputParams);
            }

            // schedule.Id from the caller selects the rows that every statement below touches.
            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Schedule ID: {1}", MethodBase.GetCurrentMethod(), schedule.Id);

            try
            {
                WindowsImpersonationContext impersonationContext = Impersonate();
                using (impersonationContext)
                {
                    using (OdbcConnection odbcConn = new OdbcConnection(connectionString))
                    {
                        try
                        {
                            odbcConn.Open();
                            DBBeginTransaction(odbcConn);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Connect database OK.", MethodBase.GetCurrentMethod());

                            string sqlCmd;
                            OdbcCommand odbcCmd;
                            // LastModifiedAt receives the time of this call. CreatedAt is not
                            // touched.
                            DateTime time = DateTime.Now;

                            // The existence check runs first so a missing ID is reported as
                            // ScheduleNotFound. Otherwise the UPDATE statements would simply match
                            // no rows without raising an error.
                            if (!IsScheduleExisted(odbcConn, schedule.Id))
                            {
                                ASTrace.TraceError(COMPONENT_NAME, null, "{0}: Schedule doesn't exist. Schedule ID: {1}",
                                MethodBase.GetCurrentMethod(), schedule.Id);
                                ReportError(ErrorCode.ScheduleNotFound);
                            }
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Check schedule existence OK.", MethodBase.GetCurrentMethod());

                            // The conflict check uses schedule.UserId from the incoming object.
                            // This method never reads or changes the stored UserID column.
                            if (IsNameConflict(odbcConn, schedule.UserId, schedule))
                            {
                                ASTrace.TraceWarning(COMPONENT_NAME, "{0}: Name conflict. User ID: {1}, Schedule name: '{2}'",
                                    MethodBase.GetCurrentMethod(), schedule.UserId, schedule.Name);
                                ReportError(ErrorCode.ScheduleNameDuplicate);
                            }

                            sqlCmd = @"UPDATE as_dashboard_schedule 
SET Name = ?, 
	Description = ?, 
	ScheduleType = ?, 
	ScheduleParam = ?, 
	ActionTime = ?, 
	RepeatFrom = ?, 
	RepeatType = ?, 
	RepeatParam = ?, 
	LastModifiedAt = ? 
WHERE ID = ?";

                            // Parameters bind by position, first to the ? markers in the SET list
                            // and then to ID for the WHERE clause. Reordering the Add calls
                            // without the SQL, or the SQL without the Add calls, writes values
                            // into the wrong columns.
                            odbcCmd = odbcConn.CreateCommand();
                            odbcCmd.CommandText = sqlCmd;
                            odbcCmd.CommandTimeout = commandTimeOut;
                            odbcCmd.Parameters.Add(new OdbcParameter("@Name", schedule.Name));
                            odbcCmd.Parameters.Add(new OdbcParameter("@Description", schedule.Description));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleType", Convert.ToInt32(schedule.ScheduleType)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleParam", schedule.ScheduleParam));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ActionTime", schedule.ActionTime));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatFrom", schedule.RepeatFrom));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatType", Convert.ToInt32(schedule.RepeatType)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@RepeatParam", schedule.RepeatParam));
                            odbcCmd.Parameters.Add(new OdbcParameter("@LastModifiedAt", time));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ID", Convert.ToInt32(schedule.Id)));
                            TraceOdbcCommand(odbcCmd);
                            odbcCmd.ExecuteNonQuery();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Update as_dashboard_schedule OK.", MethodBase.GetCurrentMethod());

                            sqlCmd = @"UPDATE as_dashboard_scheduleemail 
SET SenderName = ?, 
	FromAddress = ?, 
	ToAddresses = ?, 
	CCAddresses = ?, 
	Priority = ?, 
	MailSubject = ?, 
	MailComment = ? 
WHERE ScheduleID = ?";
                            // The email row is matched by ScheduleID rather than by its own ID, so
                            // the schedule ID is bound last for the WHERE clause.
                            odbcCmd = odbcConn.CreateCommand();
                            odbcCmd.CommandText = sqlCmd;
                            odbcCmd.CommandTimeout = commandTimeOut;
                            odbcCmd.Parameters.Add(new OdbcParameter("@SenderName", schedule.EmailInfo.SenderName));
                            odbcCmd.Parameters.Add(new OdbcParameter("@FromAddress", schedule.EmailInfo.From));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ToAddresses", schedule.EmailInfo.To));
                            odbcCmd.Parameters.Add(new OdbcParameter("@CCAddresses", schedule.EmailInfo.CC));
                            odbcCmd.Parameters.Add(new OdbcParameter("@NPriorityame", Convert.ToInt32(schedule.EmailInfo.Priority)));
                            odbcCmd.Parameters.Add(new OdbcParameter("@MailSubject", schedule.EmailInfo.MailSubject));
                            odbcCmd.Parameters.Add(new OdbcParameter("@MailComment", schedule.EmailInfo.MailComment));
                            odbcCmd.Parameters.Add(new OdbcParameter("@ScheduleID", Convert.ToInt32(schedule.Id)));
                            TraceOdbcCommand(odbcCmd);
                            odbcCmd.ExecuteNonQuery();
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Update as_dashboard_scheduleemail OK.", MethodBase.GetCurrentMethod());

                            // Reports are replaced rather than compared. With 3 stored reports and
                            // 2 in the update, all 3 rows are deleted and 2 are inserted, all
                            // under the email row ID looked up here.
                            int scheduleEmailRecId = GetScheduleEmailRecId(odbcConn, schedule.Id);
                            ClearEmailReports(odbcConn, scheduleEmailRecId);
                            InsertEmailReports(odbcConn, scheduleEmailRecId, schedule.EmailInfo.Reports);
                            ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Update reports OK.", MethodBase.GetCurrentMethod());

                            // The commit comes after the report swap, so a failure partway through
                            // restores both the old rows and the old report list on rollback.
                            DBCommit(odbcConn);

                            ASTrace.TraceInformation(COMPONENT_NAME, "Schedule updated. Schedule ID: {0}, New schedule name: '{1}'", schedule.Id, schedule.Name);

                            // The cache is flagged only once the update is committed.
                            ScheduleCache cache = ScheduleCache.GetInstance();
                            cache.SetDataChanged();
                        }
                        catch (Exception e)
                        {
                            // Handling matches AddNewSchedule. The rollback is attempted with its
                            // errors swallowed, faults are rethrown, and other exceptions become
                            // DbOperationFailed.
                            ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error updating schedule. Schedule ID: {1}", MethodBase.GetCurrentMethod(), schedule.Id);
                            try
                            {
                                DBRollBack(odbcConn);
                            }
                            catch
                            {
                            }
                            if (e is FaultException)
                            {
                                throw;
                            }
                            ReportError(ErrorCode.DbOperationFailed);
                        }
                        finally
                        {
                            try
                            {
                                // Errors from Close are ignored, and the using block still
                                // disposes the connection.
                                odbcConn.Close();
                            }
                            catch
                            {
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Traces and rethrows anything that escapes the inner handler or Impersonate, and
                // the finally block below traces the exit event in either case.
                ASTrace.TraceError(COMPONENT_NAME, e, "{0}: Error.", MethodBase.GetCurrentMethod());
                throw;
            }
            finally
            {
                ASTrace.Trace(ASEvents.V000005, MethodBase.GetCurrentMethod());
            }

        }
        #endregion IDBService Implementation
    }
}
