/*
 * Lists Exchange mailboxes in a data-bound grid and starts recovery of a selected mailbox into a
 * PST file. AddMailboxes clears the list and queues FillMailboxList on the thread pool. That
 * worker pulls mailboxes one at a time from ExchangeEngine and passes each to the UI thread
 * through Invoke, where AddMailbox appends it to the binding source collection. Two
 * ManualResetEvents coordinate the worker: mailboxThreadRunning marks a fill in progress, and
 * mailboxThreadStop asks it to quit early; StopMailboxThread sets the stop event and pumps
 * messages until the running event clears. The grid handlers format date cells, select a row on
 * right-click, cancel the context menu when the click is off a row, and forward selection changes
 * to the host callback.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.UIControl.Properties;
using ShimLibrary;
using System.IO;
using System.Threading;
using Alvovio.GIR.GIRObjects;
using System.Drawing;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// Both are passed to Invoke, so FillMailboxBegin and FillMailboxComplete run on the UI thread
    /// rather than on the worker.
    /// </summary>
    public delegate void FillMailboxBeginDelegate();
    public delegate void FillMailboxCompleteDelegate();

    public class MailboxList : UserControl
    {
        private StateChangeCallbackDelegate stateChangeCallback;
        private SelectionChangeCallbackDelegate selectionChangeCallback;

        /// <summary>
        /// AddMailboxes sets this before queueing the worker, and the worker resets it as its very
        /// last step; StopMailboxThread polls it to learn when the worker has finished.
        /// </summary>
        public ManualResetEvent mailboxThreadRunning = new ManualResetEvent(false);
        /// <summary>
        /// The worker checks this before it starts and again for each mailbox. StopMailboxThread
        /// sets it, and both StopMailboxThread and the worker reset it, so a new fill is not
        /// cancelled at once.
        /// </summary>
        public ManualResetEvent mailboxThreadStop = new ManualResetEvent(false);

        private bool showDeletedMessages = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel protectedMailBoxesPanel;
        private System.Windows.Forms.Label protectedMailboxesLabel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem recoverMailboxToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        public CustomDataGridView mailboxGridView;
        private System.Windows.Forms.BindingSource mailboxBindingSource;
        private System.Windows.Forms.DataGridViewImageColumn imageDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastLogonTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastLogoffTime;

        public MailboxList()
        {
            InitializeComponent();

            // Replaces the designer's type-only data source with a live collection. AddMailbox and
            // ClearMailboxes cast DataSource to this type and silently do nothing if the cast
            // fails, so rows appear only after this assignment.
            mailboxBindingSource.DataSource = new MailboxItemCollection();
            Localize();
            HighContrast();
        }

        public StateChangeCallbackDelegate StateChangeCallback
        {
            set { stateChangeCallback = value; }
            get { return stateChangeCallback; }
        }

        public SelectionChangeCallbackDelegate SelectionChangeCallback
        {
            set { selectionChangeCallback = value; }
            get { return selectionChangeCallback; }
        }

        public bool ShowDeletedMessages
        {
            set { showDeletedMessages = value; }
            get { return showDeletedMessages; }
        }

        private void Localize()
        {
            protectedMailBoxesPanel.Height = 24;
        }

        private void HighContrast()
        {
            if (SystemInformation.HighContrast == true)
            {
                mailboxGridView.BackgroundColor = System.Drawing.Color.Black;
            }
        }

        public void AddMailboxes()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Stops any running worker and disposes the old items first, so a previous fill
                // has ended before the running event is set again below.
                ClearMailboxes();

                MailboxItemCollection mailboxItemCollection = mailboxBindingSource.DataSource as MailboxItemCollection;
                if (mailboxItemCollection != null)
                {
                    // Set before queueing rather than inside the worker, so a StopMailboxThread
                    // call made before the pool thread starts still sees a fill in progress.
                    mailboxThreadRunning.Set();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(FillMailboxList), this);
                }
            }
            finally
            {
                // Runs right after the work item is queued; the wait cursor does not cover the
                // fill itself.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stop the mailbox enumerate thread if running
        /// </summary>
        public void StopMailboxThread()
        {
            // WaitOne(0) only tests the event without blocking; if no fill is running, nothing
            // happens.
            if (mailboxThreadRunning.WaitOne(0, false) == true)
            {
                mailboxThreadStop.Set();

                // WaitOne returns true at once while the event is set, so this spins through
                // DoEvents until the worker resets it. The last call then waits up to 100 ms and
                // returns false. Pumping messages is needed because the worker blocks in Invoke
                // until the UI thread handles the call.
                while (mailboxThreadRunning.WaitOne(100, true) == true)
                {
                    Application.DoEvents();
                }
                mailboxThreadStop.Reset();
            }
        }

        public void ClearMailboxes()
        {
            StopMailboxThread();

            MailboxItemCollection mailboxItemCollection = mailboxBindingSource.DataSource as MailboxItemCollection;

            if (mailboxItemCollection != null)
            {
                // release the shim without destructor
                foreach (MailboxItem item in mailboxItemCollection)
                {
                    // The worker has stopped by this point, so no item is added while the
                    // collection is walked.
                    item.GetMailbox().Dispose();
                }
                mailboxItemCollection.Clear();
            }
        }

        // run in a separate thread
        public void FillMailboxList(Object suppliedObject)
        {
            // Invoke blocks until the UI thread has run FillMailboxBegin, so the FindingMailboxes
            // state is reported before enumeration starts.
            Invoke(new FillMailboxBeginDelegate(FillMailboxBegin));

            if (mailboxThreadStop.WaitOne(0, false) == false)
            {
                ShimError err = new ShimError();
                // The first call passes true and later calls pass false. The loop runs while
                // err.m_errorCode stays zero.
                ManagedMailbox shimMailbox = ExchangeEngine.Instance.GetMailBox(true, ref err);

                while (err.m_errorCode == 0)
                {
                    MailboxItem mailboxItem = new MailboxItem();
                    mailboxItem.SetMailbox(shimMailbox);

                    // Checked after wrapping but before adding, so on a stop the newest mailbox
                    // never reaches the grid and is disposed below.
                    if (mailboxThreadStop.WaitOne(0, false) == true)
                    {
                        break;
                    }
                    Invoke(new AddMailboxDelegate(AddMailbox), mailboxItem);

                    // keep on calling to find next mailbox
                    shimMailbox = ExchangeEngine.Instance.GetMailBox(false, ref err);
                }
                // Disposes the last value GetMailBox returned, which was never added to the grid;
                // mailboxes already in the grid are disposed by ClearMailboxes.
                shimMailbox.Dispose();
            }

            // Reported even when a stop was requested before enumeration began, so the host always
            // gets a matching complete state.
            Invoke(new FillMailboxCompleteDelegate(FillMailboxComplete));
            mailboxThreadStop.Reset();
            // Reset last, after every Invoke, so StopMailboxThread stops waiting only once the
            // worker no longer needs the UI thread.
            mailboxThreadRunning.Reset();
        }

        // always called from the foregroundthread so ok to directly set things
        void AddMailbox(MailboxItem item)
        {
            MailboxItemCollection mailboxItemCollection = mailboxBindingSource.DataSource as MailboxItemCollection;
            if (mailboxItemCollection != null)
            {
                mailboxItemCollection.Add(item);
            }
        }

        void FillMailboxBegin()
        {
            if (StateChangeCallback != null)
            {
                StateChangeCallback(CurrentState.FindingMailboxes);
            }        
        }

        void FillMailboxComplete()
        {
            if (StateChangeCallback != null)
            {
                StateChangeCallback(CurrentState.FindingMailboxesComplete);
            }
        }

        public void RecoverMailbox()
        {
            // make sure we have a BESR license
            if (LicenseController.GetBESRLicense() == BESRLicense.NoLicense)
            {
                ErrBox.Show(Resources.NoLicense);
            }
            else
            {
                // MultiSelect is false in the designer settings, so this normally visits at most
                // one row. Each row gets its own save dialog and a modal RecoveryDlg.
                foreach (DataGridViewRow row in mailboxGridView.SelectedRows)
                {
                    MailboxItem mailboxItem = row.DataBoundItem as MailboxItem;
                    if (mailboxItem != null)
                    {
                        // Path.GetFileName keeps only the final name segment, so the suggested
                        // file name carries no directory part.
                        saveFileDialog.FileName = String.Format(Resources.RestoreMailboxName, Path.GetFileName(ExchangeMailUtil.GetSafeFileName(mailboxItem.UserName)));
                        saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;
                        // OnSaveFileDialogFileOk can cancel FileOk when the path is not writable,
                        // which keeps the dialog open; OK is returned only for a path that passed
                        // that check.
                        if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                        {
                            GlobalSettings.Instance.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);

                            RecoveryThreadArguments rta = new RecoveryThreadArguments();
                            rta.ShowDeletedMessages = showDeletedMessages;
                            rta.RestorePstFileName = saveFileDialog.FileName;
                            // True only for the two Central mail types; every other
                            // ExchangeMailType gives false.
                            rta.RemoteConnection = (GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.Exchange2003Central) ||
                                (GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.Exchange2007Central);

                            rta.RecoveryItemList.Add(mailboxItem);
                            RecoveryDlg dlg = new RecoveryDlg(Resources.RecoveryMailbox, rta);
                            dlg.ShowDialog(this);
                        }
                    }
                }
            }
        }

        private void OnRecoverMailbox(object sender, System.EventArgs e)
        {
            try
            {
                RecoverMailbox();
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }
        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // A menu opened from the keyboard is always allowed. For a mouse opening, the
                // cursor position is hit-tested, and a click on a header or empty space (RowIndex
                // below zero) cancels the menu.
                if (this.mailboxGridView.KeyboardEvent == false)
                {
                    Point ptClick = mailboxGridView.PointToClient(Control.MousePosition);
                    DataGridView.HitTestInfo hitTestInfo = this.mailboxGridView.HitTest(ptClick.X, ptClick.Y);

                    if (hitTestInfo.RowIndex < 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        private void OnMailboxGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // default behaivor does not set selected on a mouse right click
                if (e.RowIndex >= 0 && e.Button == MouseButtons.Right && mailboxGridView.Rows[e.RowIndex].Selected == false)
                {
                    // Makes the right-clicked row the only selection, so the context menu's
                    // recover action works on the row under the cursor.
                    mailboxGridView.ClearSelection();
                    mailboxGridView.Rows[e.RowIndex].Selected = true;
                }
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        private void OnSaveFileDialogFileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Cancelling FileOk keeps the save dialog open, so the user must choose a writable
                // path or cancel.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess(saveFileDialog.FileName);
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        private void OnMailboxGridViewSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (selectionChangeCallback != null)
                {
                    selectionChangeCallback();
                }
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (mailboxGridView.Columns[e.ColumnIndex].Name.Equals("MailboxSize") == true)
                {
                    UInt64 size = (UInt64)e.Value;
                    e.Value = StreamUtil.FormatSize(size);
                }

                if ((mailboxGridView.Columns[e.ColumnIndex].Name.Equals("LastLogonTime") == true) ||
                    (mailboxGridView.Columns[e.ColumnIndex].Name.Equals("LastLogoffTime") == true))
                {
                    DateTime dateTime = (DateTime)e.Value;
                    // Both a DateTime.MinValue and any time on 1 January 1601, the Windows
                    // FILETIME zero point, count as having no value. For example, a FILETIME of 0
                    // converted to DateTime lands on 1601-01-01 and shows as not available.
                    if (dateTime == DateTime.MinValue || dateTime.Date == new DateTime(1601, 1, 1))
                    {
                        // replace minimum date time with not available
                        e.Value = Resources.NotAvailable;
                    }
                    else
                    {
                        // convert utc to local time
                        e.Value = String.Format(Resources.DateTimeFormatNoDay, dateTime.ToLocalTime());
                    }
                }
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        private void OnMailboxGridViewEnter(object sender, EventArgs e)
        {
            try
            {
                // Records the mailbox view as the last one used whenever the grid gains focus.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Mailbox;
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The data source set here is only a type, and the constructor replaces it.
        /// AutoGenerateColumns is false, so only the seven columns added below appear, each bound
        /// by DataPropertyName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxList));
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.protectedMailBoxesPanel = new System.Windows.Forms.Panel();
            this.protectedMailboxesLabel = new System.Windows.Forms.Label();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.recoverMailboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mailboxBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mailboxGridView = new CustomDataGridView();
            this.imageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastLogonTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastLogoffTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.protectedMailBoxesPanel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Mailbox16.gif");
            // 
            // protectedMailBoxesPanel
            // 
            this.protectedMailBoxesPanel.BackgroundImage = Resources.HighlanderHeaderTile;
            resources.ApplyResources(this.protectedMailBoxesPanel, "protectedMailBoxesPanel");
            this.protectedMailBoxesPanel.Controls.Add(this.protectedMailboxesLabel);
            this.protectedMailBoxesPanel.ForeColor = System.Drawing.Color.Black;
            this.protectedMailBoxesPanel.Name = "protectedMailBoxesPanel";
            // 
            // protectedMailboxesLabel
            // 
            this.protectedMailboxesLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.protectedMailboxesLabel, "protectedMailboxesLabel");
            this.protectedMailboxesLabel.ForeColor = System.Drawing.Color.Black;
            this.protectedMailboxesLabel.Name = "protectedMailboxesLabel";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recoverMailboxToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStripOpening);
            // 
            // recoverMailboxToolStripMenuItem
            // 
            this.recoverMailboxToolStripMenuItem.Name = "recoverMailboxToolStripMenuItem";
            resources.ApplyResources(this.recoverMailboxToolStripMenuItem, "recoverMailboxToolStripMenuItem");
            this.recoverMailboxToolStripMenuItem.Click += new System.EventHandler(this.OnRecoverMailbox);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pst";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveFileDialogFileOk);
            // 
            // mailboxBindingSource
            // 
            this.mailboxBindingSource.DataSource = typeof(MailboxItemCollection);
            // 
            // mailboxGridView
            // 
            this.mailboxGridView.AllowUserToAddRows = false;
            this.mailboxGridView.AllowUserToDeleteRows = false;
            this.mailboxGridView.AllowUserToResizeRows = false;
            this.mailboxGridView.AutoGenerateColumns = false;
            this.mailboxGridView.BackgroundColor = System.Drawing.Color.White;
            this.mailboxGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mailboxGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            resources.ApplyResources(this.mailboxGridView, "mailboxGridView");
            this.mailboxGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.mailboxGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageDataGridViewImageColumn,
            this.UserName,
            this.AccountName,
            this.dataGridViewTextBoxColumn1,
            this.TotalItems,
            this.LastLogonTime,
            this.LastLogoffTime});
            this.mailboxGridView.ContextMenuStrip = this.contextMenuStrip;
            this.mailboxGridView.DataSource = this.mailboxBindingSource;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mailboxGridView.DefaultCellStyle = defaultCellStyle;
            this.mailboxGridView.MultiSelect = false;
            this.mailboxGridView.Name = "mailboxGridView";
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mailboxGridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.mailboxGridView.RowHeadersVisible = false;
            this.mailboxGridView.RowTemplate.Height = 19;
            this.mailboxGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mailboxGridView.ShowEditingIcon = false;
            this.mailboxGridView.StandardTab = true;
            this.mailboxGridView.Enter += new System.EventHandler(this.OnMailboxGridViewEnter);
            this.mailboxGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnMailboxGridViewCellMouseDown);
            this.mailboxGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.mailboxGridView.SelectionChanged += new System.EventHandler(this.OnMailboxGridViewSelectionChanged);
            // 
            // imageDataGridViewImageColumn
            // 
            resources.ApplyResources(this.imageDataGridViewImageColumn, "imageDataGridViewImageColumn");
            this.imageDataGridViewImageColumn.Image = Resources.Mailbox16;
            this.imageDataGridViewImageColumn.Name = "imageDataGridViewImageColumn";
            this.imageDataGridViewImageColumn.ReadOnly = true;
            this.imageDataGridViewImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // UserName
            // 
            this.UserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserName.DataPropertyName = "UserName";
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // AccountName
            // 
            this.AccountName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AccountName.DataPropertyName = "AccountName";
            resources.ApplyResources(this.AccountName, "AccountName");
            this.AccountName.Name = "AccountName";
            this.AccountName.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Size";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // TotalItems
            // 
            this.TotalItems.DataPropertyName = "TotalItems";
            resources.ApplyResources(this.TotalItems, "TotalItems");
            this.TotalItems.Name = "TotalItems";
            this.TotalItems.ReadOnly = true;
            // 
            // LastLogonTime
            // 
            this.LastLogonTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LastLogonTime.DataPropertyName = "LastLogonTime";
            resources.ApplyResources(this.LastLogonTime, "LastLogonTime");
            this.LastLogonTime.Name = "LastLogonTime";
            this.LastLogonTime.ReadOnly = true;
            // 
            // LastLogoffTime
            // 
            this.LastLogoffTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LastLogoffTime.DataPropertyName = "LastLogoffTime";
            resources.ApplyResources(this.LastLogoffTime, "LastLogoffTime");
            this.LastLogoffTime.Name = "LastLogoffTime";
            this.LastLogoffTime.ReadOnly = true;
            // 
            // MailboxList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.Controls.Add(this.mailboxGridView);
            this.Controls.Add(this.protectedMailBoxesPanel);
            this.Name = "MailboxList";
            this.protectedMailBoxesPanel.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mailboxBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
