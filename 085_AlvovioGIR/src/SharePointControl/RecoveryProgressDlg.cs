/*
 * Runs a restore of selected SharePoint files from a recovery point into a local folder, showing
 * progress in a modal dialog. DisplayDialog stores the server node, filter engine and options, and
 * the Shown handler passes them to a BackgroundWorker. The worker walks web services, web
 * applications and content databases, then the folders and files of each database, copying every
 * item the filter engine marks as chosen. Progress goes back through ReportProgress: a string
 * updates the status and elapsed-time labels, and a RestoreReport adds to the success count and to
 * the log opened from the link label. On completion the cancel button becomes a Close button.
 */
namespace Alvovio.GIR.SharePointControl {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using System.Security;

    using Alvovio.GIR.GIRObjects;
    using Alvovio.GIR.MessageObjectProcessor;
    using Alvovio.GIR.UIControl;
    using Alvovio.ELNETEC.SharePoint;
    using Properties = Alvovio.GIR.UIControl.Properties;

    public partial class RecoveryProgressDlg : BaseDialogView {
        public RecoveryProgressDlg() {
            this.InitializeComponent();
        }

        #region Initializer Functions

        /// <summary>
        /// Only the cancel button is left visible; it later doubles as the Close button.
        /// </summary>
        protected override void Localize() {
            this.okButton.Visible = false;
            this.okButton.Text = Properties.Resources.OKText;
            this.cancelButton.Text = Properties.Resources.CancelText;
        }

        /// <summary>
        /// Turns the white backgrounds set by the designer black and the label text white.
        /// </summary>
        protected override void HighContrast() {
            BackColor = Color.Black;
            animationPictureBox.BackColor = Color.Black;
            statusLabel.BackColor = Color.Black;
            elapsedTimeLabel.BackColor = Color.Black;
            numRestoredLabel.BackColor = Color.Black;

            statusLabel.ForeColor = Color.White;
            elapsedTimeLabel.ForeColor = Color.White;
            numRestoredLabel.ForeColor = Color.White;
        }

        #endregion

        /// <summary>
        /// The three fields have to be set before ShowDialog, because the Shown handler reads them
        /// to start the worker.
        /// </summary>
        public DialogResult DisplayDialog(RestoreOptions restoreOptions, SharePointServerNode serverNode,  FilterEngine filterEngine) {
            this.filterEngine = filterEngine;
            this.serverNode = serverNode;
            this.restoreOptions = restoreOptions;

            return this.ShowDialog(this.ParentForm);
        }

        /// <summary>
        /// Reset in the Shown handler just before the worker starts, so elapsed time is counted
        /// from the start of the restore.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Collects every report from the progress handler, on the UI thread, so the restore log
        /// can show successes, warnings and errors together.
        /// </summary>
        private RestoreReportList reportList = new RestoreReportList();
        private SharePointServerNode serverNode;
        private FilterEngine filterEngine;
        private RestoreOptions restoreOptions;
        /// <summary>
        /// Sums the progress percentages of RestoreReports; successes report 1 and warnings or
        /// errors report 0, so this counts only files copied.
        /// </summary>
        private int fileCount;

        private void CopyFile(SharePointFile SPFile, string destination, bool overwrite) {
            SPFile.CopyTo(destination);
        }

        /// <summary>
        /// Copies one file according to the overwrite rule and reports its outcome. Every failure
        /// or skip raises status.ErrorCount or status.WarningCount and sends a report with progress
        /// 0, and every successful copy sends a report with progress 1.
        /// </summary>
        private void CopyFile(string filePath, FilterEngine filterEngine, RestoreOptions restoreOptions, SharePointFile SPFile, StatusUpdate status) {
            string sourcePath = filePath;
            string destinationPath = string.Empty;

            FileEntry file;
            filterEngine.VersionList.TryGetValue(filePath, out file);

            this.backgroundWorker.ReportProgress(0, destinationPath);

            // With SingleFolder every file lands directly under Location, so files from different
            // folders with the same name share one target; for example a file ending in "a.docx"
            // with Location "D:\Restore" goes to "D:\Restore\a.docx". Otherwise the adjusted
            // source path is kept below Location, with colons removed.
            if (restoreOptions.SingleFolder) {
                destinationPath = restoreOptions.Location + @"\" + SymbolicPath.GetFileName(filePath);
            } else {
                destinationPath = restoreOptions.Location + @"\" + AdjustPath(filePath).Replace(":", "");
            }

            // If the target folder can't be created, the error is recorded and the file is skipped
            // without trying the copy.
            try {
                SymbolicDirectory.CreateDirectory(SymbolicPath.GetDirectoryName(destinationPath));
            } catch (Exception ex) {
                status.ErrorCount++;
                RestoreReport errorReport = new RestoreReport(ReportSeverity.Error, sourcePath, destinationPath, ex.Message);
                this.backgroundWorker.ReportProgress(0, errorReport);
                return;
            }

            // Always copies without checking whether the target already exists.
            if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Always) {
                try {
                    this.CopyFile(SPFile, destinationPath, true);
                    RestoreReport successReport = new RestoreReport(sourcePath, destinationPath);
                    this.backgroundWorker.ReportProgress(1, successReport);
                } catch (Exception ex) {
                    status.ErrorCount++;
                    RestoreReport errorReport = new RestoreReport(ReportSeverity.Error, sourcePath, destinationPath, ex.Message);
                    this.backgroundWorker.ReportProgress(0, errorReport);
                }
            } else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Never) {
                // An existing target is left untouched and counted as a warning rather than an
                // error.
                if (File.Exists(destinationPath)) {
                    status.WarningCount++;
                    RestoreReport warningReport = new RestoreReport(ReportSeverity.Warning, sourcePath, destinationPath, string.Format(Properties.Resources.OverwriteMessage, Path.GetFileName(sourcePath)));
                    this.backgroundWorker.ReportProgress(0, warningReport);
                } else {
                    this.backgroundWorker.ReportProgress(0, destinationPath);
                    try {
                        this.CopyFile(SPFile, destinationPath, true);
                        RestoreReport successReport = new RestoreReport(sourcePath, destinationPath);
                        this.backgroundWorker.ReportProgress(1, successReport);
                    } catch (Exception ex) {
                        status.ErrorCount++;
                        RestoreReport errorReport = new RestoreReport(ReportSeverity.Error, sourcePath, destinationPath, ex.Message);
                        this.backgroundWorker.ReportProgress(0, errorReport);
                    }
                }
            } else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Prompt) {
                // The question is asked only when the target exists; Yes copies it, and No counts
                // a warning as in the Never rule.
                if (File.Exists(destinationPath)) {
                    string text = string.Format(Properties.Resources.ReplaceFile, destinationPath);
                    DialogResult result = MsgBox.Show(text, Properties.Resources.OverwriteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes) {
                        this.backgroundWorker.ReportProgress(0, destinationPath);
                        try {
                            this.CopyFile(SPFile, destinationPath, true);
                            RestoreReport successReport = new RestoreReport(sourcePath, destinationPath);
                            this.backgroundWorker.ReportProgress(1, successReport);
                        } catch (Exception ex) {
                            status.ErrorCount++;
                            RestoreReport errorReport = new RestoreReport(ReportSeverity.Error, sourcePath, destinationPath, ex.Message);
                            this.backgroundWorker.ReportProgress(0, errorReport);
                        }
                    } else {
                        status.WarningCount++;
                        RestoreReport warningReport = new RestoreReport(ReportSeverity.Warning, sourcePath, destinationPath, string.Format(Properties.Resources.OverwriteMessage, Path.GetFileName(sourcePath)));
                        this.backgroundWorker.ReportProgress(0, warningReport);
                        return;
                    }
                } else {
                    // A new target is copied without asking.
                    this.backgroundWorker.ReportProgress(0, destinationPath);
                    try {
                        this.CopyFile(SPFile, destinationPath, true);
                        RestoreReport successReport = new RestoreReport(sourcePath, destinationPath);
                        this.backgroundWorker.ReportProgress(1, successReport);
                    } catch (Exception ex) {
                        status.ErrorCount++;
                        RestoreReport errorReport = new RestoreReport(ReportSeverity.Error, sourcePath, destinationPath, ex.Message);
                        this.backgroundWorker.ReportProgress(0, errorReport);
                    }
                }
            }
        }

        private void CopyFolder() {
        }

        /// <summary>
        /// Counts full, partial and gray check states as selected; folders and higher levels use
        /// this so that partly checked branches are still walked.
        /// </summary>
        private bool IsSelected(TreeNodeCheckState checkState) {
            return checkState == TreeNodeCheckState.Checked || checkState == TreeNodeCheckState.GrayChecked || checkState == TreeNodeCheckState.PartialCheck || checkState == TreeNodeCheckState.GrayPartialCheck;
        }

        /// <summary>
        /// Recursively walks one folder level: children are listed from the parent's
        /// FolderPathHierarchy, while path builds the filter key that the filter engine looks up
        /// for each child.
        /// </summary>
        private void RecoverFolder(string currentDir, RestoreOptions restoreOptions, FilterEngine filterEngine, string path, SharePointManager SPManager, object fullPath, StatusUpdate status) {
            foreach(ManagedSharePointObject SPObject in SPManager.GetSharePointObjects(fullPath)) {
                // Check if folder
                if (SPObject.IsFolder) {
                    if (this.backgroundWorker.CancellationPending) {
                        break;
                    }
                    string folderName = SPObject.Name;
                    // The key keeps only the last '/' segment of the SharePoint name, so
                    // "sites/docs/Shared" under path P gives P + "\Shared"; a name without '/'
                    // gives -1 + 1 = 0 and is used whole.
                    string folderPath = path + @"\" + folderName.Substring(folderName.LastIndexOf('/') + 1);
                    TreeNodeCheckState folderState = filterEngine.GetItemState(folderPath);
                    if (this.IsSelected(folderState)) {
                        this.RecoverFolder(folderName, restoreOptions, filterEngine, folderPath, SPManager, SPObject.FolderPathHierarchy, status);
                    }
                } else {
                    if (this.backgroundWorker.CancellationPending) {
                        break;
                    }
                    
                    string filePath = path + @"\" + SPObject.Name;
                    // Unlike folders, a file is copied only when its state is exactly Checked.
                    if (filterEngine.GetItemState(filePath) == TreeNodeCheckState.Checked) {
                        
                            this.CopyFile(filePath, filterEngine, restoreOptions, new SharePointFile(SPObject.SharePointObject), status);
                        
                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Starting the worker here rather than in DisplayDialog means the worker begins only once
        /// the dialog is on screen.
        /// </summary>
        private void OnRecoveryProgressDlgShown(object sender, EventArgs e) {
            try {
                RestoreFilesArgs args = new RestoreFilesArgs();
                args.FilterEngine = this.filterEngine;
                args.ServerNode = (SharePointServerNode)this.serverNode;
                args.RestoreOptions = restoreOptions;
                this.startTime = DateTime.Now;
                backgroundWorker.RunWorkerAsync(args);
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reads SharePoint info from the recovery point, then checks
        /// each level against the filter engine before descending, and returns a StatusUpdate as
        /// e.Result.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e) {
            try {

                LicenseController.StartEvaluationPeriod();

                StatusUpdate status = new StatusUpdate();
                RestoreFilesArgs args = e.Argument as RestoreFilesArgs;
                RecoveryPoint recoveryPoint = ((SharePointServerNode) args.ServerNode).NodeRecoveryPoint;
                SPSInfo spsInfo = new SPSInfo();
                try {
                    spsInfo = recoveryPoint.GetSpsInfo();

                }
                catch (OutOfDrivesException ex) {
                    DebugController.OutputDebugInfo(ex.ToString());
                    ErrorDlg.ShowErrorDlg(ErrorList.E_SINK_OUT_OF_DRIVE_SPACE);
                }

                // If the info comes back null the worker ends with no result, so the completion
                // handler leaves the status text unchanged. After an OutOfDrivesException the
                // default SPSInfo created above is used instead.
                if (spsInfo == null) {
                    return;
                }
                // When neither flag is set, spsVer keeps its default value.
                SharePointVersion spsVer = default(SharePointVersion);
                if (spsInfo.IsSPS2007) {
                    spsVer = SharePointVersion.SPS2007;
                } else if (spsInfo.IsSPS2010) {
                    spsVer = SharePointVersion.SPS2010;
                }
                foreach (SPSWebService webService in spsInfo.WebSvcList) {
                    // The key is the server node's full path, so this state is the same on every
                    // pass of the web-service loop.
                    TreeNodeCheckState serverState = args.FilterEngine.GetItemState(args.ServerNode.FullPath);
                    if (this.IsSelected(serverState)) {
                        foreach (SPSWebApplication webApplication in webService.WebAppList) {
                            // Web application keys are the server path plus "\" and the
                            // application name; folder and file keys below extend this path.
                            string path = args.ServerNode.FullPath + @"\" + webApplication.Name;
                            TreeNodeCheckState applicationState = args.FilterEngine.GetItemState(path);
                            if (this.IsSelected(applicationState)) {
                                foreach( SPSContentDBInfo contentDBInfo in webApplication.ContentDBList ) {

                                    // cleanup this mem file so that when we restore after this point the newly restored file is read
                                    // this situation comes up because we use the metadata file multiple times against different databases
                                    if (Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "AllDocs.mem"))) {
                                        DebugController.OutputDebugInfo("File AllDocs.mem deleted");
                                    }

                                    if (Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "DirCache.mem"))) {
                                        DebugController.OutputDebugInfo("File DirCache.mem deleted");
                                    }

                                    // A new manager is built for each content database, from its
                                    // mapped data file with trailing spaces trimmed, the backup
                                    // information folder and its metadata file.
                                    SharePointManager manager = new SharePointManager(contentDBInfo.Name, 
                                                                                        recoveryPoint.MapPath(contentDBInfo.MDFInfo.FileName.TrimEnd(' ')), 
                                                                                        recoveryPoint.BackupInformationFolder, 
                                                                                        contentDBInfo.MetaDataFileName, spsVer);

                                    // Top-level objects are listed with a new object in place of a
                                    // folder hierarchy; deeper levels go through RecoverFolder.
                                    foreach (ManagedSharePointObject SPObject in manager.GetSharePointObjects(new object())) {
                                        // Check if folder
                                        if (SPObject.IsFolder) {
                                            // The break leaves only this object loop; the
                                            // enclosing loops continue, and each later object loop
                                            // ends at its first object while cancellation is
                                            // pending.
                                            if (this.backgroundWorker.CancellationPending) {
                                                break;
                                            }
                                            string folderName = SPObject.Name;
                                            string folderPath = path + @"\" + folderName.Substring(folderName.LastIndexOf('/') + 1);
                                            TreeNodeCheckState folderState = args.FilterEngine.GetItemState(folderPath);
                                            if (this.IsSelected(folderState)) {
                                                this.RecoverFolder(folderName, args.RestoreOptions, args.FilterEngine, folderPath, manager, SPObject.FolderPathHierarchy, status);
                                            }
                                        } else {
                                            if (this.backgroundWorker.CancellationPending) {
                                                break;
                                            }
                                            string filePath = path + @"\" + SPObject.Name;
                                            if (args.FilterEngine.GetItemState(filePath) == TreeNodeCheckState.Checked) {
                                                {
                                                    this.CopyFile(filePath, args.FilterEngine, args.RestoreOptions, new SharePointFile(SPObject.SharePointObject), status);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                // A canceled run is marked here, so the completion handler closes the dialog
                // instead of showing a summary.
                if (this.backgroundWorker.CancellationPending) {
                    status.Canceled = true;
                }
                e.Result = status;
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The button is renamed to Close in every case, so a later click on
        /// it closes the dialog. When e.Result is not a StatusUpdate, as after an early return or a
        /// caught exception in DoWork, the summary text is not set.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                this.cancelButton.Text = Properties.Resources.CloseButton;
                this.animationPictureBox.Enabled = false;
                this.animationPictureBox.Image = Properties.Resources.Copy_Package_v2;

                if (e.Result is StatusUpdate) {
                    StatusUpdate result = e.Result as StatusUpdate;

                    if (result.Canceled) {
                        this.Close();
                    } else {
                        statusLabel.Text = string.Format(Properties.Resources.RestoreComplete, result.ErrorCount, result.WarningCount);
                    }
                    
                }
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// A string is the name of the file about to be copied and only updates the labels; only a
        /// RestoreReport changes the count and the log.
        /// </summary>
        private void OnBackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
            try {
                if (e.UserState is string) {
                    string nextFile = e.UserState as string;
                    TimeSpan currentTime = DateTime.Now.Subtract(this.startTime);
                    statusLabel.Text = string.Format(Properties.Resources.Restoring, nextFile);
                    elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, currentTime.Hours, currentTime.Minutes, currentTime.Seconds);
                } else if (e.UserState is RestoreReport) {
                    // For example, two successes and one error add 1 + 1 + 0, so the label shows
                    // 2.
                    this.fileCount += e.ProgressPercentage;
                    numRestoredLabel.Text = string.Format(Properties.Resources.NumFilesRestored, this.fileCount);
                    this.reportList.Add(e.UserState as RestoreReport);
                }
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// The button text identifies a finished restore: Close shuts the dialog, and during a run
        /// the click requests cancellation, which the worker sees at its next CancellationPending
        /// check.
        /// </summary>
        protected override void OnCancelClick(object sender, EventArgs e) {
            try {
                if (this.cancelButton.Text == Properties.Resources.CloseButton) {
                    this.Close();
                }
                backgroundWorker.CancelAsync();
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Shows every report collected so far, so the log can be opened while the restore is still
        /// running.
        /// </summary>
        private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                RestoreLogDlg dlg = new RestoreLogDlg();
                dlg.DisplayDialog(reportList);
            } catch (Exception ex) {
                ErrBox.Show(ex);
            }
        }

        #endregion
    }
}
