/*
 * Shows a modal progress dialog that restores mailboxes, folders and messages into a PST file on a
 * BackgroundWorker, which starts when the form's control is created. For local connections, the
 * worker passes an AutoResetEvent's handle into the restore calls. A thread-pool thread waits on
 * that event and marshals each signal to the UI thread as one counted item. The restore event
 * singleton's Changed event also counts items, through ListChanged. The worker keeps the first
 * nonzero result across items, and the completion handler either closes after a cancel or shows
 * success or failure with the count and elapsed time.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Threading;

using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using RestoreEventsLibrary;
using Properties = Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// Progress dialog that runs the restore on a BackgroundWorker and counts one restored item per
    /// progress signal or Changed event. It reports the first failed item's result, or success.
    /// </summary>
    public class RecoveryDlg : BaseDialogView
    {
        private RecoveryThreadArguments recoveryThreadArguments;
        /// <summary>
        /// StartRestore sets this again, so elapsed time is measured from when the worker starts,
        /// not from construction.
        /// </summary>
        DateTime startTime = DateTime.Now;
        private int numMessagesRestored;
        /// <summary>
        /// Starts at -1, so if no item assigns a result (an empty list, or only items of other
        /// types) the completion handler reports failure.
        /// </summary>
        private int restoreResult = -1;
        /// <summary>
        /// Set by the cancel button; the completion handler then closes the dialog instead of
        /// showing results.
        /// </summary>
        private bool isCancelled = false;
        /// <summary>
        /// The worker's finally block sets this before signalling the event, so the progress thread
        /// can tell the final wake-up from a progress signal.
        /// </summary>
        private bool canQuitProgressThread = false;
        /// <summary>
        /// Its SafeWaitHandle is handed to the local mailbox and folder restore calls, and each
        /// wake-up it produces becomes one progress update.
        /// </summary>
        private AutoResetEvent restoreThreadEvent = new AutoResetEvent(false);

        public RecoveryDlg(string title, RecoveryThreadArguments args)
        {
            InitializeComponent();

            this.Text = title;
            locationLabel.Text = String.Format(Properties.Resources.RecoveryMessage, Path.GetFileName(args.RestorePstFileName));
            this.recoveryThreadArguments = args;

            // Each Changed event counts one more restored item; OnFormClosed removes this handler.
            RestoreEventSingleton.Instance.REvent.Changed +=
                        new RestoreEventHandlerDelegate(ListChanged);
        }

        protected override void Localize()
        {
            // Only the cancel button is used, and it is relabelled Close when the restore
            // finishes.
            okButton.Visible = false;

            okButton.Text = Properties.Resources.OKText;
            cancelButton.Text = Properties.Resources.CancelText;
        }

        protected override void HighContrast()
        {
            // Replaces the white designer colors with a black background and white label text.
            this.BackColor = System.Drawing.Color.Black;
            this.animationPictureBox.BackColor = System.Drawing.Color.Black;
            this.statusLabel.BackColor = System.Drawing.Color.Black;
            this.locationLabel.BackColor = System.Drawing.Color.Black;
            this.elapsedTimeLabel.BackColor = System.Drawing.Color.Black;
            this.numRestoredLabel.BackColor = System.Drawing.Color.Black;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.locationLabel.ForeColor = System.Drawing.Color.White;
            this.elapsedTimeLabel.ForeColor = System.Drawing.Color.White;
            this.numRestoredLabel.ForeColor = System.Drawing.Color.White;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Starts the restore as soon as the dialog's control exists, so no caller has to call
            // StartRestore.
            StartRestore();
        }

        public void StartRestore()
        {
            startTime = DateTime.Now;
            restoreThread.RunWorkerAsync(this.recoveryThreadArguments);
        }

        /// <summary>
        /// Each call counts one item and refreshes the subject, the count and the elapsed time; the
        /// progress thread reaches it through Invoke, and ListChanged calls it directly.
        /// </summary>
        private void OnUpdateStatusLabel(string message)
        {
            this.numMessagesRestored++;
            this.statusLabel.Text = message;

            // Elapsed time is shown as components; for example, 75 seconds displays as 0 hours, 1
            // minute, 15 seconds.
            TimeSpan ts = DateTime.Now.Subtract(startTime);
            this.numRestoredLabel.Text = string.Format(Properties.Resources.NumMessagesRestored, this.numMessagesRestored);
            this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, ts.Hours, ts.Minutes, ts.Seconds);

        }

        /// <summary>
        /// Local path: mailbox and folder restores receive the event handle so they can signal
        /// progress, while message restores are called without it.
        /// </summary>
        private void RecoverItems(SafeWaitHandle ip, RecoveryThreadArguments args)
        {
            // Spins, pumping messages, until the global pause setting is cleared; nothing is
            // restored before then.
            while (GlobalSettings.Instance.PauseMessageRestore)
            {
                Application.DoEvents();
            }

            int failure = 0;
            foreach (object obj in args.RecoveryItemList)
            {
                if (obj is MailboxItem)
                {
                    MailboxItem mailboxItem = obj as MailboxItem;
                    this.restoreResult = mailboxItem.GetMailbox().RestoreMailbox(args.RestorePstFileName, ip, args.ShowDeletedMessages);
                }
                else if (obj is FolderItem)
                {
                    FolderItem folderItem = obj as FolderItem;
                    this.restoreResult = folderItem.Folder.RestoreFolder(args.RestorePstFileName, ip, args.ShowDeletedMessages);
                }
                else if (obj is EmailMessageItem)
                {
                    EmailMessageItem emailItem = obj as EmailMessageItem;
                    this.restoreResult = emailItem.GetMessage().RestoreMessage(args.RestorePstFileName);
                }
                // The first failure stays the result, so a later item's success does not hide it.
                failure = failure != 0 ? failure : this.restoreResult;
                // Example: item results 0, 5, 0 give failure 0, 5, 5, so restoreResult ends as 5.
                // An item of any other type leaves restoreResult as it was, which carries the
                // earlier value forward.
                this.restoreResult = failure;
            }
        }

        /// <summary>
        /// Remote path: it uses the same loop and first-failure rule but passes no wait handle, so
        /// item counting here comes only from the Changed event.
        /// </summary>
        private void RecoverItems(RecoveryThreadArguments args)
        {
            while (GlobalSettings.Instance.PauseMessageRestore)
            {
                Application.DoEvents();
            }

            int failure = 0;
            foreach (object obj in args.RecoveryItemList)
            {
                if (obj is MailboxItem)
                {
                    MailboxItem mailboxItem = obj as MailboxItem;
                    this.restoreResult = mailboxItem.GetMailbox().RestoreMailbox(args.RestorePstFileName, args.ShowDeletedMessages);
                }
                else if (obj is FolderItem)
                {
                    FolderItem folderItem = obj as FolderItem;
                    this.restoreResult = folderItem.Folder.RestoreFolder(args.RestorePstFileName, args.ShowDeletedMessages);
                }
                else if (obj is EmailMessageItem)
                {
                    EmailMessageItem emailItem = obj as EmailMessageItem;
                    this.restoreResult = emailItem.GetMessage().RestoreMessage(args.RestorePstFileName);
                }
                // The first failure stays the result, so a later item's success does not hide it.
                failure = failure != 0 ? failure : this.restoreResult;
                this.restoreResult = failure;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread during a local restore, and WaitOne blocks until the
        /// restore or the worker's finally block sets the event.
        /// </summary>
        private void WaitForProgressCallBacks(object stateInfo)
        {
            while (this.restoreThreadEvent.WaitOne())
            {
                this.restoreThreadEvent.Reset();
                if (this.canQuitProgressThread)
                {
                    this.canQuitProgressThread = false;
                    break;
                }
                UpdateStatusLabel d = new UpdateStatusLabel(OnUpdateStatusLabel);
                object[] param = new object[] { ExchangeEngine.Instance.Subject };
                // Invoke is synchronous, so this thread waits for the UI thread to update the
                // labels before it waits for the next signal.
                this.Invoke(d, param);
            }
        }

        private void OnRestoreThreadDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LicenseController.StartEvaluationPeriod();
                RecoveryThreadArguments param = e.Argument as RecoveryThreadArguments;
                if (param != null)
                {
                    if (!param.RemoteConnection)
                    {
                        // The waiter is queued before the restore begins; a signal that arrives
                        // before it starts waiting stays set, because an auto-reset event holds
                        // its state until a wait consumes it.
                        ThreadPool.QueueUserWorkItem(this.WaitForProgressCallBacks);
                        this.RecoverItems(this.restoreThreadEvent.SafeWaitHandle, param);
                    }
                    else
                    {
                        this.RecoverItems(param);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is shown and not rethrown, so RunWorkerCompleted still runs and
                // reports whatever restoreResult holds at that point.
                ErrBox.Show(ex);
            }
            finally
            {
                // This runs on both paths and after errors. The flag is set before Set so that the
                // woken progress thread sees it and leaves its loop.
                this.canQuitProgressThread = true;
                this.restoreThreadEvent.Set();
            }
        }

        private void OnRestoreThreadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // After a cancel no results are shown, because the worker ran to its end only to
                // let the dialog close here.
                if (isCancelled)
                {
                    this.Close();
                }

                else            // Display the results of the restore operation.
                {
                    statusLabel.TextAlign = ContentAlignment.TopCenter;
                    // Any nonzero value, including the initial -1, is reported as failure.
                    if (restoreResult != 0)
                    {
                        statusLabel.Text = Properties.Resources.RestoreFailed;
                    }
                    else
                    {
                        statusLabel.Text = Properties.Resources.RestoreSuccess;

                        // A message restore that reported no progress still counts as one
                        // restored message; one that did is counted already.
                        if (recoveryThreadArguments.RecoveryItemList.Count > 0)
                        {
                            object recoveryItem = recoveryThreadArguments.RecoveryItemList[0];
                            if (recoveryItem is EmailMessageItem && numMessagesRestored == 0)
                            {
                                numMessagesRestored++;
                            }
                        }


                    }

                    // The final count and time are written once more, because the last progress
                    // update may have come before the worker finished.
                    TimeSpan ts = DateTime.Now.Subtract(startTime);
                    this.numRestoredLabel.Text = string.Format(Properties.Resources.NumMessagesRestored, this.numMessagesRestored);
                    this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, ts.Hours, ts.Minutes, ts.Seconds);

                    // The restore operation was completed so enable the close button.
                    cancelButton.Text = Properties.Resources.CloseButton;
                    // Disabling the picture box and reassigning its image stops the animation.
                    animationPictureBox.Enabled = false;
                    animationPictureBox.Image = Properties.Resources.RecoveryAnim;
                    // With nothing counted, the network check is called; otherwise, a missing
                    // recovery point file brings up the network warning. Both branches run after
                    // success and after failure.
                    if (this.numMessagesRestored == 0)
                    {
                        ExchangeMailUtil.IsNetworkAccessible();
                    }
                    else if (!File.Exists(GlobalSettings.Instance.RecoveryPointPath))
                    {
                        string message = string.Format(Properties.Resources.NetworkWarning);
                        MsgBox.Show(message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        protected override void OnCancelClick(object sender, EventArgs e)
        {
            try
            {
                foreach (object obj in recoveryThreadArguments.RecoveryItemList)
                {
                    if (obj is MailboxItem)
                    {
                        MailboxItem mailboxItem = obj as MailboxItem;
                        mailboxItem.GetMailbox().CancelRestore();
                    }
                    else if (obj is FolderItem)
                    {
                        FolderItem folderItem = obj as FolderItem;
                        folderItem.Folder.CancelRestore();
                    }

                    // There is no support for cancelation of a single message restore yet	
                }
                // The flag must be set before the worker finishes so that OnRestoreThreadCompleted
                // closes instead of showing results.
                this.isCancelled = true;

                // A background worker thread may be executing when the user clicks the cancel button. 
                // The BackgroundWorker class will fire the Completed event after the thread
                // has exited so we cannot synchronously wait for the thread to exit. 
                // When the Completed event is fired, we detect if the click of the cancel button
                // (and cancel of the operation) triggered the event and handle the
                // cleanup appropriately.
                if (!restoreThread.IsBusy)
                {
                    // After the restore has finished, this button reads Close and the worker is
                    // idle, so the click closes the dialog at once.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Handles the restore event singleton's Changed event; each event counts one item and
        /// shows the engine's current subject.
        /// </summary>
        private void ListChanged(object sender, EventArgs e)
        {
            try
            {
                OnUpdateStatusLabel(ExchangeEngine.Instance.Subject);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// The callers show the dialog modally and never dispose it, so the handler is removed
        /// when it closes; otherwise the singleton keeps every old dialog alive.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            RestoreEventSingleton.Instance.REvent.Changed -=
                    new RestoreEventHandlerDelegate(ListChanged);
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.PictureBox animationPictureBox;
		private System.Windows.Forms.Label locationLabel;
		/// <summary>
		/// Its DoWork and RunWorkerCompleted handlers are wired in InitializeComponent, and the
		/// cancel button checks IsBusy on it to decide whether to close right away.
		/// </summary>
		private System.ComponentModel.BackgroundWorker restoreThread;
		private System.Windows.Forms.Label elapsedTimeLabel;
		private System.Windows.Forms.Label numRestoredLabel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryDlg));
			this.statusLabel = new System.Windows.Forms.Label();
			this.animationPictureBox = new System.Windows.Forms.PictureBox();
			this.locationLabel = new System.Windows.Forms.Label();
			this.restoreThread = new System.ComponentModel.BackgroundWorker();
			this.elapsedTimeLabel = new System.Windows.Forms.Label();
			this.numRestoredLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.BaseButtonBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
			resources.ApplyResources(this.cancelButton, "cancelButton");
			// 
			// okButton
			// 
			this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
			resources.ApplyResources(this.okButton, "okButton");
			// 
			// BaseButtonBar
			// 
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			// 
			// ContentArea
			// 
			resources.ApplyResources(this.ContentArea, "ContentArea");
			// 
			// statusLabel
			// 
			this.statusLabel.AutoEllipsis = true;
			this.statusLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.Name = "statusLabel";
			// 
			// animationPictureBox
			// 
			this.animationPictureBox.BackColor = System.Drawing.Color.White;
			this.animationPictureBox.Image = global::Alvovio.GIR.UIControl.Properties.Resources.RecoveryAnim;
			resources.ApplyResources(this.animationPictureBox, "animationPictureBox");
			this.animationPictureBox.Name = "animationPictureBox";
			this.animationPictureBox.TabStop = false;
			// 
			// locationLabel
			// 
			this.locationLabel.AutoEllipsis = true;
			this.locationLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.locationLabel, "locationLabel");
			this.locationLabel.Name = "locationLabel";
			// 
			// restoreThread
			// 
			this.restoreThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnRestoreThreadDoWork);
			this.restoreThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRestoreThreadCompleted);
			// 
			// elapsedTimeLabel
			// 
			this.elapsedTimeLabel.AutoEllipsis = true;
			resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
			this.elapsedTimeLabel.BackColor = System.Drawing.Color.White;
			this.elapsedTimeLabel.Name = "elapsedTimeLabel";
			// 
			// numRestoredLabel
			// 
			this.numRestoredLabel.AutoEllipsis = true;
			resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
			this.numRestoredLabel.BackColor = System.Drawing.Color.White;
			this.numRestoredLabel.Name = "numRestoredLabel";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.locationLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.numRestoredLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// RecoveryDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.animationPictureBox);
			this.Name = "RecoveryDlg";
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.Controls.SetChildIndex(this.animationPictureBox, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.BaseButtonBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

    }
}
