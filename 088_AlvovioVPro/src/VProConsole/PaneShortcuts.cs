/*
 * Shows a home-page pane with three shortcuts: run a backup now, recover drives and recover files.
 * Each action has a text link and an icon link, and both routes end in the same method, which
 * opens a modal dialog for the current connection. All six links start disabled and are enabled
 * only once a non-null connection is assigned. Localized text is applied in the Load handler, and
 * tooltip text is set when the pointer hovers over a text link.
 */
using System;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;
using System.Text;
using Alvovio.UI.Themes;
using System.Drawing;
using Alvovio.Resources;

namespace Alvovio.VPro.VProConsole
{
    public class PaneShortcuts : Alvovio.UI.Controls.HomePagePane
    {

        #region Member Variables

        /// <summary>
        /// Stays null until the Connection property is set; every dialog opened from this pane is
        /// built from it.
        /// </summary>
        private VProConnection              m_Connection          = null;

        /// <summary>
        /// One tooltip is shared by the three text links, and each hover handler sets the text for
        /// its own link.
        /// </summary>
        private System.Windows.Forms.ToolTip m_tooltip = null;

        #endregion		

        #region GUI COntrols

        private System.Windows.Forms.Label lblBackup;
        private Alvovio.UI.Controls.MnemonicLinkLabel m_llRunBackup;
        private Alvovio.UI.Controls.MnemonicLinkLabel m_llRecoverDrives;
        private Alvovio.UI.Controls.MnemonicLinkLabel m_llRecoverFiles;
        private System.Windows.Forms.Label lblRestore;
        /// <summary>
        /// Icon-only links that sit beside the text links; SetConnected enables or disables each
        /// one together with its text link.
        /// </summary>
        private System.Windows.Forms.LinkLabel m_llRunBackupImage;
        private System.Windows.Forms.LinkLabel m_llRecoverDrivesImage;
        private System.Windows.Forms.LinkLabel m_llRecoverFilesImage;


        private System.ComponentModel.IContainer components = null;

        #endregion		

        #region Constructors

        public PaneShortcuts()
        {
            // Must run first, because the font and event lines below use controls that it creates.
            InitializeComponent();

            // Section headings are bold and action links are regular, all at 9.75 points.
            lblBackup.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Bold);
            m_llRunBackup.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Regular);
            m_llRecoverDrives.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Regular);
            m_llRecoverFiles.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Regular);
            lblRestore.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Bold);

            // Created before the hover handlers are attached, since those handlers use it.
            m_tooltip = new ToolTip();
            m_llRunBackup.MouseHover += new EventHandler(OnRunBackupMouseHover);
            m_llRecoverDrives.MouseHover += new EventHandler(OnRecoverDrivesMouseHover);
            m_llRecoverFiles.MouseHover += new EventHandler(OnRecoverFilesMouseHover);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; assigning null disables every shortcut, and any other value enables them.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
                SetConnected(value != null);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Also callable directly; the designer starts all six links disabled, so they stay inert
        /// until this runs with true.
        /// </summary>
        public void SetConnected(bool bConnected)
        {
            m_llRunBackup.Enabled = bConnected;
            m_llRunBackupImage.Enabled = bConnected;
            m_llRecoverDrives.Enabled = bConnected;
            m_llRecoverDrivesImage.Enabled = bConnected;
            m_llRecoverFiles.Enabled = bConnected;
            m_llRecoverFilesImage.Enabled = bConnected;
        }

        public void RecoverDrives()
        {
            // ShowDialog with this pane as owner blocks until the user closes the dialog.
            DlgRestorePointsDate dlg = new DlgRestorePointsDate(m_Connection);
            dlg.ShowDialog(this);
        }

        public void RecoverFiles()
        {
            // File recovery works only against the local computer. For a remote connection, the
            // restore-files title is shown both as the caption and inside the formatted error
            // text, and no dialog opens. A null m_Connection throws here, and the calling handler
            // logs the exception.
            if(!m_Connection.IsLocalComputer)
            {
                string sTitle   = StringTable.GetString("TITLE_RESTORE_FILES");
                string sMessage = StringTable.Format("ERR_LOCAL_ONLY_OPERATION", sTitle);
                Alvovio.UI.Forms.AlertDialog.Show( this, sMessage, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            DlgFileFolder dlg = new DlgFileFolder(m_Connection);
            dlg.ShowDialog(this);
        }

        public void RunBackupJobNow()
        {
            // eBackupNow tells the shared backup dialog to start the job immediately rather than
            // in another mode.
            DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow( m_Connection, DlgBackupMyComputerNow.JobMode.eBackupNow  );
            dlg.ShowDialog( this );
        }

        /// <summary>
        /// Wired to Load in InitializeComponent; if string loading fails, the failure is logged and
        /// the pane keeps its designer placeholder text.
        /// </summary>
        private void OnPaneShortcutsFormLoad(object sender, EventArgs e)
        {
            try
            {
                SetInitialDetails();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnPaneShortcutsFormLoad exception");
            }
        }

        /// <summary>
        /// Each click handler wraps its action in try/catch, so an exception from a dialog or a
        /// null connection is logged instead of reaching the message loop.
        /// </summary>
        private void OnRecoverDrivesLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                RecoverDrives();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverDrivesLinkClicked exception");
            }
        }

        private void OnRecoverFilesLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                RecoverFiles();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverFilesLinkClicked exception");
            }
        }

        private void OnRunBackupLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                RunBackupJobNow();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRunBackupLinkClicked exception");
            }
        }

        /// <summary>
        /// The tooltip text is set on each hover rather than once, so it reads from the string
        /// table at that moment.
        /// </summary>
        private void OnRecoverFilesMouseHover(object sender, EventArgs e)
        {
            try
            {
                m_tooltip.SetToolTip(this.m_llRecoverFiles, StringTable.GetString("MSG_RECOVER_FILES"));
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverFilesMouseHover exception");
            }

        }

        private void OnRecoverDrivesMouseHover(object sender, EventArgs e)
        {
            try
            {
                m_tooltip.SetToolTip(this.m_llRecoverDrives, StringTable.GetString("MSG_RECOVER_COMPUTER"));
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverFilesMouseHover exception");
            }

        }

        private void OnRunBackupMouseHover(object sender, EventArgs e)
        {
            try
            {
                m_tooltip.SetToolTip(this.m_llRunBackup, StringTable.GetString("MSG_BACKUP_NOW"));
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRunBackupMouseHover exception");
            }

        }

        /// <summary>
        /// Icon clicks route to the same action as the matching text link.
        /// </summary>
        private void OnRunBackupImageClick(object sender, System.EventArgs e)
        {
            try
            {
                RunBackupJobNow();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRunBackupLinkClicked exception");
            }
        }

        private void OnRecoverDrivesImageClick(object sender, System.EventArgs e)
        {
            try
            {
                RecoverDrives();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverDrivesImageClick exception");
            }

        }

        private void OnRecoverFilesImageClick(object sender, System.EventArgs e)
        {
            try
            {
                RecoverFiles();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "PaneShortcuts.OnRecoverFilesImageClick exception");
            }

        }

        #endregion

        #region Helper Methods

        private void SetInitialDetails()
        {
            LoadStrings();
        }

        /// <summary>
        /// The designer text values are the string-table keys themselves; this replaces each one
        /// with its looked-up text, header included.
        /// </summary>
        private void LoadStrings()
        {
            HeaderText                = StringTable.GetString("HEADER_SHORTCUTS");
            lblBackup.Text            = StringTable.GetString("TITLE_BACKUP");
            lblRestore.Text           = StringTable.GetString("TITLE_RECOVERY");
            this.m_llRunBackup.Text     = StringTable.GetString("LINK_RUN_BACKUP");
            m_llRecoverDrives.Text    = StringTable.GetString("LINK_RECOVER_COMPUTER");
            m_llRecoverFiles.Text     = StringTable.GetString("LINK_RECOVER_FILES");
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBackup = new System.Windows.Forms.Label();
            this.m_llRunBackup = new Alvovio.UI.Controls.MnemonicLinkLabel();
            this.m_llRecoverDrives = new Alvovio.UI.Controls.MnemonicLinkLabel();
            this.m_llRecoverFiles = new Alvovio.UI.Controls.MnemonicLinkLabel();
            this.lblRestore = new System.Windows.Forms.Label();
            this.m_llRecoverFilesImage = new System.Windows.Forms.LinkLabel();
            this.m_llRecoverDrivesImage = new System.Windows.Forms.LinkLabel();
            this.m_llRunBackupImage = new System.Windows.Forms.LinkLabel();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(327, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_llRecoverFilesImage);
            this.ContentPanel.Controls.Add(this.m_llRecoverDrivesImage);
            this.ContentPanel.Controls.Add(this.m_llRunBackupImage);
            this.ContentPanel.Controls.Add(this.m_llRecoverDrives);
            this.ContentPanel.Controls.Add(this.m_llRecoverFiles);
            this.ContentPanel.Controls.Add(this.lblRestore);
            this.ContentPanel.Controls.Add(this.m_llRunBackup);
            this.ContentPanel.Controls.Add(this.lblBackup);
            this.ContentPanel.Size = new System.Drawing.Size(327, 178);
            // 
            // lblBackup
            // 
            this.lblBackup.AutoSize = true;
            this.lblBackup.BackColor = System.Drawing.Color.Transparent;
            this.lblBackup.Location = new System.Drawing.Point(11, 4);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(86, 13);
            this.lblBackup.TabIndex = 0;
            this.lblBackup.Text = "TITLE_BACKUP";
            // 
            // m_llRunBackup
            // 
            this.m_llRunBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.m_llRunBackup.BackColor = System.Drawing.Color.Transparent;
            this.m_llRunBackup.Enabled = false;
            this.m_llRunBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llRunBackup.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.m_llRunBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRunBackup.Location = new System.Drawing.Point(39, 32);
            this.m_llRunBackup.Name = "m_llRunBackup";
            this.m_llRunBackup.Size = new System.Drawing.Size(286, 35);
            this.m_llRunBackup.TabIndex = 2;
            this.m_llRunBackup.TabStop = true;
            this.m_llRunBackup.Text = "LINK_RUN_BACKUP";
            this.m_llRunBackup.UseCompatibleTextRendering = true;
            this.m_llRunBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRunBackupLinkClicked);
            // 
            // m_llRecoverDrives
            // 
            this.m_llRecoverDrives.AutoSize = true;
            this.m_llRecoverDrives.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoverDrives.Enabled = false;
            this.m_llRecoverDrives.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llRecoverDrives.LinkArea = new System.Windows.Forms.LinkArea(0, 100);
            this.m_llRecoverDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoverDrives.Location = new System.Drawing.Point(39, 97);
            this.m_llRecoverDrives.Name = "m_llRecoverDrives";
            this.m_llRecoverDrives.Size = new System.Drawing.Size(163, 17);
            this.m_llRecoverDrives.TabIndex = 5;
            this.m_llRecoverDrives.TabStop = true;
            this.m_llRecoverDrives.Text = "LINK_RECOVER_COMPUTER";
            this.m_llRecoverDrives.UseCompatibleTextRendering = true;
            this.m_llRecoverDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecoverDrivesLinkClicked);
            // 
            // m_llRecoverFiles
            // 
            this.m_llRecoverFiles.AutoSize = true;
            this.m_llRecoverFiles.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoverFiles.Enabled = false;
            this.m_llRecoverFiles.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoverFiles.Location = new System.Drawing.Point(39, 125);
            this.m_llRecoverFiles.Name = "m_llRecoverFiles";
            this.m_llRecoverFiles.Size = new System.Drawing.Size(124, 13);
            this.m_llRecoverFiles.TabIndex = 7;
            this.m_llRecoverFiles.TabStop = true;
            this.m_llRecoverFiles.Text = "LINK_RECOVER_FILES";
            this.m_llRecoverFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecoverFilesLinkClicked);
            // 
            // lblRestore
            // 
            this.lblRestore.AutoSize = true;
            this.lblRestore.BackColor = System.Drawing.Color.Transparent;
            this.lblRestore.Location = new System.Drawing.Point(11, 69);
            this.lblRestore.Name = "lblRestore";
            this.lblRestore.Size = new System.Drawing.Size(102, 13);
            this.lblRestore.TabIndex = 3;
            this.lblRestore.Text = "TITLE_RECOVERY";
            // 
            // m_llRecoverFilesImage
            // 
            this.m_llRecoverFilesImage.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoverFilesImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llRecoverFilesImage.Enabled = false;
            this.m_llRecoverFilesImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Files_16;
            this.m_llRecoverFilesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llRecoverFilesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoverFilesImage.Location = new System.Drawing.Point(21, 128);
            this.m_llRecoverFilesImage.Name = "m_llRecoverFilesImage";
            this.m_llRecoverFilesImage.Size = new System.Drawing.Size(21, 16);
            this.m_llRecoverFilesImage.TabIndex = 6;
            this.m_llRecoverFilesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecoverFilesLinkClicked);
            this.m_llRecoverFilesImage.Click += new System.EventHandler(this.OnRecoverFilesImageClick);
            // 
            // m_llRecoverDrivesImage
            // 
            this.m_llRecoverDrivesImage.BackColor = System.Drawing.Color.Transparent;
            this.m_llRecoverDrivesImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llRecoverDrivesImage.Enabled = false;
            this.m_llRecoverDrivesImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Computer_16;
            this.m_llRecoverDrivesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llRecoverDrivesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRecoverDrivesImage.Location = new System.Drawing.Point(21, 100);
            this.m_llRecoverDrivesImage.Name = "m_llRecoverDrivesImage";
            this.m_llRecoverDrivesImage.Size = new System.Drawing.Size(21, 16);
            this.m_llRecoverDrivesImage.TabIndex = 4;
            this.m_llRecoverDrivesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecoverDrivesLinkClicked);
            this.m_llRecoverDrivesImage.Click += new System.EventHandler(this.OnRecoverDrivesImageClick);
            // 
            // m_llRunBackupImage
            // 
            this.m_llRunBackupImage.BackColor = System.Drawing.Color.Transparent;
            this.m_llRunBackupImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llRunBackupImage.Enabled = false;
            this.m_llRunBackupImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_or_Manage_16;
            this.m_llRunBackupImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llRunBackupImage.Location = new System.Drawing.Point(21, 35);
            this.m_llRunBackupImage.Name = "m_llRunBackupImage";
            this.m_llRunBackupImage.Size = new System.Drawing.Size(21, 16);
            this.m_llRunBackupImage.TabIndex = 1;
            this.m_llRunBackupImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRunBackupLinkClicked);
            this.m_llRunBackupImage.Click += new System.EventHandler(this.OnRunBackupImageClick);
            // 
            // PaneShortcuts
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "HEADER_SHORTCUTS";
            this.Name = "PaneShortcuts";
            this.Size = new System.Drawing.Size(327, 200);
            this.Load += new System.EventHandler(this.OnPaneShortcutsFormLoad);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
