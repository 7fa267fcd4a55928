namespace Alvovio.VPro.VProConsole
{
    partial class PaneTools : Alvovio.UI.Controls.HomePagePane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_featureManageBackup = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureRunGranularRestore = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureRunBrowser = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureCopyRecoveryPoint = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureCopyDrive = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.m_featureCreateSRD = new Alvovio.VPro.VProUI.UserControls.UCtrlFeature();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size( 550, 22 );
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoSize = true;
            this.ContentPanel.Controls.Add( this.m_featureCreateSRD );
            this.ContentPanel.Controls.Add( this.m_featureCopyDrive );
            this.ContentPanel.Controls.Add( this.m_featureCopyRecoveryPoint );
            this.ContentPanel.Controls.Add( this.m_featureRunBrowser );
            this.ContentPanel.Controls.Add( this.m_featureRunGranularRestore );
            this.ContentPanel.Controls.Add( this.m_featureManageBackup );
            this.ContentPanel.Padding = new System.Windows.Forms.Padding( 3 );
            this.ContentPanel.Size = new System.Drawing.Size( 550, 441 );
            // 
            // m_featureManageBackup
            // 
            this.m_featureManageBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureManageBackup.FeatureDescription = "*Optimize the hard drive space being used for storing backups of my computer.";
            this.m_featureManageBackup.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Manage_Bkp_Dest_32;
            this.m_featureManageBackup.FeatureName = "*Manage Backup Destination";
            this.m_featureManageBackup.Location = new System.Drawing.Point( 34, 20 );
            this.m_featureManageBackup.Name = "m_featureManageBackup";
            this.m_featureManageBackup.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureManageBackup.TabIndex = 0;
            this.m_featureManageBackup.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.ManageBackupDestination_FeatureClicked );
            // 
            // m_featureRunGranularRestore
            // 
            this.m_featureRunGranularRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureRunGranularRestore.FeatureDescription = "*View and recover files and folders, exchange mail and sharepoint within recovery" +
                " points.";
            this.m_featureRunGranularRestore.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_ELNETEC_32;
            this.m_featureRunGranularRestore.FeatureName = "*Run Granular Restore option";
            this.m_featureRunGranularRestore.Location = new System.Drawing.Point( 34, 91 );
            this.m_featureRunGranularRestore.Name = "m_featureRunGranularRestore";
            this.m_featureRunGranularRestore.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureRunGranularRestore.TabIndex = 1;
            this.m_featureRunGranularRestore.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.RunGranularRestore_FeatureClicked );
            // 
            // m_featureRunBrowser
            // 
            this.m_featureRunBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureRunBrowser.FeatureDescription = "*View and recover files within recovery points.";
            this.m_featureRunBrowser.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_Recv_Browser_32;
            this.m_featureRunBrowser.FeatureName = "*View Contents of Recovery Points";
            this.m_featureRunBrowser.Location = new System.Drawing.Point( 34, 162 );
            this.m_featureRunBrowser.Name = "m_featureRunBrowser";
            this.m_featureRunBrowser.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureRunBrowser.TabIndex = 2;
            this.m_featureRunBrowser.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.RunBrowser_FeatureClicked );
            // 
            // m_featureCopyRecoveryPoint
            // 
            this.m_featureCopyRecoveryPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureCopyRecoveryPoint.FeatureDescription = "*Copy an existing recovery point to CD or DVD.";
            this.m_featureCopyRecoveryPoint.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Copy_Recv_Point_32;
            this.m_featureCopyRecoveryPoint.FeatureName = "*Copy Recovery Point";
            this.m_featureCopyRecoveryPoint.Location = new System.Drawing.Point( 34, 233 );
            this.m_featureCopyRecoveryPoint.Name = "m_featureCopyRecoveryPoint";
            this.m_featureCopyRecoveryPoint.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureCopyRecoveryPoint.TabIndex = 3;
            this.m_featureCopyRecoveryPoint.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.CopyRecoveryPoint_FeatureClicked );
            // 
            // m_featureCopyDrive
            // 
            this.m_featureCopyDrive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureCopyDrive.FeatureDescription = "*When upgrading or adding a second hard drive, copy all existing files, programs," +
                " and settings directly onto the new drive.";
            this.m_featureCopyDrive.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.Copy_Drive_32;
            this.m_featureCopyDrive.FeatureName = "*Copy My Hard Drive";
            this.m_featureCopyDrive.Location = new System.Drawing.Point( 34, 304 );
            this.m_featureCopyDrive.Name = "m_featureCopyDrive";
            this.m_featureCopyDrive.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureCopyDrive.TabIndex = 4;
            this.m_featureCopyDrive.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.CopyDrive_FeatureClicked );
            // 
            // m_featureCreateSRD
            // 
            this.m_featureCreateSRD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_featureCreateSRD.FeatureDescription = "*Create a customized Alvovio System Recovery Disk.";
            this.m_featureCreateSRD.FeatureImage = global::Alvovio.VPro.VProConsole.Properties.Resources.icn_CreateRecovDisk_32;
            this.m_featureCreateSRD.FeatureName = "*Create Recovery Disk";
            this.m_featureCreateSRD.Location = new System.Drawing.Point( 34, 376 );
            this.m_featureCreateSRD.Name = "m_featureCreateSRD";
            this.m_featureCreateSRD.Size = new System.Drawing.Size( 500, 65 );
            this.m_featureCreateSRD.TabIndex = 5;
            this.m_featureCreateSRD.FeatureClicked += new Alvovio.VPro.VProUI.UserControls.UCtrlFeature.FeatureClickedDelegate( this.CreateSRD_FeatureClicked );
            // 
            // PaneTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Tools";
            this.Name = "PaneTools";
            this.Size = new System.Drawing.Size( 550, 463 );
            this.Load += new System.EventHandler( this.PaneTools_Load );
            this.ContentPanel.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureManageBackup;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureRunGranularRestore;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureRunBrowser;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureCopyRecoveryPoint;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureCopyDrive;
        private Alvovio.VPro.VProUI.UserControls.UCtrlFeature m_featureCreateSRD;
    }
}
