/*
 * Runs a one-minute timer that checks the cached schedules and, for each schedule that is due,
 * records the run, generates its reports into temp folders, merges them into one HTML email with
 * images as inline attachments, sends it over SMTP, logs the outcome to the database and deletes
 * the folders. The constructor starts a dedicated STA thread that hosts a hidden WPF window and
 * its dispatcher. Each due schedule starts its own thread, but that thread hands the work to this
 * dispatcher with Invoke, so schedule runs execute one at a time on the chart thread. The path of
 * a run is timer_Elapsed, then ShouldScheduleBeDoneNow, then DoScheduleThreadProc, then
 * SendScheduledReports, which calls GenerateReports and then GenerateEmailContent. Action history,
 * SMTP settings, log messages and report data all go through the DBService property.
 */
using ObmeLix.UI.Dashboard.Common.ParamString;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Packaging;
using System.ServiceProcess;
using System.Data;
using System.Windows;
using System.Windows.Threading;
using Infragistics.Windows.Chart;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl.ScheduleTypes;
using ObmeLix.CommunicationFoundation.Impl.Email;
using ObmeLix.CommunicationFoundation.Impl.Reports;
using ObmeLix.CommunicationFoundation.Impl.Reports.Helpers;
using ObmeLix.CommunicationFoundation.Trace;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.CommunicationFoundation.Impl
{
	/// <summary>
	/// Owns one timer and one chart thread for its lifetime. Start only starts the timer, because
	/// the chart thread is already running once the constructor returns.
	/// </summary>
	public class Scheduler
	{
		#region Private methods

		/// <summary>
		/// Source tag passed with every database log entry, while COMPONENT_NAME is the category
		/// used for trace output.
		/// </summary>
		private static readonly string LOG_MESSAGE_SOURCE = "Scheduler";
		private static readonly string COMPONENT_NAME = "Scheduler";
		/// <summary>
		/// Display name of the sender, read from resources. The From address itself comes from the
		/// SMTP settings.
		/// </summary>
		private static readonly string DEFAULT_SENDER_NAME = WPFDashboard.Scheduler_EmailSenderName;
		/// <summary>
		/// 60 000 ms. A schedule fires only when a tick lands inside its action hour and minute, or
		/// when the next tick passes over that minute, so this interval must stay at or below one
		/// minute.
		/// </summary>
		private static readonly int WAKE_UP_INTERVAL = 60 * 1000;
		/// <summary>
		/// Each report writes this file into its own temp folder. GenerateEmailContent reads it
		/// back and treats every other non-zip file in that folder as an image to attach.
		/// </summary>
		private static readonly string REPORT_FILENAME = "report.html";

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the chart thread.
		/// </summary>
		private System.Timers.Timer timer;
		/// <summary>
		/// STA thread whose dispatcher runs every schedule. DoScheduleThreadProc finds it through
		/// Dispatcher.FromThread.
		/// </summary>
		private Thread ReportGenThread;
		/// <summary>
		/// MinValue means no tick has happened yet, so the first tick never counts a minute as
		/// skipped.
		/// </summary>
		private DateTime lastTickTime = DateTime.MinValue;

		/// <summary>
		/// Creates the timer without starting it, and starts the chart thread right away so its
		/// dispatcher exists before schedules arrive. STA is required because the thread hosts WPF
		/// objects.
		/// </summary>
		public Scheduler()
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
			timer = new System.Timers.Timer();
			timer.Interval = WAKE_UP_INTERVAL;
			timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);

			ReportGenThread = new Thread(new ThreadStart(DoGenChart));
			ReportGenThread.SetApartmentState(ApartmentState.STA);
			ReportGenThread.Start();
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
		}

		/// <summary>
		/// Disposes only the timer. The chart thread and its dispatcher are left running.
		/// </summary>
		~Scheduler()
		{
			timer.Dispose();
		}

		/// <summary>
		/// An exception from timer.Start is traced and swallowed, so the caller is not told that
		/// the scheduler failed to start.
		/// </summary>
		public void Start()
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
			try
			{
				timer.Start();
				ASTrace.TraceInformation(COMPONENT_NAME, "Dashboard scheduler started.");
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "Failed to start Dashboard scheduler.");
			}
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
		}

		/// <summary>
		/// Blocks for the life of the thread, because both RunChartWindow and Dispatcher.Run return
		/// only when the dispatcher shuts down.
		/// </summary>
		private void DoGenChart()
		{
			try
			{
				RunChartWindow();
			}
			catch (Exception ex)
			{
				// No WPF (Mono): the thread runs its dispatcher without the window, so schedules
				// still run on it; a report that draws a chart then fails as a report.
				ASTrace.TraceError(COMPONENT_NAME, ex, "The chart window cannot be created; reports are made without charts.");
				// Runs a dispatcher on this thread even without a window. Dispatcher.FromThread in
				// DoScheduleThreadProc returns null for a thread that has no dispatcher.
				Dispatcher.Run();
			}
		}

		/// <summary>
		/// A hidden 1x1 window with no taskbar entry gives WPF a live application and dispatcher on
		/// this thread, so that reports can render charts here. app.Run blocks until the
		/// application shuts down.
		/// </summary>
		private void RunChartWindow()
		{
			Application app = new Application();
			Window win = new Window();
			win.ShowInTaskbar = false;
			win.WindowStyle = WindowStyle.None;
			win.Visibility = Visibility.Hidden;
			win.Height = 1;
			win.Width = 1;
			app.Run(win);
		}

		/// <summary>
		/// Called once a minute. It loads the schedules and starts one worker thread for each
		/// schedule that is due in this minute or in a minute the previous tick missed.
		/// </summary>
		private void timer_Elapsed(Object sender, System.Timers.ElapsedEventArgs eventArgs)
		{
			try
			{
				// Get now
				DateTime now = DateTime.Now;

				// A tick that drifts past a minute boundary leaves the minute before this one unchecked
				DateTime thisMinute = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
				DateTime skippedMinute = thisMinute.AddMinutes(-1);
				bool minuteSkipped = lastTickTime != DateTime.MinValue && lastTickTime < skippedMinute;
				// Updated before the schedule list is loaded, so a tick whose load fails still
				// moves the marker forward.
				lastTickTime = now;

				// Get schedule list
				Schedule[] scheduleList = null;
				try
				{
					// A failed or null lookup is logged to the database under user id -1 and
					// traced, and the loop below then runs over an empty array.
					ScheduleCache cache = ScheduleCache.GetInstance();
					scheduleList = cache.GetScheduleList();
					if (scheduleList == null)
					{
						throw new ApplicationException("Failed to get schedule list");
					}
				}
				catch (Exception e)
				{
					WriteLogMessage(-1, MessageLevel.ML_ERROR, WPFDashboard.Scheduler_FailedToGetScheduleList);
					ASTrace.TraceError(COMPONENT_NAME, e, "Failed to get schedule list.");
				}
				finally
				{
					// Guarantees a non-null array for the loop, whether the lookup threw or
					// returned null.
					if (scheduleList == null)
					{
						scheduleList = new Schedule[0];
					}
				}

				// Look up whether there are some schedules need to be done at this moment
				foreach (Schedule schedule in scheduleList)
				{
					try
					{
						// The skipped-minute check uses the start of that minute and is evaluated
						// only when the current check fails. Either way, a schedule gets at most
						// one thread per tick.
						if (ShouldScheduleBeDoneNow(schedule, now) || (minuteSkipped && ShouldScheduleBeDoneNow(schedule, skippedMinute)))
						{
							// The new thread does no report work itself. It only queues the run on
							// the chart thread's dispatcher and waits for it to finish.
							Thread threadProc = new Thread(new ParameterizedThreadStart(DoScheduleThreadProc));
							threadProc.SetApartmentState(ApartmentState.STA);
							threadProc.Start(schedule);
						}
					}
					catch (Exception ex)
					{
						// Caught per schedule, so a schedule whose parameters fail to parse does
						// not stop the others on this tick.
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0} error.", MethodBase.GetCurrentMethod());
					}
				}
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0} error.", MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Applies the checks in this order: the schedule type accepts the day, hour and minute
		/// match ActionTime, dateTime is not before RepeatFrom, and the repeat rule allows another
		/// run. Seconds are ignored. It returns false for a null schedule and for unknown schedule
		/// or repeat types.
		/// </summary>
		private bool ShouldScheduleBeDoneNow(Schedule schedule, DateTime dateTime)
		{
			// Validate schedule
			if (schedule == null)
			{
				return false;
			}

			ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Schedule id: {1}, Schedule name: {2}, dateTime: {3}.", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, dateTime);
			
			// Parse schedule params
			IParamStringParser parser = ParamStringFactory.CreateParamStringParser();
			IParamList scheduleParamList = null;
			// Parse failures here are not caught locally. They propagate to timer_Elapsed, which
			// skips this schedule for this tick.
			scheduleParamList = parser.Parse(schedule.ScheduleParam);

			// Create schedule type by schedule type
			IScheduleType scheduleType = null;
			switch (schedule.ScheduleType)
			{
				case Schedule.TScheduleType.STT_EVERY_SEVERAL_DAYS:
					scheduleType = new ScheduleType_EverySeveralDays();
					break;

				case Schedule.TScheduleType.STT_EVERY_SELECTED_WEEKDAYS:
					scheduleType = new ScheduleType_EverySelectedWeekdays();
					break;

				case Schedule.TScheduleType.STT_SOME_DAY_OF_EVERY_MONTH:
					scheduleType = new ScheduleType_SomeDayOfEveryMonth();
					break;

				default:
					ASTrace.TraceError(COMPONENT_NAME, null, "{0} Unknown schedule type. Schedule type: {1}", MethodBase.GetCurrentMethod(), schedule.ScheduleType);
					return false;
			}

			// Should it be available today?
			ScheduleTypes.ScheduleActionHistory actionHistory = new ScheduleTypes.ScheduleActionHistory();
			actionHistory.LastActionTime = schedule.LastActionTime;
			actionHistory.ActedTimes = schedule.ActedTimes;
			if (!scheduleType.ShouldDoOnThisDay(dateTime, scheduleParamList, actionHistory))
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should not run on today. Schedule type: {1}", MethodBase.GetCurrentMethod(), schedule.ScheduleType);
				return false;
			}

			// Check action time
			if (dateTime.Hour != schedule.ActionTime.Hour || dateTime.Minute != schedule.ActionTime.Minute)
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should not run due to scheduled time not match. Now: {1}, Action time: {2}", MethodBase.GetCurrentMethod(), dateTime, schedule.ActionTime);
				return false;
			}

			// Check repeat start
			if (dateTime < schedule.RepeatFrom)
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should not run due to repeat start time. Now: {1}, Repeat from: {2}", MethodBase.GetCurrentMethod(), dateTime, schedule.RepeatFrom);
				return false;
			}

			// Check repeat type
			scheduleParamList = parser.Parse(schedule.RepeatParam);
			switch (schedule.RepeatType)
			{
				// Should not repeat ever
				case Schedule.TRepeatType.RT_NOT_REPEAT:
					ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should be run now. Schedule id: {1}, Schedule name: {2}", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
					return true;

				// Repeat until
				case Schedule.TRepeatType.RT_REPEAT_UNTIL:
					{
						// Compared by date only, so the schedule still fires at its action time on
						// the end date itself. If the EndDate key is missing, the 1900/1/1 default
						// makes every later day fall past the end, so the schedule never fires.
						DateTime endDate = DateTime.Parse(scheduleParamList.GetValue("EndDate", "1900/1/1")).Date;
						if (dateTime.Date > endDate)
						{
							ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should not run due to repeat end time. Now: {1}, End date: {2}", MethodBase.GetCurrentMethod(), dateTime, endDate);
							return false;
						}
						else
						{
							// Shares the trace and the true result of the no-repeat case.
							goto case Schedule.TRepeatType.RT_NOT_REPEAT;
						}
					}

				// Repeat times
				case Schedule.TRepeatType.RT_REPEAT_TIMES:
					{
						// Example: with TimesCount 3, ActedTimes values 0, 1 and 2 allow a run and
						// 3 stops it. A missing key defaults to 0, so the schedule never runs, and
						// a non-numeric value makes int.Parse throw to the caller.
						int timesCount = int.Parse(scheduleParamList.GetValue("TimesCount", "0"));
						if (schedule.ActedTimes >= timesCount)
						{
							ASTrace.TraceVerbose(COMPONENT_NAME, "{0} Should not run due to repeat count. Acted times: {1}, Repeat times: {2}", MethodBase.GetCurrentMethod(), schedule.ActedTimes, timesCount);
							return false;
						}
						else
						{
							goto case Schedule.TRepeatType.RT_NOT_REPEAT;
						}
					}

				// Unknown repeat type
				default:
					ASTrace.TraceError(COMPONENT_NAME, null, "{0} Unknown repeat type. Repeat type: {1}", MethodBase.GetCurrentMethod(), schedule.RepeatType);
					return false;
			}
		}

		/// <summary>
		/// Invoke blocks this worker thread until the chart thread has finished the run. Runs
		/// queued by several workers execute one after another on the chart thread.
		/// </summary>
		private void DoScheduleThreadProc(Object threadParam)
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());

			Dispatcher.FromThread(ReportGenThread).Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					try
					{
						// Get schedule parameter
						Schedule schedule = threadParam as Schedule;
						if (schedule == null)
						{
							ASTrace.TraceError(COMPONENT_NAME, null, "{0}: threadParam cannot be cast to a Schedule.", MethodBase.GetCurrentMethod());
							return;
						}

						#region Write action history

						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Schedule id: {1}, Schedule name: '{2}', Last action time: {3}, Acted times: {4}"
							, MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, schedule.LastActionTime, schedule.ActedTimes);

						// Write last action time and acted times
						try
						{
							// The history is written before any report is generated, so a run
							// counts even if generation or sending fails later. A failure to write
							// it is logged, and the run continues.
							schedule.ActionTime = DateTime.Now;
							// ActedTimes is the count that the RT_REPEAT_TIMES check in
							// ShouldScheduleBeDoneNow compares against.
							schedule.ActedTimes++;

							TransferObject.ScheduleActionHistory his = new TransferObject.ScheduleActionHistory();
							his.LastActionTime = schedule.ActionTime;
							his.ActedTimes = schedule.ActedTimes;

							DBService.SetScheduleActionHistory(schedule.Id, his);

							ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Action history was written. Schedule id: {1}, Schedule name: '{2}', Last action time: {3}, Acted Times: {4}"
								, MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, his.LastActionTime, his.ActedTimes);
						}
						catch (Exception ex)
						{
							ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to write action history. Schedule id: {1}, Schedule name: '{2}'", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
							string logText = string.Format(WPFDashboard.Scheduler_FailedToWriteActionHistory, schedule.Name);
							WriteLogMessage(schedule.UserId, MessageLevel.ML_ERROR, logText);
						}

						#endregion

						// Folders for delete
						string[] folders = null;

						// Generate the reports and send them by email
						SendScheduledReports(schedule, out folders);

						#region Clear temp folders

						// Stays null when SendScheduledReports returns before generating, or when
						// GenerateReports throws before it assigns its out parameter.
						if (folders != null)
						{
							ClearTempFolders(folders);
						}

						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Temp folders were cleared. Schedule id: {1}, Schedule name: '{2}'",
							MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);

						#endregion
					}
					catch (Exception ex)
					{
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Unknown error.", MethodBase.GetCurrentMethod());
					}
					finally
					{
						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
					}
					// Runs after every schedule, outside the try block, on the chart thread.
					FlushMemory();
				}));
		}

		/// <summary>
		/// Works in four stages: read SMTP settings, generate reports, build the email, and send
		/// it. A failure in the SMTP, content or sending stage is logged for the schedule's user
		/// and ends the run. Failed individual reports do not stop the email, which lists them as
		/// failed.
		/// </summary>
		private void SendScheduledReports(Schedule schedule, out string[] folders)
		{
			folders = null;

			// Generate result flag
			bool isGenerateSuccessful = false;

			#region Get SMTP settings

			// Get SMTP settings
			SmtpCfg smtpSettings = null;
			try
			{
				smtpSettings = DBService.GetSmtpCfg();
				if (smtpSettings == null)
				{
					// Sends a null settings object through the same catch block and log message as
					// a database failure.
					throw new Exception();
				}
				// A blank server or sender is logged as invalid settings, and no report is
				// generated.
				if (smtpSettings.SmtpServer.Trim().Length == 0 || smtpSettings.Sender.Trim().Length == 0)
				{
					string logText = string.Format(WPFDashboard.Scheduler_InvalidSMTPSettings, schedule.Name);
					WriteLogMessage(schedule.UserId, MessageLevel.ML_ERROR, logText);
					ASTrace.TraceWarning(COMPONENT_NAME, "{0}: Invalid SMTP settings. Schedule id: {1}, Schedule name: '{2}'SmtpServer: '{3}', Sender: '{4}'",
						MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, smtpSettings.SmtpServer, smtpSettings.Sender);
					return;
				}

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: SMTP settings were got. Schedule id: {1}, Schedule name: '{2}', SmtpServer: '{3}', Sender: '{4}'",
					MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, smtpSettings.SmtpServer, smtpSettings.Sender);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to get SMTP settings. Schedule id: {1}, Schedule name: '{2}'", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
				string logText = string.Format(WPFDashboard.Scheduler_FailedToGetSMTPSettings, schedule.Name);
				WriteLogMessage(schedule.UserId, MessageLevel.ML_ERROR, logText);
				return;
			}

			#endregion

			#region Generate reports

			// Generate reports
			GenerateReportResultItem[] generateResults = null;
			try
			{
				generateResults = GenerateReports(schedule.EmailInfo.Reports, schedule.UserId, schedule.Name, out folders);

				// Check result
				isGenerateSuccessful = true;
				// A single failed item makes the final log say that not all reports succeeded. An
				// empty report list leaves the flag true.
				foreach (GenerateReportResultItem resultItem in generateResults)
				{
					if (!resultItem.IsSuccessful)
					{
						isGenerateSuccessful = false;
						break;
					}
				}

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Reports were generated. Schedule id: {1}, Schedule name: '{2}', IsAllSucceed: {3}",
					MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name, isGenerateSuccessful);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to generate reports. Schedule id: {1}, Schedule name: '{2}'", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
			}

			#endregion

			#region Generate email

			// Generate email content
			string emailContent = "";
			List<AttachmentItem> attachmentList = null;
			try
			{
				emailContent = GenerateEmailContent(schedule, generateResults, out attachmentList);

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Email content was generated. Schedule id: {1}, Schedule name: '{2}'",
					MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to generate email content. Schedule id: {1}, Schedule name: '{2}'",
					MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
				string logText = string.Format(WPFDashboard.Scheduler_FailedToGenerateEmailContent, schedule.Name);
				WriteLogMessage(schedule.UserId, MessageLevel.ML_ERROR, logText);
				return;
			}

			#endregion

			#region Send email

			// Send email
			try
			{
				// Init server settings
				MailServerSettings serverSettings = new MailServerSettings();
				serverSettings.SmtpServerHost = smtpSettings.SmtpServer;
				// The port is fixed at 25. Only the host comes from the stored settings.
				serverSettings.SmtpServerPort = 25;

				// Init mail settings
				MailSettings mailSettings = new MailSettings();
				mailSettings.SenderName = DEFAULT_SENDER_NAME;
				mailSettings.From = smtpSettings.Sender;
				mailSettings.TO = schedule.EmailInfo.To;
				mailSettings.CC = schedule.EmailInfo.CC;

				string subject = String.Format("{0} [{1}]", schedule.EmailInfo.MailSubject, DateTime.Now.ToString());

				mailSettings.Subject = subject;
				// Shifts the stored priority down by one and clamps it at zero. Example: stored 0
				// or 1 becomes 0, 2 becomes 1, and 3 becomes 2.
				mailSettings.Priority = (MailPriority)(schedule.EmailInfo.Priority > 0 ? schedule.EmailInfo.Priority - 1 : 0);
				mailSettings.Content = emailContent;
				mailSettings.IsContentHtml = true;
				// attachmentList is non-null here, because GenerateEmailContent either returned
				// normally, which assigns it, or threw, which made this method return above.
				foreach (AttachmentItem item in attachmentList)
				{
					mailSettings.Attachments.Add(item);
				}

				// Send mail
				IEmailSender sender = new EmailSenderImpl();
				sender.SendMail(serverSettings, mailSettings);

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Email was sent. Schedule id: {1}, Schedule name: '{2}'", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to send email. Schedule id: {1}, Schedule name: '{2}'", MethodBase.GetCurrentMethod(), schedule.Id, schedule.Name);

				string logText = "";
				// Each recognised email exception type is turned into a resource message that
				// carries its address or file details. Any other exception gets the generic
				// unknown-error text.
				if (ex is InvalidFromAddressException)
				{
					InvalidFromAddressException addrEx = ex as InvalidFromAddressException;
					logText = string.Format(WPFDashboard.Scheduler_InvalidFromAddress, schedule.Name, addrEx.Address);
				}
				else if (ex is ParseAddressListException)
				{
					ParseAddressListException addrEx = ex as ParseAddressListException;
					logText = string.Format(WPFDashboard.Scheduler_FailedToParseAddressList, schedule.Name, addrEx.ToAddress, addrEx.CCAddress);
				}
				else if (ex is InvalidEmailAddressException)
				{
					InvalidEmailAddressException addrEx = ex as InvalidEmailAddressException;
					logText = string.Format(WPFDashboard.Scheduler_InvalidEmailAddress, schedule.Name, addrEx.Address);
				}
				else if (ex is ErrorAttachFileException)
				{
					ErrorAttachFileException afEx = ex as ErrorAttachFileException;
					logText = string.Format(WPFDashboard.Scheduler_ErrorAttachingFileToEmail, schedule.Name, afEx.AttachmentName, afEx.FilePath);
				}
				else if (ex is SendMailException)
				{
					// Unwraps to the innermost exception, so the log shows the root cause message
					// rather than the wrapper's.
					while (ex.InnerException != null)
					{
						ex = ex.InnerException;
					}
					logText = string.Format(WPFDashboard.Scheduler_FailedToSendEmail, schedule.Name, ex.Message);
				}
				else
				{
					logText = string.Format(WPFDashboard.Scheduler_FailedToRunForUnknownError, schedule.Name);
				}
				WriteLogMessage(schedule.UserId, MessageLevel.ML_ERROR, logText);
				return;
			}

			#endregion

			#region Write final running information

			// Reached only after the email was sent. It records success or partial success at
			// information level.
			if (!isGenerateSuccessful)
			{
				string logText = string.Format(WPFDashboard.Scheduler_NotAllSucceed, schedule.Name);
				WriteLogMessage(schedule.UserId, MessageLevel.ML_INFORMATION, logText);
			}
			else
			{
				string logText = string.Format(WPFDashboard.Scheduler_RunScheduleSuccessfully, schedule.Name);
				WriteLogMessage(schedule.UserId, MessageLevel.ML_INFORMATION, logText);
			}

			#endregion
		}

		#region Flush memory for windows service

		/// <summary>
		/// With -1 for both sizes, Windows trims as many pages as possible from the process working
		/// set.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
		public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

		/// <summary>
		/// Forces a full collection and waits for finalizers, then trims the working set only on
		/// the Windows NT platform. Any failure of the native call is ignored.
		/// </summary>
		private void FlushMemory()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				try
				{
					SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
				}
				catch
				{
					// Do nothing
				}
			}
		}

		#endregion

		/// <summary>
		/// Merges the HTML of each successful report into one body. Image references are rewritten
		/// to cid: links, and each image file is added as an attachment. The merged body, the lists
		/// of successful and failed reports and the schedule details then go into
		/// ScheduledEmailTemplate.
		/// </summary>
		private string GenerateEmailContent(Schedule schedule, GenerateReportResultItem[] generateResult, out List<AttachmentItem> attachmentList)
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
			try
			{
				// Merge reports
				StringBuilder sb = null;
				// A case-insensitive counter shared across all reports keeps attachment names
				// unique. Example: if three reports each contain chart.png, the names become
				// chart.png, chart2.png and chart3.png, and a Chart.PNG also counts against the
				// same key.
				Dictionary<string, int> imgNameGenCount = new Dictionary<string, int>();
				sb = new StringBuilder();

				// Gen attachment
				attachmentList = new List<AttachmentItem>();
				HtmlGenerator htmlGenerator = new HtmlGenerator();

				// Counts only successful reports, so the anchors report0, report1 and so on follow
				// the merged order without gaps.
				int index = 0;
				foreach (GenerateReportResultItem itemResult in generateResult)
				{
					if (itemResult.IsSuccessful)
					{
						// Read report content
						string reportPath = Path.Combine(itemResult.ReportFolder, REPORT_FILENAME);
						StreamReader streamReader = new StreamReader(reportPath);
						string reportContent = streamReader.ReadToEnd();

						// Find images ref in the report
						DirectoryInfo dirInfo = new DirectoryInfo(itemResult.ReportFolder);
						foreach (FileInfo fileInfo in dirInfo.GetFiles())
						{
							// Every file other than the report HTML and zip files is treated as an
							// image to attach.
							if (fileInfo.Name != REPORT_FILENAME && Path.GetExtension(fileInfo.Name).ToUpper() != ".ZIP")
							{
								string attachImgName = fileInfo.Name;
								string attachImgUpperName = fileInfo.Name.ToUpper();
								if (!imgNameGenCount.Keys.Contains(attachImgUpperName))
								{
									imgNameGenCount[attachImgUpperName] = 1;
								}
								else
								{
									imgNameGenCount[attachImgUpperName] = imgNameGenCount[attachImgUpperName] + 1;
									attachImgName = string.Format("{0}{1}{2}", Path.GetFileNameWithoutExtension(fileInfo.Name), imgNameGenCount[attachImgUpperName], Path.GetExtension(fileInfo.Name));
								}

								// Replace rewrites only exact matches, so an image is relinked
								// only if GenerateImageContent produces the same tag text that the
								// report used for the plain file name.
								string originImgTag = htmlGenerator.GenerateImageContent(fileInfo.Name);
								string attachImgTag = htmlGenerator.GenerateImageContent("cid:" + attachImgName);

								// Replace images ref in the report from "img_name" to "cid:img_name"
								reportContent = reportContent.Replace(originImgTag, attachImgTag);

								// Add attachment
								attachmentList.Add(new AttachmentItem(attachImgName, fileInfo.FullName));
							}
						}

						// Merge
						sb.Append(string.Format("<a name=\"report{0}\"></a>\n", index));
						sb.Append(reportContent);
						streamReader.Close();

						index++;
					}
				}

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Reports were merged.", MethodBase.GetCurrentMethod());

				// Generate email html content
				List<string> successReportArray = new List<string>();
				List<string> failReportArray = new List<string>();
				// A second pass over the results fills the two lists in input order, including
				// reports whose generator could not be created.
				foreach (GenerateReportResultItem itemResult in generateResult)
				{
					if (itemResult.IsSuccessful)
					{
						successReportArray.Add(itemResult.ReportName);
					}
					else
					{
						failReportArray.Add(itemResult.ReportName);
					}
				}
				string mailComment = schedule.EmailInfo.MailComment.Trim();
				if (string.IsNullOrEmpty(mailComment))
				{
					// An empty or whitespace-only comment is replaced with the resource text for
					// no comments.
					mailComment = WPFDashboard.EmailScheduling_EmailTemplate_NoComments;
				}
            ScheduledEmailTemplate template = new ScheduledEmailTemplate();
				template.HtmlGenerator = htmlGenerator;
            // The subject, server, owner and schedule name are HTML-escaped, and the comment goes
            // through GeneratePlainTextContent. The merged report HTML is inserted as it is.
            template.MailTitle = htmlGenerator.MakeHtmlSafeText(schedule.EmailInfo.MailSubject);
            template.MailTime = DateTime.Now;
				template.MailComment = htmlGenerator.GeneratePlainTextContent(mailComment);
            template.SuccessfulReports = successReportArray;
            template.FailedReports = failReportArray;
            template.ReportContents = sb.ToString();
				template.PrimaryServer = htmlGenerator.MakeHtmlSafeText(Environment.MachineName);
				template.ScheduledBy = htmlGenerator.MakeHtmlSafeText(GetScheduleOwner(schedule));
				template.ScheduleName = htmlGenerator.MakeHtmlSafeText(schedule.Name);
				string emailContent = template.ToString();

				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Email content was generated.", MethodBase.GetCurrentMethod());

				return emailContent;
			}
			finally
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Returns an empty string when the lookup fails, so the email can still be built without
		/// an owner name.
		/// </summary>
		private string GetScheduleOwner(Schedule schedule)
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
			try
			{
				return DBService.GetUserNameByUserId(schedule.UserId);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Error getting username by user ID. User ID: {1}", MethodBase.GetCurrentMethod(), schedule.UserId);
				return string.Empty;
			}
			finally
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Adds one result item per input report before trying it, so that failures still appear
		/// with IsSuccessful false. Creating the generator, creating the temp folder and generating
		/// the report each log and skip to the next report on failure. tempFolders lists only the
		/// folders that were actually created.
		/// </summary>
		private GenerateReportResultItem[] GenerateReports(EmailReport[] reportInfoArray, int userId, string scheduleName, out string[] tempFolders)
		{
			ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Enter", MethodBase.GetCurrentMethod());
			try
			{
				// Temp folder list
				List<string> tempFolderList = new List<string>();

				// Report generate result
				List<GenerateReportResultItem> resultList = new List<GenerateReportResultItem>();

				// Create report param string parser
				IParamStringParser parser = ParamStringFactory.CreateParamStringParser();

				foreach (EmailReport reportInfo in reportInfoArray)
				{
					// Create report generator
					IReport report = null;
					string tempFolder = "";

					// Create new generate report result item
					GenerateReportResultItem resultItem = new GenerateReportResultItem();
					resultItem.ReportId = reportInfo.ReportId;
					// Named by the factory from the id, so a report whose generator cannot be
					// created still has a display name. The name is replaced by report.ReportName
					// once the generator exists.
					resultItem.ReportName = ReportFactory.GetReportName(reportInfo.ReportId);
					resultItem.IsSuccessful = false;
					resultItem.ReportFolder = null;
					resultList.Add(resultItem);

					try
					{
						report = ReportFactory.GetReport(reportInfo.ReportId);
						if (report == null)
						{
							// Sends a null generator through the same catch block as a factory
							// exception.
							throw new Exception();
						}
						resultItem.ReportName = report.ReportName;
						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Report generator was created. Report id: {1}, Report name: '{2}'",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId, resultItem.ReportName);
					}
					catch (Exception ex)
					{
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to create report generator. Report id: {1}",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId);
						string logText = string.Format(WPFDashboard.Scheduler_FailedToCreateReportGenerator, scheduleName, reportInfo.ReportId);
						WriteLogMessage(userId, MessageLevel.ML_ERROR, logText);
						continue;
					}

					try
					{
						// Create temp folder to storage temp files
						tempFolder = CreateTempFolder();
						// CreateTempFolder has already created the folder.
						// Directory.CreateDirectory does nothing for a directory that already
						// exists.
						Directory.CreateDirectory(tempFolder);
						// Recorded before generation, so the folder of a report that fails later
						// is still deleted.
						tempFolderList.Add(tempFolder);
						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Temp folder was created. Report id: {1}, Report name: '{2}', Folder: '{3}'",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId, resultItem.ReportName, tempFolder);
					}
					catch (Exception ex)
					{
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to create temp folder. Report id: {1}, Report name: '{2}'",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId, resultItem.ReportName);
						string logText = string.Format(WPFDashboard.Scheduler_FailedToCreateTempFolderForReport, scheduleName, report.ReportName);
						WriteLogMessage(userId, MessageLevel.ML_ERROR, logText);
						continue;
					}

					try
					{
						report.DBService = DBService;
						report.ParamList = parser.Parse(reportInfo.ReportParam);
						// The report writes report.html and its image files into tempFolder.
						report.Generate(tempFolder, REPORT_FILENAME);
						ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Report was generated. Report id: {1}, Report name: '{2}'",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId, resultItem.ReportName);
					}
					catch (Exception ex)
					{
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to generate the report. Report id: {1}, Report name: '{2}'",
							MethodBase.GetCurrentMethod(), reportInfo.ReportId, resultItem.ReportName);
						string logText = string.Format(WPFDashboard.Scheduler_FailedToGenerateReport, scheduleName, report.ReportName);
						WriteLogMessage(userId, MessageLevel.ML_ERROR, logText);
						continue;
					}

					// Indicate that the report was generated
					resultItem.IsSuccessful = true;
					resultItem.ReportFolder = tempFolder;
				}

				// Set out param
				tempFolders = tempFolderList.ToArray();

				// Return array
				return resultList.ToArray();
			}
			finally
			{
				ASTrace.TraceVerbose(COMPONENT_NAME, "{0}: Leave", MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Zips every file in the folder into packageName.zip inside that same folder, skipping the
		/// package itself. Example: "C:\tmp\r1\" with "pack" gives "C:\tmp\r1\pack.zip".
		/// FileMode.CreateNew throws if that file already exists.
		/// </summary>
		private string PackageFolder(string folderPath, string packageName)
		{
			if (folderPath.EndsWith("\\"))
			{
				folderPath = folderPath.Substring(0, folderPath.Length - 1);
			}

			packageName = packageName + ".zip";
			string path = folderPath + "\\" + packageName;
			using (Package package = Package.Open(path, FileMode.CreateNew))
			{
				DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
				foreach (FileInfo fileInfo in dirInfo.GetFiles())
				{
					if (fileInfo.Name != packageName)
					{
						string partFileName = folderPath + "\\" + fileInfo.Name;
						// Each part URI is built from the bare file name, and its content type
						// comes from the extension.
						PackagePart part = package.CreatePart(PackUriHelper.CreatePartUri(new Uri(fileInfo.Name, UriKind.Relative)), GetMimeTypeOfExt(fileInfo.Extension));
						using (FileStream fileStream = new FileStream(partFileName, FileMode.Open))
						{
							CopyStream(fileStream, part.GetStream());
						}
					}
				}
			}

			return path;
		}

		/// <summary>
		/// Copies in 4096-byte chunks until Read returns 0. It neither flushes nor closes the
		/// target.
		/// </summary>
		private static void CopyStream(Stream source, Stream target)
		{
			const int bufSize = 0x1000;
			byte[] buf = new byte[bufSize];
			int bytesRead = 0;
			while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
			{
				target.Write(buf, 0, bytesRead);
			}
		}

		/// <summary>
		/// Makes up to ten attempts, each with a fresh GUID under the system temp path, and returns
		/// the first folder created. Path.GetTempPath ends with a separator, so plain concatenation
		/// works. After ten IOExceptions it returns an empty string, and other exceptions propagate
		/// to GenerateReports.
		/// </summary>
		private string CreateTempFolder()
		{
			string tempFolder = "PellaRar_Dashboard_";
			for (int i = 0; i < 10; i++)
			{
				string folder = tempFolder + Guid.NewGuid().ToString();
				string fullPath = Path.GetTempPath() + folder;
				try
				{
					Directory.CreateDirectory(fullPath);
					return fullPath;
				}
				catch (IOException ex)
				{
					ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to create temp folder. Tries: {1}, Folder path: '{2}'", MethodBase.GetCurrentMethod(), i + 1, fullPath);
					continue;
				}
			}
			return "";
		}

		/// <summary>
		/// Keeps retrying deletion for up to five minutes, because files may still be locked. It
		/// works on a copy whose entries are set to null once deleted, and failedCount tracks how
		/// many folders remain. The chart thread is blocked for the whole time.
		/// </summary>
		private void ClearTempFolders(string[] folderPathes)
		{
			string[] folderPathes2 = new string[folderPathes.Length];
			folderPathes.CopyTo(folderPathes2, 0);

			int failedCount = folderPathes.Length;
			TimeSpan span = new TimeSpan(0, 5, 0);
			DateTime endTime = DateTime.Now + span;
			while (DateTime.Now < endTime && failedCount > 0)
			{
				for (int i = 0; i < folderPathes2.Length; i++)
				{
					try
					{
						if (folderPathes2[i] != null)
						{
							Directory.Delete(folderPathes2[i], true);
							folderPathes2[i] = null;
							failedCount--;
						}
					}
					catch (Exception ex)
					{
						// The trace reports the path from the input array, which is unchanged by
						// the nulling of the copy.
						ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to clear temp folder. Folder path: '{1}'", MethodBase.GetCurrentMethod(), folderPathes[i]);
					}
				}
			}
		}

		/// <summary>
		/// Compares case-insensitively and expects a leading dot, as FileInfo.Extension supplies.
		/// Any other extension, such as .png, gets application/octet-stream.
		/// </summary>
		private string GetMimeTypeOfExt(string ext)
		{
			if (ext.ToUpper() == ".HTML")			return "text/html";
			if (ext.ToUpper() == ".HTM")			return "text/html";
			if (ext.ToUpper() == ".XML")			return "text/xml";
			if (ext.ToUpper() == ".JPG")			return "image/jpeg";
			if (ext.ToUpper() == ".JPEG")			return "image/jpeg";
			if (ext.ToUpper() == ".GIF")			return "image/gif";

			return "application/octet-stream";
		}

		/// <summary>
		/// A null message throws ArgumentNullException to the caller. Database failures are only
		/// traced, so a failed log write never ends a run. A user id of -1 marks errors that are
		/// not tied to a schedule.
		/// </summary>
		private void WriteLogMessage(int userId, MessageLevel level, string message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			try
			{
				DBService.WriteLogMessage(userId, level, LOG_MESSAGE_SOURCE, message);
			}
			catch (Exception ex)
			{
				ASTrace.TraceError(COMPONENT_NAME, ex, "{0}: Failed to write log message. User id: {1}, Message level: {2}, Message text: '{3}'", MethodBase.GetCurrentMethod(), userId, level, message);
			}
		}

		/// <summary>
		/// Removes each character of invalidChars. Example: "a/b:c" becomes "abc".
		/// </summary>
		private string EscapeStringForFilename(string theString)
		{
			string theResult = theString;
			for (int i = 0; i < invalidChars.Length; i++)
			{
				string invalid = new string(invalidChars[i], 1);
				theResult = theResult.Replace(invalid, "");
			}
			return theResult;
		}

		private static string invalidChars = "\\/:*?\"<>|";

		/// <summary>
		/// GenerateEmailContent reads ReportFolder only for items whose IsSuccessful is true.
		/// </summary>
		private class GenerateReportResultItem
		{
			public int ReportId { get; set; }
			public string ReportName { get; set; }
			public bool IsSuccessful { get; set; }
			public string ReportFolder { get; set; }
		}

		#endregion

		/// <summary>
		/// Used for action history, SMTP settings, user names, log messages and report data, and
		/// passed on to each report generator.
		/// </summary>
		public IDBService DBService { get; set; }
	}
}
