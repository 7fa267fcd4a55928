/*
 * A home-page pane that offers six task links in three groups (backup, recovery and virtual
 * conversion), each link raising FeatureClicked into a handler on this pane. The designer text
 * carries "*"-prefixed placeholders, which LoadStrings swaps for string-table text when the pane
 * loads. A connection is passed in through the write-only Connection property, which stores it and
 * enables or disables the links through SetConnected. Each click handler first calls
 * ValidateConnection and opens its dialog or wizard only when that reports a live connection, so
 * nothing opens until a connection has been set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.Resources;
using VProObj;

namespace Alvovio.VPro.VProConsole
{
    public class PaneTasks : HomePagePane
    {
        #region UI Controls
        /// <summary>
        /// Container disposed by Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureBackupMyComputerNow;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureOneTimeBackup;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureRecoverMyComputer;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureRecoverMyFiles;
        private System.Windows.Forms.Label mlblTitleBackup;
        private System.Windows.Forms.Label mlblTitleRecovery;
        private System.Windows.Forms.Label mlblTitleConversion;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureRunOrManageConversion;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureOneTimeConversion;
        /// <summary>
        /// Set only through the Connection property; while it is null, ValidateConnection returns
        /// false and no task dialog opens.
        /// </summary>
        private Alvovio.VPro.VProUI.VProConnection m_Connection;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all controls and sets up all event handlers
        /// </summary>
        private void InitializeComponent()
        {
            this.mlblTitleBackup = new System.Windows.Forms.Label();
            this.mlblTitleRecovery = new System.Windows.Forms.Label();
            this.mlblTitleConversion = new System.Windows.Forms.Label();
            this.m_featureBackupMyComputerNow = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureOneTimeBackup = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureRecoverMyComputer = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureRecoverMyFiles = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureRunOrManageConversion = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureOneTimeConversion = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(550, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_featureOneTimeConversion);
            this.ContentPanel.Controls.Add(this.m_featureRunOrManageConversion);
            this.ContentPanel.Controls.Add(this.m_featureRecoverMyFiles);
            this.ContentPanel.Controls.Add(this.m_featureRecoverMyComputer);
            this.ContentPanel.Controls.Add(this.m_featureOneTimeBackup);
            this.ContentPanel.Controls.Add(this.m_featureBackupMyComputerNow);
            this.ContentPanel.Controls.Add(this.mlblTitleConversion);
            this.ContentPanel.Controls.Add(this.mlblTitleBackup);
            this.ContentPanel.Controls.Add(this.mlblTitleRecovery);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(550, 567);
            // 
            // mlblTitleBackup
            // 
            this.mlblTitleBackup.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.mlblTitleBackup.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleBackup.Location = new System.Drawing.Point(23, 7);
            this.mlblTitleBackup.Name = "mlblTitleBackup";
            this.mlblTitleBackup.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleBackup.TabIndex = 0;
            this.mlblTitleBackup.Text = "*Backup";
            // 
            // mlblTitleRecovery
            // 
            this.mlblTitleRecovery.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.mlblTitleRecovery.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleRecovery.Location = new System.Drawing.Point(23, 188);
            this.mlblTitleRecovery.Name = "mlblTitleRecovery";
            this.mlblTitleRecovery.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleRecovery.TabIndex = 3;
            this.mlblTitleRecovery.Text = "*Recovery";
            // 
            // mlblTitleConversion
            // 
            this.mlblTitleConversion.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.mlblTitleConversion.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleConversion.Location = new System.Drawing.Point(23, 369);
            this.mlblTitleConversion.Name = "mlblTitleConversion";
            this.mlblTitleConversion.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleConversion.TabIndex = 6;
            this.mlblTitleConversion.Text = "*Virtual Conversions";
            // 
            // m_featureBackupMyComputerNow
            // 
            this.m_featureBackupMyComputerNow.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureBackupMyComputerNow.FeatureDescription = "*Run, define, remove or edit an existing backup.";
            this.m_featureBackupMyComputerNow.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_or_Manage_32;
            this.m_featureBackupMyComputerNow.FeatureName = "*Run or Manage Backups";
            this.m_featureBackupMyComputerNow.Location = new System.Drawing.Point(34, 42);
            this.m_featureBackupMyComputerNow.Name = "m_featureBackupMyComputerNow";
            this.m_featureBackupMyComputerNow.Size = new System.Drawing.Size(500, 65);
            this.m_featureBackupMyComputerNow.TabIndex = 1;
            this.m_featureBackupMyComputerNow.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.BackupMyComputerNow_FeatureClicked);
            // 
            // m_featureOneTimeBackup
            // 
            this.m_featureOneTimeBackup.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureOneTimeBackup.FeatureDescription = "*Do a one time backup of my computer.";
            this.m_featureOneTimeBackup.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.One_Time_Backup_32;
            this.m_featureOneTimeBackup.FeatureName = "*One Time Backup";
            this.m_featureOneTimeBackup.Location = new System.Drawing.Point(34, 113);
            this.m_featureOneTimeBackup.Name = "m_featureOneTimeBackup";
            this.m_featureOneTimeBackup.Size = new System.Drawing.Size(500, 65);
            this.m_featureOneTimeBackup.TabIndex = 2;
            this.m_featureOneTimeBackup.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.OneTimeBackup_FeatureClicked);
            // 
            // m_featureRecoverMyComputer
            // 
            this.m_featureRecoverMyComputer.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureRecoverMyComputer.FeatureDescription = "*Recover my computer or a single drive to a specific time and day when it was work" +
                "ing correctly.  ";
            this.m_featureRecoverMyComputer.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Computer_32;
            this.m_featureRecoverMyComputer.FeatureName = "*Recover My Computer";
            this.m_featureRecoverMyComputer.Location = new System.Drawing.Point(34, 215);
            this.m_featureRecoverMyComputer.Name = "m_featureRecoverMyComputer";
            this.m_featureRecoverMyComputer.Size = new System.Drawing.Size(500, 65);
            this.m_featureRecoverMyComputer.TabIndex = 4;
            this.m_featureRecoverMyComputer.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RecoverMyComputer_FeatureClicked);
            // 
            // m_featureRecoverMyFiles
            // 
            this.m_featureRecoverMyFiles.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureRecoverMyFiles.FeatureDescription = "*Recover specific files or folders that have been lost, damaged, changed, or dele" +
                "ted.";
            this.m_featureRecoverMyFiles.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Files_32;
            this.m_featureRecoverMyFiles.FeatureName = "*Recover My Files";
            this.m_featureRecoverMyFiles.Location = new System.Drawing.Point(34, 286);
            this.m_featureRecoverMyFiles.Name = "m_featureRecoverMyFiles";
            this.m_featureRecoverMyFiles.Size = new System.Drawing.Size(500, 65);
            this.m_featureRecoverMyFiles.TabIndex = 5;
            this.m_featureRecoverMyFiles.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RecoverMyFiles_FeatureClicked);
            // 
            // m_featureRunOrManageConversion
            // 
            this.m_featureRunOrManageConversion.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureRunOrManageConversion.FeatureDescription = "*Run, define, remove or edit an existing conversion job.";
            this.m_featureRunOrManageConversion.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Manage_P2V_32;
            this.m_featureRunOrManageConversion.FeatureName = "*Run or Manage Virtual Conversions";
            this.m_featureRunOrManageConversion.Location = new System.Drawing.Point(34, 396);
            this.m_featureRunOrManageConversion.Name = "m_featureRunOrManageConversion";
            this.m_featureRunOrManageConversion.Size = new System.Drawing.Size(500, 65);
            this.m_featureRunOrManageConversion.TabIndex = 7;
            this.m_featureRunOrManageConversion.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RunOrManageConversion_FeatureClicked);
            // 
            // m_featureOneTimeConversion
            // 
            this.m_featureOneTimeConversion.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_featureOneTimeConversion.FeatureDescription = "*Do a one time conversion of my computer.";
            this.m_featureOneTimeConversion.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Convert_32_OneTime;
            this.m_featureOneTimeConversion.FeatureName = "*One Time Virtual Conversion";
            this.m_featureOneTimeConversion.Location = new System.Drawing.Point(34, 467);
            this.m_featureOneTimeConversion.Name = "m_featureOneTimeConversion";
            this.m_featureOneTimeConversion.Size = new System.Drawing.Size(500, 65);
            this.m_featureOneTimeConversion.TabIndex = 8;
            this.m_featureOneTimeConversion.FeatureClicked += new global::Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate(this.OneTimeConversion_FeatureClicked);
            // 
            // PaneTasks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Tasks";
            this.Name = "PaneTasks";
            this.Size = new System.Drawing.Size(550, 589);
            this.Load += new System.EventHandler(this.PaneTasks_Load);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Fonts are assigned after InitializeComponent, because the title labels exist only once
        /// it has run.
        /// </summary>
        public PaneTasks()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Set up the fonts and colors based on the theme
            this.mlblTitleRecovery.Font = Enterprise.GetEnterpriseFont(VProUI.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold);
            this.mlblTitleBackup.Font = Enterprise.GetEnterpriseFont(VProUI.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold);
            this.mlblTitleConversion.Font = Enterprise.GetEnterpriseFont(VProUI.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold);
        }
        /// <summary>
        /// Replaces every placeholder header, title, link name and description with its
        /// string-table entry; PaneTasks_Load calls it, so the localized text appears when the pane
        /// first loads.
        /// </summary>
        public void LoadStrings()
        {
            this.HeaderText = StringTable.GetString("TILE_TASKS");
            // backup area
            mlblTitleBackup.Text = StringTable.GetString("TITLE_BACKUP");
            this.m_featureBackupMyComputerNow.FeatureName = StringTable.GetString("LINK_RUN_BACKUP");
            this.m_featureBackupMyComputerNow.FeatureDescription = StringTable.GetString("MSG_BACKUP_NOW");
            this.m_featureOneTimeBackup.FeatureName = StringTable.GetString("LINK_ONE_TIME_BACKUP");
            this.m_featureOneTimeBackup.FeatureDescription = StringTable.GetString("MSG_ONE_TIME_BACKUP");

            // Recovery area
            mlblTitleRecovery.Text = StringTable.GetString("TITLE_RECOVERY");
            this.m_featureRecoverMyComputer.FeatureName = StringTable.GetString("LINK_RECOVER_COMPUTER");
            this.m_featureRecoverMyComputer.FeatureDescription = StringTable.GetString("MSG_RECOVER_COMPUTER");
            this.m_featureRecoverMyFiles.FeatureName = StringTable.GetString("LINK_RECOVER_FILES");
            this.m_featureRecoverMyFiles.FeatureDescription = StringTable.GetString("MSG_RECOVER_FILES");

            // Conversion area
            mlblTitleConversion.Text = StringTable.GetString("TITLE_CONVERSION");
            this.m_featureRunOrManageConversion.FeatureName = StringTable.GetString("LINK_CONVERT_RECOVERY_POINT_TO_VIRTUAL");
            this.m_featureRunOrManageConversion.FeatureDescription = StringTable.GetString("MSG_CONVERT_RECOVERY_POINT_TO_VIRTUAL");
            this.m_featureOneTimeConversion.FeatureName = StringTable.GetString("LINK_CONVERT_ONETIME");
            this.m_featureOneTimeConversion.FeatureDescription = StringTable.GetString("MSG_CONVERT_ONETIME");

        }
        private void PaneTasks_Load(object sender, System.EventArgs e)
        {
            LoadStrings();
        }
        /// <summary>
        /// Shows the wait cursor while the connection re-validates, then reports IsConnected as it
        /// stands after validation; returns false without validating when no connection has been
        /// set.
        /// </summary>
        protected bool ValidateConnection()
        {
            if( null != m_Connection )
            {
                Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                Cursor = Cursors.Default;

                return m_Connection.IsConnected;
            }

            return false;
        }
        /// <summary>
        /// Sets the Enabled state of the backup and recovery titles and links and of the
        /// run-or-manage conversion link to match bConnected.
        /// </summary>
        public void SetConnected(bool bConnected)
        {
            // all task links should be disabled when there is no connection
            mlblTitleBackup.Enabled = bConnected;
            m_featureBackupMyComputerNow.Enabled = bConnected;
            m_featureOneTimeBackup.Enabled = bConnected;
            mlblTitleRecovery.Enabled = bConnected;
            m_featureRecoverMyComputer.Enabled = bConnected;
            m_featureRecoverMyFiles.Enabled = bConnected;
            m_featureRunOrManageConversion.Enabled = bConnected;
            // Even when connected, the scheduled-conversion link is turned off if the agent
            // reports a version that does not support scheduled P2V; a null or empty version
            // leaves it enabled. For example, with bConnected true and a non-empty version that
            // the check rejects, the link ends up disabled.
            if (bConnected && !String.IsNullOrEmpty(m_Connection.AgentVersion)
                            && !VProUI.VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion))
            {
                m_featureRunOrManageConversion.Enabled = false;
            }
        }
        #region Properties
        /// <summary>
        /// Write-only; assigning null disables the links, and assigning a connection enables them.
        /// Because SetConnected reads AgentVersion only when bConnected is true, passing value !=
        /// null keeps it from reading a null connection.
        /// </summary>
        public VProUI.VProConnection Connection
        {
            set
            {
                m_Connection = value;
                SetConnected(value != null);
            }
        }
        #endregion		

		#region Events
        public void BackupMyComputerNow_FeatureClicked(object sender, EventArgs e)
        {
            BackupMyComputerNow_FeatureClicked();
        }
        /// <summary>
        /// Opens the backup dialog in JobNew mode as a modal dialog owned by this pane.
        /// </summary>
        public void BackupMyComputerNow_FeatureClicked()
        {
            if( ValidateConnection() )
            {
                VProUI.DlgBackupMyComputerNow dlg = new VProUI.DlgBackupMyComputerNow(m_Connection, VProUI.DlgBackupMyComputerNow.JobMode.JobNew);

                dlg.ShowDialog(this);
            }
        }
		public void OneTimeBackup_FeatureClicked(object sender, EventArgs e)
		{
			OneTimeBackup_FeatureClicked();
		}
        private void OneTimeBackup_FeatureClicked()
        {
            if (ValidateConnection())
            {
                // When the access check fails, the handler returns before any job or wizard is
                // created.
                if ((VProUI.UIMainUtils.CheckControlAccess(m_Connection, ParentForm)) == false)
                {
                    return;
                }
                // Each click starts from a new, empty ImageJob, which the wizard receives along
                // with the connection.
                ImageJob job = new ImageJob();

                VProUI.WizardCreateImage Wizard =
                    new VProUI.WizardCreateImage(m_Connection, job, true);

                Wizard.ShowDialog(this);
            }
        }


		public void RecoverMyComputer_FeatureClicked(object sender, EventArgs e)
		{
			RecoverMyComputer_FeatureClicked();
		}
        private void RecoverMyComputer_FeatureClicked()
        {
            if (ValidateConnection())
            {
                VProUI.DlgRestorePointsDate dlg = new VProUI.DlgRestorePointsDate(
                                                                                m_Connection);
                dlg.ShowDialog(this);
            }
        }
		public void RecoverMyFiles_FeatureClicked(object sender, EventArgs e)
		{
			RecoverMyFiles_FeatureClicked();
		}
        private void RecoverMyFiles_FeatureClicked()
        {
            if (ValidateConnection())
            {
                // File recovery runs only against the local computer; for a remote connection an
                // error alert is shown, with the localized title used both as the caption and
                // inside the formatted message.
                if (m_Connection.IsLocalComputer == false)
                	{
                    string sTitle = StringTable.GetString("TITLE_RESTORE_FILES");
                    Alvovio.UI.Forms.AlertDialog.Show(
                        this, StringTable.Format("ERR_LOCAL_ONLY_OPERATION", sTitle), sTitle, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                VProUI.DlgFileFolder dlg = new VProUI.DlgFileFolder(m_Connection);

                dlg.ShowDialog(this);
            }
        }

	    private void RunOrManageConversion_FeatureClicked()
		{
            if (ValidateConnection())
            {
                // The static wizard flag is set before the version check, so it stays true even
                // when the agent is too old and no dialog opens.
                VProUI.WizardConvert.IsScheduleP2VJob = true;
                if (VProUI.VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion))
                {
                    VProUI.DlgP2VMyComputerNow dlg = new VProUI.DlgP2VMyComputerNow(m_Connection, VProUI.DlgP2VMyComputerNow.JobMode.JobNew);
                    dlg.ShowDialog(this);
                }
            }
        }
        
		private void OneTimeConversion_FeatureClicked()
		{
            if (ValidateConnection())
            {
                // Clears the same static flag so that the shared convert wizard runs as a one-time
                // job, then opens it with the parent form as owner.
                VProUI.WizardConvert.IsScheduleP2VJob = false;
                VProUI.VProUtils.ShowWizardConvert(m_Connection, ParentForm, null);
            }
		}
		#endregion
	}
}
