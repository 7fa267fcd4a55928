/*
 * Provides a restore browser over a SharePoint backup held in a recovery point. It has a tree that
 * loads its children only when a node is first expanded: the server node loads web applications, a
 * web application loads the top folders of each content database, and a folder loads its
 * subfolders. A grid lists the files of the selected folder, and a background search adds its
 * matches to that same grid. Selecting a node, expanding a node and typing search text each stop
 * any running search first, through StopSearchThread. SetRecoveryPoint must be called first: it
 * stores the state callbacks and adds the root server node that RestoreFiles and
 * IsNetworkAccessable read from Nodes[0].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.UIControl.Properties;
using Alvovio.ELNETEC.SharePoint;

namespace Alvovio.GIR.SharePointControl
{
    /// <summary>
    /// Inherits the search events searchThreadRunning and searchThreadStop, the enabledColor and
    /// disabledColor values, the isClosed flag and both state callbacks from BaseRestoreView, since
    /// this class declares none of them.
    /// </summary>
    public class SharePointRestoreView : BaseRestoreView
    {
        public SharePointRestoreView()
        {
            InitializeComponent();
            // Shows the placeholder prompt in the disabled color. The TextChanged event this
            // raises starts no search, because a search only starts when the text is in the
            // enabled color.
            ClearSearch();
        }

        public bool IsFileSelected
        {
            get { return restoreTree.IsFileSelected; }
        }

        /// <summary>
        /// The restore button's enabled state follows the root's checked state (see
        /// OnTreeViewAfterCheck), so this reports whether anything is checked for restore.
        /// </summary>
        public bool IsFileChecked
        {
            get { return restoreToolStripButton.Enabled; }
        }

        /// <summary>
        /// Connects tree expansion, tree selection and grid cell formatting to this view. It also
        /// gives RestoreTree delegates so that it can call back here for check changes, version
        /// lists and opening files.
        /// </summary>
        protected override void LayoutControls()
        {
            //global event handler for underlying control
            restoreTree.treeView.BeforeExpand += OnTreeViewBeforeExpand;
            restoreTree.treeView.AfterSelect += OnTreeViewAfterSelect;
            restoreTree.restoreItemDataGridView.CellFormatting += OnDataGridViewCellFormatting;
            restoreTree.TreeCheckDelegate = OnTreeViewAfterCheck;
            restoreTree.VersionsDelegate = GetVersions;
            restoreTree.HandleOpenFileDelegate = OpenFile;
        }

        #region Public Methods
        public void SetRecoveryPoint(StateChangeCallbackDelegate stateChangeCallback, StateChangeMessageCallbackDelegate stateChangeMessageCallback, RecoveryPoint recoveryPoint)
        {
            StateChangeCallback = stateChangeCallback;
            StateChangeMessageCallback = stateChangeMessageCallback;
            // Close empties the previous tree and stops any search before the new root is added,
            // so the root is always Nodes[0].
            Close();
            restoreTree.treeView.Nodes.Add(new SharePointServerNode(recoveryPoint));
            // Selecting the root raises AfterSelect, which leaves the grid empty because a server
            // node is not a folder. Expanding it then raises BeforeExpand, which loads the web
            // applications through BindServerNode.
            restoreTree.treeView.SelectedNode = restoreTree.treeView.Nodes[0];
            restoreTree.treeView.Nodes[0].Expand();
        }

        public override void Close()
        {
            // While isClosed is true, OnSearchTextBoxEnter does not switch the search box to the
            // enabled color or clear it, so focus moving during teardown leaves the placeholder
            // alone.
            isClosed = true;
            StopSearchThread();
            searchTextBox.Enabled = false;
            restoreToolStripButton.Enabled = false;
            searchTextBox.Enabled = true;
            restoreTree.Close();
            isClosed = false;
        }

        public void DisplayFileProperties()
        {
            restoreTree.DisplayFileProperties();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Walks up through Parent one level at a time until it reaches a SharePointServerNode. A
        /// node with no such ancestor reaches null, and reading Parent of null then throws
        /// NullReferenceException.
        /// </summary>
        private RecoveryPoint GetRecoveryPoint(TreeNode node)
        {
            if (!(node is SharePointServerNode))
            {
                return GetRecoveryPoint(node.Parent);
            }
            SharePointServerNode serverNode = node as SharePointServerNode;
            return serverNode.NodeRecoveryPoint;
        }

        /// <summary>
        /// Each top-level ServerNode sets the button in turn, so when there are several, the last
        /// one decides whether restore is enabled.
        /// </summary>
        private void OnTreeViewAfterCheck()
        {
            foreach (TreeNode node in restoreTree.treeView.Nodes)
            {
                if (node is ServerNode)
                {
                    ServerNode serverNode = node as ServerNode;
                    restoreToolStripButton.Enabled = serverNode.IsChecked;
                }
            }
        }

        /// <summary>
        /// Returns an empty list on every call, so RestoreTree has no earlier versions to show for
        /// any file in this view.
        /// </summary>
        public List<FileEntry> GetVersions(FileEntry parent, FilterEngine filterEngine, DataGridView dgv)
        {
            return new List<FileEntry>();
        }

        #endregion

        #region Dynamic Tree View Loading

        private void BindServerNode(SharePointServerNode node)
        {
            // Children are loaded only while the first child is the "@@placeholder@@" marker. A
            // node that is already loaded, or that has no children, returns at once, so expanding
            // it again does not query the backup again.
            if ((node.Nodes.Count <= 0) || (node.Nodes[0].Text != "@@placeholder@@"))
                return;

            // The marker is removed before the query runs. If the query fails, the node stays
            // empty and later expansions do not try again.
            node.Nodes.Clear();
            RecoveryPoint recoveryPoint = node.NodeRecoveryPoint;
            try
            {
                SPSInfo spsInfo = recoveryPoint.GetSpsInfo();
                if (spsInfo != null)
                {
                    // If neither the 2007 nor the 2010 flag is set, the version stays at the enum
                    // default and is still passed to every web application node.
                    SharePointVersion sPVersion = default(SharePointVersion);
                    if (spsInfo.IsSPS2007)
                    {
                        sPVersion = SharePointVersion.MOSS2007;
                    }
                    else if (spsInfo.IsSPS2010)
                    {
                        sPVersion = SharePointVersion.MOSS2010;
                    }
                    // Adds one WebApplicationNode for each web application under each web service,
                    // all placed flat under the server node.
                    foreach (SPSWebService service in spsInfo.WebSvcList)
                    {
                        foreach (SPSWebApplication webApp in service.WebAppList)
                        {
                            node.Nodes.Add(new WebApplicationNode(node, webApp, sPVersion));
                        }
                    }
                }
                else
                {
                    ErrorDlg.ShowErrorDlg(ErrorList.BACKUP_SHAREPOINT_INIT_ERROR);
                }
            }
            catch (OutOfDrivesException)
            {
                // Running out of drives gets its own error message and is caught before the
                // general handler.
                ErrorDlg.ShowErrorDlg(ErrorList.BACKUP_SHAREPOINT_API_OOD);
            }
            catch (Exception ex)
            {
                ErrorDlg.ShowErrorDlg(ErrorList.BACKUP_SHAREPOINT_FAILED_QUERY_SITE, ex.Message);
            }
        }

        private void BindApplicationNode(TreeViewCancelEventArgs e, WebApplicationNode node)
        {
            if ((node.Nodes.Count <= 0) || (node.Nodes[0].Text != "@@placeholder@@"))
                return;

            // Mounts the backup volumes before the marker is removed. If MountAll throws, the
            // exception reaches OnTreeViewBeforeExpand, the marker stays, and the next expansion
            // tries again.
            RecoveryPoint mountPoint = GetRecoveryPoint(e.Node);
            mountPoint.MountAll();

            node.Nodes.Clear();
            SPSWebApplication webApp = node.WebApplication;
            try
            {
                foreach (SPSContentDBInfo db in webApp.ContentDBList)
                {
                    // AllDocs.mem and DirCache.mem in the shared backup information folder are
                    // deleted before each content database is opened. The manager for that
                    // database therefore does not find these files left by an earlier one.
                    string allDocFilePath = Path.Combine(mountPoint.BackupInformationFolder, "AllDocs.mem");
                    if (Win32Manager.DeleteFile(allDocFilePath))
                    {
                        DebugController.OutputDebugInfo("File AllDocs.mem deleted");
                    }
                    string dirCacheFilePath = Path.Combine(mountPoint.BackupInformationFolder, "DirCache.mem");
                    if (Win32Manager.DeleteFile(dirCacheFilePath))
                    {
                        DebugController.OutputDebugInfo("File DirCache.mem deleted");
                    }
                    // Trailing spaces are trimmed from the database file name before MapPath turns
                    // it into a path inside the mounted recovery point.
                    SharePointManager sharePointManager = new SharePointManager(db.Name, mountPoint.MapPath(db.MDFInfo.FileName.TrimEnd(' ')), mountPoint.BackupInformationFolder, db.MetaDataFileName, node.SPVersion);
                    // Top folders are requested with a new object rather than a folder path. Only
                    // these top folder nodes are given the manager directly.
                    foreach (SharePointFolder folder in sharePointManager.GetFolders(new object()))
                    {
                        SharePointFolderNode newFolderNode = new SharePointFolderNode(node, folder, sharePointManager);
                        // The image index comes from the filter engine's state for the node's
                        // display path, so a checked or unchecked state set before reloading is
                        // shown again.
                        newFolderNode.StateImageIndex = (int)restoreTree.RestoreFilterEngine.GetItemState(newFolderNode.DisplayPath);
                        node.Nodes.Add(newFolderNode);
                    }
                }
            }
            catch (PathMappingException ex)
            {
                // A PathMappingException is reported only when its Data has a "volume" key.
                // Without that key it is ignored, and the node keeps whatever folders were added
                // before the failure.
                foreach (DictionaryEntry entry in ex.Data)
                {
                    if (entry.Key.Equals(@"volume"))
                    {
                        ErrBox.Show(ex.ToString());
                        DebugController.OutputDebugInfo(ex.ToString() + @" - " + entry.Value);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex.ToString());
                DebugController.OutputDebugInfo(ex.ToString());
            }
        }

        /// <summary>
        /// Follows the same marker rule as the other bind methods. It asks the node's own manager
        /// for the subfolders of the node's CurrentFolderPath.
        /// </summary>
        private void BindFolderNode(SharePointFolderNode node)
        {
            if ((node.Nodes.Count <= 0) || (node.Nodes[0].Text != "@@placeholder@@"))
                return;

            node.Nodes.Clear();
            try
            {
                foreach (SharePointFolder folder in node.SharePointManager.GetFolders(node.CurrentFolderPath))
                {
                    SharePointFolderNode newFolderNode = new SharePointFolderNode(node, folder);
                    newFolderNode.StateImageIndex = (int)restoreTree.RestoreFilterEngine.GetItemState(newFolderNode.DisplayPath);
                    node.Nodes.Add(newFolderNode);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex.ToString());
                DebugController.OutputDebugInfo(ex.ToString());
            }
        }
        #endregion

        #region File View Methods
        /// <summary>
        /// Empties the grid and refills it only for folder nodes, so selecting a server or web
        /// application node shows no files. If the grid's data source is not a FileList, nothing
        /// changes.
        /// </summary>
        private void UpdateFileView(TreeNode treeNode)
        {
            Cursor = Cursors.WaitCursor;
            // A running search is stopped first so that its late results are not mixed into the
            // new folder listing.
            StopSearchThread();
            FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
            if (fileList != null)
            {
                fileList.Clear();
                SharePointFolderNode folderNode = treeNode as SharePointFolderNode;
                if (folderNode != null)
                {
                    IEnumerable<SharePointFile> files = folderNode.SharePointManager.GetFiles(folderNode.CurrentFolderPath);
                    foreach (SharePointFile file in files)
                    {
                        fileList.Add(new SharePointFileEntry(file, folderNode.DisplayPath));
                    }
                }
            }
            Cursor = Cursors.Default;
        }
        #endregion

        #region Restore Operations
        /// <summary>
        /// Demands full trust from every caller on the stack before files are copied out and
        /// started.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void OpenFile()
        {
            DialogResult result = DialogResult.Yes;
            // Selecting five or more rows asks the user to confirm first. With fewer rows the
            // files open without a prompt.
            if (restoreTree.restoreItemDataGridView.SelectedRows.Count >= 5)
            {
                string warningMessage = string.Format(Resources.FilesOpeningWarning, restoreTree.restoreItemDataGridView.SelectedRows.Count);
                result = MsgBox.Show(warningMessage, null, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
            if (result == DialogResult.Yes)
            {
                if (StateChangeCallback != null)
                {
                    StateChangeCallback(CurrentState.BACKUP_OPENING_FILE);
                    Application.DoEvents();
                }
                Cursor = Cursors.WaitCursor;
                if (restoreTree.restoreItemDataGridView.SelectedRows.Count > 0)
                {
                    FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
                    foreach (DataGridViewRow row in restoreTree.restoreItemDataGridView.SelectedRows)
                    {
                        // The row index is used as the position in the FileList, so the grid rows
                        // must be in the same order as the list.
                        SharePointFileEntry fileEntry = fileList[row.Index] as SharePointFileEntry;
                        try
                        {
                            // Each file gets its own BackgroundWorker. This catch only covers
                            // starting the worker; errors while copying or opening are handled in
                            // OnBackgroundWorkerDoWork.
                            BackgroundWorker worker = new BackgroundWorker();
                            worker.DoWork += OnBackgroundWorkerDoWork;
                            worker.RunWorkerAsync(fileEntry);
                        }
                        catch (Exception ex)
                        {
                            DebugController.OutputDebugInfo(ex.ToString());
                            string errorMessage = string.Format(Resources.FailedToOpen, fileEntry.Name);
                            errorMessage = errorMessage + Environment.NewLine + ex.Message + @".";
                            ErrBox.Show(errorMessage);
                        }
                    }
                }
                // The state returns to IDLE as soon as the workers are queued, not when the files
                // have finished opening.
                Cursor = Cursors.Default;
                if (StateChangeCallback != null)
                {
                    StateChangeCallback(CurrentState.IDLE);
                }
            }
        }

        public void RestoreFiles()
        {
            if (LicenseController.GetBESRLicense() == BESRLicense.NOLICENSE)
            {
                ErrBox.Show(Resources.NoLicense);
                return;
            }

            // A root with no children means the server query found nothing to restore. The check
            // applies only when a root exists.
            if (restoreTree.treeView.Nodes.Count > 0 && restoreTree.treeView.Nodes[0].Nodes.Count == 0)
            {
                MsgBox.Show(Resources.NoValidSharePointData);
                return;
            }

            RecoveryOptionsDlg recoveryOptionsDlg = new RecoveryOptionsDlg();
            // IsNetworkAccessable is checked only after the user accepts the options, so no
            // network error appears when the dialog is cancelled.
            if (recoveryOptionsDlg.ShowDialog(this) == DialogResult.OK && IsNetworkAccessable())
            {
                RestoreOptions fileRestoreOptions = recoveryOptionsDlg.GetFileRestoreOptions();
                SharePointServerNode tmpNode = restoreTree.treeView.Nodes[0] as SharePointServerNode;
                RecoveryProgressDlg recoveryProgressDlg = new RecoveryProgressDlg();
                // The progress dialog receives the root node and the filter engine, which holds
                // the check states that decide what is restored.
                recoveryProgressDlg.DisplayDialog(fileRestoreOptions, tmpNode, restoreTree.RestoreFilterEngine);
            }
        }

        /// <summary>
        /// Every backup image file listed for the root's recovery point must exist. The first
        /// missing one shows the network error and returns false. An empty list returns true.
        /// </summary>
        private bool IsNetworkAccessable()
        {
            SharePointServerNode serverNode = (SharePointServerNode)restoreTree.treeView.Nodes[0];
            List<V2iFile> v2iFileList = serverNode.NodeRecoveryPoint.V2iFileList;
            foreach (V2iFile v2i in v2iFileList)
            {
                if (!File.Exists(v2i.Name))
                {
                    ErrorDlg.ShowErrorDlg(ErrorList.BACKUP_SHAREPOINT_NETWORK_ERROR);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region File Search Methods
        /// <summary>
        /// The disabled color marks the text as the placeholder prompt. The other search handlers
        /// compare ForeColor to tell the prompt apart from real user text.
        /// </summary>
        private void ClearSearch()
        {
            searchTextBox.ForeColor = disabledColor;
            searchTextBox.Text = Resources.FileSearch;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The engine overload used depends on the type of the
        /// selected node; any other node type produces an empty result.
        /// </summary>
        private void SearchThread(object searchThreadArgsObject)
        {
            SearchThreadArgs threadArgs = searchThreadArgsObject as SearchThreadArgs;
            List<SharePointFileEntry> threadResult = new List<SharePointFileEntry>();
            if (threadArgs.treeNode is SharePointServerNode)
            {
                SharePointServerNode serverNode = threadArgs.treeNode as SharePointServerNode;
                SharePointSearchEngine.SearchFiles(CheckForCancel, serverNode, threadArgs.searchTerm, ref threadResult);
            }
            else if (threadArgs.treeNode is WebApplicationNode)
            {
                WebApplicationNode webAppNode = threadArgs.treeNode as WebApplicationNode;
                SharePointSearchEngine.SearchFiles(GetRecoveryPoint(webAppNode), CheckForCancel, webAppNode, threadArgs.searchTerm, ref threadResult);
            }
            else if (threadArgs.treeNode is SharePointFolderNode)
            {
                SharePointFolderNode folderNode = threadArgs.treeNode as SharePointFolderNode;
                SharePointSearchEngine.SearchFiles(CheckForCancel, folderNode, threadArgs.searchTerm, ref threadResult);
            }
            UpdateSearchUIDelegate updateSearchDel = new UpdateSearchUIDelegate(UpdateSearchUI);
            // Sends the last batch of matches to the UI thread. Earlier batches were already sent
            // by CheckForCancel.
            Invoke(updateSearchDel, new object[] { threadResult });
            Invoke(new SearchCompleteDelegate(SearchComplete));
            // Both events are reset only after SearchComplete has read searchThreadStop, so it can
            // still tell a cancelled search from a finished one. Resetting searchThreadRunning
            // ends the wait loop in StopSearchThread.
            searchThreadRunning.Reset();
            searchThreadStop.Reset();
        }

        private void SearchComplete()
        {
            // A zero timeout only tests whether the stop event is set, without blocking.
            if (searchThreadStop.WaitOne(0, false))
            {
                if (StateChangeMessageCallback != null)
                {
                    StateChangeCallback(CurrentState.BACKUP_SEARCH_CANCELLED);
                }
            }
            else
            {
                if (StateChangeMessageCallback != null)
                {
                    StateChangeMessageCallback(CurrentState.BACKUP_SEARCH_COMPLETE, restoreTree.treeView.SelectedNode.Text);
                }
            }
        }

        /// <summary>
        /// The search engine calls this during a search. It returns true to stop the search.
        /// Otherwise it sends the current batch to the UI thread and empties the engine's list, so
        /// each match is added to the grid only once.
        /// </summary>
        private bool CheckForCancel(List<SharePointFileEntry> searchResult)
        {
            if (searchThreadStop.WaitOne(0, false))
            {
                return true;
            }
            List<SharePointFileEntry> threadResult = new List<SharePointFileEntry>();
            foreach (SharePointFileEntry file in searchResult)
            {
                threadResult.Add(file);
            }
            UpdateSearchUIDelegate updateSearchDel = new UpdateSearchUIDelegate(UpdateSearchUI);
            Invoke(updateSearchDel, new object[] { threadResult });
            searchResult.Clear();
            return false;
        }

        private void UpdateSearchUI(List<SharePointFileEntry> threadResult)
        {
            // Batches that arrive after a stop was requested are dropped, so results from a
            // cancelled search never reach the grid.
            if (!searchThreadStop.WaitOne(0, false))
            {
                FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
                foreach (SharePointFileEntry file in threadResult)
                {
                    fileList.Add(file);
                }
            }
        }

        /// <summary>
        /// Signals stop only if a search is running, then waits in 100 ms slices while pumping
        /// messages. The worker's Invoke calls need the UI thread, and without pumping the worker
        /// could never finish or reset searchThreadRunning.
        /// </summary>
        private void StopSearchThread()
        {
            if (searchThreadRunning.WaitOne(0, false))
            {
                searchThreadStop.Set();
            }
            while (searchThreadRunning.WaitOne(100, true))
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            // The cancelled state is reported on every call, even when no search was running.
            if (StateChangeMessageCallback != null)
            {
                StateChangeCallback(CurrentState.BACKUP_SEARCH_CANCELLED);
            }
        }

        private void FormatGridViewCell(DataGridViewCellFormattingEventArgs e)
        {
            // The size column holds a long. It is converted to unsigned before formatting, so a
            // negative size throws OverflowException, which OnDataGridViewCellFormatting catches
            // and shows.
            if (restoreTree.restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals(@"sizeDataGridViewTextBoxColumn"))
            {
                long longValue = (long)e.Value;
                e.Value = StreamUtil.FormatSize(Convert.ToUInt64(longValue));
            }

            // RestoreTree's own formatting runs for every cell after the size handling above.
            restoreTree.FormatGridViewCell(e);
        }

        #endregion

        #region UI Event Handling
        private void OnRestoreToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                RestoreFiles();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // Click on pictureBox
        private void OnSearchPictureBoxClick(object sender, EventArgs e)
        {
            try
            {
                // The icon acts as a clear button only when real search text is present. Clearing
                // the text raises TextChanged, which shows the folder's files again.
                if ((searchTextBox.ForeColor == enabledColor) && (searchTextBox.Text.Trim().Length > 0))
                {
                    StopSearchThread();
                    searchTextBox.Text = string.Empty;
                    searchPictureBox.BackgroundImage = null;
                    searchPictureBox.Padding = new Padding(2);
                    searchPictureBox.Image = Resources.Search;
                    searchTextBox.Select();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // MouseEnter on pictureBox
        private void OnSearchPictureBoxMouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The hover overlay appears only when the box holds user text, not the
                // placeholder.
                if ((searchTextBox.ForeColor == enabledColor) && (searchTextBox.Text.Length > 0))
                {
                    searchPictureBox.BackgroundImage = Resources.SearchOverlay;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // MouseLeave on pictureBox
        private void OnSearchPictureBoxMouseLeave(object sender, EventArgs e)
        {
            try
            {
                searchPictureBox.BackgroundImage = null;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // Enter on searchTextBox
        private void OnSearchTextBoxEnter(object sender, EventArgs e)
        {
            try
            {
                // The first time the box gets focus, the placeholder is swapped for an empty box
                // in the enabled color.
                if (!isClosed && (searchTextBox.ForeColor == disabledColor))
                {
                    searchTextBox.ForeColor = enabledColor;
                    searchTextBox.Clear();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // Leave on searchTextBox
        private void OnSearchTextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                // A box left empty gets the placeholder back, in the disabled color.
                if (searchTextBox.Text.Length == 0)
                {
                    ClearSearch();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // AfterSelect from treeView
        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // ClearSearch sets the placeholder, so the TextChanged it raises starts no search.
                // UpdateFileView then lists the new node's files.
                ClearSearch();                 
                UpdateFileView(e.Node);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // Search Text Changed
        private void OnSearchTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change stops the previous search before a new one starts, so only one
                // search thread runs at a time.
                StopSearchThread();
                FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
                if ((searchTextBox.ForeColor == enabledColor) && (searchTextBox.Text.Length > 0))
                {
                    fileList.Clear();
                    searchPictureBox.Padding = new Padding(4);
                    searchPictureBox.Image = Resources.StopSearch;
                    // searchThreadRunning is set before the work is queued, so the next
                    // keystroke's StopSearchThread sees it even if the worker has not started yet.
                    searchThreadRunning.Set();
                    SearchThreadArgs threadArgsObject = new SearchThreadArgs();
                    threadArgsObject.treeNode = restoreTree.treeView.SelectedNode;
                    // The search term is lowercased before it reaches the search engine.
                    threadArgsObject.searchTerm = searchTextBox.Text.ToLower();
                    if (StateChangeMessageCallback != null)
                    {
                        StateChangeMessageCallback(CurrentState.BACKUP_SEARCHING, restoreTree.treeView.SelectedNode.Text);
                    }
                    ThreadPool.QueueUserWorkItem(SearchThread, threadArgsObject);
                }
                else if (searchTextBox.Text.Length == 0)
                {
                    searchPictureBox.BackgroundImage = null;
                    searchPictureBox.Padding = new Padding(2);
                    searchPictureBox.Image = Resources.Search;
                    UpdateFileView(restoreTree.treeView.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // CellFormatting
        private void OnDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
               FormatGridViewCell(e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        // BeforeExpand from treeView
        private void OnTreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Any search is stopped before binding, because binding replaces the children of
                // the node being searched.
                StopSearchThread();
                if (e.Node is SharePointServerNode)
                {
                    SharePointServerNode serverNode = e.Node as SharePointServerNode;
                    BindServerNode(serverNode);
                }
                else if (e.Node is WebApplicationNode)
                {
                    WebApplicationNode webAppNode = e.Node as WebApplicationNode;
                    BindApplicationNode(e, webAppNode);
                }
                else if (e.Node is SharePointFolderNode)
                {
                    SharePointFolderNode folderNode = e.Node as SharePointFolderNode;
                    BindFolderNode(folderNode);
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset here as well, because an exception skips the reset in the
                // try block.
                Cursor = Cursors.Default;
                ErrBox.Show(ex);
            }
        }

        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            SharePointFileEntry fileEntry = e.Argument as SharePointFileEntry;

            try
            {
                // The file is copied into the temporary directory under its own name, then opened
                // with the shell's default program for its type.
                string tempFile = GlobalSettings.Instance.TemporaryDirectory + @"\" + fileEntry.Name;
                fileEntry.SPFile.CopyTo(tempFile);
                Process.Start(tempFile);
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                string errorMessage = string.Format(Resources.FailedToOpen, Path.GetFileName(fileEntry.Name));
                errorMessage = errorMessage + Environment.NewLine + ex.Message;
                ErrBox.Show(errorMessage);
            }
        }
        #endregion

        #region Dispose & Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check decides whether
            // anything is disposed here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePointRestoreView));
            this.sharePointRestoreToolStrip = new System.Windows.Forms.ToolStrip();
            this.restoreToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.restoreTree = new Alvovio.GIR.UIControl.RestoreTree();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchPictureBox = new System.Windows.Forms.PictureBox();
            this.searchFrameTextBox = new System.Windows.Forms.TextBox();
            this.sharePointRestoreToolStrip.SuspendLayout();
            this.searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // sharePointRestoreToolStrip
            // 
            this.sharePointRestoreToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.sharePointRestoreToolStrip.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.sharePointRestoreToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.sharePointRestoreToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripButton});
            resources.ApplyResources(this.sharePointRestoreToolStrip, "sharePointRestoreToolStrip");
            this.sharePointRestoreToolStrip.Name = "sharePointRestoreToolStrip";
            this.sharePointRestoreToolStrip.TabStop = true;
            // 
            // restoreToolStripButton
            // 
            resources.ApplyResources(this.restoreToolStripButton, "restoreToolStripButton");
            this.restoreToolStripButton.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Restore16;
            this.restoreToolStripButton.Name = "restoreToolStripButton";
            this.restoreToolStripButton.Click += new System.EventHandler(this.OnRestoreToolStripButtonClick);
            // 
            // restoreTree
            // 
            this.restoreTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            resources.ApplyResources(this.restoreTree, "restoreTree");
            this.restoreTree.HandleOpenFileDelegate = null;
            this.restoreTree.Name = "restoreTree";
            this.restoreTree.TreeCheckDelegate = null;
            this.restoreTree.VersionsDelegate = null;
            // 
            // searchPanel
            // 
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.searchPanel.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Controls.Add(this.searchPictureBox);
            this.searchPanel.Controls.Add(this.searchFrameTextBox);
            this.searchPanel.Name = "searchPanel";
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchTextBox.CausesValidation = false;
            this.searchTextBox.ForeColor = System.Drawing.Color.LightGray;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextBoxTextChanged);
            this.searchTextBox.Leave += new System.EventHandler(this.OnSearchTextBoxLeave);
            this.searchTextBox.Enter += new System.EventHandler(this.OnSearchTextBoxEnter);
            // 
            // searchPictureBox
            // 
            resources.ApplyResources(this.searchPictureBox, "searchPictureBox");
            this.searchPictureBox.BackColor = System.Drawing.Color.White;
            this.searchPictureBox.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Search;
            this.searchPictureBox.Name = "searchPictureBox";
            this.searchPictureBox.TabStop = false;
            this.searchPictureBox.MouseLeave += new System.EventHandler(this.OnSearchPictureBoxMouseLeave);
            this.searchPictureBox.Click += new System.EventHandler(this.OnSearchPictureBoxClick);
            this.searchPictureBox.MouseEnter += new System.EventHandler(this.OnSearchPictureBoxMouseEnter);
            // 
            // searchFrameTextBox
            // 
            this.searchFrameTextBox.BackColor = System.Drawing.Color.White;
            this.searchFrameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.searchFrameTextBox, "searchFrameTextBox");
            this.searchFrameTextBox.Name = "searchFrameTextBox";
            this.searchFrameTextBox.ReadOnly = true;
            this.searchFrameTextBox.TabStop = false;
            // 
            // SharePointRestoreView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.restoreTree);
            this.Controls.Add(this.sharePointRestoreToolStrip);
            this.Name = "SharePointRestoreView";
            this.sharePointRestoreToolStrip.ResumeLayout(false);
            this.sharePointRestoreToolStrip.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the tree, the file grid and the filter engine that this view fills and reads.
        /// </summary>
        private RestoreTree restoreTree;
        private ToolStrip sharePointRestoreToolStrip;
        private ToolStripButton restoreToolStripButton;
        private TextBox searchTextBox;
        private PictureBox searchPictureBox;
        private TextBox searchFrameTextBox;
        private Panel searchPanel;

    }
}
