using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.UIControl.Properties;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alvovio.GIR.FilesAndFoldersControl
{
	/// <summary>
	/// Modal dialog that restores the checked items of one recovery server on a BackgroundWorker.
	/// Progress reaches the UI only through ReportProgress: a string updates the status line, and a
	/// RestoreReport goes into the log.
	/// </summary>
	public class RecoveryProgressDlg : BaseDialogView
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox animationPictureBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label numRestoredLabel;
		private System.Windows.Forms.Label elapsedTimeLabel;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Timer timer;

		private DateTime startTime = DateTime.Now;
		private RecoveryServerNode recoveryServerNode;
		private FilterEngine filterEngine;
		private RestoreOptions restoreOptions;
		private RestoreReportList reportList = new RestoreReportList();
		/// <summary>
		/// Kept as a field so that OnCancelClick can cancel a copy that the worker thread has in
		/// progress.
		/// </summary>
		private FileCopyTools fileCopyTools = new FileCopyTools();
		/// <summary>
		/// Changed only in the ProgressChanged handler, so it is touched on the UI thread only. It
		/// counts files restored without error.
		/// </summary>
		private int fileCount;

		[DllImport("kernel32.dll", EntryPoint = "CopyFile", SetLastError = true)]
		private static extern int CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists);

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryProgressDlg));
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.animationPictureBox = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.numRestoredLabel = new System.Windows.Forms.Label();
			this.elapsedTimeLabel = new System.Windows.Forms.Label();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.BaseButtonBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
			resources.ApplyResources(this.okButton, "okButton");
			this.BaseButtonBar.Controls.Add(this.linkLabel1);
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			this.BaseButtonBar.Controls.SetChildIndex(this.linkLabel1, 0);
			this.BaseButtonBar.Controls.SetChildIndex(this.okButton, 0);
			this.BaseButtonBar.Controls.SetChildIndex(this.cancelButton, 0);
			resources.ApplyResources(this.ContentArea, "ContentArea");
			this.BaseButtonBar.SetAutoResize508Label(this.linkLabel1, true);
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelLinkClicked);
			this.animationPictureBox.BackColor = System.Drawing.Color.White;
			this.animationPictureBox.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Copy_Package_v2;
			resources.ApplyResources(this.animationPictureBox, "animationPictureBox");
			this.animationPictureBox.Name = "animationPictureBox";
			this.animationPictureBox.TabStop = false;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.numRestoredLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.statusLabel.AutoEllipsis = true;
			this.statusLabel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.Name = "statusLabel";
			this.numRestoredLabel.AutoEllipsis = true;
			resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
			this.numRestoredLabel.BackColor = System.Drawing.Color.White;
			this.numRestoredLabel.Name = "numRestoredLabel";
			this.elapsedTimeLabel.AutoEllipsis = true;
			resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
			this.elapsedTimeLabel.BackColor = System.Drawing.Color.White;
			this.elapsedTimeLabel.Name = "elapsedTimeLabel";
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new DoWorkEventHandler(this.OnBackgroundWorkerDoWork);
			this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBackgroundWorkerRunWorkerCompleted);
			this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnBackgroundWorkerProgressChanged);
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.OnTimerTick);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.animationPictureBox);
			this.Name = "RecoveryProgressDlg";
			this.Shown += new System.EventHandler(this.OnRecoveryProgressDlgShown);
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.Controls.SetChildIndex(this.animationPictureBox, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public RecoveryProgressDlg()
		{
			InitializeComponent();
		}

		protected override void Localize()
		{
			// Only the cancel button is used. It is relabelled CloseButton when the restore
			// finishes.
			this.okButton.Visible = false;
			this.okButton.Text = Resources.OKText;
			this.cancelButton.Text = Resources.CancelText;
		}

		/// <summary>
		/// The designer gives the labels and picture box a white background, so each one is set
		/// explicitly here.
		/// </summary>
		protected override void HighContrast()
		{
			this.BackColor = System.Drawing.Color.Black;
			this.animationPictureBox.BackColor = System.Drawing.Color.Black;
			this.statusLabel.BackColor = System.Drawing.Color.Black;
			this.elapsedTimeLabel.BackColor = System.Drawing.Color.Black;
			this.numRestoredLabel.BackColor = System.Drawing.Color.Black;
			this.statusLabel.ForeColor = System.Drawing.Color.White;
			this.elapsedTimeLabel.ForeColor = System.Drawing.Color.White;
			this.numRestoredLabel.ForeColor = System.Drawing.Color.White;
		}

		/// <summary>
		/// Display the dialog
		/// </summary>
		public DialogResult DisplayDialog(RestoreOptions restoreOptions, RecoveryServerNode serverNode, FilterEngine filterEngine)
		{
			this.filterEngine = filterEngine;
			this.recoveryServerNode = serverNode;
			this.restoreOptions = restoreOptions;
			// The fields must be set before ShowDialog, because the Shown handler reads them to
			// start the worker.
			return base.ShowDialog(base.ParentForm);
		}

		private void FileCopy(string source, string destination, bool overwrite)
		{
			// if the file being copied is an alternate data stream
			if (SymbolicPath.GetFileName(source) == "\u00A0")
			{
                // P/Invoke CopyFile to handle alternate data streams and their meta-data
				if (CopyFile(source, destination, !overwrite) == 0)
				{
					// unable to copy file, or file/alternate data stream does not exist
					throw new Win32Exception(Marshal.GetLastWin32Error());
				}
			}
			// otherwise, it's a normal file or directory
			else
			{
				// use XCopy to ensure that security is maintained
				fileCopyTools.XCopyFile(source, destination, overwrite);

				// copy alternate data streams and their meta-data
				StreamUtil.CopyStream(source, destination);
			}
		}

		/// <summary>
		/// Restores one file under the current overwrite rule. Each outcome is reported with
		/// percentage 1 for a successful copy and 0 for errors and warnings, and that value is what
		/// ProgressChanged adds to the restored count.
		/// </summary>
		private void CopyFile(FilterEngine filterEngine, RestoreOptions restoreOptions, RecoveryFileEntry file, StatusUpdate status)
		{
			string source = file.ActualPath;
			string destination = String.Empty;

			// if a matching version of the file is known
			FileEntry backingFile = null;
			// If the filter engine has a version entry for this name, that entry's ActualPath is
			// the copy source, not the file's own path.
			if (filterEngine.VersionList.TryGetValue(file.FullName, out backingFile))
			{
				// get the matching file and use it to copy from
				RecoveryFileEntry matchingFile = backingFile as RecoveryFileEntry;
				source = matchingFile.ActualPath;
			}
                        
			// restore the file
			if (restoreOptions.RestoreToOriginalLocation)
			{
				destination = AdjustPath(file.FullName).Replace(":\\", ":");
			}
			else if (restoreOptions.SingleFolder)
			{
				destination = restoreOptions.Location + @"\" + SymbolicPath.GetFileName(file.FullName);
			}
			else
			{
				// Every ":\" is removed from the adjusted path. If it yields C:\Data\a.txt and
				// Location is D:\Out, the destination is D:\Out\CData\a.txt.
				destination = restoreOptions.Location + @"\" + AdjustPath(file.FullName).Replace(":\\", string.Empty);
                // This replaces every "*" in the whole destination, including Location.
                destination = destination.Replace("*", "hidden");
			}
			// A string user state only refreshes the status and elapsed-time labels. It does not
			// change the count.
			this.backgroundWorker.ReportProgress(0, destination);

			try
			{
				// make sure the folder exists
				SymbolicDirectory.CreateDirectory(SymbolicPath.GetDirectoryName(destination));
			}
			catch (Exception ex)
			{
				// If the target folder cannot be created, the file counts as one error and nothing
				// is copied.
				status.ErrorCount++;
				RestoreReport report = new RestoreReport(ReportSeverity.Error, source, destination, ex.Message);
				this.backgroundWorker.ReportProgress(0, report);
				return;
			}

			// Any rule not listed here copies nothing and reports nothing.
			switch (restoreOptions.Overwrite)
			{
				case RestoreOptions.OverwriteRule.Unconditional:
					{
						try
						{
							this.FileCopy(source, destination, true);
							RestoreReport report = new RestoreReport(source, destination);
							this.backgroundWorker.ReportProgress(1, report);
						}
						catch (Exception ex)
						{
							status.ErrorCount++;
							string message = SymbolicPath.GetFileName(source) + ":" + ex.Message;
							RestoreReport report = new RestoreReport(ReportSeverity.Error, source, destination, message);
							this.backgroundWorker.ReportProgress(0, report);
						}
						break;
					}
				// Under this rule an existing destination file is never replaced. It is only
				// logged as a warning, and only missing files are copied.
				case RestoreOptions.OverwriteRule.Older:
					{
						if (File.Exists(destination))
						{
							status.WarningCount++;
							RestoreReport report = new RestoreReport(ReportSeverity.Warning, source, destination, String.Format(Resources.OverwriteError, SymbolicPath.GetFileName(source)));
							this.backgroundWorker.ReportProgress(0, report);
						}
						else
						{
							this.backgroundWorker.ReportProgress(0, destination);
							try
							{
								this.FileCopy(source, destination, false);
								RestoreReport report = new RestoreReport(source, destination);
								this.backgroundWorker.ReportProgress(1, report);
							}
							catch (Exception ex)
							{
								status.ErrorCount++;
								string message = SymbolicPath.GetFileName(source) + ":" + ex.Message;
								RestoreReport report = new RestoreReport(ReportSeverity.Error, source, destination, message);
								this.backgroundWorker.ReportProgress(0, report);
							}
						}
						break;
					}
				case RestoreOptions.OverwriteRule.Ask:
					{
						if (File.Exists(destination))
						{
							string query = String.Format(Resources.OverwriteQuery, destination);
							// The worker waits here until the user answers, so the restore pauses
							// for each existing file.
							DialogResult result = MsgBox.Show(query, Resources.OverwriteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

							if (result == DialogResult.Yes)
							{
								this.backgroundWorker.ReportProgress(0, destination);
								try
								{
									this.FileCopy(source, destination, true);
									RestoreReport report = new RestoreReport(source, destination);
									this.backgroundWorker.ReportProgress(1, report);
								}
								catch (Exception ex)
								{
									status.ErrorCount++;
									string message = SymbolicPath.GetFileName(source) + ":" + ex.Message;
									RestoreReport report = new RestoreReport(ReportSeverity.Error, source, destination, message);
									this.backgroundWorker.ReportProgress(0, report);
								}
							}
							else
							{
								status.WarningCount++;
								RestoreReport report = new RestoreReport(ReportSeverity.Warning, source, destination, String.Format(Resources.OverwriteError, SymbolicPath.GetFileName(source)));
								this.backgroundWorker.ReportProgress(0, report);
								return;
							}
						}
						else
						{
							this.backgroundWorker.ReportProgress(0, destination);
							try
							{
								// The destination did not exist when checked, so overwrite true
								// covers only a file that appeared in the meantime.
								this.FileCopy(source, destination, true);
								RestoreReport report = new RestoreReport(source, destination);
								this.backgroundWorker.ReportProgress(1, report);
							}
							catch (Exception ex)
							{
								status.ErrorCount++;
								string message = SymbolicPath.GetFileName(source) + ":" + ex.Message;
								RestoreReport report = new RestoreReport(ReportSeverity.Error, source, destination, message);
								this.backgroundWorker.ReportProgress(0, report);
							}
						}
						break;
					}
				default: break;
			}
		}

		/// <summary>
		/// Recreates one folder with the source attributes and streams, but not its contents.
		/// Exceptions are not caught here, so they end the whole DoWork run.
		/// </summary>
		private void CopyFolder(RestoreOptions restoreOptions, RecoveryDirectoryNode folder)
		{
			// if only single folders are to be restored, don't replicate the folder structure
			if (restoreOptions.SingleFolder)
			{
				// With SingleFolder every file goes straight into Location, so no folders are
				// created.
				return;
			}

			// process it;
			string source = folder.ActualPath;
			string destination = String.Empty;

			// restore the folder
			if (restoreOptions.RestoreToOriginalLocation)
			{
				destination = AdjustPath(folder.DisplayPath);
			}
			else
			{
				destination = restoreOptions.Location + @"\" + AdjustPath(folder.DisplayPath).Replace(":\\", string.Empty);
                destination = destination.Replace("*", "hidden");
			}

			SymbolicDirectoryInfo sourceFolder = new SymbolicDirectoryInfo(source);
			SymbolicDirectoryInfo destinationFolder = new SymbolicDirectoryInfo(destination);

			switch (restoreOptions.Overwrite)
			{
				case RestoreOptions.OverwriteRule.Unconditional:
					{
						destinationFolder.Create();
						destinationFolder.Attributes = sourceFolder.Attributes;
						StreamUtil.CopyStream(source, destination);
						break;
					}
				case RestoreOptions.OverwriteRule.Older:
					{
						if (!destinationFolder.Exists)
						{
							destinationFolder.Create();
							destinationFolder.Attributes = sourceFolder.Attributes;
							StreamUtil.CopyStream(source, destination);
						}
						break;
					}
				case RestoreOptions.OverwriteRule.Ask:
					{
						// If the destination folder does not exists
						// create it, copy it and return
						if (!destinationFolder.Exists)
						{
							destinationFolder.Create();
							destinationFolder.Attributes = sourceFolder.Attributes;
							StreamUtil.CopyStream(source, destination);
							return;
						}

						// An existing folder that already has the same attributes, and whose
						// source has no streams, would not change, so the user is not asked.
						if ((destinationFolder.Attributes == sourceFolder.Attributes) &&
							(StreamUtil.GetStreamCount(source) == 0))
						{
							return;
						}

						string query = String.Format(Resources.OverwriteFolderQuery, destination);
						DialogResult result = MsgBox.Show(query, Resources.OverwriteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

						if (result == DialogResult.Yes)
						{
							// The folder already exists, so only the attributes and streams are
							// applied.
							destinationFolder.Attributes = sourceFolder.Attributes;
							StreamUtil.CopyStream(source, destination);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Partial states count as selected so that folders holding only some checked items are
		/// still walked. Files are copied only when fully Checked.
		/// </summary>
		private bool IsSelected(TreeNodeCheckState checkState)
		{
			if (checkState == TreeNodeCheckState.Checked || checkState == TreeNodeCheckState.GrayChecked
				|| checkState == TreeNodeCheckState.PartialCheck || checkState == TreeNodeCheckState.GrayPartialCheck)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Depth first: each selected subfolder is created and walked before this folder's own
		/// files are copied. The path argument must be built the same way as the filter engine
		/// keys, server\drive\folder\...
		/// </summary>
		private void RecoverFolder(RestoreOptions restoreOptions, FilterEngine filterEngine, string path, RecoveryDirectoryNode dir, StatusUpdate status)
		{
			List<RecoveryDirectoryNode> folders = FilesAndFoldersSearchEngine.GetDirectories(dir);
			foreach (RecoveryDirectoryNode folder in folders)
			{
				if (this.backgroundWorker.CancellationPending)
				{
					break;
				}

				string newLine = path + @"\" + folder.Text;
				TreeNodeCheckState checkState = filterEngine.GetItemState(newLine);
				if (IsSelected(checkState))
				{
					CopyFolder(restoreOptions, folder);
					RecoverFolder(restoreOptions, filterEngine, newLine, folder, status);
				}
			}

			{
				List<RecoveryFileEntry> files = null;

				// Mount points have their own GetFiles overload.
				if (dir is RecoveryMountPointNode)
				{
					files = FilesAndFoldersSearchEngine.GetFiles(dir as RecoveryMountPointNode);
				}
				else
				{
					files = FilesAndFoldersSearchEngine.GetFiles(dir);
				}

				foreach (RecoveryFileEntry file in files)
				{
					if (this.backgroundWorker.CancellationPending)
					{
						break;
					}

					if (filterEngine.GetItemState(file.FullName) == TreeNodeCheckState.Checked)
					{
						CopyFile(filterEngine, restoreOptions, file, status);
					}
				}
			}
		}

		/// <summary>
		/// If the dialog is displayed start restoring files in the background
		/// </summary>
		private void OnRecoveryProgressDlgShown(object sender, System.EventArgs e)
		{
			try
			{
				RestoreFilesArgs args = new RestoreFilesArgs();
				args.FilterEngine = filterEngine;
				args.ServerNode = recoveryServerNode;
				args.RestoreOptions = restoreOptions;

				// The start time is reset here, so the elapsed time excludes the time before the
				// dialog appeared.
				this.startTime = DateTime.Now;
				this.timer.Enabled = true;

				this.backgroundWorker.RunWorkerAsync(args);
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// Based on the selected server, get the list of files restored and return it as the background worker result
		/// The completed event will do a rundown of the report data
		/// </summary>
		private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// initialize the component to be evaluated
				LicenseController.StartEvaluationPeriod();

				// create a report structure so we can send back information to ourselves
				StatusUpdate status = new StatusUpdate();

				// get the object passed in, it contains the filter engine and selected server
				RestoreFilesArgs args = e.Argument as RestoreFilesArgs;

				// get the check state of the server the user selected before going into the dialog
				TreeNodeCheckState serverCheckState = args.FilterEngine.GetItemState(args.ServerNode.FullPath);

				// if the server node was not set to never restore
				if (IsSelected(serverCheckState))
				{
					// get all the drives on the server
					List<RecoveryDriveNode> drivenodes = FilesAndFoldersSearchEngine.GetDrives((RecoveryServerNode)args.ServerNode);
					// get the logical drives on the computer
					string[] logicalDrives = Directory.GetLogicalDrives();

					foreach (RecoveryDriveNode drive in drivenodes)
					{
						if (args.RestoreOptions.RestoreToOriginalLocation)
						{
							// if the physical location does not exist
							// then we skip over it as we are unable to restore
							// the object
							bool isPathValid = false;
							// The match is an exact string comparison with the
							// Directory.GetLogicalDrives entries, which have the form "C:\". A
							// drive with no matching entry is skipped when restoring to the
							// original location.
							for (int logicalDriveCount = 0; logicalDriveCount < logicalDrives.Length; logicalDriveCount++)
							{
								// look for a match
								if (logicalDrives[logicalDriveCount] == drive.Text)
								{
									isPathValid = true;
									break;
								}
							}

							if (!isPathValid)
							{
								continue;
							}
						}

						string driveFilter = args.ServerNode.Text + @"\" + drive.Text;
						// get the check state of the drive
						TreeNodeCheckState driveCheckState = args.FilterEngine.GetItemState(driveFilter);

						// if the drive node was not set to never restore
						if (IsSelected(driveCheckState))
						{
							// get the directories recursively
							MountError mountError;
							List<RecoveryDirectoryNode> directorynodes = FilesAndFoldersSearchEngine.GetDirectories(drive, out mountError);

							// copy the folders synchronously
							foreach (RecoveryDirectoryNode folder in directorynodes)
							{
								// if the user clicked the cancel button
								if (this.backgroundWorker.CancellationPending)
								{
									break;
								}

								string newLine = driveFilter + "\\" + folder.Text;
								TreeNodeCheckState checkState = args.FilterEngine.GetItemState(newLine);
								if (IsSelected(checkState))
								{
									CopyFolder(args.RestoreOptions, folder);
									RecoverFolder(args.RestoreOptions, args.FilterEngine, newLine, folder, status);
								}
							}

							// get the files at the root level
							List<RecoveryFileEntry> rootdirectoryfiles = FilesAndFoldersSearchEngine.GetFiles(drive);
							// Root-level files are handled after all of the drive's folders.
							foreach (RecoveryFileEntry file in rootdirectoryfiles)
							{
								// if the user clicked the cancel button
								if (this.backgroundWorker.CancellationPending)
								{
									break;
								}

								// if the file is checked
								if (args.FilterEngine.GetItemState(file.FullName) == TreeNodeCheckState.Checked)
								{
									CopyFile(args.FilterEngine, args.RestoreOptions, file, status);
								}
							}
						}
					}
				}

				// if the user clicked the cancel button
				if (this.backgroundWorker.CancellationPending)
				{
					// The completed handler closes the dialog when this flag is set, instead of
					// showing the summary.
					status.Canceled = true;
				}

				// set the result in the event
				e.Result = status;
			}
			catch (Exception ex)
			{
				// If an exception is shown here, e.Result stays null, and the completed handler
				// skips the summary.
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// If the background worker reports progress update the dialog
		/// </summary>
		private void OnBackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				// if the percentage is 0 then indicates we are just updating the progress to the
				// current file being restored
				if (e.UserState is String)
				{
					// get the destination file being restored
					string filename = e.UserState as String;

					// get the time difference between the start restore time and now
					TimeSpan elapsedTime = DateTime.Now.Subtract(startTime);

					// update the UI
					this.statusLabel.Text = String.Format(Resources.RestoreFile, filename);
					// Hours is the hour component only, so 25h 3m 4s is shown as 1, 3, 4.
					this.elapsedTimeLabel.Text = String.Format(Resources.ElapsedTime, elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds);
				}
				// otherwise we have a result to process
				else if (e.UserState is RestoreReport)
				{
					// increment the progress by the percentage
					this.fileCount += e.ProgressPercentage;

					// update the UI
					this.numRestoredLabel.Text = String.Format(Resources.RestoreStats, this.fileCount);
					// update the report
					reportList.Add(e.UserState as RestoreReport);
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// Shows the completion text and disables the animation
		/// </summary>
		private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// disable the timer
				this.timer.Enabled = false;

				// change the text and image
				this.cancelButton.Text = Resources.CloseButton;
				// The handler leaves the image set to the same resource it started with.
				this.animationPictureBox.Enabled = false;

				// for some reason, I have to reload this image since it wasn't changing
				// if I don't I notice that the image is blurring
				this.animationPictureBox.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Copy_Package_v2;

				// if we are able to get the responses to updates from DoWork
				if (e.Result is StatusUpdate)
				{
					// get the result
					StatusUpdate status = e.Result as StatusUpdate;
					// if the operation was cancelled
					if (status.Canceled)
					{
						// shut down
						base.Close();
					}
					else
					{
						// update UI to let user know that restore has completed and how many errors occurred
						this.statusLabel.Text = String.Format(Resources.RestoreComplete, status.ErrorCount, status.WarningCount);
						// if no files were restored
						if (this.fileCount == 0)
						{
							try
							{
								// force an update on the count
								this.numRestoredLabel.Text = String.Format(Resources.RestoreStats, 0);

								// do another time tick
								TimeSpan elapsedTime = DateTime.Now.Subtract(this.startTime).Duration();

								this.elapsedTimeLabel.Text = String.Format(Resources.ElapsedTime, elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds);
							}
							catch (ArgumentOutOfRangeException)
							{
								// This fallback shows zero time if formatting the span fails.
								this.elapsedTimeLabel.Text = String.Format(Resources.ElapsedTime, 0, 0, 0);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// If the user clicks cancel, shutdown the dialog
		/// </summary>
		protected override void OnCancelClick(object sender, System.EventArgs e)
		{
			try
			{
				// This runs first, so a file copy in progress is stopped even while the worker is
				// inside it.
				this.fileCopyTools.Cancel();
				// The text is switched to CloseButton only on completion, so it tells a finished
				// restore apart from a running one.
				if (this.cancelButton.Text == Resources.CloseButton)
				{
					base.Close();
				}

				// Cancellation takes effect at the worker's next CancellationPending check, after
				// the current file.
				this.backgroundWorker.CancelAsync();
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// If the user clicks on the link label show the logs
		/// </summary>
		private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				RestoreLogDlg dlg = new RestoreLogDlg();
				dlg.DisplayDialog(this.reportList);
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}

		/// <summary>
		/// Update the elapsed time since recovery started
		/// </summary>
		private void OnTimerTick(object sender, System.EventArgs e)
		{
			try
			{
				// get the elapsed time since the restore started
				TimeSpan elapsedTime = DateTime.Now.Subtract(this.startTime);
				// show the time
				this.elapsedTimeLabel.Text = String.Format(Resources.ElapsedTime, elapsedTime.Hours, elapsedTime.Minutes, elapsedTime
					.Seconds);
			}
			catch (Exception ex)
			{
				ErrBox.Show(ex);
			}
		}
	}
}
