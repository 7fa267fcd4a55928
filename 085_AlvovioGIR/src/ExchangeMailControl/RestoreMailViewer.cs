/*
 * Shows the mailbox list above the mailbox viewer in a horizontal split. When the viewer loads,
 * the control subscribes to the list grid's selection and sort events, and both rebuild the
 * viewer's folder list from the selected mailboxes. StopAllThreads and ClearAll pass those
 * requests on to the two child controls.
 */
namespace Alvovio.GIR.ExchangeMailControl 
{ 
    using System; 
    using System.Windows.Forms; 
    using System.ComponentModel; 
    using System.Drawing; 

    using Alvovio.GIR.UIControl;

    public class RestoreMailViewer : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// Public so the owning code can reach the child controls directly.
        /// </summary>
        public System.Windows.Forms.SplitContainer splitContainer;
        public MailboxList mailBoxList;
        public MailboxViewer mailboxViewer;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sizes add up: the list panel gets 153 pixels of the 539-pixel height, the splitter
        /// takes 4, and the viewer fills the remaining 382.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.mailBoxList = new Alvovio.GIR.ExchangeMailControl.MailboxList();
            this.mailboxViewer = new Alvovio.GIR.ExchangeMailControl.MailboxViewer();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mailBoxList);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mailboxViewer);
            this.splitContainer.Size = new System.Drawing.Size(712, 539);
            this.splitContainer.SplitterDistance = 153;
            this.splitContainer.TabIndex = 1;
            // 
            // mailBoxList
            // 
            this.mailBoxList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.mailBoxList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mailBoxList.Location = new System.Drawing.Point(0, 0);
            this.mailBoxList.Name = "mailBoxList";
            this.mailBoxList.SelectionChangeCallback = null;
            this.mailBoxList.ShowDeletedMessages = false;
            this.mailBoxList.Size = new System.Drawing.Size(712, 153);
            this.mailBoxList.StateChangeCallback = null;
            this.mailBoxList.TabIndex = 0;
            // 
            // mailboxViewer
            // 
            this.mailboxViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.mailboxViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mailboxViewer.HideReadingPane = false;
            this.mailboxViewer.Location = new System.Drawing.Point(0, 0);
            this.mailboxViewer.Name = "mailboxViewer";
            this.mailboxViewer.ShowDeletedMessages = false;
            this.mailboxViewer.Size = new System.Drawing.Size(712, 382);
            this.mailboxViewer.TabIndex = 0;
            this.mailboxViewer.Load += new System.EventHandler(this.OnMailboxViewerLoad);
            // 
            // RestoreMailViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.splitContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RestoreMailViewer";
            this.Size = new System.Drawing.Size(712, 539);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public RestoreMailViewer()
        {
            // This call is required by the designer. 
                 this.InitializeComponent();
        }

        public void StopAllThreads() 
        { 
            // Stops the viewer's message thread first, then the mailbox list's thread.
            this.mailboxViewer.mailViewer.messageList.StopMessageThread();

            this.mailBoxList.StopMailboxThread();        
        } 
        
        public void ClearAll() 
        { 
            this.mailBoxList.ClearMailboxes(); 
            this.mailboxViewer.ClearFolders();
        }

        private void OnMailboxViewerLoad(object sender, EventArgs e)
        {
            try
            {
                // Attached only when the viewer loads, so grid selection changes before that
                // update no folders.
                this.mailBoxList.mailboxGridView.SelectionChanged += new EventHandler(this.OnSelectedIndexChanged);
                this.mailBoxList.mailboxGridView.Sorted += new EventHandler(this.OnMailboxesSorted);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnMailboxesSorted(object sender, EventArgs e)
        {
            try
            {
                // The grid is passed as sender, so after a sort the folders are rebuilt from the
                // rows still selected.
                this.OnSelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Clears the message list and the folders, then adds folders for every selected row. Rows
        /// not bound to a MailboxItem are skipped. A sender that is not a DataGridView only clears
        /// the message list and the folders.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.mailboxViewer.ClearMessageList();
                this.mailboxViewer.ClearFolders();
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView != null)
                {
                    foreach (DataGridViewRow row in dataGridView.SelectedRows)
                    {
                        // DataBoundItem is null for unbound rows and the cast yields null for
                        // other types, so both are skipped.
                        MailboxItem item = row.DataBoundItem as MailboxItem;
                        if (item != null)
                            this.mailboxViewer.folderList.AddFolders(item.GetMailbox());
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
    } 
}
