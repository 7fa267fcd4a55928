/*
 * A Windows Forms user control that lists a mail folder's messages in a grid, loads them in the
 * background, filters them by subject and lets the user open, forward or save selected messages.
 * AddMessages clears the list, marks loading as running and queues FillMessageList on the thread
 * pool. That method pulls messages from a ManagedFolder one at a time, keeps the supported ones
 * and hands them in batches to AddMessageHandler on the UI thread through Invoke. Three
 * ManualResetEvents are shared between the UI thread and the loader: one for running, one for a
 * stop request and one for a pause while a search rebuilds results. Opening and forwarding run on
 * two BackgroundWorkers. Each restores the selected messages to .msg files, then either starts
 * those files with the shell or attaches them to a new Outlook mail through late-bound COM calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;
using ShimLibrary;
using Properties = Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// User Control displays a list of messages in this folder.
    /// </summary>
    public partial class MessageList : UserControl
    {
        #region Members
        /// <summary>
        /// Set by AddMessages before the loader is queued, and reset as the loader's last step.
        /// IsMessageThreadRunning and StopMessageThread poll it without blocking.
        /// </summary>
        private ManualResetEvent messageRunningThread = new ManualResetEvent(false);
        /// <summary>
        /// Stop request for the loader. StopMessageThread sets it only while loading runs.
        /// FillMessageList checks it before starting and after each fetched message, then resets it
        /// when it ends.
        /// </summary>
        private ManualResetEvent messageStopThread = new ManualResetEvent(false);
        /// <summary>
        /// Called on the UI thread with Retrieving when loading begins and StopRetrieving when it
        /// ends; a null value means no notification is sent.
        /// </summary>
        private StateChangeCallbackDelegate stateChangeCallback = null;
        /// <summary>
        /// Base title text. When it is empty, UpdateTitle blanks the label and shows no count.
        /// </summary>
        private string title = String.Empty;
        /// <summary>
        /// Read only when a batch arrives in AddMessageHandler, so changing it does not refilter
        /// rows that are already listed.
        /// </summary>
        private bool showDeletedMessages = false;
        /// <summary>
        /// Set by the search handler while it rebuilds the filtered list. Before each batch handoff
        /// the loader spins while this event is set.
        /// </summary>
        private ManualResetEvent pauseMessageThread = new ManualResetEvent(false);
        /// <summary>
        /// Recorded only when a search starts while loading runs. AddMessageHandler uses it to add
        /// incoming matching messages to searchResultList as well.
        /// </summary>
        private string searchTerm = string.Empty;
        /// <summary>
        /// The search box's ForeColor doubles as its mode flag: this colour means the placeholder
        /// text is showing, enabledColor means the text is the user's own. HighContrast replaces
        /// both colours.
        /// </summary>
        private Color disabledColor = Color.LightGray;
        private Color enabledColor = Color.Black;
        /// <summary>
        /// Set just before code writes the placeholder text, so the TextChanged that follows is not
        /// treated as a search. Every TextChanged clears it again.
        /// </summary>
        private bool isLeaving = false;
        #endregion

        #region Init
        /// <summary>
        /// The designer binds both BindingSources to typeof(EmailMessageItemCollection). That makes
        /// DataSource a Type object, so the "as EmailMessageItemCollection" casts used elsewhere
        /// would yield null. Real empty collections are assigned here so those casts succeed and
        /// AddMessages can start loading.
        /// </summary>
        public MessageList()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this.messageCollectionBindingSource.DataSource = new EmailMessageItemCollection();
            this.searchResultList.DataSource = new EmailMessageItemCollection();

            // The three icon columns get custom header cells that draw an image instead of header
            // text.
            this.severityDataGridViewImageColumn.HeaderCell = new CustomImageHeaderCell()
            {
                HeaderImage = Properties.Resources.High_Importance_Black_8x11
            };
            this.deletedTimeDataGridViewImageColumn.HeaderCell = new CustomImageHeaderCell()
            {
                HeaderImage = Properties.Resources.MessageHeader9
            };
            this.hasAttachmentDataGridViewImageColumn.HeaderCell = new CustomImageHeaderCell()
            {
                HeaderImage = Properties.Resources.Attachment_8x11
            };
            
            // With an empty title this only blanks the label. HighContrast runs last so that its
            // colours override the ones set in the designer.
            UpdateTitle();
            Localize();
            HighContrast();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets and sets callback delegate to update main status bar.
        /// </summary>
        public StateChangeCallbackDelegate StateChangeCallback
        {
            get
            {
                return this.stateChangeCallback;
            }

            set
            {
                this.stateChangeCallback = value;
            }
        }

        /// <summary>
        /// Gets and sets title text to be displayed in this message list.
        /// </summary>
        public string Title
        {
            // Setting the title refreshes the label at once, using the grid's current row count.
            // AddMessageHandler refreshes the count again as batches arrive.
            set
            {
                this.title = value;
                UpdateTitle();
            }
        }
        /// <summary>
        /// Write-only. It puts the Paused resource, formatted with the value, straight into the
        /// label without storing it in the title field, so the next UpdateTitle call replaces it.
        /// </summary>
        public string PlainTitle
        {
            set
            {
                this.titleLabel.Text = String.Format(Properties.Resources.Paused, value);
            }

        }
        /// <summary>
        /// Gets and sets whether deleted messages are displayed.
        /// </summary>
        public bool ShowDeletedMessages
        {
            get
            {
                return this.showDeletedMessages;
            }

            set
            {
                this.showDeletedMessages = value;
            }
        }

        /// <summary>
        /// Is there a message list library thread running?
        /// </summary>
        public bool IsMessageThreadRunning
        {
            get
            {
                // WaitOne with a zero timeout tests the event without blocking. It returns true
                // from the moment AddMessages starts a load until the loader's final Reset.
                return this.messageRunningThread.WaitOne(0, false);
            }
        }
        #endregion

        #region Specta
        /// <summary>
        /// Localized adjust the height of upper panel
        /// </summary>
        private void Localize()
        {
            // Sets a fixed 24-pixel height, whatever height the resources applied.
            this.upperPanel.Height = 24;
        }

        /// <summary>
        /// Set colors based on high contrast settings
        /// </summary>
        private void HighContrast()
        {
            // check if high contrast is enabled
            if (SystemInformation.HighContrast)
            {
                // Applied only when the system high-contrast setting is on; otherwise the designer
                // colours remain.
                this.dataGridView.BackgroundColor = Color.Black;
                this.upperPanel.BackColor = Color.Gray;
                this.titleLabel.ForeColor = Color.Black;
                this.searchFrame.BackColor = Color.Black;
                this.searchButton.BackColor = Color.Black;
                this.enabledColor = Color.White;
                this.disabledColor = Color.Lime;
                // The box starts in placeholder mode, so it takes the new disabledColor. This
                // keeps the ForeColor comparison in OnSearchTextBoxEnter matching in high-contrast
                // mode.
                this.searchTextBox.ForeColor = this.disabledColor;
            }
        }

        /// <summary>
        /// Updates the titel string for this list, including the item count.
        /// </summary>
        private void UpdateTitle()
        {
            // If no title, clear.
            if (String.IsNullOrEmpty(this.title))
            {
                this.titleLabel.Text = String.Empty;
                return;
            }
            // Example: title "Inbox" with 42 grid rows formats MessageListTitle with "Inbox" and
            // 42. Rows.Count reflects whichever source the grid is bound to, so during a search
            // the count is the number of filtered rows.
            this.titleLabel.Text = String.Format(Properties.Resources.MessageListTitle, this.title, this.dataGridView.Rows.Count);
        }
        #endregion

        #region Retrievers
        /// <summary>
        /// Clears first, which stops any running load and disposes the old messages. The running
        /// event is set before queuing, so IsMessageThreadRunning, and a StopMessageThread call
        /// made right away, both see the load even before a pool thread picks it up.
        /// </summary>
        public void AddMessages(ManagedFolder parentFolder)
        {
            // Clear previous mail list.
            ClearMessageList();

            EmailMessageItemCollection data = this.messageCollectionBindingSource.DataSource as EmailMessageItemCollection;
            if(data != null)
            {
                this.messageRunningThread.Set();
                // The folder travels as the work item's state. A null folder only runs the begin
                // and complete UI steps.
                ThreadPool.QueueUserWorkItem(new WaitCallback(FillMessageList), parentFolder);
            }
        }

        /// <summary>
        /// Blocks the caller until the loader and both workers have ended. It pumps messages while
        /// it waits, because the loader and the open worker reach the UI thread through Invoke, and
        /// a UI thread that only waited would deadlock with them.
        /// </summary>
        public void StopMessageThread()
        {
            // The stop request is raised only while a load runs. A stale request left set would
            // make the next FillMessageList skip its folder entirely.
            if (this.messageRunningThread.WaitOne(0, false))
                this.messageStopThread.Set();

            // Notify background worker to stop.
            if (this.openMessagesThread.IsBusy)
                this.openMessagesThread.CancelAsync();
            // CancelAsync only sets CancellationPending. The DoWork handlers check that flag
            // between files, so the loop below waits for the file in progress to finish.
            if (this.forwardMessagesThread.IsBusy)
                this.forwardMessagesThread.CancelAsync();

            // While the running event is set, WaitOne returns true at once. After the loader
            // resets it, each check waits 100 ms and returns false. The loop therefore ends only
            // when the loader has reset the event and neither worker is busy.
            while ( this.messageRunningThread.WaitOne(100, true)
                    || this.openMessagesThread.IsBusy
                    || this.forwardMessagesThread.IsBusy)
            {
                // Lets pending Invoke calls from the background threads run on this thread, so
                // those threads can reach their end.
                Application.DoEvents();

                // Continue waiting until message retreival thread ends and the
                // background workers have finished.
                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void ClearMessageList()
        {
            // Stopping first keeps the loader from adding items to the collection while it is
            // being disposed and cleared.
            StopMessageThread();
            // An active user search is reset. Setting empty text fires TextChanged, whose else
            // branch rebinds the full list. isLeaving then keeps the placeholder assignment from
            // being treated as a search.
            if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
            {
                this.searchTextBox.Text = String.Empty;
                this.searchButton.BackgroundImage = null;
                this.isLeaving = true;
                this.searchTextBox.Text = Properties.Resources.SubjectSearch;
                this.searchTextBox.ForeColor = this.disabledColor;
            }


            EmailMessageItemCollection data = this.messageCollectionBindingSource.DataSource 
                as EmailMessageItemCollection;

            if (data != null)
            {
                // Close native messages before we flush collection.
                foreach (EmailMessageItem rec in data)
                {
                    // Each item's native message is disposed before the collection drops its
                    // references.
                    rec.GetMessage().Dispose();
                }

                data.Clear();
            }
        }

        /// <summary>
        /// Recovering the message and post to UI
        /// </summary>
        /// <param name="suppliedObject"></param>
        private void FillMessageList(Object suppliedObject)
        {
            // Runs on a pool thread. Invoke blocks until the UI thread has run the delegate, so
            // the begin state is set before any message is fetched.
            this.Invoke(new FillMessageListBeginDelegate(FillMessageListBegin)); // UI updates.

            ManagedFolder folder = suppliedObject as ManagedFolder;
            // A null folder, or a stop requested before the start, skips straight to the
            // completion step.
            if (folder != null && !messageStopThread.WaitOne(0, false))
            {
                // Counts only supported messages and drives the batch size of 8.
                int index = 0;
                List<EmailMessageItem> messageList = new List<EmailMessageItem>();
                bool abort = false;
                // Carries the native error code by reference. Any non-zero code ends the
                // enumeration.
                ShimError error = new ShimError();

                // Get mail messages from native to managed folder.
                ManagedMailMessage mailMessage = folder.GetMailMessage(true, ref error);
                // A failure on the very first fetch means nothing was retrieved. The error step
                // runs on the UI thread, and the loop below does not run.
                if (error.m_errorCode != 0)
                {
                    this.Invoke(new FillMessageListErrorDelegate(FillMessageListError)); // UI updates.
                }
                // The first fetch passes true and every later one passes false. The loop continues
                // until a fetch reports a non-zero error code.
                while (error.m_errorCode == 0)
                {
                    // Convert managed mail into wrapper email object
                    EmailMessageItem messageItem = new EmailMessageItem();
                    messageItem.SetMessage(mailMessage);

                    // If stop is requested, dispose of emails, and exit.
                    if (messageStopThread.WaitOne(0, false))
                    {
                        // On stop, the batch not yet handed over is disposed and the loop is left.
                        // Items already passed to the UI stay listed, and the leftover handoff
                        // below is skipped.
                        abort = true;
                        foreach (EmailMessageItem messageObjectItem in messageList)
                            messageObjectItem.GetMessage().Dispose();
                        break;
                    }

                    // Only add supported messages.
                    if (messageItem.IsSupported)
                    {
                        // index moves on only here, for supported messages.
                        messageList.Add(messageItem);
                        index++;
                    }
                    else
                    {
                        // Unsupported messages are never shown, so their native message is
                        // released at once.
                        messageItem.GetMessage().Dispose();
                    }

                    // Every reach 8 items cache them and give opportunity for pause/cancel
                    if ((index % 8) == 0)
                    {
                        // Enter wait loop if searching.
                        while (pauseMessageThread.WaitOne(0, false))
                        {
                            
                        }

                        // Add them to the gui
                        this.Invoke(new AddMessageDelegate(this.AddMessageHandler), new Object[] { messageList });
                        // Invoke returns only after the UI thread has added the batch, so the list
                        // can be reused. The modulo check runs after every fetch. While index
                        // rests on a multiple of 8 (including 0), each unsupported message also
                        // triggers a handoff, which may be an empty list. Example: after the 8th
                        // supported message a batch of 8 is passed; if the next message is
                        // unsupported, index stays 8 and an empty batch is passed.
                        messageList.Clear();
                    }

                    // Next message in this folder
                    mailMessage = folder.GetMailMessage(false, ref error);
                }

                // No longer need mailmessage allocated item
                mailMessage.Dispose();

                // We have some left overs.
                if (!abort)
                {
                    // Enter wait loop if searching.
                    while (pauseMessageThread.WaitOne(0, false))
                    {

                    }

                    // Add to the GUI.
                    this.Invoke(new AddMessageDelegate(this.AddMessageHandler), new Object[] { messageList });
                }
            }
            // Runs whether the load finished, was aborted or failed on its first fetch, so the
            // status bar and PauseMessageRestore are restored in each of those cases.
            this.Invoke(new FillMessageListCompleteDelegate(FillMessageListComplete)); // UI updates

            // Now we can restart if requested
            messageStopThread.Reset();
            // The stop flag is cleared before the running flag. By the time StopMessageThread sees
            // running end, a new AddMessages will not find a stale stop request.
            messageRunningThread.Reset();
        }

        /// <summary>
        /// Adding messageobjectitem into datagridview
        /// </summary>
        /// <param name="emailList">Emails to add to this list</param>
        private void AddMessageHandler(List<EmailMessageItem> emailList)
        {
            // Runs on the UI thread through Invoke from the loader.
            foreach(EmailMessageItem email in emailList)
            {
                // only show deleted message when preferences set.
                if (email.DeletedTime == DateTime.MinValue || this.showDeletedMessages)
                {
                    // DeletedTime equal to DateTime.MinValue marks a message that is not deleted;
                    // the deleted-time column uses the same rule. Hidden deleted messages are
                    // disposed because nothing else keeps them.
                    EmailMessageItemCollection data = this.messageCollectionBindingSource.DataSource 
                        as EmailMessageItemCollection;
                    if (data != null)
                    {
                        // Add to list.
                        data.Add(email);
                        // Conditionally update search list.
                        if (!String.IsNullOrEmpty(searchTerm)
                            && email.Subject.ToLower().Contains(searchTerm.ToLower()))
                        {
                            // The match is a case-insensitive substring test done through ToLower.
                            // Example: the term "rep" matches the subject "Q3 Report".
                            this.searchResultList.Add(email);
                        }
                    }
                }
                else
                {
                    email.GetMessage().Dispose();
                }
            }

            // Update count
            UpdateTitle();
        }

        /// <summary>
        /// Start receiving message.
        /// </summary>
        private void FillMessageListBegin()
        {
            // Raised for the whole load and lowered again in FillMessageListComplete.
            GlobalSettings.Instance.PauseMessageRestore = true;
            if (this.StateChangeCallback != null)
                this.StateChangeCallback(CurrentState.Retrieving);
        }

        /// <summary>
        /// After completion of receiving messages.
        /// </summary>
        private void FillMessageListComplete()
        {
            // Update Status Bar.
            if (this.StateChangeCallback != null)
                this.StateChangeCallback(CurrentState.StopRetrieving);
            // Update Global Status.
            GlobalSettings.Instance.PauseMessageRestore = false;
        }
          
        private void FillMessageListError()
        {
            // Runs on the UI thread when the first fetch fails, and passes the check to
            // ExchangeMailUtil.IsNetworkAccessible.
            ExchangeMailUtil.IsNetworkAccessible();
        }
        #endregion

        #region Restore
        /// <summary>
        /// Recover single email item
        /// </summary>
        public void RecoverEmail()
        {
            // With an expired license, an error is shown and nothing is saved.
            if (LicenseController.GetBESRLicense() == BESRLicense.Expired)
            {
                ErrBox.Show(Properties.Resources.NoLicense);
                return;
            }

            // Shows one save dialog per selected row. The context menu enables this action only
            // when exactly one row is selected.
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                EmailMessageItem item = row.DataBoundItem as EmailMessageItem;
                if (item != null)
                {
                    if (!String.IsNullOrEmpty(item.Subject))
                    {
                        // The name is the subject plus ".msg", passed through GetSafeFileName.
                        // Path.GetFileName keeps only the name, so the dialog opens in
                        // InitialDirectory. An empty subject uses the NoSubject resource instead.
                        this.saveFileDialog.FileName = Path.GetFileName(ExchangeMailUtil.GetSafeFileName(item.Subject + ".msg"));
                    }
                    else
                    {
                        this.saveFileDialog.FileName = Path.GetFileName(ExchangeMailUtil.GetSafeFileName(Properties.Resources.NoSubject + ".msg"));
                    }

                    this.saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;
                    if (DlgBox.ShowDialog(this.saveFileDialog) == DialogResult.OK)
                    {
                        // Remembers the chosen folder for the next dialog.
                        GlobalSettings.Instance.InitialDirectory = Path.GetDirectoryName(this.saveFileDialog.FileName);

                        RecoveryThreadArguments arguments = new RecoveryThreadArguments();
                        arguments.RestorePstFileName = this.saveFileDialog.FileName;
                        // Marks the connection as remote for the WebService and WebDav mail types.
                        arguments.RemoteConnection =
                            GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.WebService ||
                            GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.WebDav;

                        arguments.RecoveryItemList.Add(item);

                        // The dialog receives the arguments and is shown modally. The loop moves
                        // to the next row only after it closes.
                        Form progress = new RecoveryDlg(Alvovio.GIR.UIControl.Properties.Resources.RecoveringMail, arguments);
                        progress.ShowDialog(this);
                    }
                }
            }
        }
        #endregion

        #region Operator
        /// <summary>
        /// View email in outlook
        /// </summary>
        public void ViewMessageInOutlook()
        {
            // Defaults to Yes, so the prompt appears only for 5 or more rows. Example: with 7
            // rows, OutlookOpenWarning is formatted with 7, and answering No opens nothing.
            DialogResult result = DialogResult.Yes;
            if (this.dataGridView.SelectedRows.Count >= 5)
            {
                String warning = String.Format(Properties.Resources.OutlookOpenWarning, this.dataGridView.SelectedRows.Count);
                result = MsgBox.Show(warning, null, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            if (result == DialogResult.Yes)
            {
                List<EmailMessageItem> selectedItem = new List<EmailMessageItem>();
                foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                {
                    EmailMessageItem item = row.DataBoundItem as EmailMessageItem;
                    if (item != null)
                    {
                        selectedItem.Add(item);
                    }
                }

                // Cell tooltips are hidden while opening and restored by
                // OpenMessagesThreadComplete. The busy check is repeated after DoEvents because
                // pumped messages may have started the worker, and RunWorkerAsync throws on a busy
                // worker. If the worker is busy, the request is dropped.
                if (!openMessagesThread.IsBusy)
                {
                    this.dataGridView.ShowCellToolTips = false;
                    Application.DoEvents();
                    if (!openMessagesThread.IsBusy)
                    {
                        this.openMessagesThread.RunWorkerAsync(selectedItem);
                    }
                }
            }
        }

        /// <summary>
        /// Forward email items in outlook
        /// </summary>
        public void ForwardMessages()
        {
            // Follows the same license check and 5-row prompt as ViewMessageInOutlook, using the
            // forward warning text.
            if (LicenseController.GetBESRLicense() == BESRLicense.Expired)
            {
                ErrBox.Show(Properties.Resources.NoLicense);
                return;
            }

            DialogResult result = DialogResult.Yes;
            if (this.dataGridView.SelectedRows.Count >= 5)
            {
                String warning = String.Format(Properties.Resources.OutlookForwardWarning, this.dataGridView.SelectedRows.Count);
                result = MsgBox.Show(warning, null, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            if (result == DialogResult.Yes)
            {
                List<EmailMessageItem> selectedItem = new List<EmailMessageItem>();
                foreach (DataGridViewRow row in this.dataGridView.SelectedRows)
                {
                    EmailMessageItem item = row.DataBoundItem as EmailMessageItem;
                    if (item != null)
                    {
                        selectedItem.Add(item);
                    }
                }

                if (!forwardMessagesThread.IsBusy)
                {
                    // If a forward is already running, this request is dropped.
                    this.forwardMessagesThread.RunWorkerAsync(selectedItem);
                }
            }
        }
        #endregion

        #region Non Public Methods
        /// <summary>
        /// Runs on a worker thread. Each item is restored to a .msg file named from its subject. A
        /// path is kept only when RestoreMessage returns 0 and the file exists. Null items are
        /// skipped. Cancellation is checked after each item, so the item in progress always
        /// completes. The result may be empty but is never null.
        /// </summary>
        private List<String> RestoreMessages(List<EmailMessageItem> msgList, BackgroundWorker worker)
        {
            // Recover messages.
            List<String> pathList = new List<string>();
            foreach (EmailMessageItem messageItem in msgList)
            {
                if (messageItem != null)
                {
                    string fileName = ExchangeMailUtil.GetSafeFileName(messageItem.Subject + ".msg");
                    if (messageItem.GetMessage().RestoreMessage(fileName) == 0 && File.Exists(fileName))
                    {
                        pathList.Add(fileName);
                    }

                    // If Cancellation is pending, stop.
                    if (worker.CancellationPending)
                        break;
                }
            }

            return pathList;
        }

        /// <summary>
        /// Search the list of strings and return true if name is found
        /// </summary>
        /// <param name="list">The list of string to search for name</param>
        /// <param name="name">The name to search for in the list</param>
        /// <returns>True if name is found, false otherwise</returns>
        private bool FindByName(List<String> list, String name)
        {
            // String.Equals here is an ordinal, case-sensitive comparison. The search is a linear
            // scan, and an empty list returns false.
            foreach (String item in list)
            {
                if (String.Equals(item, name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Show the cell tooltips again after the thread complete
        /// </summary>
        private void OpenMessagesThreadComplete()
        {
            // Called on the UI thread through Invoke when the open worker finishes, undoing the
            // tooltip hiding done in ViewMessageInOutlook.
            this.dataGridView.ShowCellToolTips = true;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Handle on load event
        /// </summary>
        private void OnMessageListLoad(object sender, EventArgs e)
        {
            // Places the button and the text box inside the read-only searchFrame box, so that its
            // border frames both. Example: a frame 22 high gives a button 20 high and 24 wide, set
            // 1 pixel in from the right edge, and a text box 32 pixels narrower than the frame.
            try
            {
                // adjust search button
                this.searchButton.Height = this.searchFrame.Height-2;
                this.searchButton.Width = this.searchButton.Height+4;
                this.searchButton.Location = new Point(searchFrame.Right - this.searchButton.Width-1, searchFrame.Location.Y + 1);
                // adjust the textbox
                this.searchTextBox.Width = this.searchFrame.Width - this.searchButton.Width-8;
                this.searchTextBox.Location = new Point(this.searchFrame.Left + 5, this.searchFrame.Top + 4);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on double click event in dataGridView
        /// </summary>
        private void OnDataGridViewDoubleClick(object sender, EventArgs e)
        {
            // The hit test uses the current mouse position, so a double-click on the header or on
            // empty grid area (RowIndex -1) opens nothing.
            try
            {
                // Check to see if there is mouse double clicked on a valid row
                Point clientPoint = this.dataGridView.PointToClient(Control.MousePosition);
                DataGridView.HitTestInfo hit = dataGridView.HitTest(clientPoint.X, clientPoint.Y);
                if (hit.RowIndex >= 0)
                {
                    this.ViewMessageInOutlook();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on view in outlook event
        /// </summary>
        private void OnViewInOutlook(object sender, EventArgs e)
        {
            try
            {
                // Like the other handlers here, exceptions are caught and shown with ErrBox
                // instead of reaching the caller.
                this.ViewMessageInOutlook();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on cell formatting event in dataGridView
        /// </summary>
        private void OnDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Raw bound values are replaced for display, with the column chosen by name.
                if (this.dataGridView.Columns[e.ColumnIndex].Name.Equals("severityDataGridViewImageColumn"))
                {
                    int severity = (int)e.Value;
                    switch (severity)
                    {
                        // Severity 0 shows the low icon, 1 shows none and 2 shows the high icon.
                        // Any other value is left unchanged.
                        case 0:
                            e.Value = this.imageList.Images["LowImportance"];
                            break;
                        case 1:
                            e.Value = this.imageList.Images["Empty"];
                            break;
                        case 2:
                            e.Value = this.imageList.Images["HighImportance"];
                            break;
                    }
                }
                else if (this.dataGridView.Columns[e.ColumnIndex].Name.Equals("deletedTimeDataGridViewImageColumn"))
                {
                        // Is this a deleted message?
                        DateTime deleted = (DateTime)e.Value;
                        // MinValue marks a message that is not deleted.
                        if (deleted == DateTime.MinValue)
                            e.Value = Properties.Resources.Message16;
                        else
                            e.Value = Properties.Resources.MessageDeleted16;
                }
                else if (this.dataGridView.Columns[e.ColumnIndex].Name.Equals("hasAttachmentDataGridViewImageColumn"))
                {
                    // The unboxing requires the bound value to be a bool. A different type lands
                    // in the catch.
                    if ((bool)e.Value == true)
                        e.Value = this.imageList.Images["Paperclip"];
                    else
                        e.Value = this.imageList.Images["Empty"];
                }
                else if (this.dataGridView.Columns[e.ColumnIndex].Name.Equals("receivedDataGridViewTextBoxColumn"))
                {
                    DateTime received = (DateTime)e.Value;
                    // The received time is converted to local time before it is formatted with the
                    // DateTimeFormat resource.
                    e.Value = String.Format(Properties.Resources.DateTimeFormat, received.ToLocalTime());
                }
                else if (this.dataGridView.Columns[e.ColumnIndex].Name.Equals("sizeDataGridViewTextBoxColumn"))
                {
                    // Unboxing requires the bound Size to be an int. The value is cast to uint for
                    // FormatSize.
                    int size = (int)e.Value;
                    e.Value = StreamUtil.FormatSize((uint)size);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on forward event
        /// </summary>
        private void OnForward(object sender, EventArgs e)
        {
            try
            {
                this.ForwardMessages();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on recover email event
        /// </summary>
        private void OnRecoverEmailToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.RecoverEmail();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on do work event for openMessagesThread
        /// </summary>
        private void OnOpenMessagesThreadDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any argument that is not a list skips opening, but the tooltips are still
                // restored below.
                List<EmailMessageItem> msgList = e.Argument as List<EmailMessageItem>;
                if (msgList != null)
                {
                    List<String> openList = RestoreMessages(msgList, this.openMessagesThread);

                    // Open the restored files
                    foreach (string file in openList)
                    {
                        // Each restored file is started with its associated shell handler.
                        // Cancellation is checked between files.
                        System.Diagnostics.Process.Start(file);
                        if (this.openMessagesThread.CancellationPending)
                            break;
                    }
                }

                // Notify UI Thread to update.
                this.Invoke(new OpenMessagesThreadCompleteDelegate(this.OpenMessagesThreadComplete));
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on do work event for forwardMessagesThread
        /// </summary>
        private void OnForwardMessagesThreadDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Called on every forward run, before the argument is checked.
                LicenseController.StartEvaluationPeriod();
                // Restore msg's 
                List<EmailMessageItem> msgList = e.Argument as List<EmailMessageItem>; ;
                if (msgList == null)
                {
                    return;
                }
                List<string> pathList = RestoreMessages(msgList, this.forwardMessagesThread);
                if (pathList == null)
                {
                    return;
                }

                // Open Outlook and attach the restored files
                string[] outlook = { "0" };
                // Looks up the unversioned ProgID first, then the versioned one. If both are
                // missing, CreateInstance throws and the catch below reports OutlookError.
                Type type = Type.GetTypeFromProgID("Outlook.Application");
                if (type == null)
                {
                    type = Type.GetTypeFromProgID("Outlook.Application.12");
                }

                Object objOutlook = Activator.CreateInstance(type);
                // All calls go through late-bound InvokeMember, so no Outlook interop assembly is
                // referenced.
                Object mailItem = type.InvokeMember("CreateItem", System.Reflection.BindingFlags.InvokeMethod, null, objOutlook, outlook);
                object[] subject = { Alvovio.GIR.UIControl.Properties.Resources.EmailRestoreRequest };
                mailItem.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.SetProperty, null, mailItem, subject);
                object[] body = { Alvovio.GIR.UIControl.Properties.Resources.RequestedEmail };
                mailItem.GetType().InvokeMember("Body", System.Reflection.BindingFlags.SetProperty, null, mailItem, body);

                // Adding attachment
                Object attachments = mailItem.GetType().InvokeMember("Attachments", System.Reflection.BindingFlags.GetProperty, null, mailItem, null);
                foreach (string path in pathList)
                {
                    // Each attachment is shown under its file name without the .msg extension.
                    object[] attparameters = { path, 1, 1, Path.GetFileNameWithoutExtension(path) };
                    attachments.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, attachments, attparameters);
                    // Cancellation stops adding attachments. A cancelled mail is then not
                    // displayed.
                    if (this.forwardMessagesThread.CancellationPending)
                        break;
                }

                // Display the mail item
                if (!this.forwardMessagesThread.CancellationPending)
                {
                    object[] showparm = { false };
                    mailItem.GetType().InvokeMember("Display", System.Reflection.BindingFlags.InvokeMethod, null, mailItem, showparm);
                }
            }
            catch (Exception ex)
            {
                // Every failure is written to the debug output in full, and the user sees one
                // generic OutlookError message.
                DebugController.OutputDebugInfo(ex.ToString());
                // Outlook probably not installed.
                ErrBox.Show(Alvovio.GIR.UIControl.Properties.Resources.ProductName, String.Format(Alvovio.GIR.UIControl.Properties.Resources.OutlookError));
            }
        }
        
        /// <summary>
        /// Handle on opening event for contextMenuStrip
        /// </summary>
        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // When KeyboardEvent is false, the menu is cancelled unless the mouse is over a
                // data row. When it is true, item states are refreshed only if a row is selected;
                // otherwise they keep their last values.
                if (this.dataGridView.KeyboardEvent == false)
                {
                    Point clientPoint = this.dataGridView.PointToClient(Control.MousePosition);
                    DataGridView.HitTestInfo hit = dataGridView.HitTest(clientPoint.X, clientPoint.Y);
                    if (hit.RowIndex < 0)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        bool licenseExpired = LicenseController.GetBESRLicense() == BESRLicense.Expired;
                        // View and Forward are disabled while their worker is busy or the license
                        // has expired. Recover needs exactly one selected row.
                        this.viewInOutlookToolStripMenuItem.Enabled = !this.openMessagesThread.IsBusy && !licenseExpired;
                        this.forwardToolStripMenuItem.Enabled = !this.forwardMessagesThread.IsBusy && !licenseExpired;
                        this.recoverEmailToolStripMenuItem.Enabled = dataGridView.SelectedRows.Count == 1;
                    }
                }
                else if (this.dataGridView.SelectedRows.Count > 0)
                {
                    bool licenseExpired = LicenseController.GetBESRLicense() == BESRLicense.Expired;
                    this.viewInOutlookToolStripMenuItem.Enabled = !this.openMessagesThread.IsBusy && !licenseExpired;
                    this.forwardToolStripMenuItem.Enabled = !this.forwardMessagesThread.IsBusy && !licenseExpired;
                    this.recoverEmailToolStripMenuItem.Enabled = dataGridView.SelectedRows.Count == 1;
                }


            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on cell mouse down for dataGridView
        /// </summary>
        private void OnDataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Support clicking right button to bring up context menu
                if (e.RowIndex >= 0 && e.Button == MouseButtons.Right)
                {
                    // Right-clicking an unselected row makes it the only selection, so the menu
                    // acts on that row. Right-clicking a row that is already selected keeps a
                    // multi-row selection.
                    if (!this.dataGridView.Rows[e.RowIndex].Selected)
                    {
                        this.dataGridView.ClearSelection();
                        this.dataGridView.Rows[e.RowIndex].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on key down for dataGridView
        /// </summary>
        private void OnDataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return opens the selection, the same as a double-click.
                if (e.KeyCode == Keys.Return)
                {
                    this.ViewMessageInOutlook();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on file ok event for saveFileDialog
        /// </summary>
        private void OnSaveFileDialogFileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // Cancelling FileOk keeps the dialog open so the user can choose a location with
                // write access.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess(this.saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on leave event for searchTextBox
        /// </summary>
        private void OnSearchTextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                // An empty box gets the placeholder back. isLeaving makes the TextChanged that
                // follows take its else branch, which shows the full list.
                if (this.searchTextBox.Text.Length == 0)
                {
                    this.isLeaving = true;
                    this.searchTextBox.Text = Alvovio.GIR.UIControl.Properties.Resources.SubjectSearch;
                    this.searchTextBox.ForeColor = this.disabledColor;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on enter event for textbox
        /// </summary>
        private void OnSearchTextBoxEnter(object sender, EventArgs e)
        {
            try
            {
                // Only the placeholder is cleared. Clear fires TextChanged with empty text, which
                // keeps the full list bound.
                if ( this.searchTextBox.ForeColor == this.disabledColor)
                {
                    this.searchTextBox.ForeColor = this.enabledColor;
                    this.searchTextBox.Clear();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on mouse enter event for search button
        /// </summary>
        private void OnSearchButtonMouseEnter(object sender, EventArgs e)
        {
            try
            {
                //  If there's a search term we provide feedback 
                if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
                {
                    // Looks like button is "pressed" down.
                    this.searchButton.BackgroundImage = Properties.Resources.toolbar_pattern;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on mouse leave event for search button
        /// </summary>
        private void OnSearchButtonMouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.searchButton.BackgroundImage = null;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on click event for search button
        /// </summary>
        private void OnSearchButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Acts as a clear-search button. The empty text fires TextChanged, which rebinds
                // the full list and clears isLeaving. isLeaving is then set again so the
                // placeholder text does not start a search.
                if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
                {
                    searchTextBox.Text = string.Empty;
                    this.searchButton.BackgroundImage = null;
                    this.isLeaving = true;
                    this.searchTextBox.Text = Alvovio.GIR.UIControl.Properties.Resources.SubjectSearch;
                    this.searchTextBox.ForeColor = this.disabledColor;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on changing event for search text box
        /// </summary>
        private void OnSearchTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                // only do the search when the textbox isn't in typing place holder text
                if (this.searchTextBox.ForeColor == this.enabledColor && searchTextBox.Text.Length > 0 && !this.isLeaving)
                {
                    searchButton.Image = Properties.Resources.StopSearch;
                    if (this.messageRunningThread.WaitOne(0, false))
                    {
                        // While loading runs, the pause makes the loader wait before its next
                        // handoff, and the recorded term lets later batches add their matches to
                        // the results.
                        this.pauseMessageThread.Set();

                        // Added to notify FillMessageList to search the incoming message
                        this.searchTerm = this.searchTextBox.Text;
                    }
                    // Modifying the dataGridView, could be expensive. We will pause the dataGridView
                    // get the real time search result and update the dataGridview
                    searchResultList.Clear();
                    // The results are rebuilt from the full collection with the same
                    // case-insensitive substring match that AddMessageHandler uses.
                    EmailMessageItemCollection data = this.messageCollectionBindingSource.DataSource as EmailMessageItemCollection;

                    foreach (EmailMessageItem subItem in data)
                    {
                        if (subItem.Subject.ToLower().Contains(searchTextBox.Text.ToLower()))
                        {
                            searchResultList.Add(subItem);
                        }
                    }
                    dataGridView.DataSource = this.searchResultList;
                    // Clearing the pause after the rebuild releases the loader's wait loop.
                    this.pauseMessageThread.Reset();                    
                }
                else
                {
                    this.searchButton.Image = Properties.Resources.Search;
                    this.dataGridView.DataSource = this.messageCollectionBindingSource;
                }
                // isLeaving affects only one TextChanged, because it is cleared on every call.
                this.isLeaving = false;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handle on dataGridView get focus.
        /// </summary>
        private void OnDataGridViewEnter(object sender, EventArgs e)
        {
            try
            {
                // Records the message view as the last focused view in the global settings.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Message;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        #endregion
    }
}
