/*
 * Runs and displays a three-step load: mounting a recovery point's volumes, repairing a storage
 * group, and connecting to a message store. The Shown handler does the work on the UI thread. With
 * the first constructor it only mounts, checks the image against the license and passes the
 * exchange info to a callback. With the second (reload) constructor it dismounts, remounts and
 * then calls RepairAndConnect for the given storage group and store. RepairDelegate exposes
 * RepairAndConnect to callers so a later repair uses this dialog's progress rows. OnCancelClick
 * sets isCancelled and stops the helper threads, and the steps check that flag between phases.
 */
namespace Alvovio.GIR.ExchangeMailControl
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Alvovio.GIR.GIRObjects;
    using Alvovio.GIR.MessageObjectProcessor;
    using Alvovio.GIR.UIControl;
    using Properties = Alvovio.GIR.UIControl.Properties;

		public class LoadingDlg : BaseDialogView
		{
        /// <summary>
        /// The recovery point is mounted and dismounted by the Shown handler; storageGroup and
        /// messageStore are set only by the reload constructor and used only on that path.
        /// </summary>
        private RecoveryPoint recoveryPoint = null;
        private StorageGroup storageGroup = null;
        private MessageStore messageStore = null;

        /// <summary>
        /// Set true when a user cancels a loading operation
        /// </summary>
        private bool isCancelled = false;
        /// <summary>
        /// Chooses the branch in OnLoadingDlgShown; true only through the constructor that takes a
        /// storage group and message store.
        /// </summary>
        private bool isReloaded = false;
        /// <summary>
        /// Receives every state passed to SetCurrentState, before the rows are updated; may be
        /// null.
        /// </summary>
        private StateChangeCallbackDelegate stateChangeCallback = null;
        /// <summary>
        /// Invoked with the recovery point's exchange information only after a successful mount on
        /// the non-reload path; the reload constructor leaves it null.
        /// </summary>
        private ExchangeInfoCallbackDelegate exchangeInfoCallback = null;
        /// <summary>
        /// Invoked on the reload path after DismountAll and before MountAll.
        /// </summary>
        private DismountVolumesDelegate dismountCallback = null;
        /// <summary>
        /// We need to know the previous state when a cancel is received.  This allows us to set the cancelling text 
        /// on the proper control.
        /// </summary>
        private CurrentState previousState = CurrentState.NotInitialized;

        /// <summary>
        /// SetCurrentState runs before stateChangeCallback is assigned, so this first
        /// NotInitialized state resets the rows without reaching any callback; storageGroup and
        /// messageStore stay null here, so repair can only run through RepairDelegate.
        /// </summary>
        public LoadingDlg(RecoveryPoint recoveryPoint, StateChangeCallbackDelegate stateChangeCallback, ExchangeInfoCallbackDelegate exchangeInfoCallback, DismountVolumesDelegate dismountCallback)
        {
            InitializeComponent();
            this.SetCurrentState(CurrentState.NotInitialized);            
            this.recoveryPoint = recoveryPoint;
            this.stateChangeCallback = stateChangeCallback;
            this.exchangeInfoCallback = exchangeInfoCallback;
            this.dismountCallback = dismountCallback;
            this.isReloaded = false;
        }

        /// <summary>
        /// Reload constructor: no exchange-info callback is taken, and isReloaded makes the Shown
        /// handler remount and repair the given storage group and store.
        /// </summary>
        public LoadingDlg(RecoveryPoint recoveryPoint, StorageGroup storageGroup, MessageStore messageStore, StateChangeCallbackDelegate stateChangeCallback, DismountVolumesDelegate dismountCallback)
        {
            InitializeComponent();
            this.SetCurrentState(CurrentState.NotInitialized);
            this.recoveryPoint = recoveryPoint;
            this.stateChangeCallback = stateChangeCallback;
            this.dismountCallback = dismountCallback;
            this.storageGroup = storageGroup;
            this.messageStore = messageStore;
            this.isReloaded = true;
        }

        internal RepairStorageGroupDelegate RepairDelegate
        {
            // Each read creates a new delegate bound to this instance, so repairs run through it
            // update this dialog's rows and honour its cancel flag.
            get { return new RepairStorageGroupDelegate(this.RepairStorageGroup); }
        }

        internal ErrorList RepairStorageGroup(StorageGroup storageGroup, MessageStore messageStore)
        {
            return this.RepairAndConnect(storageGroup, messageStore);
        }

        /// <summary>
        /// Returns false only when the license is ServerFull and the image's platform string equals
        /// one of the two listed server-edition names; for example a ServerFull license with any
        /// other platform string, or any other license, returns true.
        /// </summary>
        internal bool CheckImageAndLicense(ExchangeInfo info)
        {
            if (LicenseController.GetBESRLicense() == BESRLicense.ServerFull &&
                (info._ssrPlatform == "Alvovio Backup Exec System Recovery Server Edition" ||
                info._ssrPlatform == "Alvovio System Recovery Server Edition"))
            {
                return false;
            }

            return true;
        }

			/// <summary>
			/// Each step state shows a green check on the rows before it, the busy icon on its own
			/// row, and hides the icons and greys the labels of later rows. Cancelling changes only
			/// the text of the row that was active.
			/// </summary>
			private void SetCurrentState(CurrentState currentState)
			{
            if (this.stateChangeCallback != null)
                this.stateChangeCallback(currentState); 

				switch(currentState)
            {
                case CurrentState.NotInitialized:                    
                    this.volumeActionLabel.ForeColor = this.disabledColor;
                    this.mountVolumeImagePictureBox.Visible = false;

                    this.storageActionLabel.ForeColor = this.disabledColor;
                    this.storageGroupPictureBox.Visible = false;

                    this.messageActionLabel.ForeColor = this.disabledColor;
                    this.messageStorePictureBox.Visible = false;
                    break;
                case CurrentState.MountingRestorePoint:
                    this.volumeActionLabel.ForeColor = this.enabledColor;
                    this.mountVolumeImagePictureBox.Image = Properties.Resources.Busy16;
                    this.mountVolumeImagePictureBox.Visible = true;

                    this.storageActionLabel.ForeColor = this.disabledColor;
                    this.storageGroupPictureBox.Visible = false;

                    this.messageActionLabel.ForeColor = this.disabledColor;
                    this.messageStorePictureBox.Visible = false;
                    break;
                case CurrentState.RepairingStorageGroup:
                    this.volumeActionLabel.ForeColor = this.enabledColor;
                    this.mountVolumeImagePictureBox.Image = Properties.Resources.GreenCheck16;
                    this.mountVolumeImagePictureBox.Visible = true;

                    this.storageActionLabel.ForeColor = this.enabledColor;
                    this.storageGroupPictureBox.Image = Properties.Resources.Busy16;
                    this.storageGroupPictureBox.Visible = true;

                    this.messageActionLabel.ForeColor = this.disabledColor;
                    this.messageStorePictureBox.Visible = false;
                    break;
                case CurrentState.ConnectingToStorageGroup:
                    this.volumeActionLabel.ForeColor = this.enabledColor;
                    this.mountVolumeImagePictureBox.Image = Properties.Resources.GreenCheck16;
                    this.mountVolumeImagePictureBox.Visible = true;

                    this.storageActionLabel.ForeColor = this.enabledColor;
                    this.storageGroupPictureBox.Image = Properties.Resources.GreenCheck16;
                    this.storageGroupPictureBox.Visible = true;

                    this.messageActionLabel.ForeColor = this.enabledColor;
                    this.messageStorePictureBox.Image = Properties.Resources.Busy16;
                    this.messageStorePictureBox.Visible = true;
                    break;
                case CurrentState.AllProcessesComplete:
                    this.volumeActionLabel.ForeColor = this.enabledColor;
                    this.mountVolumeImagePictureBox.Image = Properties.Resources.GreenCheck16;
                    this.mountVolumeImagePictureBox.Visible = true;

                    this.storageActionLabel.ForeColor = this.enabledColor;
                    this.storageGroupPictureBox.Image = Properties.Resources.GreenCheck16;
                    this.storageGroupPictureBox.Visible = true;

                    this.messageActionLabel.ForeColor = this.enabledColor;
                    this.messageStorePictureBox.Image = Properties.Resources.GreenCheck16;
                    this.messageStorePictureBox.Visible = true;
                    break;

                case CurrentState.Cancelling:
                    // For example, a cancel while RepairingStorageGroup is active sets the storage
                    // row's text to the cancelling text; NotInitialized, AllProcessesComplete or
                    // an earlier Cancelling match no case and change no text.
                    switch(this.previousState)
                    {
                        case CurrentState.MountingRestorePoint:
                            this.volumeActionLabel.Text = Properties.Resources.Cancelling;
                            break;
                        case CurrentState.RepairingStorageGroup:
                            this.storageActionLabel.Text = Properties.Resources.Cancelling;
                            break;
                        case CurrentState.ConnectingToStorageGroup:
                            this.messageActionLabel.Text = Properties.Resources.Cancelling;
                            break;
                    }
                    break;
            }

            // Stored after the switch so the Cancelling branch reads the state from before this
            // call.
            this.previousState = currentState;
        }

			protected override void Localize()
			{
				// The icon boxes are fixed at 16 by 16 to fit the 16-pixel busy and check images.
				this.mountVolumeImagePictureBox.Size = new Size( 16, 16 );
				this.storageGroupPictureBox.Size = new Size( 16, 16 );
				this.messageStorePictureBox.Size = new Size( 16, 16 );

            // The OK button stays hidden, so Cancel is the only button shown while loading.
            this.okButton.Visible = false;

            this.okButton.Text = Properties.Resources.OKText;
				this.cancelButton.Text = Properties.Resources.CancelText;
			}

        protected override void HighContrast()
        {
            this.BackColor = Color.Black;
            this.volumeActionLabel.BackColor = Color.Black;
            this.storageActionLabel.BackColor = Color.Black;
            this.messageActionLabel.BackColor = Color.Black;
            // The label foreground colours come from these fields each time SetCurrentState runs,
            // so the high-contrast colours appear on the next state change.
            this.enabledColor = Color.White;
            this.disabledColor = Color.Lime;
        }

        /// <summary>
        /// Checks isCancelled before the repair, after it and after the login. On cancel it shuts
        /// down the engine and returns Cancel. An InitResult error is shown and returned. A zero
        /// RepairResult leads to the login step, and a nonzero LoginResult returns INVALID_DATA.
        /// Any nonzero RepairResult returns REPAIR_FAILED.
        /// </summary>
        private ErrorList RepairAndConnect(StorageGroup storageGroup, MessageStore messageStore)
        {
            //Return Cancel result if cancelled
            if (this.isCancelled)
            {
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return ErrorList.Cancel;
            }
            
            this.SetCurrentState(CurrentState.RepairingStorageGroup);

            // The recovery point is marked dirty before the repair thread runs against it.
            this.recoveryPoint.IsDirty = true; 
            LoginInformation login = ExchangeRepairThreadManager.Run(this.recoveryPoint, storageGroup, messageStore);

            // Stored before the cancel check so every later ShutdownEngine call in this method
            // uses the mail type reported by this run.
            GlobalSettings.Instance.ExchangeMailType = login.ExchangeMailType;

            //Return Cancel result if cancelled
            if (this.isCancelled)
            {
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return ErrorList.Cancel;
            }

            //Check for error
            if (login.InitResult != ErrorList.NO_ERROR)
            {
                ErrorDlg.ShowErrorDlg(login.InitResult);
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return login.InitResult;
            }

            //Check for repair success
            if (login.RepairResult == 0)
            {
                this.SetCurrentState(CurrentState.ConnectingToStorageGroup); 
                
                ExchangeLoginThreadController.Run(login);

                //Return Cancel result if cancelled
                if (this.isCancelled)
                {
                    ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                    return ErrorList.Cancel;
                }

                //Check for login error
                if (login.LoginResult != 0)
                {
                    string message = String.Format(Properties.Resources.BadMessageStore, messageStore._caption);
                    ErrBox.Show(Properties.Resources.ProductName, message);
                    return ErrorList.INVALID_DATA;
                }
            }
            //Catch specific errors
            else
            {
                //Check for something in our path that shouldn't be there
                if (login.RepairResult == -2)
                {
                    // A RepairResult of -2 gets its own message naming the store's caption.
                    string message = String.Format(Properties.Resources.StmError, messageStore._caption);
                    ErrBox.Show(Properties.Resources.ProductName, message);
                }
                else if (ExchangeMailUtil.IsNetworkAccessible())
                {
                    string message = String.Format(Properties.Resources.PrepareFailed, messageStore._caption);
                    ErrorDlg.ShowErrorDlg(ErrorList.REPAIR_FAILED, message, login.RepairResult);
                }

                return ErrorList.REPAIR_FAILED;
            }

            //Set complete
            this.SetCurrentState(CurrentState.AllProcessesComplete);

            // Reached only when repair and login both returned 0 and no cancel was seen.
            return ErrorList.NO_ERROR;
        }


        /// <summary>
        /// Runs once when the form is shown. Every early Close leaves the result at Cancel, and
        /// only a run that reaches the end sets OK.
        /// </summary>
        private void OnLoadingDlgShown(object sender, EventArgs e)
        {
            try
            {
                // Set first so that each early Close and the outer catch report Cancel to the
                // caller.
                this.DialogResult = DialogResult.Cancel; 

                this.SetCurrentState(CurrentState.MountingRestorePoint); 
                // Lets the form paint the busy icon before the blocking mount starts.
                Application.DoEvents();

                //Mount volumes
                if (!this.isReloaded)
                {
                    try
                    {
                        // Verify that the exchange info file exists.
                        if (this.recoveryPoint.GetExchangeInfo() == null)
                        {
                            ErrorDlg.ShowErrorDlg(ErrorList.FILE_NOT_FOUND);
                            this.Close(); 
                            return;
                        }

                        // On a license and platform mismatch the volumes are dismounted and the
                        // dialog closes without mounting.
                        if (!this.CheckImageAndLicense(this.recoveryPoint.ExchangeInformationFile))
                        {
                            ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Properties.Resources.SBSLicenseFullImage);
                            this.recoveryPoint.DismountAll();
                            this.Close();
                            return;
                        }

                        // A false result from MountAll is reported as a corrupt image.
                        if (this.recoveryPoint.MountAll())
                        {
                            // A cancel seen after a successful mount closes the dialog before the
                            // exchange info is handed on.
                            if (this.isCancelled)
                            {
                                this.SetCurrentState(CurrentState.MountingRestorePoint);
                                this.Close();
                                return;
                            }
                            else
                            {
                                // On this path no repair runs here; after the callback the dialog
                                // ends with OK.
                                if (this.exchangeInfoCallback != null)
                                    this.exchangeInfoCallback(this.recoveryPoint.ExchangeInformationFile);
                            }
                        }
                        else
                        {
                            ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Properties.Resources.CorruptImageFound);
                            this.Close(); 
                            return;
                        }
                    }
                    catch (OutOfDrivesException odex)
                    {
                        // Shuts down the engine and logs the exception; the disk-space error is
                        // shown only if the user has not cancelled.
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        DebugController.InitDebugging(odex.ToString());
                        if (!this.isCancelled)
                        {
                            ErrorDlg.ShowErrorDlg(ErrorList.NOT_ENOUGH_DISKSPACE);
                        }
                        this.Close();
                        return;
                    }
                    catch (PathMappingException mapex)
                    {
                        // The message names the volume stored in the exception's Data under
                        // "volume"; if that entry is missing or not a string, null is passed.
                        ErrorDlg.ShowErrorDlg(ErrorList.UNREACHABLE_PATH, mapex.Data["volume"] as string);
                        this.Close();
                        return;
                    }

                    catch (Exception ex)
                    {
                        // Any other exception during the mount shuts down the engine and is shown
                        // unless the user cancelled.
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        if (!this.isCancelled)
                        {
                            ErrorDlg.ShowErrorDlg(ErrorList.PLUGIN_EXCEPTION, ex.Message);
                        }
                        this.Close();
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // The reload path shuts down the engine and dismounts everything before
                        // remounting, so the repair works on freshly mounted volumes.
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        this.recoveryPoint.DismountAll();

                        if (this.dismountCallback != null)
                            this.dismountCallback();
                        // If the remount fails, the dialog closes with no message and the result
                        // stays Cancel.
                        if (this.recoveryPoint.MountAll())
                        {
                            ErrorList result = RepairAndConnect(this.storageGroup, this.messageStore);

                            // Cancel and every error close the dialog; RepairAndConnect has
                            // already shown any message, except after a cancel or when a repair
                            // error was not displayed.
                            if (result != ErrorList.NO_ERROR)
                            {
                                this.Close();
                                return;
                            }
                        }
                        else
                        {
                            this.Close();
                            return;
                        }
                    }
                    catch (PathMappingException mapex)
                    {
                        ErrorDlg.ShowErrorDlg(ErrorList.UNREACHABLE_PATH, mapex.Data["volume"] as string);
                        this.Close();
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A failure on the reload path is shown unless the user has cancelled.
                        if (!this.isCancelled)
                        {
                            ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, ex.Message);
                        }
                        this.Close();
                        return;
                    }
                }

                // Reached only when the chosen path finished without error or cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions from the early steps, such as the exchange-info check or the reload
                // Close calls, are shown here, and the dialog is not closed in this handler.
                ErrBox.Show(ex);
            }

        }

        /// <summary>
        /// Sets the flag before stopping the helper threads, so the step code that resumes after a
        /// stopped Run call sees the cancel. The wait cursor covers the row update and the Stop
        /// calls, and finally restores it even if a Stop throws.
        /// </summary>
        protected override void OnCancelClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.isCancelled = true;
                this.SetCurrentState(CurrentState.Cancelling);
                // Stop all the helper threads as well.
                ExchangeRepairThreadManager.Stop();
                ExchangeLoginThreadController.Stop();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose( bool disposing )
        {
            // The components field is never assigned in InitializeComponent, so it stays null and
            // only the base dispose runs.
            if( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout and text for the cancel button, the OK button, the content area, the labels and
        /// the icon boxes come from the form's resources. Each SetChildIndex(…, 0) call moves a
        /// control to the front, so the BaseButtonBar, moved last, ends on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingDlg));
            this.volumeActionLabel = new System.Windows.Forms.Label();
            this.storageActionLabel = new System.Windows.Forms.Label();
            this.messageActionLabel = new System.Windows.Forms.Label();
            this.mountVolumeImagePictureBox = new System.Windows.Forms.PictureBox();
            this.messageStorePictureBox = new System.Windows.Forms.PictureBox();
            this.storageGroupPictureBox = new System.Windows.Forms.PictureBox();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mountVolumeImagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageStorePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.storageGroupPictureBox)).BeginInit();
            this.SuspendLayout();

            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            resources.ApplyResources(this.ContentArea, "ContentArea");
            resources.ApplyResources(this.volumeActionLabel, "volumeActionLabel");
            this.volumeActionLabel.BackColor = System.Drawing.Color.White;
            this.volumeActionLabel.Name = "volumeActionLabel";

            resources.ApplyResources(this.storageActionLabel, "storageActionLabel");
            this.storageActionLabel.BackColor = System.Drawing.Color.White;
            this.storageActionLabel.ForeColor = System.Drawing.Color.Gray;
            this.storageActionLabel.Name = "storageActionLabel";

            resources.ApplyResources(this.messageActionLabel, "messageActionLabel");
            this.messageActionLabel.BackColor = System.Drawing.Color.White;
            this.messageActionLabel.ForeColor = System.Drawing.Color.Gray;
            this.messageActionLabel.Name = "messageActionLabel";

            resources.ApplyResources(this.mountVolumeImagePictureBox, "mountVolumeImagePictureBox");
            this.mountVolumeImagePictureBox.Name = "mountVolumeImagePictureBox";
            this.mountVolumeImagePictureBox.TabStop = false;

            resources.ApplyResources(this.messageStorePictureBox, "messageStorePictureBox");
            this.messageStorePictureBox.Name = "messageStorePictureBox";
            this.messageStorePictureBox.TabStop = false;

            resources.ApplyResources(this.storageGroupPictureBox, "storageGroupPictureBox");
            this.storageGroupPictureBox.Name = "storageGroupPictureBox";
            this.storageGroupPictureBox.TabStop = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.storageGroupPictureBox);
            this.Controls.Add(this.messageStorePictureBox);
            this.Controls.Add(this.mountVolumeImagePictureBox);
            this.Controls.Add(this.messageActionLabel);
            this.Controls.Add(this.storageActionLabel);
            this.Controls.Add(this.volumeActionLabel);
            this.Name = "LoadingDlg";
            this.Shown += new System.EventHandler(this.OnLoadingDlgShown);

            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.volumeActionLabel, 0);
            this.Controls.SetChildIndex(this.storageActionLabel, 0);
            this.Controls.SetChildIndex(this.messageActionLabel, 0);
            this.Controls.SetChildIndex(this.mountVolumeImagePictureBox, 0);
            this.Controls.SetChildIndex(this.messageStorePictureBox, 0);
            this.Controls.SetChildIndex(this.storageGroupPictureBox, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mountVolumeImagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageStorePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.storageGroupPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
		  private System.Windows.Forms.Label volumeActionLabel;
		  private System.Windows.Forms.Label storageActionLabel;
		  private System.Windows.Forms.Label messageActionLabel;
		  private System.Windows.Forms.PictureBox mountVolumeImagePictureBox;
		  private System.Windows.Forms.PictureBox messageStorePictureBox;
		  private System.Windows.Forms.PictureBox storageGroupPictureBox;
        /// <summary>
        /// Label foreground colours used by SetCurrentState; HighContrast replaces both.
        /// </summary>
        private Color disabledColor = Color.Gray;
        private Color enabledColor = Color.Black;   
	}
}
