/*
 * Shows a recovery point as a tree of drives and directories that loads as nodes expand, next to a
 * file grid, and lets the user search it, open files, pick versions and start a restore.
 * SetRecoveryPoint resets the view and adds a root node. Selecting a node fills the grid through
 * UpdateFileView, and expanding one replaces its placeholder child with real children. Searches
 * run on a thread-pool worker that sends batches back through Invoke and watches searchThreadStop.
 * StopSearchThread and StopFilesThread signal their workers and pump messages until the running
 * events clear. Most event handlers catch exceptions and report them in an error box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using Properties = Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.FilesAndFoldersControl
{
  public class FileRestoreView : BaseRestoreView
  {
    /// <summary>
    /// Chooses how UpdateFileView fills the grid: true queues FillFileList on the thread pool,
    /// false loads the files inline on the UI thread.
    /// </summary>
    private bool useThread;
    private System.ComponentModel.IContainer components;
    private RestoreTree restoreTree;
    private TextBox searchTextBox;
    private TextBox searchFrame;
    private PictureBox searchImage;
    private Panel upperPanel;
    private ToolStrip fileRestoreToolStrip;
    private ToolStripButton restoreToolStripButton;
    private ToolStripSeparator toolStripSeparator;
    private ToolStripButton versionToolStripButton;
    private Panel searchPanel;
    /// <summary>
    /// Set while a FillFileList worker is queued and reset by the worker when it finishes;
    /// StopFilesThread polls it to know when the worker is done.
    /// </summary>
    private ManualResetEvent fileThreadRunning = new ManualResetEvent( false );
    /// <summary>
    /// Stop signal for the file worker, set by StopFilesThread and reset by FillFileList at its
    /// end.
    /// </summary>
    private ManualResetEvent fileThreadStop = new ManualResetEvent( false );

    public FileRestoreView()
    {
      InitializeComponent();
      // Puts the greyed placeholder text into the search box; the handlers tell it apart from real
      // input by its disabledColor foreground.
      ClearSearch();
    }

    public bool IsFileSelected
    {
      get
      {
        return restoreTree.IsFileSelected;
      }
    }

    public bool IsFileChecked
    {
      get
      {
        // This reflects the root's checked state, because PerformAfterCheckForTreeView copies
        // ServerNode.IsChecked into the restore button's Enabled flag.
        return restoreToolStripButton.Enabled;
      }
    }

    public bool IsVersionEnabled
    {
      get
      {
        return versionToolStripButton.Enabled;
      }
    }

    protected override void LayoutControls()
    {
      // Connects restoreTree's tree and grid events and its callback delegates to this view;
      // InitializeComponent leaves the delegates null until this runs.
      restoreTree.treeView.BeforeExpand += new TreeViewCancelEventHandler( OnTreeViewBeforeExpand );
      restoreTree.treeView.AfterSelect += new TreeViewEventHandler( OnTreeViewAfterSelect );
      restoreTree.restoreItemDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler( OnRestoreItemDataGridViewCellFormatting );
      restoreTree.TreeCheckDelegate = new AfterTreeCheckDelegate( PerformAfterCheckForTreeView );
      restoreTree.VersionsDelegate = new VersionsDelegate( GetVersions );
      restoreTree.HandleOpenFileDelegate = new OpenFileDelegate( OpenFile );
    }

    public void SetRecoveryPoint( StateChangeCallbackDelegate stateChangeCallback,
                                  StateChangeMessageCallbackDelegate stateChangeMessageCallback,
                                  RecoveryPointFolder recoveryPointFolder )
    {
      StateChangeCallback = stateChangeCallback;
      StateChangeMessageCallback = stateChangeMessageCallback;
      // Close stops both workers and empties restoreTree before the new root is added, so no old
      // nodes or pending results carry over.
      Close();
      // Versions can only be picked when the folder holds more than one entry; for example, a
      // Count of 1 leaves the button disabled.
      versionToolStripButton.Enabled = recoveryPointFolder.Count > 1;
      restoreTree.treeView.Nodes.Add( new RecoveryServerNode( recoveryPointFolder ) );
      // Selecting the root raises AfterSelect, which reloads the grid, and Expand raises
      // BeforeExpand, which loads the drives under it.
      restoreTree.treeView.SelectedNode = restoreTree.treeView.Nodes[ 0 ];
      restoreTree.treeView.Nodes[ 0 ].Expand();
    }

    public override void Close()
    {
      // isClosed stays true while the controls are reset, so OnSearchTextBoxEnter does not treat a
      // focus change during the reset as the user starting a search.
      isClosed = true;
      StopSearchThread();
      StopFilesThread();
      searchTextBox.Enabled = false;
      versionToolStripButton.Enabled = false;
      restoreToolStripButton.Enabled = false;
      searchTextBox.Enabled = true;
      restoreTree.Close();
      isClosed = false;
    }

    public void RestoreFiles()
    {
      if( LicenseController.GetBESRLicense() == BESRLicense.NONE )
      {
        ErrBox.Show( Properties.Resources.NoLicense );
        return;
      }
      // Gives up when the root has no child nodes at all; a root that still holds its placeholder
      // child has a count of 1 and goes on.
      if( (restoreTree.treeView.Nodes.Count > 0) && (restoreTree.treeView.Nodes[ 0 ].Nodes.Count == 0) )
      {
        return;
      }
      RecoveryServerNode recoveryServerNode = restoreTree.treeView.Nodes[ 0 ] as RecoveryServerNode;
      RecoveryOptionsDlg recoveryOptionsDlg = new RecoveryOptionsDlg( recoveryServerNode );
      // The recovery point file is checked only after the user confirms the options; if it is
      // gone, IsNetworkAccessable shows its own error and the restore is skipped.
      if( (recoveryOptionsDlg.ShowDialog( this ) == DialogResult.OK) && IsNetworkAccessable() )
      {
        RestoreOptions fileRestoreOptions = recoveryOptionsDlg.GetFileRestoreOptions();
        RecoveryProgressDlg recoveryProgressDlg = new RecoveryProgressDlg();
        // The progress dialog takes the options, the root node and restoreTree's filter engine,
        // which holds the check state of the items.
        recoveryProgressDlg.DisplayDialog( fileRestoreOptions, restoreTree.treeView.Nodes[ 0 ] as RecoveryServerNode, restoreTree.RestoreFilterEngine );
      }
    }

    /// <summary>
    /// Called by restoreTree through VersionsDelegate. It expects parent to be a RecoveryFileEntry
    /// and returns a new entry for the current file first, then each entry in its VersionList in
    /// order.
    /// </summary>
    public List<FileEntry> GetVersions( FileEntry parent, FilterEngine filterEngine, DataGridView dgv )
    {
      List<FileEntry> list = new List<FileEntry>();
      RecoveryFileEntry parentEntry = parent as RecoveryFileEntry;
      RecoveryFileEntry parentVersion = new RecoveryFileEntry( parentEntry, parentEntry.FullName, parentEntry.ActualPath );
      list.Add( parentVersion );
      foreach( RecoveryFileEntry version in parentEntry.VersionList )
        list.Add( version );
      return list;
    }

    /// <summary>
    /// Refills the grid for the selected node after stopping any running search. A node that is not
    /// a drive, mount point or directory node, such as the server root, leaves the grid empty.
    /// </summary>
    private void UpdateFileView( TreeNode selectedNode )
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        StopSearchThread();
        FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
        if( fileList != null )
        {
          fileList.Clear();
          if( useThread )
          {
            fileThreadRunning.Set();
            // Sets the running event before queuing, so a StopFilesThread call made right away
            // waits for this worker.
            ThreadPool.QueueUserWorkItem( FillFileList, selectedNode );
          }
          else
          {
            if( selectedNode is RecoveryDriveNode )
            {
              RecoveryDriveNode recoveryDriveNode = selectedNode as RecoveryDriveNode;
              foreach( RecoveryFileEntry recoveryFileEntry in FilesAndFoldersSearchEngine.GetFiles( recoveryDriveNode ) )
                fileList.Add( recoveryFileEntry );
            }
            else if( selectedNode is RecoveryMountPointNode )
            {
              RecoveryMountPointNode recoveryMountPointNode = selectedNode as RecoveryMountPointNode;
              foreach( RecoveryFileEntry recoveryFileEntry in FilesAndFoldersSearchEngine.GetFiles( recoveryMountPointNode ) )
                fileList.Add( recoveryFileEntry );
            }
            else if( selectedNode is RecoveryDirectoryNode )
            {
              RecoveryDirectoryNode recoveryDirectoryNode = selectedNode as RecoveryDirectoryNode;
              foreach( RecoveryFileEntry recoveryFileEntry in FilesAndFoldersSearchEngine.GetFiles( recoveryDirectoryNode ) )
                fileList.Add( recoveryFileEntry );
            }
            Cursor = Cursors.Default;
          }
        }
      }
      catch( Exception ex )
      {
        // The error is shown only when the recovery point file still exists; otherwise
        // IsNetworkAccessable has already shown the missing-recovery-point dialog.
        if( IsNetworkAccessable() )
        {
          ErrBox.Show( ex );
        }
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Treats the recovery point as reachable only while its file exists on disk. The first tree
    /// node must be a RecoveryServerNode, because the direct cast throws for any other type.
    /// </summary>
    private bool IsNetworkAccessable()
    {
      RecoveryServerNode recoveryServerNode = (RecoveryServerNode)restoreTree.treeView.Nodes[ 0 ];
      if( !File.Exists( recoveryServerNode.NodeRecoveryPointFolder.GetRecoveryPointPath() ) )
      {
        ErrorDlg.ShowErrorDlg( ErrorList.RECOVERYPOINT_NOT_EXIST );
        return false;
      }
      return true;
    }


    /// <summary>
    /// Runs on a pool thread. The files are read here and then handed to AddFilesHandler through
    /// Invoke, because the grid's data source may only be changed on the UI thread.
    /// </summary>
    private void FillFileList( Object supppliedObject )
    {
      TreeNode treeNode = supppliedObject as TreeNode;
      if( treeNode != null )
      {
        if( treeNode is RecoveryDriveNode )
        {
          RecoveryDriveNode recoveryDriveNode = treeNode as RecoveryDriveNode;
          List<RecoveryFileEntry> files = FilesAndFoldersSearchEngine.GetFiles( recoveryDriveNode );
          Invoke( new AddFilesDelegate( AddFilesHandler ), new object[] { files } );
        }
        else if( treeNode is RecoveryDirectoryNode )
        {
          RecoveryDirectoryNode recoveryDirectoryNode = treeNode as RecoveryDirectoryNode;
          List<RecoveryFileEntry> files = FilesAndFoldersSearchEngine.GetFiles( recoveryDirectoryNode );
          Invoke( new AddFilesDelegate( AddFilesHandler ), new object[] { files } );
        }
      }
      // Both events are reset at the end, which lets the polling loop in StopFilesThread exit.
      fileThreadStop.Reset();
      fileThreadRunning.Reset();
    }

    private void AddFilesHandler( List<RecoveryFileEntry> fileEntries )
    {
      FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
      foreach( RecoveryFileEntry recoveryFileEntry in fileEntries )
        fileList.Add( recoveryFileEntry );
      // The cursor is reset here on the threaded path, since UpdateFileView returns before the
      // files arrive.
      Cursor = Cursors.Default;
    }

    public void StopFilesThread()
    {
      if( fileThreadRunning.WaitOne( 0, false ) )
      {
        fileThreadStop.Set();
      }
      // Polls with short waits and pumps messages between them, so that a worker blocked inside
      // Invoke can finish on the UI thread instead of waiting forever.
      while( fileThreadRunning.WaitOne( 100, true ) )
      {
        Application.DoEvents();
        Thread.Sleep( 25 );
      }
    }

    private void PerformAfterCheckForTreeView()
    {
      // Copies the checked state of each ServerNode at the top level into the restore button, so a
      // restore is offered only when the root is checked.
      foreach( TreeNode treeNode in restoreTree.treeView.Nodes )
      {
        if( treeNode is ServerNode )
        {
          ServerNode serverNode = treeNode as ServerNode;
          restoreToolStripButton.Enabled = serverNode.IsChecked;
        }
      }
    }

    [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
    public void OpenFile()
    {
      DialogResult dlgRes = DialogResult.Yes;
      // Opening 5 or more files at once asks for confirmation first; with 7 rows selected, for
      // example, the warning text is formatted with 7, and answering No skips the whole operation,
      // including both state callbacks.
      if( restoreTree.restoreItemDataGridView.SelectedRows.Count >= 5 )
      {
        string message = string.Format( Properties.Resources.FilesOpeningWarning, restoreTree.restoreItemDataGridView.SelectedRows.Count );
        dlgRes = MsgBox.Show( message, null, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation );
      }
      if( dlgRes == DialogResult.Yes )
      {
        if( StateChangeCallback != null )
        {
          StateChangeCallback( CurrentState.OPENING );
          // DoEvents lets the state change repaint before the copies block the UI thread.
          Application.DoEvents();
        }
        Cursor = Cursors.WaitCursor;
        if( restoreTree.restoreItemDataGridView.SelectedRows.Count > 0 )
        {
          FileCopyTools fileCopyTools = new FileCopyTools();
          FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
          foreach( DataGridViewRow dataGridViewRow in restoreTree.restoreItemDataGridView.SelectedRows )
          {
            // Each row index is used as a position in the FileList that backs the grid.
            RecoveryFileEntry recoveryFileEntry = fileList[ dataGridViewRow.Index ] as RecoveryFileEntry;
            try
            {
              // Each file is copied into the temporary directory under its own file name and then
              // opened with the shell through Process.Start. A failure is logged and reported for
              // that file alone, and the loop goes on to the next one.
              string destination = GlobalSettings.Instance.TemporaryDirectory + "\\" + Path.GetFileName( recoveryFileEntry.ActualPath );
              fileCopyTools.XCopyFile( recoveryFileEntry.ActualPath, destination, true );
              Process.Start( destination );
            }
            catch( Exception ex )
            {
              DebugController.OutputDebugInfo( ex.ToString() );
              string messageText = string.Format( Properties.Resources.FailedToOpen, Path.GetFileName( recoveryFileEntry.ActualPath ) );
              messageText = messageText + Environment.NewLine + ex.Message + ".";
              ErrBox.Show( messageText );
            }
          }
        }
        Cursor = Cursors.Default;
        if( StateChangeCallback != null )
        {
          StateChangeCallback( CurrentState.OPENED );
        }
      }
    }

    public void ShowVersionsDlg()
    {
      if( restoreTree.treeView.Nodes.Count > 0 )
      {
        RecoveryServerNode recoveryServerNode = restoreTree.treeView.Nodes[ 0 ] as RecoveryServerNode;
        VersionPickerDlg versionPickerDlg = new VersionPickerDlg();
        // The picker is given the root's recovery point folder; on OK the tree is rebuilt from
        // that same folder object with the callbacks already stored.
        if( versionPickerDlg.DisplayDialog( recoveryServerNode.NodeRecoveryPointFolder ) == DialogResult.OK )
        {
          Close();
          SetRecoveryPoint( StateChangeCallback, StateChangeMessageCallback, recoveryServerNode.NodeRecoveryPointFolder );
        }
      }
    }

    public void DisplayFileProperties()
    {
      restoreTree.DisplayFileProperties();
    }

    private void ClearSearch()
    {
      searchTextBox.ForeColor = disabledColor;
      searchTextBox.Text = Properties.Resources.FileSearch;
    }

    /// <summary>
    /// Runs on a pool thread and searches from the node that was selected when the search began.
    /// The engine calls CheckForCancel with partial results; whatever is left after the search is
    /// sent to the UI, followed by SearchComplete.
    /// </summary>
    private void SearchThread( Object searchThreadArgs )
    {
      try
      {
        SearchThreadArgs args = searchThreadArgs as SearchThreadArgs;
        List<RecoveryFileEntry> threadResult = new List<RecoveryFileEntry>();
        if( args.treeNode is RecoveryServerNode )
        {
          RecoveryServerNode recoveryServerNode = args.treeNode as RecoveryServerNode;
          FilesAndFoldersSearchEngine.SearchFiles( CheckForCancel, recoveryServerNode, args.searchTerm, ref threadResult );
        }
        else
        {
          if( args.treeNode is RecoveryDriveNode )
          {
            RecoveryDriveNode recoveryDriveNode = args.treeNode as RecoveryDriveNode;
            FilesAndFoldersSearchEngine.SearchFiles( CheckForCancel, recoveryDriveNode, args.searchTerm, ref threadResult );
          }
          else if( args.treeNode is RecoveryDirectoryNode )
          {
            RecoveryDirectoryNode recoveryDirectoryNode = args.treeNode as RecoveryDirectoryNode;
            FilesAndFoldersSearchEngine.SearchFiles( CheckForCancel, recoveryDirectoryNode, args.searchTerm, ref threadResult );
          }
        }
        Invoke( new UpdateSearchUIDelegate( UpdateSearchUI ), new object[] { threadResult } );
        Invoke( new SearchCompleteDelegate( SearchComplete ) );
      }
      catch( Exception ex )
      {
        DebugController.OutputDebugInfo( ex.ToString() );
      }
      finally
      {
        // These resets run in finally, so StopSearchThread's wait loop ends even when the search
        // throws.
        searchThreadRunning.Reset();
        searchThreadStop.Reset();
      }
    }

    private void SearchComplete()
    {
      // SearchComplete runs through Invoke before the finally block, so a stop request is still
      // signalled here and can be told apart from a normal finish.
      if( searchThreadStop.WaitOne( 0, false ) )
      {
        if( StateChangeMessageCallback != null )
        {
          StateChangeCallback( CurrentState.SEARCHSTOPCOMPLETE );
          return;
        }
      }
      else if( StateChangeMessageCallback != null )
      {
        StateChangeMessageCallback( CurrentState.SEARCHCOMPLETE, restoreTree.treeView.SelectedNode.Text );
      }
    }

    /// <summary>
    /// Returning true tells the search engine to stop. Otherwise the current batch is copied, added
    /// to the grid synchronously through Invoke, and cleared from searchResult once its entries
    /// have been handed over.
    /// </summary>
    private bool CheckForCancel( List<RecoveryFileEntry> searchResult )
    {
      if( searchThreadStop.WaitOne( 0, false ) )
      {
        return true;
      }
      List<RecoveryFileEntry> threadResult = new List<RecoveryFileEntry>();
      foreach( RecoveryFileEntry recoveryFileEntry in searchResult )
        threadResult.Add( recoveryFileEntry );
      Invoke( new UpdateSearchUIDelegate( UpdateSearchUI ), new object[] { threadResult } );
      searchResult.Clear();
      return false;
    }

    private void UpdateSearchUI( List<RecoveryFileEntry> threadResult )
    {
      // Batches that arrive after a stop request are dropped, so stale hits never reach a grid
      // that has been cleared for new content.
      if( !searchThreadStop.WaitOne( 0, false ) )
      {
        FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
        foreach( RecoveryFileEntry recoveryFileEntry in threadResult )
          fileList.Add( recoveryFileEntry );
      }
    }

    private void StopSearchThread()
    {
      // The stop signal is set only while a search is running; the loop below then pumps messages
      // until SearchThread's finally resets the running event.
      if( searchThreadRunning.WaitOne( 0, false ) )
      {
        searchThreadStop.Set();
      }
      while( searchThreadRunning.WaitOne( 100, true ) )
      {
        Application.DoEvents();
        Thread.Sleep( 25 );
      }
      FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
      // The stopped state is reported only if the grid already holds results.
      if( ( StateChangeMessageCallback != null ) && ( fileList.Count > 0 ) )
      {
        StateChangeCallback( CurrentState.SEARCHSTOPCOMPLETE );
      }
    }

    private void FormatGridViewCell( DataGridViewCellFormattingEventArgs e )
    {
      // The size column holds a long byte count that is converted to an unsigned value and turned
      // into readable text; every cell then passes to restoreTree for the rest of its formatting.
      if( restoreTree.restoreItemDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "sizeDataGridViewTextBoxColumn" ) )
      {
        long size = (long)e.Value;
        e.Value = StreamUtil.FormatSize( Convert.ToUInt64( size ) );
      }
      restoreTree.FormatGridViewCell( e );
    }

    void OnRestoreItemDataGridViewCellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
    {
      try
      {
        FormatGridViewCell( e );
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnRestoreToolStripButtonClick( object sender, EventArgs e )
    {
      try
      {
        RestoreFiles();
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnVersionToolStripButtonClick( object sender, EventArgs e )
    {
      try
      {
        ShowVersionsDlg();
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnTreeViewBeforeExpand( object sender, TreeViewCancelEventArgs e )
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        // A running search is stopped first, because adding child nodes changes the tree the
        // worker is walking.
        StopSearchThread();
        if( e.Node is ServerNode )
        {
          RecoveryServerNode recoveryServerNode = e.Node as RecoveryServerNode;
          // Unloaded nodes carry a single child with the text @@placeholder@@ so that the expand
          // glyph shows; on the first expansion that child is replaced by the real children, and
          // later expansions find no placeholder and do nothing.
          if( ( recoveryServerNode.Nodes.Count > 0 ) && ( recoveryServerNode.Nodes[ 0 ].Text == "@@placeholder@@" ) )
          {
            recoveryServerNode.Nodes.Clear();
            List<RecoveryDriveNode> drives = FilesAndFoldersSearchEngine.GetDrives( recoveryServerNode );
            foreach( RecoveryDriveNode recoveryDriveNode in drives )
              recoveryServerNode.Nodes.Add( recoveryDriveNode );
          }
        }
        else if( e.Node is RecoveryDriveNode )
        {
          RecoveryDriveNode recoveryDriveNode = e.Node as RecoveryDriveNode;
          if( ( recoveryDriveNode.Nodes.Count > 0 ) && ( recoveryDriveNode.Nodes[ 0 ].Text == "@@placeholder@@" ) )
          {
            recoveryDriveNode.Nodes.Clear();
            MountError mountError;
            // GetDirectories reports mount problems through mountError. Failed shows the mount
            // error dialog, and Warning lists each date that failed to mount; in both cases any
            // directories returned are still added.
            List<RecoveryDirectoryNode> directories = FilesAndFoldersSearchEngine.GetDirectories( recoveryDriveNode, out mountError );

            //If there is a mount issue then display the appropriate dialog
            if( mountError.Severity == MountError.ErrorSeverity.Failed )
            {
              ErrorDlg.ShowErrorDlg( ErrorList.MOUNT_ERROR );
            }
            else if( mountError.Severity == MountError.ErrorSeverity.Warning )
            {
              string msg = Properties.Resources.MountWarningMsg + "\n\n";

              foreach( string failedDate in mountError.FailedDates )
              {
                msg += failedDate + "\n";
              }
              MsgBox.Show( msg, Properties.Resources.MountWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }

            foreach( RecoveryDirectoryNode recoveryDirectoryNode in directories )
            {
              recoveryDriveNode.Nodes.Add( recoveryDirectoryNode );
              // Each new node's state image is taken from the filter engine, so checks already
              // made on a path show again once it is loaded.
              recoveryDirectoryNode.StateImageIndex = (Int32)restoreTree.RestoreFilterEngine.GetItemState( recoveryDirectoryNode.FullPath );
            }
          }
        }
        else if( e.Node is RecoveryDirectoryNode )
        {
          RecoveryDirectoryNode recoveryDirectoryNode = e.Node as RecoveryDirectoryNode;
          if( ( recoveryDirectoryNode.Nodes.Count > 0 ) && ( recoveryDirectoryNode.Nodes[ 0 ].Text == "@@placeholder@@" ) )
          {
            recoveryDirectoryNode.Nodes.Clear();
            List<RecoveryDirectoryNode> directories = FilesAndFoldersSearchEngine.GetDirectories( recoveryDirectoryNode );
            foreach( RecoveryDirectoryNode childNode in directories )
            {
              recoveryDirectoryNode.Nodes.Add( childNode );
              childNode.StateImageIndex = (Int32)restoreTree.RestoreFilterEngine.GetItemState( childNode.FullPath );
            }
          }
        }
      }
      catch( OutOfDrivesException )
      {
        // Running out of drives gets its own dialog instead of the generic error box.
        ErrorDlg.ShowErrorDlg( ErrorList.NO_DRIVES );
      }
      catch( Exception ex )
      {
        if( IsNetworkAccessable() )
        {
          ErrBox.Show( ex );
        }
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void OnTreeViewAfterSelect( object sender, TreeViewEventArgs e )
    {
      try
      {
        // Resetting to the placeholder raises TextChanged, but the greyed colour keeps that
        // handler from starting a search or reloading the grid.
        ClearSearch();
        UpdateFileView( e.Node );
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchTextBoxLeave( object sender, EventArgs e )
    {
      try
      {
        if( searchTextBox.Text.Length == 0 )
        {
          ClearSearch();
        }
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchTextBoxEnter( object sender, EventArgs e )
    {
      try
      {
        // The first real focus clears the placeholder and switches to the enabled colour; the
        // greyed-colour test makes sure text the user typed is never erased.
        if( !isClosed && searchTextBox.ForeColor == disabledColor )
        {
          searchTextBox.ForeColor = enabledColor;
          searchTextBox.Clear();
        }
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchImageMouseEnter( object sender, EventArgs e )
    {
      try
      {
        // The overlay appears only over real search text, the same condition under which a click
        // clears the search.
        if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
        {
          searchImage.BackgroundImage = Properties.Resources.SearchOverlay;
        }
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchImageMouseLeave( object sender, EventArgs e )
    {
      try
      {
        searchImage.BackgroundImage = null;
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchImageClick( object sender, EventArgs e )
    {
      try
      {
        // Clicking the image with real text stops the search and empties the box; the empty text
        // fires TextChanged, which reloads the grid for the selected node.
        if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
        {
          StopSearchThread();
          searchTextBox.Text = string.Empty;
          searchImage.BackgroundImage = null;
          searchImage.Padding = new Padding( 2 );
          searchImage.Image = Properties.Resources.Search;
          searchTextBox.Select();
        }
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    private void OnSearchTextBoxTextChanged( object sender, EventArgs e )
    {
      try
      {
        // Each keystroke stops the previous search before starting a new one; typing "ab", for
        // example, starts a search for "a" and then stops it and searches for "ab".
        StopSearchThread();
        FileList fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
        if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
        {
          fileList.Clear();
          searchImage.Padding = new Padding( 4 );
          searchImage.Image = Properties.Resources.StopSearch;
          // The running event is set before the work item is queued, so a stop request made at
          // once still finds the search marked as running.
          searchThreadRunning.Set();
          SearchThreadArgs searchThreadArgs = new SearchThreadArgs();
          searchThreadArgs.treeNode = restoreTree.treeView.SelectedNode;
          // The term is lowercased before it is handed to the search engine.
          searchThreadArgs.searchTerm = searchTextBox.Text.ToLower();
          if( StateChangeMessageCallback != null )
          {
            StateChangeMessageCallback( CurrentState.SEARCHING, restoreTree.treeView.SelectedNode.Text );
          }
          ThreadPool.QueueUserWorkItem( SearchThread, searchThreadArgs );
        }
        else if( searchTextBox.Text.Length == 0 )
        {
          searchImage.BackgroundImage = null;
          searchImage.Padding = new Padding( 2 );
          searchImage.Image = Properties.Resources.Search;
          UpdateFileView( restoreTree.treeView.SelectedNode );
        }
      }
      catch( Exception ex )
      {
        ErrBox.Show( ex );
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the layout: restoreTree fills the view under an upper panel that holds the toolstrip
    /// (restore, separator, versions) and a search panel, where the borderless search box and image
    /// sit over a read-only framed text box. Layout is suspended while resources are applied and
    /// resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FileRestoreView ) );
      this.restoreTree = new RestoreTree();
      this.searchTextBox = new TextBox();
      this.searchFrame = new TextBox();
      this.searchImage = new PictureBox();
      this.upperPanel = new Panel();
      this.searchPanel = new Panel();
      this.fileRestoreToolStrip = new ToolStrip();
      this.restoreToolStripButton = new ToolStripButton();
      this.toolStripSeparator = new ToolStripSeparator();
      this.versionToolStripButton = new ToolStripButton();
      ( (System.ComponentModel.ISupportInitialize)( this.searchImage ) ).BeginInit();
      this.upperPanel.SuspendLayout();
      this.searchPanel.SuspendLayout();
      this.fileRestoreToolStrip.SuspendLayout();
      this.SuspendLayout();
      //
      // restoreTree
      //
      this.restoreTree.BackColor = Color.FromArgb( 203, 208, 215 );
      resources.ApplyResources( this.restoreTree, "restoreTree" );
      this.restoreTree.HandleOpenFileDelegate = null;
      this.restoreTree.Name = "restoreTree";
      this.restoreTree.TreeCheckDelegate = null;
      this.restoreTree.VersionsDelegate = null;
      //
      // searchTextBox
      //
      resources.ApplyResources( this.searchTextBox, "searchTextBox" );
      this.searchTextBox.BorderStyle = BorderStyle.None;
      this.searchTextBox.CausesValidation = false;
      this.searchTextBox.ForeColor = Color.LightGray;
      this.searchTextBox.Name = "searchTextBox";
      this.searchTextBox.TextChanged += new EventHandler( this.OnSearchTextBoxTextChanged );
      this.searchTextBox.Leave += new EventHandler( this.OnSearchTextBoxLeave );
      this.searchTextBox.Enter += new EventHandler( this.OnSearchTextBoxEnter );
      //
      // searchFrame
      //
      this.searchFrame.BackColor = Color.White;
      this.searchFrame.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources( this.searchFrame, "searchFrame" );
      this.searchFrame.Name = "searchFrame";
      this.searchFrame.ReadOnly = true;
      this.searchFrame.TabStop = false;
      //
      // searchImage
      //
      resources.ApplyResources( this.searchImage, "searchImage" );
      this.searchImage.BackColor = Color.White;
      this.searchImage.Image = Properties.Resources.Search;
      this.searchImage.Name = "searchImage";
      this.searchImage.TabStop = false;
      this.searchImage.MouseLeave += new EventHandler( this.OnSearchImageMouseLeave );
      this.searchImage.Click += new EventHandler( this.OnSearchImageClick );
      this.searchImage.MouseEnter += new EventHandler( this.OnSearchImageMouseEnter );
      //
      // upperPanel
      //
      this.upperPanel.BackColor = Color.FromArgb( 247, 247, 247 );
      this.upperPanel.BackgroundImage = Properties.Resources.HighlanderHeaderTile;
      this.upperPanel.Controls.Add( this.searchPanel );
      this.upperPanel.Controls.Add( this.fileRestoreToolStrip );
      resources.ApplyResources( this.upperPanel, "upperPanel" );
      this.upperPanel.Name = "upperPanel";
      //
      // searchPanel
      //
      resources.ApplyResources( this.searchPanel, "searchPanel" );
      this.searchPanel.BackColor = Color.FromArgb( 247, 247, 247 );
      this.searchPanel.BackgroundImage = Properties.Resources.HighlanderHeaderTile;
      this.searchPanel.Controls.Add( this.searchTextBox );
      this.searchPanel.Controls.Add( this.searchImage );
      this.searchPanel.Controls.Add( this.searchFrame );
      this.searchPanel.Name = "searchPanel";
      //
      // fileRestoreToolStrip
      //
      this.fileRestoreToolStrip.BackColor = Color.FromArgb( 247, 247, 247 );
      this.fileRestoreToolStrip.BackgroundImage = Properties.Resources.HighlanderHeaderTile;
      this.fileRestoreToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.fileRestoreToolStrip.Items.AddRange( new ToolStripItem[] {
        this.restoreToolStripButton,
        this.toolStripSeparator,
        this.versionToolStripButton } );
      resources.ApplyResources( this.fileRestoreToolStrip, "fileRestoreToolStrip" );
      this.fileRestoreToolStrip.Name = "fileRestoreToolStrip";
      this.fileRestoreToolStrip.TabStop = true;
      //
      // restoreToolStripButton
      //
      resources.ApplyResources( this.restoreToolStripButton, "restoreToolStripButton" );
      this.restoreToolStripButton.Image = Properties.Resources.Restore16;
      this.restoreToolStripButton.Name = "restoreToolStripButton";
      this.restoreToolStripButton.Click += new EventHandler( this.OnRestoreToolStripButtonClick );
      //
      // toolStripSeparator
      //
      this.toolStripSeparator.Name = "toolStripSeparator";
      resources.ApplyResources( this.toolStripSeparator, "toolStripSeparator" );
      //
      // versionToolStripButton
      //
      resources.ApplyResources( this.versionToolStripButton, "versionToolStripButton" );
      this.versionToolStripButton.Image = Properties.Resources.Version;
      this.versionToolStripButton.Name = "versionToolStripButton";
      this.versionToolStripButton.Click += new EventHandler( this.OnVersionToolStripButtonClick );
      //
      // FileRestoreView
      //
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb( 203, 208, 215 );
      this.Controls.Add( this.restoreTree );
      this.Controls.Add( this.upperPanel );
      this.Name = "FileRestoreView";
      ( (System.ComponentModel.ISupportInitialize)( this.searchImage ) ).EndInit();
      this.upperPanel.ResumeLayout( false );
      this.upperPanel.PerformLayout();
      this.searchPanel.ResumeLayout( false );
      this.searchPanel.PerformLayout();
      this.fileRestoreToolStrip.ResumeLayout( false );
      this.fileRestoreToolStrip.PerformLayout();
      this.ResumeLayout( false );
    }
  }
}
