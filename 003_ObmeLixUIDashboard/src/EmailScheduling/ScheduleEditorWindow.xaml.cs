/*
 * Dialog that creates or edits an email schedule. It lists every report parameter collector from
 * ReportParamCollectorFactory. On a BackgroundWorker it loads the branch list and, in edit mode,
 * the stored schedule, then fills the tabs from it. On OK, the Get* helpers read the controls into
 * a Schedule whose schedule, repeat and report settings are encoded as parameter strings.
 * VerifyInput checks it tab by tab, and a second BackgroundWorker adds or updates it through the
 * ASDB service. Callers set Action, and ScheduleId when editing, before the window loads and read
 * Result after it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.ServiceModel;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors;
using ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;
using DashboardResource = ObmeLix.UI.Dashboard.Resource.WPFDashboard;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling
{
	/// <summary>
	/// ScheduleEditorWindow.xaml 的互動邏輯
	/// </summary>
	public partial class ScheduleEditorWindow : Window
	{
		/// <summary>
		/// Edit action for the window.
		/// </summary>
		public enum EditAction : int
		{
			/// <summary>
			/// AddNew starts from the defaults set in This_Loaded; EditExistings loads the schedule
			/// identified by ScheduleId in the background and saves it with UpdateSchedule.
			/// </summary>
			AddNew,
			EditExistings,
		}

		/// <summary>
		/// Schedule ID. Need to be filled only when calling for editing existing schedule.
		/// </summary>
		public int ScheduleId { get; set; }

		/// <summary>
		/// The edit action.
		/// </summary>
		public EditAction Action { get; set; }  // Required

		/// <summary>
		/// Editing result.
		/// </summary>
		public struct EditResult
		{
			/// <summary>
			/// Stays false unless the save worker's service call returns without an exception;
			/// ScheduleId -1 and a null NewSchedule are the starting values.
			/// </summary>
			public bool IsSucceeded { get; set; }
			public int ScheduleId { get; set; }
			public Schedule NewSchedule { get; set; }
		}

		/// <summary>
		/// Editing result.
		/// </summary>
		private EditResult result;
		/// <summary>
		/// Returns a copy of the struct, so setting a property through Result cannot change the
		/// window's result; the constructor and the save worker therefore write to the result field
		/// itself.
		/// </summary>
		public EditResult Result
		{
			get { return result; }
		}
		
		/// <summary>
		/// Report item.
		/// </summary>
		public class ReportItem
		{
			public int ReportId { get; set; }
			public string ReportName { get; set; }
			/// <summary>
			/// Cleared and set by SetEmailReports and read by GetEmailReports to decide which
			/// reports go into the schedule.
			/// </summary>
			public bool IsChecked { get; set; }
			/// <summary>
			/// The collector whose View is shown in border_ParamCollectorView when this item is
			/// selected and whose GetParameters output becomes the report's parameter string.
			/// </summary>
			public IReportParamCollector ParamCollector { get; set; }
		}

		//
		// Background worker.
		//

		/// <summary>
		/// The background worker object.
		/// </summary>
		private BackgroundWorker bkWorker;

		/// <summary>
		/// Whether the background worker is currently working.
		/// </summary>
		private bool isBkWorking;

		/// <summary>
		/// Help handler of the window.
		/// </summary>
		private WindowHelpHandler windowHelpHandler;

		/// <summary>
		/// Main window caption.
		/// </summary>
		private string messageBoxTitle = "";

		/// <summary>
		/// User ID of the schedule being edited.
		/// </summary>
		private int userId = -1;

		
		//
		// Background work: Initializing work.
		//

		/// <summary>
		/// Whether the background worker is working on long time initialization.
		/// </summary>
		private bool isBkWorkLoading = true;

		/// <summary>
		/// The parameter to the background worker for long time initialization work.
		/// </summary>
		private class LongTimeInitWorkParam
		{
			/// <summary>
			/// Copied from Action and ScheduleId on the UI thread in DoLongTimeInitializationWork
			/// and handed to the worker as its argument.
			/// </summary>
			public EditAction editAction = EditAction.AddNew;
			public int scheduleId = -1;
		}

		/// <summary>
		/// The result of the background working on long time initialization work.
		/// </summary>
		private class LongTimeInitWorkResult
		{
			/// <summary>
			/// Carries the request back so the completion handler knows whether a schedule was
			/// meant to be loaded.
			/// </summary>
			public LongTimeInitWorkParam workParam;
			public Schedule schedule;
			/// <summary>
			/// Set only after LoadBranchList succeeds; on failure the worker throws instead of
			/// returning a result.
			/// </summary>
			public bool isLoadingBranchListOK;
		}

		/// <summary>
		/// Thrown inside the init worker when the branch list cannot be loaded. BackgroundWorker
		/// hands it to the completion handler as eventArgs.Error, where it is told apart from
		/// service and communication errors.
		/// </summary>
		private class LoadingBranchListException : ApplicationException {}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScheduleEditorWindow()
		{
			InitializeComponent();
            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_ScheduleEditor);
			// Starts with the XAML title; This_Loaded replaces both the title and this caption
			// once Action is known.
			messageBoxTitle = this.Title;

		
			// Init result.
			result.IsSucceeded = false;
			// These defaults mean a window closed without a successful save reports IsSucceeded
			// false, ScheduleId -1 and no schedule.
			result.ScheduleId = -1;
			result.NewSchedule = null;

			// Loaded does the setup that depends on Action and ScheduleId, so callers must set
			// both before the window is shown.
			this.Loaded += new RoutedEventHandler(This_Loaded);
			this.Closing += new CancelEventHandler(This_Closing);
			this.Closed += new EventHandler(This_Closed);
			this.listBox_ReportList.SelectionChanged += new SelectionChangedEventHandler(listBox_ReportList_SelectionChanged);
		}

		/// <summary>
		/// While a save runs (isBkWorkLoading false), closing is refused without asking. While
		/// loading, the user is asked: Yes requests cancellation and lets the window close, No
		/// keeps it open. With no worker running, the window closes normally.
		/// </summary>
		private void This_Closing(object eventSender, CancelEventArgs eventArgs)
		{
			if (isBkWorking)
			{
				if (!isBkWorkLoading)
				{
					eventArgs.Cancel = true;
					return;
				}

				if (MessageBox.Show(this,
						DashboardResource.Message_ConfirmCancelLoadingData,
						messageBoxTitle,
						MessageBoxButton.YesNo,
						MessageBoxImage.Question) == MessageBoxResult.Yes)
				{
					this.bkWorker.CancelAsync();
				}
				else
				{
					eventArgs.Cancel = true;
				}
			}
		}

		private void This_Closed(object sender, EventArgs e)
		{
			// Detaches the last shown collector view from this window's Border; a WPF element can
			// have only one logical parent, so a view still held here could not be placed in
			// another container.
			this.border_ParamCollectorView.Child = null;
		}

		void listBox_ReportList_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
		{
			// Only the first newly selected item is used; a change with no added items leaves the
			// name, description and view as they were.
			if (eventArgs != null && eventArgs.AddedItems != null && eventArgs.AddedItems.Count > 0)
			{
				ReportItem reportItem = eventArgs.AddedItems[0] as ReportItem;
				if (reportItem != null)
				{
					this.textBlock_ReportName.Text = reportItem.ReportName;
					this.textBlock_ReportDesc.Text = reportItem.ParamCollector.ReportDescription;
					// Swapping the Border's child shows one collector's view at a time.
					// GetEmailReports asks each checked collector for its parameters directly, so
					// a report need not be visible to be saved.
					this.border_ParamCollectorView.Child = reportItem.ParamCollector.View;
				}
			}
		}

		private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
		{
			// Initialize report/param collector list.
			IParamList paramList = ParamStringFactory.CreateParamList();
			// Reports appear sorted by ReportName. Every collector is reset with the same empty
			// parameter list; in edit mode, SetEmailReports resets them again before applying the
			// stored values.
			foreach (IReportParamCollector collector in ReportParamCollectorFactory.Collectors.OrderBy(delegate(IReportParamCollector collector) { return collector.ReportName; }))
			{
				ReportItem reportItem = new ReportItem();
				reportItem.ReportId = collector.ReportId;
				reportItem.ReportName = collector.ReportName;
				reportItem.IsChecked = false;
				reportItem.ParamCollector = collector;
				this.listBox_ReportList.Items.Add(reportItem);

				collector.SetParameters(paramList);
			}

			if (this.listBox_ReportList.Items.Count > 0)
			{
				// Selecting the first row raises SelectionChanged, which fills in the report name,
				// description and parameter view.
				this.listBox_ReportList.SelectedIndex = 0;
			}

			// Init UI.
			this.timePicker_ActionTime.Value = new DateTime(1900, 1, 1, 8, 0, 0);
			{
				// The action time above uses the same 1900-01-01 date that GetActionTime writes,
				// so only its hour and minute matter. The repeat range defaults to now through the
				// same time one day later.
				DateTime now = DateTime.Now;
				this.datePicker_RepeatFrom.Value = now;
				this.datePicker_RepeatTo.Value = now.AddDays(1);
			}

			// In edit mode, the name and subject boxes are not filled here; the init completion
			// handler fills them once the schedule arrives.
			if (this.Action == EditAction.AddNew)
			{
				this.Title = DashboardResource.EmailScheduling_DialogBoxTitle_NewSchedule;
				this.messageBoxTitle = this.Title;
				this.textBox_ScheduleName.Text = DashboardResource.EmailScheduling_DefaultScheduleName;
				this.textBox_MailSubject.Text = DashboardResource.EmailScheduling_DefaultMailSubject;
			}
			else if (this.Action == EditAction.EditExistings)
			{
				this.Title = DashboardResource.EmailScheduling_DialogBoxTitle_EditSchedule;
				this.messageBoxTitle = this.Title;
			}

			this.textBox_ScheduleName.Focus();
			
			// Start timing consuming initialize work.
			DoLongTimeInitializationWork();
		}

		/// <summary>
		/// Toggles the busy state that This_Closing reads, and disables OK and Cancel while a
		/// worker runs. Both completion handlers call it with false before checking the outcome, so
		/// the buttons come back on success, error and cancellation alike.
		/// </summary>
		private void SetUIForBkWorking(bool isWorking, string promptMessage)
		{
			if (isWorking)
			{
				this.isBkWorking = true;
				this.button_Ok.IsEnabled = false;
				this.button_Cancel.IsEnabled = false;
				this.timePicker_ActionTime.Visibility = Visibility.Hidden;
				this.datePicker_RepeatTo.Visibility = Visibility.Hidden;
				this.waitingScreen.PromptText = promptMessage;
				this.waitingScreen.Visibility = Visibility.Visible;
			}
			else
			{
				this.waitingScreen.Visibility = Visibility.Hidden;
				this.timePicker_ActionTime.Visibility = Visibility.Visible;
				this.datePicker_RepeatTo.Visibility = Visibility.Visible;
				this.button_Ok.IsEnabled = true;
				this.button_Cancel.IsEnabled = true;
				this.isBkWorking = false;
			}
		}

		//
		// Long time initialize work.
		//
		private void DoLongTimeInitializationWork()
		{
			this.SetUIForBkWorking(true, DashboardResource.PromptText_LoadingData);
		
			// Marks this run as loading, so This_Closing offers to cancel it instead of silently
			// refusing to close.
			this.isBkWorkLoading = true;
			LongTimeInitWorkParam workParam = new LongTimeInitWorkParam();
			workParam.editAction = this.Action;
			workParam.scheduleId = this.ScheduleId;
			// A new worker is made for each run; UpdateScheduleToDatabase later replaces this
			// field with its own worker.
			this.bkWorker = new BackgroundWorker();
			this.bkWorker.DoWork += new DoWorkEventHandler(bkWorker_DoWork_LongTimeInitWork);
			this.bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_LongTimeInitWork);
			// CancelAsync from This_Closing only sets CancellationPending;
			// bkWorker_DoWork_LongTimeInitWork does not read it.
			this.bkWorker.WorkerSupportsCancellation = true;
			this.bkWorker.RunWorkerAsync(workParam);
		}

		private void bkWorker_DoWork_LongTimeInitWork(object eventSender, DoWorkEventArgs eventArgs)
		{
			// Runs on a worker thread and works only from workParam and service calls, leaving the
			// window's controls untouched.
			LongTimeInitWorkParam workParam = eventArgs.Argument as LongTimeInitWorkParam;
			LongTimeInitWorkResult workResult = new LongTimeInitWorkResult();
			workResult.workParam = workParam;
			workResult.schedule = null;
			
			// BranchCollector need to load branch list before working.
			if (!BranchCollector.LoadBranchList())
			{
				// Turning a false return into an exception routes the failure through
				// eventArgs.Error, where the completion handler shows the branch-info message and
				// closes the window.
				throw new LoadingBranchListException();
			}
            // Cleared only after the branch list has loaded.
            NodeGroupCollector.ClearCache();
			workResult.isLoadingBranchListOK = true;

			// Get schedule info if need to.
			if (workParam.editAction == EditAction.EditExistings)
			{
				// Any ServiceException or CommunicationException from GetSchedule propagates the
				// same way and is sorted by ErrorCode or exception type in the completion handler.
				DBService dbSer = ServiceManager.ASDB;
				workResult.schedule = dbSer.GetSchedule(workParam.scheduleId);
			}

			eventArgs.Result = workResult;
		}

		private void bkWorker_RunWorkerCompleted_LongTimeInitWork(object eventSender, RunWorkerCompletedEventArgs eventArgs)
		{
			// Runs before the outcome checks, so the waiting screen is hidden and the buttons are
			// re-enabled whatever happened.
			SetUIForBkWorking(false, null);

			if (eventArgs.Cancelled)
			{
				return;
			}

			if (eventArgs.Error == null)
			{	// Can initial the UI.
				LongTimeInitWorkResult workResult = eventArgs.Result as LongTimeInitWorkResult;
				
				// Add mode needs nothing from the result; the defaults set in This_Loaded stay in
				// place.
				if (workResult.workParam.editAction == EditAction.EditExistings)
				{
					Schedule schedule = workResult.schedule;
					// A null schedule leaves the fields as This_Loaded set them and keeps userId
					// at -1.
					if (schedule != null)
					{
						// Kept so that an update writes the stored owner back rather than the
						// current user's ID.
						this.userId = schedule.UserId;
						this.textBox_ScheduleName.Text = schedule.Name;
						this.textBox_Description.Text = schedule.Description;
						this.textBox_To.Text = schedule.EmailInfo.To;
						this.textBox_CC.Text = schedule.EmailInfo.CC;
						this.textBox_MailSubject.Text = schedule.EmailInfo.MailSubject;
						this.textBox_MailComment.Text = schedule.EmailInfo.MailComment;
						SetMailPriority(schedule.EmailInfo.Priority);
						SetEmailReports(schedule.EmailInfo.Reports);
						SetScheduleType(schedule.ScheduleType);
						// Each Set*Param helper switches on the type passed in, not on the radio
						// buttons or list items, so it reads the keys that belong to the stored
						// type.
						SetScheduleParam(schedule.ScheduleType, schedule.ScheduleParam);
						SetActionTime(schedule.ActionTime);
						SetRepeatFrom(schedule.RepeatFrom);
						SetRepeatType(schedule.RepeatType);
						SetRepeatParam(schedule.RepeatType, schedule.RepeatParam);
					}
				}
			}
			else
			{
				// Show error message and close.
				if (eventArgs.Error is LoadingBranchListException)
				{
					MessageBox.Show(
						this,
						DashboardResource.EmailScheduling_FailedToGetBranchInfo,
						this.messageBoxTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Error);
					this.Close();
				}
				else if (eventArgs.Error is ServiceException)
				{
					// Server error codes pick the message; every ServiceException branch closes
					// the window afterwards.
					ServiceException exe = eventArgs.Error as ServiceException;
					if (exe.ErrorCode == ServerErrorCode.EmailScheduling_NotFound)
					{
						MessageBox.Show(
							this,
							DashboardResource.EmailScheduling_ScheduleNotFound,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						this.Close();
					}
					else if (exe.ErrorCode == ServerErrorCode.Generic_DBError)
					{
						MessageBox.Show(
							this,
							DashboardResource.EmailScheduling_FailedToGetSchedule,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						this.Close();
					}
					else
					{
						MessageBox.Show(
							this,
							DashboardResource.EmailScheduling_UnknownError,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						this.Close();
					}
				}
				else if (eventArgs.Error is CommunicationException)
				{
					// A CommunicationException closes the window without a message of its own.
					this.Close();
				}
				else
				{
					MessageBox.Show(
						this,
						DashboardResource.EmailScheduling_UnknownError,
						this.messageBoxTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Error);
					this.Close();
				}
			}
		}

		/// <summary>
		/// Maps 1 to high, 2 to normal and 3 to low, the same numbers GetMailPriority returns; any
		/// other value leaves all three buttons unchecked.
		/// </summary>
		private void SetMailPriority(int priority)
		{
			this.radioButton_PriorityHigh.IsChecked = false;
			this.radioButton_PriorityNormal.IsChecked = false;
			this.radioButton_PriorityLow.IsChecked = false;

			if (priority == 1)
			{
				this.radioButton_PriorityHigh.IsChecked = true;
			}
			else if (priority == 2)
			{
				this.radioButton_PriorityNormal.IsChecked = true;
			}
			else if (priority == 3)
			{
				this.radioButton_PriorityLow.IsChecked = true;
			}
		}

		private void SetEmailReports(EmailReport[] reportArray)
		{
			// First unchecks every report and resets its collector with an empty parameter list,
			// so reports missing from the stored schedule do not keep earlier values.
			IParamList paramList = ParamStringFactory.CreateParamList();
			foreach (Object objUITem in this.listBox_ReportList.Items)
			{
				ReportItem reportItem = objUITem as ReportItem;
				if (reportItem != null)
				{
					reportItem.IsChecked = false;
					reportItem.ParamCollector.SetParameters(paramList);
				}
			}

			IParamStringParser paramStringParser = ParamStringFactory.CreateParamStringParser();
			IParamList p = null;

			// For each stored report, the matching row is checked and its collector receives the
			// parsed parameter string. A ReportId with no matching row is skipped: stored reports
			// 5 and 9 with only 5 listed check report 5 and ignore 9.
			foreach (EmailReport reportInfo in reportArray)
			{
				foreach (Object objUITem in this.listBox_ReportList.Items)
				{
					ReportItem reportItem = objUITem as ReportItem;
					if (reportItem != null && reportItem.ReportId == reportInfo.ReportId)
					{
						reportItem.IsChecked = true;
						p = paramStringParser.Parse(reportInfo.ReportParam);
						reportItem.ParamCollector.SetParameters(p);
						break;
					}
				}
			}

			if (reportArray.Length > 0)
			{
				// Selects the first stored report's row, which shows its view through the
				// SelectionChanged handler.
				this.ShowReportParamCollector(reportArray[0].ReportId);
			}
		}

		private void SetScheduleType(Schedule.TScheduleType scheduleType)
		{
			// Clears all three items first, so an unknown type leaves none selected and
			// GetScheduleType then falls back to EverySeveralDays.
			this.listBoxItem_EverySeveralDays.IsSelected = false;
			this.listBoxItem_EverySelectedWeekdays.IsSelected = false;
			this.listBoxItem_SomeDayOfEveryMonth.IsSelected = false;

			if (scheduleType == Schedule.TScheduleType.EverySeveralDays)
			{
				this.listBoxItem_EverySeveralDays.IsSelected = true;
			}
			else if (scheduleType == Schedule.TScheduleType.EverySelectedWeekdays)
			{
				this.listBoxItem_EverySelectedWeekdays.IsSelected = true;
			}
			else if (scheduleType == Schedule.TScheduleType.SomeDayOfEveryMonth)
			{
				this.listBoxItem_SomeDayOfEveryMonth.IsSelected = true;
			}
		}

		private void SetScheduleParam(Schedule.TScheduleType scheduleType, string scheduleParam)
		{
			IParamStringParser paramStringParser = ParamStringFactory.CreateParamStringParser();
			// The parsed list is read with type-specific keys; a missing key falls back to the
			// default passed to GetValue.
			IParamList paramList = paramStringParser.Parse(scheduleParam);

			switch (scheduleType)
			{
				case Schedule.TScheduleType.EverySeveralDays:
					// Interval.
					this.textBox_DaysInterval.Text = paramList.GetValue("Interval", "1");
					break;
				case Schedule.TScheduleType.EverySelectedWeekdays:
					// Weekdays.
					this.checkBox_ScheduleOnMonday.IsChecked = false;
					this.checkBox_ScheduleOnTuesday.IsChecked = false;
					this.checkBox_ScheduleOnWednesday.IsChecked = false;
					this.checkBox_ScheduleOnThursday.IsChecked = false;
					this.checkBox_ScheduleOnFriday.IsChecked = false;
					this.checkBox_ScheduleOnSaturday.IsChecked = false;
					this.checkBox_ScheduleOnSunday.IsChecked = false;

					// A day is checked only when its value reads YES in any letter case.
					// GetScheduleParam writes Yes for checked days and omits the rest, so a
					// missing key reads as No; Monday=Yes and Friday=Yes check only those two
					// boxes.
					if (paramList.GetValue("Monday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnMonday.IsChecked = true;
					}

					if (paramList.GetValue("Tuesday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnTuesday.IsChecked = true;
					}

					if (paramList.GetValue("Wednesday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnWednesday.IsChecked = true;
					}

					if (paramList.GetValue("Thursday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnThursday.IsChecked = true;
					}

					if (paramList.GetValue("Friday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnFriday.IsChecked = true;
					}

					if (paramList.GetValue("Saturday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnSaturday.IsChecked = true;
					}

					if (paramList.GetValue("Sunday", "No").ToUpper() == "YES")
					{
						this.checkBox_ScheduleOnSunday.IsChecked = true;
					}
					break;
				case Schedule.TScheduleType.SomeDayOfEveryMonth:
					this.radioButton_DayOfMonthCountFromBeginning.IsChecked = false;
					this.radioButton_DayOfMonthCountFromEnd.IsChecked = false;

					// Compared in upper case, so both Beginning and beginning match. Any other
					// value leaves both radio buttons unchecked and the day number box untouched.
					string countFrom = paramList.GetValue("CountFrom", "Beginning").ToUpper();
					if (countFrom == "BEGINNING")
					{
						this.radioButton_DayOfMonthCountFromBeginning.IsChecked = true;
						this.textBox_DayOfMonthDayNumber.Text = paramList.GetValue("DayCount", "1");
					}
					else if (countFrom == "END")
					{
						this.radioButton_DayOfMonthCountFromEnd.IsChecked = true;
						this.textBox_DayOfMonthDayNumber.Text = paramList.GetValue("DayCount", "1");
					}
					break;
			}
		}

		private void SetActionTime(DateTime time)
		{
			this.timePicker_ActionTime.Value = time;
		}

		private void SetRepeatFrom(DateTime date)
		{
			this.datePicker_RepeatFrom.Value = date;
		}

		private void SetRepeatType(Schedule.TRepeatType repeatType)
		{
			// Clears all three first, so an unknown type leaves none checked and GetRepeatType
			// then returns Forever.
			this.radioButton_RepeatForever.IsChecked = false;
			this.radioButton_RepeatToEndDate.IsChecked = false;
			this.radioButton_RepeatSeveralTimes.IsChecked = false;

			if (repeatType == Schedule.TRepeatType.Forever)
			{
				this.radioButton_RepeatForever.IsChecked = true;
			}
			else if (repeatType == Schedule.TRepeatType.Duration)
			{
				this.radioButton_RepeatToEndDate.IsChecked = true;
			}
			else if (repeatType == Schedule.TRepeatType.SeveralTimes)
			{
				this.radioButton_RepeatSeveralTimes.IsChecked = true;
			}
		}

		private void SetRepeatEndDate(DateTime date)
		{
			this.datePicker_RepeatTo.Value = date;
		}

		private void SetRepeatParam(Schedule.TRepeatType repeatType, string repeatParam)
		{
			IParamStringParser paramStringParser = ParamStringFactory.CreateParamStringParser();
			IParamList paramList = paramStringParser.Parse(repeatParam);

			switch (repeatType)
			{
				case Schedule.TRepeatType.Duration:
					// The end date is text written by DateTime.ToString in GetRepeatParam and read
					// back with DateTime.Parse, and both use the current culture; a missing key
					// gives 1900/1/1.
					DateTime endDate = DateTime.Parse(paramList.GetValue("EndDate", "1900/1/1"));
					this.SetRepeatEndDate(endDate);
					break;
				case Schedule.TRepeatType.SeveralTimes:
					// TimesCount is shown as raw text and only range-checked on save by
					// VerifyInput.
					this.textBox_RepeatTimes.Text = paramList.GetValue("TimesCount", "1");
					break;
			}
		}

		private void button_Ok_Click(object eventSender, RoutedEventArgs eventArgs)
		{
			Schedule schedule = null;
			// The schedule is saved only if every check passes; otherwise the window stays open
			// with the failing tab selected.
			if (!this.GetUserInput(out schedule))
			{
				return;
			}

			this.UpdateScheduleToDatabase(schedule);
		}

		private void button_Help_Click(object eventSender, RoutedEventArgs eventArgs)
		{
            this.windowHelpHandler.ShowHelp();
		}

		//
		// Add/Update schedule to database.
		//

		private void UpdateScheduleToDatabase(Schedule schedule)
		{
			this.SetUIForBkWorking(true, DashboardResource.PromptText_SavingData);

			// Marks this run as saving, so This_Closing refuses to close until the save ends.
			this.isBkWorkLoading = false;
			this.bkWorker = new BackgroundWorker();
			this.bkWorker.DoWork += new DoWorkEventHandler(bkWorker_DoWork_UpdateScheduleToDatabase);
			this.bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bkWorker_RunWorkerCompleted_UpdateScheduleToDatabase);
			this.bkWorker.WorkerSupportsCancellation = true;
			// The built Schedule is the worker's argument; DoWork casts it back.
			this.bkWorker.RunWorkerAsync(schedule);
		}

		private void bkWorker_DoWork_UpdateScheduleToDatabase(object eventSender, DoWorkEventArgs eventArgs)
		{
			Schedule schedule = (Schedule)eventArgs.Argument;

			DBService dbSer = ServiceManager.ASDB;
			// Action and ScheduleId are read from the window properties on the worker thread; the
			// init worker uses a copy instead.
			if (this.Action == EditAction.AddNew)
			{
				// New schedules are owned by ServiceManager.CurrentUserId. The result fields are
				// set only after the service call returns, so a call that throws leaves
				// IsSucceeded false.
				int scheduleId = dbSer.AddNewSchedule(ServiceManager.CurrentUserId, schedule);
				this.result.IsSucceeded = true;
				this.result.ScheduleId = scheduleId;
				this.result.NewSchedule = schedule;
			}
			else if (this.Action == EditAction.EditExistings)
			{
				// Edits reuse the caller's ScheduleId and this window's userId. userId is taken
				// from the stored schedule when it is loaded.
				schedule.Id = this.ScheduleId;
				schedule.UserId = this.userId;
				// Runs only after both IDs are set on the schedule built from the form.
				dbSer.UpdateSchedule(schedule);

				this.result.IsSucceeded = true;
				this.result.ScheduleId = schedule.Id;
				this.result.NewSchedule = schedule;
			}
		}

		private void bkWorker_RunWorkerCompleted_UpdateScheduleToDatabase(object eventSender, RunWorkerCompletedEventArgs eventArgs)
		{
			SetUIForBkWorking(false, null);

			if (eventArgs.Cancelled)
			{
				return;
			}

			// Only success closes the window; every failure below keeps it open so the user can
			// correct the input and press OK again.
			if (eventArgs.Error == null)
			{	// Succeeded.
				this.Close();
			}
			else if (eventArgs.Error is ServiceException)
			{	// Failed.
				ServiceException exe = eventArgs.Error as ServiceException;

				switch (exe.ErrorCode)
				{
					// A name conflict from the server is shown as a duplicate-name message.
					case ServerErrorCode.EmailScheduling_NameConflict:
						MessageBox.Show(this,
							DashboardResource.EmailScheduling_ScheduleNameAlreadyExisted,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						break;
					case ServerErrorCode.EmailScheduling_NotFound:
						MessageBox.Show(this,
							DashboardResource.EmailScheduling_ScheduleNotFound,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						break;
					case ServerErrorCode.Generic_DBError:
						MessageBox.Show(this,
							DashboardResource.EmailScheduling_DatabaseError,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						break;
					default:
						MessageBox.Show(this,
							DashboardResource.EmailScheduling_UnknownError,
							this.messageBoxTitle,
							MessageBoxButton.OK,
							MessageBoxImage.Error);
						break;
				}
			}
			else if (eventArgs.Error is CommunicationException)
			{
				// Do nothing.
			}
			else
			{	// Failed by other errors.
				// Any other exception type gets the generic unknown-error message;
				// CommunicationException, above, shows nothing.
				MessageBox.Show(this,
					DashboardResource.EmailScheduling_UnknownError,
					this.messageBoxTitle,
					MessageBoxButton.OK,
					MessageBoxImage.Error);
			}
		}

		// Get the user input and verify it.
		private bool GetUserInput(out Schedule schedule)
		{
			schedule = new Schedule();
			// Text fields except MailComment are trimmed, so a name made only of spaces becomes
			// empty and fails VerifyInput.
			schedule.Name = this.textBox_ScheduleName.Text.Trim();
			schedule.Description = this.textBox_Description.Text.Trim();
			schedule.ScheduleType = GetScheduleType();
			// GetScheduleParam and GetRepeatParam take the type assigned on the line before, so
			// each pair must keep this order.
			schedule.ScheduleParam = GetScheduleParam(schedule.ScheduleType);
			schedule.ActionTime = GetActionTime();
			schedule.RepeatFrom = GetRepeatFrom();
			schedule.RepeatType = GetRepeatType();
			schedule.RepeatParam = GetRepeatParam(schedule.RepeatType);
			schedule.EmailInfo = new ScheduleEmail();
			// Sender name and From are always sent as empty strings.
			schedule.EmailInfo.SenderName = "";
			schedule.EmailInfo.From = "";
			schedule.EmailInfo.To = this.textBox_To.Text.Trim();
			schedule.EmailInfo.CC = this.textBox_CC.Text.Trim();
			schedule.EmailInfo.Priority = GetMailPriority();
			schedule.EmailInfo.MailSubject = this.textBox_MailSubject.Text.Trim();
			schedule.EmailInfo.MailComment = this.textBox_MailComment.Text;
			// GetEmailReports never returns null; an empty array fails the reports check.
			schedule.EmailInfo.Reports = GetEmailReports();
			
			if (!VerifyInput(schedule))
			{
				// On failure the out value is reset to null, so callers must not use it.
				schedule = null;
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Checks run tab by tab and stop at the first failure, which selects that tab, focuses the
		/// control and returns false. The two Yes/No prompts let the user accept an empty subject
		/// or a day number above 28.
		/// </summary>
		private bool VerifyInput(Schedule schedule)
		{
			//
			// 1. Check Schedule page.
			//
			if (schedule.Name.Length == 0)
			{
				MessageBox.Show(this,
					DashboardResource.EmailScheduling_EmptyScheduleName,
					this.messageBoxTitle,
					MessageBoxButton.OK,
					MessageBoxImage.Warning);
				this.tabItem_General.IsSelected = true;
				this.textBox_ScheduleName.Focus();
				return false;
			}

			//
			// 2. Check Email page.
			//
			if (schedule.EmailInfo.To.Length == 0 && schedule.EmailInfo.CC.Length == 0)
			{
				// One recipient in either To or CC is enough to pass.
				MessageBox.Show(this,
					DashboardResource.SendEmail_MustHaveOneRecipient,
					this.messageBoxTitle,
					MessageBoxButton.OK,
					MessageBoxImage.Warning);
				this.tabItem_Email.IsSelected = true;
				this.textBox_To.Focus();
				return false;
			}
			if (schedule.EmailInfo.MailSubject.Length == 0)
			{
				// An empty subject is allowed only if the user answers Yes.
				if (MessageBoxResult.No == MessageBox.Show(this,
					DashboardResource.SendEmail_NoSubjectConfirm,
					this.messageBoxTitle,
					MessageBoxButton.YesNo,
					MessageBoxImage.Warning))
				{
					this.tabItem_Email.IsSelected = true;
					this.textBox_MailSubject.Focus();
					return false;
				}
			}

			//
			// 3. Check Reports page.
			//
			if (schedule.EmailInfo.Reports == null || schedule.EmailInfo.Reports.Length == 0)
			{
				MessageBox.Show(this,
					DashboardResource.EmailScheduling_NoSelectedReports,
					this.messageBoxTitle,
					MessageBoxButton.OK,
					MessageBoxImage.Warning);
				this.tabItem_Reports.IsSelected = true;
				this.listBox_ReportList.Focus();
				return false;
			}

			IParamStringParser paramStringParser = ParamStringFactory.CreateParamStringParser();
			foreach (EmailReport reportInfo in schedule.EmailInfo.Reports)
			{
				Control controlToBeFocused = null;

				// Each report's parameter string, made by the generator in GetEmailReports, is
				// parsed back and checked by the collector looked up by ReportId. The collector
				// shows its own message and may name a control to focus.
				IParamList paramList = paramStringParser.Parse(reportInfo.ReportParam);
				IReportParamCollector collector = ReportParamCollectorFactory.GetCollectorForReport(reportInfo.ReportId);
				if (!collector.VerifyParameters(paramList, this, this.messageBoxTitle, out controlToBeFocused))
				{
					this.tabItem_Reports.IsSelected = true;
					this.tabItem_Reports.Focus();
					// Selecting the report's row brings its view into the Border before the
					// control inside it is focused.
					this.ShowReportParamCollector(reportInfo.ReportId);
					if (controlToBeFocused != null)
					{
						controlToBeFocused.Focus();
					}
					return false;
				}
			}

			//
			// 4. Check Schedule page.
			//

			// Check schedule type and parameters.
			if (schedule.ScheduleType == Schedule.TScheduleType.EverySeveralDays)
			{
				IParamList paramList = paramStringParser.Parse(schedule.ScheduleParam);
				// Interval must be 1 to 999, so 0 and 1000 are rejected. A value that StringToInt
				// turns into its fallback of 0 fails the lower bound.
				int dayInterval = DataConversion.StringToInt(paramList.GetValue("Interval", "1"), 0);
				if (dayInterval < 1 || dayInterval > 999)
				{
					MessageBox.Show(this,
						DashboardResource.EmailScheduling_DayIntervalOutOfRange,
						this.messageBoxTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Warning);
					this.tabItem_Schedule.IsSelected = true;
					this.textBox_DaysInterval.Focus();
					return false;
				}
			}
			else if (schedule.ScheduleType == Schedule.TScheduleType.SomeDayOfEveryMonth)
			{
				IParamList paramList = paramStringParser.Parse(schedule.ScheduleParam);
				string countFrom = paramList.GetValue("CountFrom", "Begining");
				// DayCount must be 1 to 31. Values 29, 30 and 31 pass the range but need a Yes at
				// the confirmation, while 28 or less goes through without a prompt.
				int dayCount = DataConversion.StringToInt(paramList.GetValue("DayCount", "1"), 0);
				if (dayCount < 1 || dayCount > 31)
				{
					MessageBox.Show(this,
						DashboardResource.EmailScheduling_DayNumberOutOfRange,
						this.messageBoxTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Warning);
					this.tabItem_Schedule.IsSelected = true;
					this.textBox_DayOfMonthDayNumber.Focus();
					return false;
				}
				else if (dayCount > 28)
				{
					if (MessageBoxResult.No == MessageBox.Show(this,
						DashboardResource.EmailScheduling_BigDayNumberConfirm,
						this.messageBoxTitle,
						MessageBoxButton.YesNo,
						MessageBoxImage.Warning))
					{
						this.tabItem_Email.IsSelected = true;
						this.tabItem_Schedule.IsSelected = true;
						this.textBox_DayOfMonthDayNumber.Focus();
						return false;
					}
				}
			}

			// Check repeat type and parameters.
			if (schedule.RepeatType == Schedule.TRepeatType.SeveralTimes)
			{
				IParamList paramList = paramStringParser.Parse(schedule.RepeatParam);
				// TimesCount must be 1 to 999999; a value converted to the fallback 0 is rejected.
				int repeatTimes = DataConversion.StringToInt(paramList.GetValue("TimesCount", "1"), 0);
				if (repeatTimes < 1 || repeatTimes > 999999)
				{
					MessageBox.Show(this,
						DashboardResource.EmailScheduling_RepeatTimesOutOfRange,
						this.messageBoxTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Warning);
					this.tabItem_Schedule.IsSelected = true;
					this.textBox_RepeatTimes.Focus();
					return false;
				}
			}
			
			return true;
		}

		//
		// UI handling.
		//
		private void ShowReportParamCollector(int reportId)
		{
			// Selecting the matching row raises SelectionChanged, which puts that report's view in
			// the Border; an unknown ReportId changes nothing.
			foreach (Object objUITem in this.listBox_ReportList.Items)
			{
				ReportItem reportItem = objUITem as ReportItem;
				if (reportItem != null && reportItem.ReportId == reportId)
				{
					this.listBox_ReportList.SelectedItem = objUITem;
					break;
				}
			}
		}

		/// <summary>
		/// Get the schedule type.
		/// </summary>
		/// <returns>Schedule.TScheduleType.</returns>
		private Schedule.TScheduleType GetScheduleType()
		{
			// Falls back to EverySeveralDays when none of the three items is selected.
			Schedule.TScheduleType scheduleType = Schedule.TScheduleType.EverySeveralDays;
			if (this.listBoxItem_EverySeveralDays.IsSelected)
			{
				scheduleType = Schedule.TScheduleType.EverySeveralDays;
			}
			else if (this.listBoxItem_EverySelectedWeekdays.IsSelected)
			{
				scheduleType = Schedule.TScheduleType.EverySelectedWeekdays;
			}
			else if (this.listBoxItem_SomeDayOfEveryMonth.IsSelected)
			{
				scheduleType = Schedule.TScheduleType.SomeDayOfEveryMonth;
			}

			return scheduleType;
		}

		/// <summary>
		/// Get the email priority setting.
		/// </summary>
		/// <returns>Email priority.</returns>
		private int GetMailPriority()
		{
			// Falls back to 2, normal, when no priority button is checked.
			int priority = 2;
			if (this.radioButton_PriorityHigh.IsChecked == true)
			{
				priority = 1;
			}
			else if (this.radioButton_PriorityNormal.IsChecked == true)
			{
				priority = 2;
			}
			else if (this.radioButton_PriorityLow.IsChecked == true)
			{
				priority = 3;
			}

			return priority;
		}

		/// <summary>
		/// Get the report and related settings user selected.
		/// </summary>
		/// <returns>Array of EmailReport that contain the user selected reports.</returns>
		private EmailReport[] GetEmailReports()
		{
			List<EmailReport> reports = new List<EmailReport>();

			IParamStringGenerator paramStringGenerator = ParamStringFactory.CreateParamStringGenerator();
			foreach (Object objUITem in this.listBox_ReportList.Items)
			{
				ReportItem reportItem = objUITem as ReportItem;
				if (reportItem != null && reportItem.IsChecked)
				{
					// Only checked items are included, in list order (sorted by ReportName), and
					// each collector's current parameters become one string per report.
					IParamList paramList = reportItem.ParamCollector.GetParameters();
				
					EmailReport email = new EmailReport();
					email.ReportId = reportItem.ReportId;
					email.ReportParam = paramStringGenerator.Generate(paramList);
					reports.Add(email);
				}
			}

			// Returns an empty array, not null, when nothing is checked.
			return reports.ToArray();
		}

		/// <summary>
		/// Get schedule settings of the user selected schedule type.
		/// </summary>
		/// <param name="scheduleType">The schedule tyoe.</param>
		/// <returns>The parameters(to be combined into a string) as a string.</returns>
		private string GetScheduleParam(Schedule.TScheduleType scheduleType)
		{
			// Only the keys for the chosen type are added, using the names that SetScheduleParam
			// and VerifyInput read. For example, EverySeveralDays with 3 in the box yields a list
			// holding only Interval=3.
			IParamList paramList = ParamStringFactory.CreateParamList();
			IParamStringGenerator paramStringGenerator = ParamStringFactory.CreateParamStringGenerator();

			switch (scheduleType)
			{
				case Schedule.TScheduleType.EverySeveralDays:
					paramList.Add("Interval", this.textBox_DaysInterval.Text.Trim());
					break;
				case Schedule.TScheduleType.EverySelectedWeekdays:
					if (this.checkBox_ScheduleOnMonday.IsChecked == true)
					{
						paramList.Add("Monday", "Yes");
					}
					if (this.checkBox_ScheduleOnTuesday.IsChecked == true)
					{
						paramList.Add("Tuesday", "Yes");
					}
					if (this.checkBox_ScheduleOnWednesday.IsChecked == true)
					{
						paramList.Add("Wednesday", "Yes");
					}
					if (this.checkBox_ScheduleOnThursday.IsChecked == true)
					{
						paramList.Add("Thursday", "Yes");
					}
					if (this.checkBox_ScheduleOnFriday.IsChecked == true)
					{
						paramList.Add("Friday", "Yes");
					}
					if (this.checkBox_ScheduleOnSaturday.IsChecked == true)
					{
						paramList.Add("Saturday", "Yes");
					}
					if (this.checkBox_ScheduleOnSunday.IsChecked == true)
					{
						paramList.Add("Sunday", "Yes");
					}
					break;
				case Schedule.TScheduleType.SomeDayOfEveryMonth:
					if (this.radioButton_DayOfMonthCountFromBeginning.IsChecked == true)
					{
						// With neither radio button checked, no keys are written, and
						// VerifyInput's DayCount default of 1 then passes.
						paramList.Add("CountFrom", "Beginning");
						paramList.Add("DayCount", this.textBox_DayOfMonthDayNumber.Text.Trim());
					}
					else if (this.radioButton_DayOfMonthCountFromEnd.IsChecked == true)
					{
						paramList.Add("CountFrom", "End");
						paramList.Add("DayCount", this.textBox_DayOfMonthDayNumber.Text.Trim());
					}
					break;
			}

			return paramStringGenerator.Generate(paramList);
		}

		/// <summary>
		/// Get schedule action time user set.
		/// </summary>
		/// <returns>The time, with the date comonent is fixed.</returns>
		private DateTime GetActionTime()
		{
			// Keeps only the hour and minute on the fixed date 1900-01-01; a picker value of
			// 14:37:45 becomes 1900-01-01 14:37:00.
			return new DateTime(1900, 1, 1, this.timePicker_ActionTime.Value.Hour, this.timePicker_ActionTime.Value.Minute, 0);
		}

		/// <summary>
		/// Get the calender from which the schedual take effect.
		/// </summary>
		/// <returns></returns>
		private DateTime GetRepeatFrom()
		{
			return this.datePicker_RepeatFrom.Value;
		}

		/// <summary>
		/// Get the repeat type of user set.
		/// </summary>
		/// <returns></returns>
		private Schedule.TRepeatType GetRepeatType()
		{
			// Falls back to Forever when no repeat button is checked.
			Schedule.TRepeatType repeatType = Schedule.TRepeatType.Forever;
			if (this.radioButton_RepeatForever.IsChecked == true)
			{
				repeatType = Schedule.TRepeatType.Forever;
			}
			else if (this.radioButton_RepeatToEndDate.IsChecked == true)
			{
				repeatType = Schedule.TRepeatType.Duration;
			}
			else if (this.radioButton_RepeatSeveralTimes.IsChecked == true)
			{
				repeatType = Schedule.TRepeatType.SeveralTimes;
			}

			return repeatType;
		}

		/// <summary>
		/// Get the calender to which the schedual take effect.
		/// </summary>
		/// <returns>Calender</returns>
		private DateTime GetRepeatEndDate()
		{
			return this.datePicker_RepeatTo.Value;
		}

		/// <summary>
		/// Get the repeat setting of user set.
		/// </summary>
		/// <param name="repeatType">The repeat type.</param>
		/// <returns>The parameters(to be combined into a string) as a string.</returns>
		private string GetRepeatParam(Schedule.TRepeatType repeatType)
		{
			IParamList paramList = ParamStringFactory.CreateParamList();
			IParamStringGenerator paramStringGenerator = ParamStringFactory.CreateParamStringGenerator();

			// Forever adds no keys, so its parameter string is generated from an empty list.
			switch (repeatType)
			{
				case Schedule.TRepeatType.Duration:
					paramList.Add("EndDate", this.GetRepeatEndDate().ToString());
					break;
				case Schedule.TRepeatType.SeveralTimes:
					paramList.Add("TimesCount", this.textBox_RepeatTimes.Text.Trim());
					break;
			}

			return paramStringGenerator.Generate(paramList);
		}

		private void textBox_GotFocus(object eventSender, RoutedEventArgs eventArgs)
		{
			// Selects all the text when a text box gains focus; the sender is cast to TextBox
			// without a null check.
			TextBox textBox = eventSender as TextBox;
			textBox.SelectAll();
		}

		private void checkBox_ReportItem_Click(object eventSender, RoutedEventArgs eventArgs)
		{
			// Clicking a report's checkbox also selects the row for the checkbox's DataContext, so
			// the parameter view shown matches the report just clicked.
			CheckBox checkBox = eventSender as CheckBox;
			if (checkBox != null)
			{
				object dataObject = checkBox.DataContext;
				this.listBox_ReportList.SelectedItem = dataObject;
			}
		}
	}
}
