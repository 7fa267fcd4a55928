/*
 * Shows a mailbox as a folder tree beside a message viewer inside one split container, and keeps
 * the two in step. Choosing a node in the folder tree clears the message list, sets its title from
 * the node and loads that folder's messages. The folder list receives this control's SuspendEngine
 * and ResumeEngine as delegates, so it can stop message loading and later restart it. The
 * isSuspended flag carries state between those two calls, so a resume reloads only when the
 * suspend had actually stopped a running thread.
 */
namespace Alvovio.GIR.ExchangeMailControl {
    using System.Windows.Forms;

    public partial class MailboxViewer : UserControl {
        /// <summary>
        /// Set only by SuspendEngine and read only by ResumeEngine; true means the last suspend
        /// interrupted a running message thread.
        /// </summary>
        private bool isSuspended = false;

        /// <summary>
        /// The delegates are assigned after InitializeComponent because the designer sets both to
        /// null.
        /// </summary>
        public MailboxViewer() {
            this.InitializeComponent();
            this.folderList.folderTreeView.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
            this.folderList.SuspendEngine = new SuspendEngineDelegate(this.SuspendEngine);
            this.folderList.ResumeEngine = new ResumeEngineDelegate(this.ResumeEngine);
        }

        #region Public Properties

        public bool HideReadingPane {
            get {
                return this.mailViewer.HideReadingPane;
            }
            set {
                this.mailViewer.HideReadingPane = value;
            }
        }

        /// <summary>
        /// The getter reads only the message list, while the setter writes the same value to the
        /// folder list and the message list.
        /// </summary>
        public bool ShowDeletedMessages {
            get { 
                return this.mailViewer.messageList.ShowDeletedMessages; 
            }
            set {
                this.folderList.ShowDeletedMessages = value;
                this.mailViewer.messageList.ShowDeletedMessages = value;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// The flag is reset first, so a suspend while nothing is loading leaves it false and the
        /// next ResumeEngine does nothing.
        /// </summary>
        public void SuspendEngine() {
            this.isSuspended = false;

            if (this.mailViewer.messageList.IsMessageThreadRunning) {
                this.isSuspended = true;
                this.mailViewer.messageList.StopMessageThread();

                FolderItem folderItem = this.folderList.folderTreeView.SelectedNode as FolderItem;
                if (folderItem != null) {
                    this.mailViewer.messageList.PlainTitle = folderItem.FolderName;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch for whatever node is selected now, not for the node that
        /// was loading when suspended.
        /// </summary>
        public void ResumeEngine() {
            if (this.isSuspended) {
                this.ClearMessageList();

                FolderItem folderItem = this.folderList.folderTreeView.SelectedNode as FolderItem;
                if (folderItem != null) {
                    this.mailViewer.messageList.Title = folderItem.FolderName;
                    this.mailViewer.messageList.AddMessages(folderItem.Folder);
                }
            }
        }

        public void ClearFolders() {
            this.folderList.ClearFolders();
            this.ClearMessageList();
        }

        public void ClearMessageList() {
            this.mailViewer.ClearMessageList();
            this.mailViewer.messageList.Title = string.Empty;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The title comes from the node in the event args, while the messages come from the tree's
        /// SelectedNode.
        /// </summary>
        private void OnAfterSelect(object sender, TreeViewEventArgs e) {
            this.ClearMessageList();

            FolderItem enteredItem = e.Node as FolderItem;
            if (enteredItem != null) {
                this.mailViewer.messageList.Title = enteredItem.FolderName;
            }

            TreeView tree = sender as TreeView;
            if (tree != null) {
                FolderItem selectedItem = tree.SelectedNode as FolderItem;
                if (selectedItem != null) {
                    this.mailViewer.messageList.AddMessages(selectedItem.Folder);
                }
            }
        }

        #endregion

        /// <summary>
        /// Does the same work as OnAfterSelect, but reads the folder tree directly instead of an
        /// event sender.
        /// </summary>
        public void RefreshMessageList() {
            this.ClearMessageList();

            FolderItem selectedFolder = this.folderList.folderTreeView.SelectedNode as FolderItem;
            if ( selectedFolder != null )
            {
                this.mailViewer.messageList.Title = selectedFolder.FolderName;
            }

            TreeView tree = folderList.folderTreeView;
            if ( tree != null )
            {
                FolderItem selectedItem = tree.SelectedNode as FolderItem;
                if (selectedItem != null) {
                    this.mailViewer.messageList.AddMessages(selectedItem.Folder);
                }
            }

        }
    }
}
