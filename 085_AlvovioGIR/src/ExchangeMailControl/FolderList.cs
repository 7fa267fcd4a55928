/*
 * Builds and manages a tree of mailbox folders and starts a recovery of the selected folder into a
 * PST file. AddFolders first calls ClearFolders, which disposes every ManagedFolder held by the
 * old nodes. It then places one "PersonalFolders" root above the mailbox's top-level folders and
 * has AddSubFolders fill in every level below them before the tree is shown. Right-clicking
 * selects the node under the cursor, so the context menu's Restore action, through RecoverFolder,
 * works on that node. RecoverFolder checks the license, asks for a target file and passes the
 * folder and the current deleted-message setting to RecoveryDlg.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using ShimLibrary;

using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;
using Properties = Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.ExchangeMailControl
{
    public partial class FolderList : UserControl
    {
        /// <summary>
        /// Delegates supplied by the host through the SuspendEngine and ResumeEngine properties.
        /// </summary>
        private SuspendEngineDelegate suspendEngine;
        private ResumeEngineDelegate resumeEngine;
        /// <summary>
        /// Defaults to true and is read only when RecoverFolder builds its arguments, so a change
        /// takes effect on the next recovery.
        /// </summary>
        bool isDeletedMessagesToShow = true;

        #region Constructor

        public FolderList()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public SuspendEngineDelegate SuspendEngine
        {
            get { return suspendEngine; }
            set { suspendEngine = value; }
        }

        public ResumeEngineDelegate ResumeEngine
        {
            get { return resumeEngine; }
            set { resumeEngine = value; }
        }

        public bool ShowDeletedMessages
        {
            get
            {
                return isDeletedMessagesToShow;
            }

            set
            {
                isDeletedMessagesToShow = value;
            }
        }

        #endregion
        #region Public Methods
        public void AddFolders(ManagedMailbox mailbox)
        {
            // Remove existing nodes.
            ClearFolders();

            // The root is a plain TreeNode rather than a FolderItem, so RecoverFolder ignores it
            // and the context menu is cancelled on it; its image key matches a key that the
            // designer sets on the image list.
            folderTreeView.Nodes.Add("RootNode", Properties.Resources.PersonalFolders, "PersonalFolders", "PersonalFolders");
            TreeNode rootNode = folderTreeView.Nodes[0];

            ShimError error = new ShimError();
            // The mailbox is read as an iterator: the first call passes true and later calls pass
            // false, and a nonzero m_errorCode marks the end. For three top-level folders there
            // are four calls, and the fourth one ends the loop.
            ManagedFolder folder = mailbox.GetFolder(true, ref error);
            if (error.m_errorCode != 0)
            {
                // A failed first read triggers a network accessibility check, and the loop below
                // then adds no folders.
                ExchangeMailUtil.IsNetworkAccessible();
            }

            // check for error then folder(s) exist
            while(error.m_errorCode == 0)
            {
                rootNode.Nodes.Add(new FolderItem(folder));

                // get next folder, false to say this is not the first call
                folder = mailbox.GetFolder(false, ref error);
            }

            // clean up
            folder.Dispose();

            // The whole hierarchy is loaded eagerly, depth first, before the root is expanded.
            foreach (TreeNode node in rootNode.Nodes)
            {
                AddSubFolders(node);
            }

            // Expand the root node.
            rootNode.Expand();

            // Select default node.
            {
                bool inboxFound = false;

                // Compares the node text exactly and case-sensitively, and keeps looping after a
                // match, so if several top-level nodes are named "Inbox" the last one stays
                // selected; only first-level nodes are checked.
                foreach (TreeNode node in rootNode.Nodes)
                {
                    if (node.Text.Equals("Inbox"))
                    {
                        folderTreeView.SelectedNode = node;
                        inboxFound = true;
                    }
                }

                // Falls back to the first folder, and selects nothing when the mailbox returned no
                // folders.
                if (!inboxFound && rootNode.Nodes.Count > 0)
                {
                    folderTreeView.SelectedNode = rootNode.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Must run before the nodes are discarded, because each FolderItem owns a ManagedFolder
        /// that is released only here; the root node itself is not a FolderItem and is skipped by
        /// the cast.
        /// </summary>
        public void ClearFolders()
        {
            // Clean sub folders
            foreach (TreeNode node in folderTreeView.Nodes)
            {
                // Clean all the sub folders.
                foreach (TreeNode childNode in node.Nodes)
                {
                    ClearSubFolder(childNode);
                }

                // Clean the current folder.
                FolderItem folderItem = node as FolderItem;
                if (folderItem != null)
                {
                    folderItem.Folder.Dispose();
                }
            }

            // Remove tree view nodes.
            folderTreeView.Nodes.Clear();
        }

        /// <summary>
        /// Disposes bottom-up: children are released before their parent's folder.
        /// </summary>
        private void ClearSubFolder(TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
            {
                ClearSubFolder(childNode);
            }

            FolderItem folderItem = node as FolderItem;
            if (folderItem != null)
            {
                folderItem.Folder.Dispose();
            }
        }

        /// <summary>
        /// Expects parentNode to be a FolderItem, because its Folder is used without a null check.
        /// This uses the same first-call-true, then-false iteration as the mailbox and stops at a
        /// nonzero error code.
        /// </summary>
        private void AddSubFolders(TreeNode parentNode)
        {
            bool hasSubFolders = false;

            FolderItem parentFolderItem = parentNode as FolderItem;
            ShimError error = new ShimError();
            ManagedFolder folder = parentFolderItem.Folder.GetSubFolder(true, ref error);

            while (error.m_errorCode == 0)
            {
                parentNode.Nodes.Add(new FolderItem(folder));
                folder = parentFolderItem.Folder.GetSubFolder(false, ref error);
                hasSubFolders = true;
            }

            folder.Dispose();

            // Recurses only when this level produced children, so leaf folders end the descent.
            if (hasSubFolders)
            {
                foreach (TreeNode node in parentNode.Nodes)
                {
                    AddSubFolders(node);
                }
            }
        }

        #endregion

        #region Private Methods

        public void RecoverFolder()
        {
            // An expired license stops recovery before any dialog appears.
            if (LicenseController.GetBESRLicense() == BESRLicense.Expired)
            {
                ErrBox.Show(Properties.Resources.NoLicense);
                return;
            }

            TreeNode node = folderTreeView.SelectedNode;
            // The cast fails for the root node, and then nothing happens.
            FolderItem folderItem = node as FolderItem;
            if (folderItem != null)
            {
                // Setup the save file dialog.
                saveFileDialog.FileName = Path.GetFileName(ExchangeMailUtil.GetSafeFileName(folderItem.FolderName + ".pst"));
                saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;

                if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                {
                    // Remembers the chosen directory for the next save dialog.
                    GlobalSettings.Instance.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);

                    RecoveryThreadArguments arg = new RecoveryThreadArguments();
                    arg.ShowDeletedMessages = isDeletedMessagesToShow;
                    arg.RestorePstFileName = saveFileDialog.FileName;
                    // Office365 and SharepointOnline are handled as remote connections, and every
                    // other mail type is handled as local.
                    arg.RemoteConnection = GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.Office365 ||
                        GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.SharepointOnline;

                    // Add folder to be recovered.
                    arg.RecoveryItemList.Add(folderItem);

                    // Show the recovery dialog.
                    RecoveryDlg recoveryDlg = new RecoveryDlg(Properties.Resources.RecoveryFolder, arg);
                    recoveryDlg.ShowDialog(this);
                }
            }
        }

        private void HighContrast()
        {
            if (SystemInformation.HighContrast)
            {
                upperPanel.BackColor = Color.Gray;
            }
        }

        #endregion

        #region Event Handlers

        private void OnRestoreToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                RecoverFolder();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            try
            {
                if (!folderTreeView.KeyboardEvent)
                {
                    TreeViewHitTestInfo hitTestinfo = folderTreeView.HitTest(folderTreeView.PointToClient(Control.MousePosition));

                    // The menu opens only over a folder node: empty space (no node) and the root
                    // (no parent) cancel it. When the menu is opened from the keyboard, this check
                    // is skipped.
                    e.Cancel = hitTestinfo.Node == null || hitTestinfo.Node.Parent == null;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnFolderTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Set the active node.
                    TreeViewHitTestInfo hitTestinfo = folderTreeView.HitTest(e.Location);
                    if (hitTestinfo.Node != null)
                    {
                        // RecoverFolder reads SelectedNode, so this makes Restore act on the node
                        // that was right-clicked rather than on the one selected earlier.
                        folderTreeView.SelectedNode = hitTestinfo.Node;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnSaveFileDialogClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Cancelling FileOk keeps the save dialog open until the user picks a path that
                // passes the write-access check.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess(saveFileDialog.FileName);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnFolderListLoad(object sender, EventArgs e)
        {
            try
            {
                upperPanel.Height = 24;
                HighContrast();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnFolderTreeViewEnter(object sender, EventArgs e)
        {
            try
            {
                // Records the folder view as the last one used whenever the tree receives focus.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Folder;
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        #endregion
    }
}
