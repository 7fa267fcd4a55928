/*
 * Lists the current user's email schedules and lets the user create, edit, delete and refresh
 * them, running each load or delete on a BackgroundWorker against ServiceManager.ASDB.
 * RefreshScheduleList and DeleteSchedules both lock the buttons and show the waiting screen
 * through SetUIForBkWorking, then start a new worker whose completion handler unlocks the UI
 * again. selectedScheduleIdList carries the ids to reselect across a reload: New and Edit set it
 * to the saved schedule, while Refresh and a successful delete clear it so the first row is
 * chosen. isBkWorking and isBkWorkLoading together decide whether the window may close while a job
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Dashboard.Util;
using System.ServiceModel;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.CentralManager.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling
{
    public partial class ScheduleManagerWindow : Window
    {
    	/// <summary>
    	/// Lets This_Loaded start the first load only once per open; This_Closed resets it.
    	/// </summary>
    	bool isOpened = false;

        /// <summary>
        /// True from SetUIForBkWorking(true, ...) until a completion handler calls
        /// SetUIForBkWorking(false, ...); it blocks keyboard shortcuts and controls closing.
        /// </summary>
        private bool isBkWorking = false;

        private WindowHelpHandler windowHelpHandler;

        public ScheduleManagerWindow()
        {
            InitializeComponent();

            // Cached once so every message box uses the window title as it was at construction.
            this.messageBoxTitle = this.Title;

            ServiceManager.SetDialogBoxOwner(this);

			this.Loaded += This_Loaded;
            this.Closed += This_Closed;
            this.Closing += This_Closing;

			this.listView_ScheduleList.MouseDoubleClick += listView_ScheduleList_MouseDoubleClick;
			this.listView_ScheduleList.KeyDown += listView_ScheduleList_KeyDown;

			this.listView_ScheduleList.SelectionChanged += listView_ScheduleList_SelectionChanged;

            windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_ScheduleManagerWindow);
        }

        private void This_Loaded(object eventSender, RoutedEventArgs eventArgs)
        {
            // Loaded can be raised again for the same window, and the flag keeps that from
            // reloading the list.
            if (!isOpened)
            {
				this.isOpened = true;

				this.waitingScreen.Visibility = Visibility.Visible;
				this.EnableOperation(false);
				this.RefreshScheduleList();
			}
        }

        private void This_Closed(object eventSender, EventArgs eventArgs)
        {
            this.isOpened = false;
        }

        private void This_Closing(object eventSender, CancelEventArgs eventArgs)
        {
            // A running delete (isBkWorkLoading false) blocks the close outright, while a running
            // load asks the user first; with no job the close goes ahead.
            if (this.isBkWorking)
            {
                if (!this.isBkWorkLoading)
                {
                    eventArgs.Cancel = true;
                    return;
                }

			    MessageBoxResult result = MessageBox.Show(this, WPFDashboard.Message_ConfirmCancelLoadingData, this.messageBoxTitle, 
                                                        MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
				    // Yes requests cancellation on the current worker and lets the window close;
				    // No keeps it open.
				    this.bkWorker.CancelAsync();
                }
                else
                {
                    eventArgs.Cancel = true;
                }
            }
        }

		/// <summary>
		/// Row model for the list view, built from each Schedule the service returns; Id is read
		/// back by edit, delete and reselection.
		/// </summary>
		private class ScheduleItem : INotifyPropertyChanged
		{
			public int Id { get; set; }
			public string Name { get; set; }
			public string Description { get; set; }
			public int ActedTimes { get; set; }

			public event PropertyChangedEventHandler PropertyChanged;
			/// <summary>
			/// Raises change notifications for Name, Description and ActedTimes, but not Id, and
			/// only when a handler is attached.
			/// </summary>
			public void NotifyPropertyChanged()
			{
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("Name"));
					this.PropertyChanged(this, new PropertyChangedEventArgs("Description"));
					this.PropertyChanged(this, new PropertyChangedEventArgs("ActedTimes"));
				}
			}
		}

        private void listView_ScheduleList_SelectionChanged(object eventSender, SelectionChangedEventArgs eventArgs)
        {
            this.AdjustUIAccordingSelectedItems();
        }

        // ***********************************************************************************
        //  Control the status of UI elements when doing background job.
        // -----------------------------------------------------------------------------------

        private void SetUIForBkWorking(bool isWorking, string promptMessage)
        {
			// isBkWorking is set first on start and cleared last on finish, so it stays true for
			// the whole time the buttons are disabled.
			if (isWorking)
			{
				this.isBkWorking = true;

				this.EnableOperation(false);
				this.waitingScreen.PromptText = promptMessage;
				this.waitingScreen.Visibility = Visibility.Visible;
			}
			else
			{
			    // This enables every button, Edit and Delete included whatever the selection, so
			    // callers that stay idle follow it with AdjustUIAccordingSelectedItems.
			    this.waitingScreen.Visibility = Visibility.Collapsed;
			    this.EnableOperation(true);
				this.isBkWorking = false;
			}

        }

        // ***********************************************************************************
        //  Refreshing email schedule list.
        // -----------------------------------------------------------------------------------

		private void RefreshScheduleList()
		{
			this.SetUIForBkWorking(true, WPFDashboard.PromptText_LoadingData);

			// Marks the job as a load so This_Closing offers to cancel it instead of refusing to
			// close.
			this.isBkWorkLoading = true;

			// Rows are cleared on the UI thread before the worker starts, so the list stays empty
			// while the waiting screen shows.
			this.listView_ScheduleList.Items.Clear();

			// A new worker for each job means no handlers from an earlier load or delete are still
			// attached.
			this.bkWorker = new BackgroundWorker();
			this.bkWorker.DoWork += bkWorker_DoWork_InitScheduleList;
			this.bkWorker.RunWorkerCompleted += bkWorker_RunWorkerCompleted_InitScheduleList;
			this.bkWorker.WorkerSupportsCancellation = true;
			this.bkWorker.RunWorkerAsync();
		}

        private void bkWorker_DoWork_InitScheduleList(object eventSender, DoWorkEventArgs eventArgs)
        {
            // Runs on a worker thread; any exception thrown by the service reaches the completion
            // handler as eventArgs.Error.
            DBService service = ServiceManager.ASDB;

			Schedule[] scheduleList = null;
			scheduleList = service.GetScheduleList(ServiceManager.CurrentUserId);
			// A null reply becomes an empty array so the completion handler can loop without a
			// null check.
			if (scheduleList == null)
			{
				scheduleList = new Schedule[0];
			}

			eventArgs.Result = scheduleList;
		}

        private void bkWorker_RunWorkerCompleted_InitScheduleList(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
			// When the job is cancelled or fails, no rows are added, but the UI is still unlocked
			// at the end.
			if (!eventArgs.Cancelled)
			{
				if (eventArgs.Error == null)
				{
					Schedule[] scheduleList = eventArgs.Result as Schedule[];

					for (int index = 0; index < scheduleList.Length; ++index)
					{
						ScheduleItem item = new ScheduleItem();
						item.Id = scheduleList[index].Id;
						item.Name = scheduleList[index].Name;
						item.Description = scheduleList[index].Description;
						item.ActedTimes = scheduleList[index].ActedTimes;

						this.listView_ScheduleList.Items.Add(item);
					}

					// With no remembered ids the first row is selected; otherwise SelectSchedules
					// selects those ids still present, e.g. a remembered [7] after an edit selects
					// the row whose Id is 7.
					if (this.listView_ScheduleList.Items.Count > 0)
					{
						if (this.selectedScheduleIdList.Count == 0)
						{
							this.listView_ScheduleList.SelectedIndex = 0;
						}
						else
						{
						    this.SelectSchedules(this.selectedScheduleIdList);
						}
					}

					this.listView_ScheduleList.Focus();
				}
				else
				{
					// Only a ServiceException with Generic_DBError gets the failed-to-load
					// message; every other error shows the generic one.
					ServiceException serviceException = eventArgs.Error as ServiceException;
					if (serviceException != null)
					{
						if (serviceException.ErrorCode == ServerErrorCode.Generic_DBError)
						{
							MessageBox.Show(this, WPFDashboard.EmailScheduling_FailedToGetScheduleList, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
						}
						else
						{
							MessageBox.Show(this, WPFDashboard.EmailScheduling_UnknownError, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
						}
					}
					else
					{
                        MessageBox.Show(this, WPFDashboard.EmailScheduling_UnknownError, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					}
				}
			}

            // The buttons are unlocked first and then Edit and Delete are narrowed to what the
            // selection allows; in the reverse order both would stay enabled.
            this.SetUIForBkWorking(false, null);
            this.AdjustUIAccordingSelectedItems();
        }

		/// <summary>
		/// Hides Window.Owner for code that uses this type directly: reads give null and
		/// assignments are ignored, while access through a Window reference still reaches the base
		/// property.
		/// </summary>
		public new Window Owner
		{
			get
			{
				return null;
			}
			set
			{
				// Do nothing...
			}
		}


        // ***********************************************************************************
        //  Command handlers for buttons, toolbar and menu items.
        // -----------------------------------------------------------------------------------

        private void button_New_Click(object eventSender, RoutedEventArgs eventArgs)
        {
            // The editor is modal, so the result check below runs only after it closes.
            ScheduleEditorWindow editorWindow = new ScheduleEditorWindow();
            editorWindow.Owner = this;
            editorWindow.Action = ScheduleEditorWindow.EditAction.AddNew;
            editorWindow.ShowDialog();

            ScheduleEditorWindow.EditResult result = editorWindow.Result;
            if (result.IsSucceeded)
            {
				// Remembering only the saved id makes the reload select that schedule.
				this.selectedScheduleIdList.Clear();
				this.selectedScheduleIdList.Add(editorWindow.Result.ScheduleId);

                this.RefreshScheduleList();
            }
        }

        private void button_Edit_Click(object eventSender, RoutedEventArgs eventArgs)
        {
			// Editing needs exactly one selected row; this check also covers the double-click and
			// Enter paths, which raise this handler.
			if (this.listView_ScheduleList.SelectedItems.Count != 1)
            {
                return;
            }

			ScheduleItem Item = this.listView_ScheduleList.SelectedItem as ScheduleItem;

			ScheduleEditorWindow editorWindow = new ScheduleEditorWindow();
            editorWindow.Owner = this;
            editorWindow.Action = ScheduleEditorWindow.EditAction.EditExistings;
            editorWindow.ScheduleId = Item.Id;
            editorWindow.ShowDialog();

            ScheduleEditorWindow.EditResult result = editorWindow.Result;
            if (result.IsSucceeded)
            {
				this.selectedScheduleIdList.Clear();
				this.selectedScheduleIdList.Add(editorWindow.Result.ScheduleId);

                this.RefreshScheduleList();
            }
        }

        private void button_Delete_Click(object eventSender, RoutedEventArgs eventArgs)
        {
			// Only an explicit No stops the delete, and the box offers just Yes and No.
			MessageBoxResult messageBoxResult = MessageBox.Show(this, WPFDashboard.EmailScheduling_DeleteScheduleConfirm, this.messageBoxTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (messageBoxResult == MessageBoxResult.No)
			{
				return;
			}

			List<int> toBeDeleteScheduleIds = new List<int>();

            foreach (Object item in this.listView_ScheduleList.SelectedItems)
            {
                ScheduleItem decoratedItem = item as ScheduleItem;

				toBeDeleteScheduleIds.Add(decoratedItem.Id);
            }

			// Keeps the ids being deleted: on success they are cleared before the reload, but
			// after a service error the reload reselects whichever of them still exist.
			this.selectedScheduleIdList.Clear();
			this.selectedScheduleIdList.AddRange(toBeDeleteScheduleIds);

			this.DeleteSchedules(toBeDeleteScheduleIds.ToArray());
        }

        // ***********************************************************************************
        //  Deleting one or some email schedule(s).
        // -----------------------------------------------------------------------------------

		private void DeleteSchedules(int[] scheduleIdList)
		{
			this.SetUIForBkWorking(true, WPFDashboard.PromptText_DeletingData);

			// Marks the job as a delete so This_Closing refuses to close while it runs.
			this.isBkWorkLoading = false;

			this.bkWorker = new BackgroundWorker();
			this.bkWorker.DoWork += bkWorker_DoWork_DeleteSchedules;
			this.bkWorker.RunWorkerCompleted += bkWorker_RunWorkerCompleted_DeleteSchedules;
			this.bkWorker.WorkerSupportsCancellation = true;
			// The id array reaches the worker as eventArgs.Argument.
			this.bkWorker.RunWorkerAsync(scheduleIdList);
		}

        private void bkWorker_DoWork_DeleteSchedules(object eventSender, DoWorkEventArgs eventArgs)
        {
			// Sets no Result; the completion handler looks only at Error and Cancelled.
			int[] scheduleIdListToBeDeleted = eventArgs.Argument as int[];

            DBService service = ServiceManager.ASDB;
            service.DeleteSchedules(scheduleIdListToBeDeleted);
		}

        private void bkWorker_RunWorkerCompleted_DeleteSchedules(object eventSender, RunWorkerCompletedEventArgs eventArgs)
        {
			// Unlocks first; on the paths that reload, RefreshScheduleList locks the UI again at
			// once.
			this.SetUIForBkWorking(false, null);

			if (eventArgs.Cancelled)
            {
                return;
            }

			if (eventArgs.Error == null)
			{
				// Clearing makes the reload select the first row, because the deleted ids no
				// longer have rows.
				this.selectedScheduleIdList.Clear();
				this.RefreshScheduleList();

			}
			else
			{
				ServiceException serviceException = eventArgs.Error as ServiceException;
				if (serviceException != null)
				{
					// Database errors get their own message, and both ServiceException branches
					// reload so the list matches the stored schedules.
					if (serviceException.ErrorCode == ServerErrorCode.Generic_DBError)
					{
						MessageBox.Show(this, WPFDashboard.EmailScheduling_DatabaseError, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					}
					else
					{
						MessageBox.Show(this, WPFDashboard.EmailScheduling_UnknownError, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					}

					this.RefreshScheduleList();

					return;
				}

				// A CommunicationException ends the handler with no message and no reload, leaving
				// the rows as they were.
				CommunicationException communicationException = eventArgs.Error as CommunicationException;
				if (communicationException != null)
				{
					return;
				}

                // Any other error shows the generic message and then reloads.
                MessageBox.Show(this, WPFDashboard.EmailScheduling_UnknownError, this.messageBoxTitle, MessageBoxButton.OK, MessageBoxImage.Error);

				this.RefreshScheduleList();
			}
        }

        private void listView_ScheduleList_MouseDoubleClick(object eventSender, MouseButtonEventArgs eventArgs)
        {
            // Walks up the visual tree from the clicked element; only a click inside a
            // ListViewItem counts, so double-clicks on headers, scrollbars or empty space do
            // nothing.
            DependencyObject parentContainer = (DependencyObject)eventArgs.OriginalSource;

            while (parentContainer != null)
            {
                if (parentContainer is ListViewItem)
                {
                    break;
                }

                parentContainer = VisualTreeHelper.GetParent(parentContainer);
            }

            if (parentContainer == null)
            {
                return;
            }

            // Raises the Edit button's Click routed event so the same handler runs, with its
            // single-selection check.
            RoutedEventArgs eventArgsForButtonClick = new RoutedEventArgs(Button.ClickEvent, this.button_Edit);
            this.button_Edit.RaiseEvent(eventArgsForButtonClick);
        }

        private void listView_ScheduleList_KeyDown(object eventSender, KeyEventArgs eventArgs)
        {
            // Shortcuts are ignored while a job runs, in line with the disabled buttons.
            if (this.isBkWorking)
            {
                return;
            }

            // Insert, Enter, Delete and F5 map to New, Edit, Delete and Refresh by raising each
            // button's Click event.
            if (eventArgs.Key == Key.Insert)
            {
                RoutedEventArgs clickEvent = new RoutedEventArgs(Button.ClickEvent, this.button_New);
                this.button_New.RaiseEvent(clickEvent);
            }
            else if (eventArgs.Key == Key.Return)
            {
                RoutedEventArgs clickEvent = new RoutedEventArgs(Button.ClickEvent, this.button_Edit);
                this.button_Edit.RaiseEvent(clickEvent);
            }
            else if (eventArgs.Key == Key.Delete)
            {
                RoutedEventArgs clickEvent = new RoutedEventArgs(Button.ClickEvent, this.button_Delete);
                this.button_Delete.RaiseEvent(clickEvent);
            }
            else if (eventArgs.Key == Key.F5)
            {
                RoutedEventArgs clickEvent = new RoutedEventArgs(Button.ClickEvent, this.button_Delete);
                this.button_Refresh.RaiseEvent(clickEvent);
            }
        }

        private void button_LogMessage_Click(object sender, RoutedEventArgs e)
        {
            ScheduleLogMessageViewer viewer = new ScheduleLogMessageViewer();
            viewer.Owner = this;
            viewer.ShowDialog();
        }

        private void button_Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the remembered ids makes the reload select the first row.
            this.selectedScheduleIdList.Clear();

            this.RefreshScheduleList();
        }

        /// <summary>
        /// Switches the six command buttons together; the Help button is not among them.
        /// </summary>
        private void EnableOperation(bool isEnabled)
        {
            this.button_New.IsEnabled = isEnabled;
            this.button_Edit.IsEnabled = isEnabled;
            this.button_Delete.IsEnabled = isEnabled;
            this.button_LogMessage.IsEnabled = isEnabled;
            this.button_Refresh.IsEnabled = isEnabled;
            this.button_Cancel.IsEnabled = isEnabled;
        }

        private void AdjustUIAccordingSelectedItems()
        {
            // With no selection both Edit and Delete are off, with one both are on, and with more
            // than one only Delete is on, since editing works on a single schedule.
            if (this.listView_ScheduleList.SelectedItems.Count == 0)
            {
                this.button_Edit.IsEnabled = false;
                this.button_Delete.IsEnabled = false;
            }
            else if (this.listView_ScheduleList.SelectedItems.Count == 1)
            {
                this.button_Edit.IsEnabled = true;
                this.button_Delete.IsEnabled = true;
            }
            else if (this.listView_ScheduleList.SelectedItems.Count > 1)
            {
                this.button_Edit.IsEnabled = false;
                this.button_Delete.IsEnabled = true;
            }
        }

        /// <summary>
        /// For each id the rows are scanned for the first match; ids without a row are skipped, so
        /// deleted schedules simply drop out, and the cost grows with ids times rows.
        /// </summary>
        private void SelectSchedules(List<int> idList)
        {
            this.listView_ScheduleList.SelectedItems.Clear();

            foreach (int id in idList)
            {
                foreach(object item in this.listView_ScheduleList.Items)
                {
                    ScheduleItem scheduleItem = (ScheduleItem)item;
                    if (scheduleItem.Id == id)
                    {
                        this.listView_ScheduleList.SelectedItems.Add(scheduleItem);
                        break;
                    }
                }
            }
        }

        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            this.windowHelpHandler.ShowHelp();
        }

        /// <summary>
        /// Filled from Title in the constructor.
        /// </summary>
        private string messageBoxTitle = "";

        /// <summary>
        /// Replaced by each RefreshScheduleList or DeleteSchedules call; This_Closing cancels
        /// whichever worker is current.
        /// </summary>
        private BackgroundWorker bkWorker = new BackgroundWorker();

		/// <summary>
		/// True when the current job is a load and false for a delete; read only by This_Closing.
		/// </summary>
		private bool isBkWorkLoading = true;

		/// <summary>
		/// Ids to reselect after the next reload; an empty list means the first row is selected.
		/// </summary>
		List<int> selectedScheduleIdList = new List<int>();
	}

}
