/*
 * Builds the status page of the console: a timeline of backup categories on top and, below it, a
 * status panel with an icon, a colored frame, link text and a list of the backup jobs for the
 * category selected on the timeline. Every change notice goes through StartRefreshItems: setting
 * the connection, a change to volumes or jobs, or the page becoming visible while dirty.
 * StartRefreshItems restarts a one-second timer, so a burst of notices leads to one RefreshItems
 * call that rebuilds the timeline. Selecting a timeline category fills the status panel and the
 * job list, and clicking a timeline element builds the context menu for it. Menu and link handlers
 * read state saved during those steps, namely the selected element and the last problem volume,
 * policy and action. They pass the chosen job or restore point on to dialogs and connection calls.
 */
namespace Alvovio.VPro.VProConsole
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	using Alvovio.UI.Controls;

	using Alvovio.Resources;
	using Alvovio.VPro.VProUI;
	using Alvovio.VPro.VProConsole.Properties;

	using VProObj;

	/// <summary>
	/// Summary description for PageStatus.
	/// </summary>
	public class PageStatus : PageBase
	{
		#region private Data

		// The number of weeks that are displayed on the page
		private const int NUM_WEEKS_TO_DISPLAY = 6;
		/// <summary>
		/// Container that owns the timer, the image list and the context menu strips that
		/// InitializeComponent creates with it. Dispose releases it only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Acts as a one-shot refresh delay. The interval is 1000 ms, StartRefreshItems restarts it
		/// on each change, and m_Timer_Tick stops it before refreshing. Several changes within one
		/// second therefore lead to a single RefreshItems call.
		/// </summary>
		private System.Windows.Forms.Timer m_Timer;  // To to delay refreshing of items when multiple changes are possible
		private System.Windows.Forms.Panel m_pnlDriveStatusBackground;
		private PanelDriveStatus m_pnlDriveStatusGradient;
		private Panel m_pnlDriveStatus;
		private System.Windows.Forms.ListView m_JobsListView;
		private System.Windows.Forms.ColumnHeader NameHeader;
		private System.Windows.Forms.ColumnHeader TypeHeader;
		private System.Windows.Forms.ColumnHeader LocationHeader;
		private System.Windows.Forms.ColumnHeader LastRunHeader;
		private System.Windows.Forms.ColumnHeader NextRunHeader;
		private System.Windows.Forms.Label m_lblDriveStatus;
		private System.Windows.Forms.PictureBox m_pbStatusIcon;
		private System.Windows.Forms.Label m_lblStatusForDrive;
		/// <summary>
		/// LoadGraphics fills this list in a set order, and the selection handler indexes it
		/// directly with the monitoring state number. Index 0 is the _32_status_green image, 1 the
		/// orange one, 2 the red one, 3 the storage location icon, 4 the my documents icon and 5
		/// the no protection required image. Reordering LoadGraphics changes which icon each state
		/// shows.
		/// </summary>
		private System.Windows.Forms.ImageList DriveStatusImageList32;
		private System.Windows.Forms.Label m_lblBackups;
		private Alvovio.VPro.VProUI.PageStatusTimeLine pelvetroPageStatusTimeLine;
		private System.Windows.Forms.LinkLabel m_llStatusText;
		private PelvetroContextMenuStrip m_ImageHistoryContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_RecoverMyComputerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_ExploreToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem m_PropertiesToolStripMenuItem;
		private PelvetroContextMenuStrip m_FileFolderHistoryContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_RecoverFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem m_FileFolderPropertiesToolStripMenuItem;
		private PelvetroContextMenuStrip m_FutureListViewContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_lvRunBackupsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem m_lvChangeScheduleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_lvEditSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem m_lvDefineNewBackupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_lvRemoveBackupToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem m_lvEnableDisableBackupToolStripMenuItem;
		private LinkLabel m_llEditMonitorState;
		private PelvetroContextMenuStrip m_MixedHistoryAndMultipleFutureContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_RunBackupsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_EditSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem m_DefineNewBackupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_RemoveBackupToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem m_EnableDisableBackupToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private PelvetroContextMenuStrip m_FutureContextMenuStrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem m_ManageBackupLocationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_CustomizeStatusReportingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_lvManageBackupLocationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_lvCustomizeStatusReportingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_lvEditOffsiteToolStripMenuItem;
		private MnemonicLinkLabel m_llLegend;
		private ColumnHeader OffsiteHeader;
		private ToolStripMenuItem m_lvRunBackupWithOptionsToolStripMenuItem;
		private ToolStripMenuItem m_RunBackupWithOptionsToolStripMenuItem;
		/// <summary>
		/// Network credentials that are passed by ref to the restore and mount dialogs. Whatever a
		/// dialog writes back is reused the next time one of those dialogs opens from this page.
		/// </summary>
		private string m_sNetUsername;
		private string m_sNetPassword;
		/// <summary>
		/// Owner form for dialogs and error messages. Most handlers reset it from ParentForm before
		/// use. RunBackupWithOptions, DisableJob, ManageBackupDestination_Clicked and the
		/// multiple-event explore path use whatever value the last handler left here.
		/// </summary>
		private Form m_Form;
		/// <summary>
		/// Element last passed to ActivateTimeLineContextMenu. When a history menu item is clicked,
		/// IsMultipleTypeItem reads it to choose between the single-item path and the
		/// multiple-event path.
		/// </summary>
		private VProUI.TimeLineElement m_selectedElement;
		/// <summary>
		/// The remedy action, the policy and the volume ID are saved by the timeline selection
		/// handler. StatusText_LinkClicked passes all three back to VProUtils, and
		/// ChangeStatusReporting opens its dialog for m_sProblemVolume.
		/// </summary>
		private VProUI.VProUtils.REMEDY_ACTION m_action;
		private string m_sProblemVolume;
		private VProObj.IAlertPolicy m_polProblem;
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a disposing call releases the component container, which also disposes the
			// timer, the image list and the menu strips registered with it. The base Dispose runs
			// in both cases.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows.Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_Timer = new System.Windows.Forms.Timer(this.components);
			this.m_pnlDriveStatusBackground = new System.Windows.Forms.Panel();
			this.m_pnlDriveStatus = new System.Windows.Forms.Panel();
			this.m_llEditMonitorState = new System.Windows.Forms.LinkLabel();
			this.m_llStatusText = new System.Windows.Forms.LinkLabel();
			this.m_lblBackups = new System.Windows.Forms.Label();
			this.m_lblDriveStatus = new System.Windows.Forms.Label();
			this.m_pbStatusIcon = new System.Windows.Forms.PictureBox();
			this.m_lblStatusForDrive = new System.Windows.Forms.Label();
			this.m_JobsListView = new System.Windows.Forms.ListView();
			this.NameHeader = new System.Windows.Forms.ColumnHeader();
			this.TypeHeader = new System.Windows.Forms.ColumnHeader();
			this.LocationHeader = new System.Windows.Forms.ColumnHeader();
			this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
			this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
			this.OffsiteHeader = new System.Windows.Forms.ColumnHeader();
			this.m_FutureListViewContextMenuStrip = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.m_lvRunBackupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_lvRunBackupWithOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.m_lvChangeScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_lvEditSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_lvEditOffsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.m_lvRemoveBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.m_lvEnableDisableBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.m_lvDefineNewBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_lvManageBackupLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_lvCustomizeStatusReportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_pnlDriveStatusGradient = new PanelDriveStatus();
			this.pelvetroPageStatusTimeLine = new Alvovio.VPro.VProUI.PageStatusTimeLine();
			this.DriveStatusImageList32 = new System.Windows.Forms.ImageList(this.components);
			this.m_ImageHistoryContextMenuStrip = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.m_RecoverMyComputerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ExploreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.m_PropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_FileFolderHistoryContextMenuStrip = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.m_RecoverFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.m_FileFolderPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_MixedHistoryAndMultipleFutureContextMenuStrip = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.m_RunBackupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_ChangeScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_EditSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_DefineNewBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_RemoveBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.m_EnableDisableBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_FutureContextMenuStrip = new Alvovio.UI.Controls.PelvetroContextMenuStrip(this.components);
			this.m_RunBackupWithOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.m_ManageBackupLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_CustomizeStatusReportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_llLegend = new Alvovio.UI.Controls.MnemonicLinkLabel();
			this.m_pnlDriveStatusBackground.SuspendLayout();
			this.m_pnlDriveStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbStatusIcon)).BeginInit();
			this.m_FutureListViewContextMenuStrip.SuspendLayout();
			this.m_ImageHistoryContextMenuStrip.SuspendLayout();
			this.m_FileFolderHistoryContextMenuStrip.SuspendLayout();
			this.m_FutureContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_Timer
			// 
			this.m_Timer.Interval = 1000;
			this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
			// 
			// m_pnlDriveStatusBackground
			// 
			this.m_pnlDriveStatusBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_pnlDriveStatusBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
			this.m_pnlDriveStatusBackground.Controls.Add(this.m_pnlDriveStatus);
			this.m_pnlDriveStatusBackground.Location = new System.Drawing.Point(14, 168);
			this.m_pnlDriveStatusBackground.Name = "m_pnlDriveStatusBackground";
			this.m_pnlDriveStatusBackground.Size = new System.Drawing.Size(601, 237);
			this.m_pnlDriveStatusBackground.TabIndex = 41;
			// 
			// m_pnlDriveStatus
			// 
			this.m_pnlDriveStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_pnlDriveStatus.BackColor = System.Drawing.Color.White;
			this.m_pnlDriveStatus.Controls.Add(this.m_llEditMonitorState);
			this.m_pnlDriveStatus.Controls.Add(this.m_llStatusText);
			this.m_pnlDriveStatus.Controls.Add(this.m_lblBackups);
			this.m_pnlDriveStatus.Controls.Add(this.m_lblDriveStatus);
			this.m_pnlDriveStatus.Controls.Add(this.m_pbStatusIcon);
			this.m_pnlDriveStatus.Controls.Add(this.m_lblStatusForDrive);
			this.m_pnlDriveStatus.Controls.Add(this.m_JobsListView);
			this.m_pnlDriveStatus.Controls.Add(this.m_pnlDriveStatusGradient);
			this.m_pnlDriveStatus.Location = new System.Drawing.Point(1, 1);
			this.m_pnlDriveStatus.Name = "m_pnlDriveStatus";
			this.m_pnlDriveStatus.Size = new System.Drawing.Size(599, 235);
			this.m_pnlDriveStatus.TabIndex = 1;
			// 
			// m_llEditMonitorState
			// 
			this.m_llEditMonitorState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_llEditMonitorState.ForeColor = System.Drawing.Color.Black;
			this.m_llEditMonitorState.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llEditMonitorState.Location = new System.Drawing.Point(343, 7);
			this.m_llEditMonitorState.Name = "m_llEditMonitorState";
			this.m_llEditMonitorState.Size = new System.Drawing.Size(245, 30);
			this.m_llEditMonitorState.TabIndex = 14;
			this.m_llEditMonitorState.TabStop = true;
			this.m_llEditMonitorState.Text = "*This drive is being monitored for backup status.  Change monitoring settings";
			this.m_llEditMonitorState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_llEditMonitorState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditMonitorState_LinkClicked);
			// 
			// m_llStatusText
			// 
			this.m_llStatusText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_llStatusText.BackColor = System.Drawing.Color.Transparent;
			this.m_llStatusText.ForeColor = System.Drawing.Color.Black;
			this.m_llStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.m_llStatusText.Location = new System.Drawing.Point(202, 41);
			this.m_llStatusText.Name = "m_llStatusText";
			this.m_llStatusText.Size = new System.Drawing.Size(365, 85);
			this.m_llStatusText.TabIndex = 13;
			this.m_llStatusText.Text = "This  computer is currently protected by Selsarex Save and Restore.  All recommende" +
    "d drives, files and folders are being backed up on a regular schedule.";
			this.m_llStatusText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.StatusText_LinkClicked);
			// 
			// m_lblBackups
			// 
			this.m_lblBackups.Location = new System.Drawing.Point(40, 105);
			this.m_lblBackups.Name = "m_lblBackups";
			this.m_lblBackups.Size = new System.Drawing.Size(134, 15);
			this.m_lblBackups.TabIndex = 12;
			this.m_lblBackups.Text = "*Backups";
			// 
			// m_lblDriveStatus
			// 
			this.m_lblDriveStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
			this.m_lblDriveStatus.Location = new System.Drawing.Point(66, 41);
			this.m_lblDriveStatus.Name = "m_lblDriveStatus";
			this.m_lblDriveStatus.Size = new System.Drawing.Size(130, 43);
			this.m_lblDriveStatus.TabIndex = 8;
			this.m_lblDriveStatus.Text = "*Protected";
			this.m_lblDriveStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_pbStatusIcon
			// 
			this.m_pbStatusIcon.Location = new System.Drawing.Point(24, 45);
			this.m_pbStatusIcon.Name = "m_pbStatusIcon";
			this.m_pbStatusIcon.Size = new System.Drawing.Size(32, 32);
			this.m_pbStatusIcon.TabIndex = 7;
			this.m_pbStatusIcon.TabStop = false;
			// 
			// m_lblStatusForDrive
			// 
			this.m_lblStatusForDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblStatusForDrive.ForeColor = System.Drawing.Color.Black;
			this.m_lblStatusForDrive.Location = new System.Drawing.Point(18, 13);
			this.m_lblStatusForDrive.Name = "m_lblStatusForDrive";
			this.m_lblStatusForDrive.Size = new System.Drawing.Size(318, 22);
			this.m_lblStatusForDrive.TabIndex = 6;
			this.m_lblStatusForDrive.Text = "*Status for (C:\\)";
			// 
			// m_JobsListView
			// 
			this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_JobsListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.TypeHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader,
            this.OffsiteHeader});
			this.m_JobsListView.ContextMenuStrip = this.m_FutureListViewContextMenuStrip;
			this.m_JobsListView.FullRowSelect = true;
			this.m_JobsListView.GridLines = true;
			this.m_JobsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_JobsListView.HideSelection = false;
			this.m_JobsListView.Location = new System.Drawing.Point(38, 126);
			this.m_JobsListView.MultiSelect = false;
			this.m_JobsListView.Name = "m_JobsListView";
			this.m_JobsListView.Size = new System.Drawing.Size(529, 95);
			this.m_JobsListView.TabIndex = 5;
			this.m_JobsListView.UseCompatibleStateImageBehavior = false;
			this.m_JobsListView.View = System.Windows.Forms.View.Details;
			this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
			this.m_JobsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_JobsListView_KeyDown);
			// 
			// NameHeader
			// 
			this.NameHeader.Text = "*Name";
			this.NameHeader.Width = 162;
			// 
			// TypeHeader
			// 
			this.TypeHeader.Text = "*Type";
			this.TypeHeader.Width = 131;
			// 
			// LocationHeader
			// 
			this.LocationHeader.Text = "*Destination";
			this.LocationHeader.Width = 158;
			// 
			// LastRunHeader
			// 
			this.LastRunHeader.Text = "*Last Run";
			this.LastRunHeader.Width = 190;
			// 
			// NextRunHeader
			// 
			this.NextRunHeader.Text = "*Next Run";
			this.NextRunHeader.Width = 141;
			// 
			// OffsiteHeader
			// 
			this.OffsiteHeader.Text = "*Offsite";
			this.OffsiteHeader.Width = 100;
			// 
			// m_FutureListViewContextMenuStrip
			// 
			this.m_FutureListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lvRunBackupsToolStripMenuItem,
            this.m_lvRunBackupWithOptionsToolStripMenuItem,
            this.toolStripSeparator6,
            this.m_lvChangeScheduleToolStripMenuItem,
            this.m_lvEditSettingsToolStripMenuItem,
            this.m_lvEditOffsiteToolStripMenuItem,
            this.toolStripSeparator7,
            this.m_lvRemoveBackupToolStripMenuItem,
            this.toolStripSeparator8,
            this.m_lvEnableDisableBackupToolStripMenuItem,
            this.toolStripSeparator9,
            this.m_lvDefineNewBackupToolStripMenuItem,
            this.m_lvManageBackupLocationToolStripMenuItem,
            this.m_lvCustomizeStatusReportingToolStripMenuItem});
			this.m_FutureListViewContextMenuStrip.Name = "timeLineElementFutureContextMenuStrip";
			this.m_FutureListViewContextMenuStrip.Size = new System.Drawing.Size(212, 248);
			// 
			// m_lvRunBackupsToolStripMenuItem
			// 
			this.m_lvRunBackupsToolStripMenuItem.Name = "m_lvRunBackupsToolStripMenuItem";
			this.m_lvRunBackupsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvRunBackupsToolStripMenuItem.Text = "*Run backup now";
			this.m_lvRunBackupsToolStripMenuItem.Click += new System.EventHandler(this.m_lvRunOrManageBackupsToolStripMenuItem_Click);
			// 
			// m_lvRunBackupWithOptionsToolStripMenuItem
			// 
			this.m_lvRunBackupWithOptionsToolStripMenuItem.Name = "m_lvRunBackupWithOptionsToolStripMenuItem";
			this.m_lvRunBackupWithOptionsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvRunBackupWithOptionsToolStripMenuItem.Text = "*Run backup with options";
			this.m_lvRunBackupWithOptionsToolStripMenuItem.Click += new System.EventHandler(this.m_lvRunOrManageBackupWithOptionsToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(208, 6);
			// 
			// m_lvChangeScheduleToolStripMenuItem
			// 
			this.m_lvChangeScheduleToolStripMenuItem.Name = "m_lvChangeScheduleToolStripMenuItem";
			this.m_lvChangeScheduleToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvChangeScheduleToolStripMenuItem.Text = "*Change Schedule...";
			this.m_lvChangeScheduleToolStripMenuItem.Visible = false;
			this.m_lvChangeScheduleToolStripMenuItem.Click += new System.EventHandler(this.m_lvChangeScheduleToolStripMenuItem_Click);
			// 
			// m_lvEditSettingsToolStripMenuItem
			// 
			this.m_lvEditSettingsToolStripMenuItem.Name = "m_lvEditSettingsToolStripMenuItem";
			this.m_lvEditSettingsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvEditSettingsToolStripMenuItem.Text = "*Edit Settings...";
			this.m_lvEditSettingsToolStripMenuItem.Click += new System.EventHandler(this.m_lvEditSettingsToolStripMenuItem_Click);
			// 
			// m_lvEditOffsiteToolStripMenuItem
			// 
			this.m_lvEditOffsiteToolStripMenuItem.Name = "m_lvEditOffsiteToolStripMenuItem";
			this.m_lvEditOffsiteToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvEditOffsiteToolStripMenuItem.Text = "*Edit Offsite...";
			this.m_lvEditOffsiteToolStripMenuItem.Click += new System.EventHandler(this.m_lvEditOffsiteToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(208, 6);
			// 
			// m_lvRemoveBackupToolStripMenuItem
			// 
			this.m_lvRemoveBackupToolStripMenuItem.Name = "m_lvRemoveBackupToolStripMenuItem";
			this.m_lvRemoveBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvRemoveBackupToolStripMenuItem.Text = "*Remove Backup";
			this.m_lvRemoveBackupToolStripMenuItem.Click += new System.EventHandler(this.m_lvRemoveBackupToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(208, 6);
			// 
			// m_lvEnableDisableBackupToolStripMenuItem
			// 
			this.m_lvEnableDisableBackupToolStripMenuItem.Name = "m_lvEnableDisableBackupToolStripMenuItem";
			this.m_lvEnableDisableBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvEnableDisableBackupToolStripMenuItem.Text = "*Disable Backup";
			this.m_lvEnableDisableBackupToolStripMenuItem.Click += new System.EventHandler(this.m_lvEnableDisableBackupToolStripMenuItem_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(208, 6);
			// 
			// m_lvDefineNewBackupToolStripMenuItem
			// 
			this.m_lvDefineNewBackupToolStripMenuItem.Name = "m_lvDefineNewBackupToolStripMenuItem";
			this.m_lvDefineNewBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvDefineNewBackupToolStripMenuItem.Text = "*Define New Backup...";
			this.m_lvDefineNewBackupToolStripMenuItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
			// 
			// m_lvManageBackupLocationToolStripMenuItem
			// 
			this.m_lvManageBackupLocationToolStripMenuItem.Name = "m_lvManageBackupLocationToolStripMenuItem";
			this.m_lvManageBackupLocationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvManageBackupLocationToolStripMenuItem.Text = "*Manage Backup Location";
			this.m_lvManageBackupLocationToolStripMenuItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
			// 
			// m_lvCustomizeStatusReportingToolStripMenuItem
			// 
			this.m_lvCustomizeStatusReportingToolStripMenuItem.Name = "m_lvCustomizeStatusReportingToolStripMenuItem";
			this.m_lvCustomizeStatusReportingToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_lvCustomizeStatusReportingToolStripMenuItem.Text = "*Customize Status Reporting";
			this.m_lvCustomizeStatusReportingToolStripMenuItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
			// 
			// m_pnlDriveStatusGradient
			// 
			this.m_pnlDriveStatusGradient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_pnlDriveStatusGradient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
			this.m_pnlDriveStatusGradient.Location = new System.Drawing.Point(0, 0);
			this.m_pnlDriveStatusGradient.Name = "m_pnlDriveStatusGradient";
			this.m_pnlDriveStatusGradient.Size = new System.Drawing.Size(599, 235);
			this.m_pnlDriveStatusGradient.TabIndex = 0;
			// 
			// pelvetroPageStatusTimeLine
			// 
			this.pelvetroPageStatusTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pelvetroPageStatusTimeLine.DatedItems = null;
			this.pelvetroPageStatusTimeLine.Initializing = false;
			this.pelvetroPageStatusTimeLine.IsDateResetRequired = true;
			this.pelvetroPageStatusTimeLine.Location = new System.Drawing.Point(15, 20);
			this.pelvetroPageStatusTimeLine.MaximumSize = new System.Drawing.Size(2940, 5000);
			this.pelvetroPageStatusTimeLine.Name = "pelvetroPageStatusTimeLine";
			this.pelvetroPageStatusTimeLine.NumberOfWeeksBeyondSelectedDate = 6;
			this.pelvetroPageStatusTimeLine.Size = new System.Drawing.Size(601, 141);
			this.pelvetroPageStatusTimeLine.TabIndex = 0;
			this.pelvetroPageStatusTimeLine.VProConnection = null;
			this.pelvetroPageStatusTimeLine.TimeLineClicked += new Alvovio.VPro.VProUI.PageStatusTimeLine.TimeLineClickHandler(this.pelvetroTimeLine_TimeLineClicked);
			this.pelvetroPageStatusTimeLine.SelectedIndexChanged += new Alvovio.VPro.VProUI.PageStatusTimeLine.SelectedIndexChangedHandler(this.pelvetroTimeLine_SelectedIndexChanged);
			// 
			// DriveStatusImageList32
			// 
			this.DriveStatusImageList32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.DriveStatusImageList32.ImageSize = new System.Drawing.Size(32, 32);
			this.DriveStatusImageList32.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// m_ImageHistoryContextMenuStrip
			// 
			this.m_ImageHistoryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RecoverMyComputerToolStripMenuItem,
            this.m_ExploreToolStripMenuItem,
            this.toolStripSeparator4,
            this.m_PropertiesToolStripMenuItem});
			this.m_ImageHistoryContextMenuStrip.Name = "timeLineElementHistoryContextMenuStrip";
			this.m_ImageHistoryContextMenuStrip.Size = new System.Drawing.Size(197, 76);
			// 
			// m_RecoverMyComputerToolStripMenuItem
			// 
			this.m_RecoverMyComputerToolStripMenuItem.Name = "m_RecoverMyComputerToolStripMenuItem";
			this.m_RecoverMyComputerToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.m_RecoverMyComputerToolStripMenuItem.Text = "*Recover My Computer...";
			this.m_RecoverMyComputerToolStripMenuItem.Click += new System.EventHandler(this.m_RecoverMyComputerToolStripMenuItem_Click);
			// 
			// m_ExploreToolStripMenuItem
			// 
			this.m_ExploreToolStripMenuItem.Name = "m_ExploreToolStripMenuItem";
			this.m_ExploreToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.m_ExploreToolStripMenuItem.Text = "*Explore";
			this.m_ExploreToolStripMenuItem.Click += new System.EventHandler(this.m_ExploreToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(193, 6);
			// 
			// m_PropertiesToolStripMenuItem
			// 
			this.m_PropertiesToolStripMenuItem.Name = "m_PropertiesToolStripMenuItem";
			this.m_PropertiesToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.m_PropertiesToolStripMenuItem.Text = "*Properties...";
			this.m_PropertiesToolStripMenuItem.Click += new System.EventHandler(this.m_PropertiesToolStripMenuItem_Click);
			// 
			// m_FileFolderHistoryContextMenuStrip
			// 
			this.m_FileFolderHistoryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RecoverFilesToolStripMenuItem,
            this.toolStripSeparator5,
            this.m_FileFolderPropertiesToolStripMenuItem});
			this.m_FileFolderHistoryContextMenuStrip.Name = "timeLineFileFolderHistorContextMenuStrip";
			this.m_FileFolderHistoryContextMenuStrip.Size = new System.Drawing.Size(173, 54);
			// 
			// m_RecoverFilesToolStripMenuItem
			// 
			this.m_RecoverFilesToolStripMenuItem.Name = "m_RecoverFilesToolStripMenuItem";
			this.m_RecoverFilesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.m_RecoverFilesToolStripMenuItem.Text = "*Recover My Files...";
			this.m_RecoverFilesToolStripMenuItem.Click += new System.EventHandler(this.m_RecoverFilesToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(169, 6);
			// 
			// m_FileFolderPropertiesToolStripMenuItem
			// 
			this.m_FileFolderPropertiesToolStripMenuItem.Name = "m_FileFolderPropertiesToolStripMenuItem";
			this.m_FileFolderPropertiesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.m_FileFolderPropertiesToolStripMenuItem.Text = "*Properties...";
			this.m_FileFolderPropertiesToolStripMenuItem.Click += new System.EventHandler(this.m_PropertiesToolStripMenuItem_Click);
			// 
			// m_MixedHistoryAndMultipleFutureContextMenuStrip
			// 
			this.m_MixedHistoryAndMultipleFutureContextMenuStrip.Name = "m_MixedHistoryAndMultipleFutureContextMenuStrip";
			this.m_MixedHistoryAndMultipleFutureContextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// m_RunBackupsToolStripMenuItem
			// 
			this.m_RunBackupsToolStripMenuItem.Name = "m_RunBackupsToolStripMenuItem";
			this.m_RunBackupsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_RunBackupsToolStripMenuItem.Text = "*Run backup now";
			this.m_RunBackupsToolStripMenuItem.Click += new System.EventHandler(this.m_RunBackupsToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
			// 
			// m_ChangeScheduleToolStripMenuItem
			// 
			this.m_ChangeScheduleToolStripMenuItem.Name = "m_ChangeScheduleToolStripMenuItem";
			this.m_ChangeScheduleToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_ChangeScheduleToolStripMenuItem.Text = "*Change Schedule...";
			this.m_ChangeScheduleToolStripMenuItem.Visible = false;
			this.m_ChangeScheduleToolStripMenuItem.Click += new System.EventHandler(this.m_ChangeScheduleToolStripMenuItem_Click);
			// 
			// m_EditSettingsToolStripMenuItem
			// 
			this.m_EditSettingsToolStripMenuItem.Name = "m_EditSettingsToolStripMenuItem";
			this.m_EditSettingsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_EditSettingsToolStripMenuItem.Text = "*Edit Settings...";
			this.m_EditSettingsToolStripMenuItem.Click += new System.EventHandler(this.m_EditSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
			// 
			// m_DefineNewBackupToolStripMenuItem
			// 
			this.m_DefineNewBackupToolStripMenuItem.Name = "m_DefineNewBackupToolStripMenuItem";
			this.m_DefineNewBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_DefineNewBackupToolStripMenuItem.Text = "*Define New Backup...";
			this.m_DefineNewBackupToolStripMenuItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
			// 
			// m_RemoveBackupToolStripMenuItem
			// 
			this.m_RemoveBackupToolStripMenuItem.Name = "m_RemoveBackupToolStripMenuItem";
			this.m_RemoveBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_RemoveBackupToolStripMenuItem.Text = "*Remove Backup";
			this.m_RemoveBackupToolStripMenuItem.Click += new System.EventHandler(this.m_RemoveBackupToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(208, 6);
			// 
			// m_EnableDisableBackupToolStripMenuItem
			// 
			this.m_EnableDisableBackupToolStripMenuItem.Name = "m_EnableDisableBackupToolStripMenuItem";
			this.m_EnableDisableBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_EnableDisableBackupToolStripMenuItem.Text = "*Disable Backup";
			this.m_EnableDisableBackupToolStripMenuItem.Click += new System.EventHandler(this.m_EnableDisableBackupToolStripMenuItem_Click);
			// 
			// m_FutureContextMenuStrip
			// 
			this.m_FutureContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RunBackupsToolStripMenuItem,
            this.m_RunBackupWithOptionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.m_ChangeScheduleToolStripMenuItem,
            this.m_EditSettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_RemoveBackupToolStripMenuItem,
            this.toolStripSeparator3,
            this.m_EnableDisableBackupToolStripMenuItem,
            this.toolStripSeparator10,
            this.m_DefineNewBackupToolStripMenuItem,
            this.m_ManageBackupLocationToolStripMenuItem,
            this.m_CustomizeStatusReportingToolStripMenuItem});
			this.m_FutureContextMenuStrip.Name = "timeLineElementFutureContextMenuStrip";
			this.m_FutureContextMenuStrip.Size = new System.Drawing.Size(212, 248);
			// 
			// m_RunBackupWithOptionsToolStripMenuItem
			// 
			this.m_RunBackupWithOptionsToolStripMenuItem.Name = "m_RunBackupWithOptionsToolStripMenuItem";
			this.m_RunBackupWithOptionsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_RunBackupWithOptionsToolStripMenuItem.Text = "*Run backup with options...";
			this.m_RunBackupWithOptionsToolStripMenuItem.Click += new System.EventHandler(this.m_RunBackupWithOptionsToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(208, 6);
			// 
			// m_ManageBackupLocationToolStripMenuItem
			// 
			this.m_ManageBackupLocationToolStripMenuItem.Name = "m_ManageBackupLocationToolStripMenuItem";
			this.m_ManageBackupLocationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_ManageBackupLocationToolStripMenuItem.Text = "*Manage Backup Location";
			this.m_ManageBackupLocationToolStripMenuItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
			// 
			// m_CustomizeStatusReportingToolStripMenuItem
			// 
			this.m_CustomizeStatusReportingToolStripMenuItem.Name = "m_CustomizeStatusReportingToolStripMenuItem";
			this.m_CustomizeStatusReportingToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
			this.m_CustomizeStatusReportingToolStripMenuItem.Text = "*Customize Status Reporting";
			this.m_CustomizeStatusReportingToolStripMenuItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
			// 
			// m_llLegend
			// 
			this.m_llLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_llLegend.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llLegend.Location = new System.Drawing.Point(280, 0);
			this.m_llLegend.Name = "m_llLegend";
			this.m_llLegend.Size = new System.Drawing.Size(336, 20);
			this.m_llLegend.TabIndex = 1;
			this.m_llLegend.TabStop = true;
			this.m_llLegend.Text = "*Legend...";
			this.m_llLegend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_llLegend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Legend_LinkClicked);
			// 
			// PageStatus
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(625, 417);
			this.Controls.Add(this.m_llLegend);
			this.Controls.Add(this.m_pnlDriveStatusBackground);
			this.Controls.Add(this.pelvetroPageStatusTimeLine);
			this.Name = "PageStatus";
			this.Text = "PageStatus";
			this.VisibleChanged += new System.EventHandler(this.PageStatus_VisibleChanged);
			this.m_pnlDriveStatusBackground.ResumeLayout(false);
			this.m_pnlDriveStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_pbStatusIcon)).EndInit();
			this.m_FutureListViewContextMenuStrip.ResumeLayout(false);
			this.m_ImageHistoryContextMenuStrip.ResumeLayout(false);
			this.m_FileFolderHistoryContextMenuStrip.ResumeLayout(false);
			this.m_FutureContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// StartRefreshItems sets this flag, and it is cleared only when RefreshItems gets through
		/// Initialize. While it stays true, showing the page again starts a refresh. It starts as
		/// true, so the first display loads the timeline.
		/// </summary>
		private bool m_PageDirty = true;  // Track if page has been loaded

		public PageStatus(Control container, VProUI.VProConnection vProConn)
			: base(container, vProConn)
		{
			// InitializeComponent must run first, because LoadStrings, LoadGraphics and the font
			// and timeline settings below all write to controls it creates.
			InitializeComponent();
			// Load all strings
			LoadStrings();

			// DriveStatusImageList32 must be filled before any category selection can index it
			// with a monitoring state.
			LoadGraphics();

			// Set the fonts of the status labels
			m_lblDriveStatus.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGESTATUS_LBL1, FontStyle.Bold);
			m_lblStatusForDrive.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGESTATUS_LBL2, FontStyle.Bold);
			// The timeline starts NUM_WEEKS_TO_DISPLAY weeks back: 6 * 7 = 42 days before today,
			// at midnight because DateTime.Today carries no time of day.
			pelvetroPageStatusTimeLine.TimeLine.StartDate = DateTime.Today.AddDays(-NUM_WEEKS_TO_DISPLAY * 7);

			// Add a placeholder item while the schedule is being loaded
			VProUI.TimeLineItem tli = new Alvovio.VPro.VProUI.TimeLineItem();
			// The placeholder sits 8 days and one hour after the start date, which with a start 42
			// days back is 34 days before today at 01:00, and it lasts one minute. It stays
			// visible until RefreshItems rebuilds the timeline through Initialize.
			tli.StartTime = pelvetroPageStatusTimeLine.TimeLine.StartDate.AddDays(8).AddHours(1);
			tli.EndTime = tli.StartTime.AddMinutes(1);
			tli.Text = StringTable.GetString("TIMELINE_UPDATING_SCHEDULE");
			tli.Color = System.Drawing.Color.White;
			pelvetroPageStatusTimeLine.TimeLine.AddTimeLineItem(tli);
			// Tells the timeline that its displayed dates changed, so it lays out the new start
			// date and the placeholder.
			pelvetroPageStatusTimeLine.TimeLine.OnDatesDisplayedChanged();

			// Make sure we don't show any text and disable some controls to display the page as empty
			m_lblStatusForDrive.Text = "";
			// The status panel starts in the same empty state that the selection handler restores
			// when no volume or file/folder category is selected. There is no label text, the icon
			// and job list are hidden, the frame is white and the status link has an empty link
			// area.
			m_lblDriveStatus.Text = "";
			m_pbStatusIcon.Visible = false;
			m_pnlDriveStatusBackground.BackColor = Color.White;

			m_JobsListView.Visible = false;
			m_llStatusText.Text = "";
			m_llStatusText.LinkArea = new LinkArea(0, 0);
			m_lblBackups.Text = "";

			// Set image lists
			m_JobsListView.SmallImageList = ImageService.MasterImageList16;

			//Set Confm fonts for some asia languages
			if (Encoding.Default.CodePage == 949) //Korean
			{
				// For these two system code pages the status text gets a set size in the theme
				// font family: 10 points for 949 and 10.5 points for 936. Every other code page
				// keeps the designer font.
				m_llStatusText.Font = new Font(Alvovio.UI.Themes.Enterprise.FontFamily, 10, FontStyle.Regular);
			}
			else if (Encoding.Default.CodePage == 936) //Simplified
			{
				m_llStatusText.Font = new Font(Alvovio.UI.Themes.Enterprise.FontFamily, 10.5f, FontStyle.Regular);
			}
		}


		/// <summary>
		/// Loads the strings for the Panel
		/// </summary>
		private void LoadStrings()
		{
			// Each caption is replaced from the string table in order. If a lookup throws, the
			// catch leaves that control and every later one with its designer text, which starts
			// with an asterisk. Several keys serve two items, such as the timeline and list-view
			// copies of each job command.
			try
			{
				Text = StringTable.GetString("TITLE_STATUS");
				m_llLegend.Text = StringTable.GetString("LINK_LEGEND");
				NameHeader.Text = StringTable.GetString("COL_NAME");
				TypeHeader.Text = StringTable.GetString("COL_TYPE");
				LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
				LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
				NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");
				OffsiteHeader.Text = StringTable.GetString("COL_OFFSITE");
				m_RunBackupsToolStripMenuItem.Text = StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
				m_RunBackupWithOptionsToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
				m_ChangeScheduleToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
				m_EditSettingsToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_RemoveBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
				m_EnableDisableBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				m_DefineNewBackupToolStripMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
				m_ManageBackupLocationToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
				m_CustomizeStatusReportingToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
				m_RecoverMyComputerToolStripMenuItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
				m_ExploreToolStripMenuItem.Text = StringTable.GetString("MENU_EXPLORE");
				m_PropertiesToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
				m_RecoverFilesToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_RECOVER_FILES");
				m_FileFolderPropertiesToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
				m_lvRunBackupsToolStripMenuItem.Text = StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
				m_lvRunBackupWithOptionsToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
				m_lvChangeScheduleToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
				m_lvEditSettingsToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_lvEditOffsiteToolStripMenuItem.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
				m_lvDefineNewBackupToolStripMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
				m_lvRemoveBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
				m_lvEnableDisableBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				m_lvDefineNewBackupToolStripMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
				m_lvManageBackupLocationToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
				m_lvCustomizeStatusReportingToolStripMenuItem.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
				// The monitor-state link starts empty. SetIncludeStateText fills it and shows it
				// once a category is selected.
				m_llEditMonitorState.Text = "";
			}
			catch (Exception)
			{
				// Ignore
			}
		}


		/// <summary>
		/// Loads the graphics for the page
		/// </summary>
		private void LoadGraphics()
		{
			// Load drive status icons
			DriveStatusImageList32.Images.Add(Resources._32_status_green);
			DriveStatusImageList32.Images.Add(Resources._32_status_orange);
			DriveStatusImageList32.Images.Add(Resources._32_status_red);
			DriveStatusImageList32.Images.Add(Resources.icon_storage_location_32);
			DriveStatusImageList32.Images.Add(Resources.icon_my_documents_32);
			DriveStatusImageList32.Images.Add(Resources.no_protection_required_32);
		}


		/// <summary>
		/// Displays the date select dialog and sets the new start date
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void GoToDate_Click(object sender, EventArgs e)
		{
			// Returns without showing the dialog when CheckControlAccess denies control over the
			// current connection.
			if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm, true))
				return;

			// The dialog opens on the first date currently shown in the timeline header.
			VProUI.DlgDateSelect dateSelect = new Alvovio.VPro.VProUI.DlgDateSelect(this.pelvetroPageStatusTimeLine.TimeLine.header.firstDisplayedDate);
			dateSelect.StartPosition = FormStartPosition.Manual;

			// Compute the display location of the drop down.
			Point screenPt = PointToScreen(this.pelvetroPageStatusTimeLine.TimeLine.header.Location);
			// Working area of the screen that contains the header's screen point. It is used to
			// keep the dialog on that monitor horizontally.
			Rectangle screenRectangle = Screen.GetWorkingArea(screenPt);

			// If the dialog would run past the right edge of the working area, it is pushed left
			// to end at that edge. If the point lies left of the area, the dialog starts at the
			// area's left edge; otherwise it aligns with the header. Example: right edge 1920,
			// point X 1700, dialog width 300 and header Left 10 give 1700 + 300 + 10 = 2010 >
			// 1920, so Left = 1920 - 300 = 1620.
			if (screenPt.X + dateSelect.Size.Width + this.pelvetroPageStatusTimeLine.TimeLine.header.Left > screenRectangle.Right)
			{
				dateSelect.Left = screenRectangle.Right - dateSelect.Size.Width;
			}
			else if (screenPt.X < screenRectangle.Left)
			{
				dateSelect.Left = screenRectangle.Left;
			}
			else
			{
				dateSelect.Left = screenPt.X;
			}

			// Vertically the dialog always starts at the header's screen Y, with no check against
			// the bottom edge.
			dateSelect.Top = screenPt.Y;

			dateSelect.ShowDialog();

			if (dateSelect.DialogResult == DialogResult.OK)
			{
				// Only an OK result moves the timeline: the new start date is set, the header is
				// told, and the displayed items are reloaded for the new range. Any other result
				// leaves the timeline as it was.
				this.pelvetroPageStatusTimeLine.TimeLine.StartDate = dateSelect.selectedDate;
				this.pelvetroPageStatusTimeLine.TimeLine.OnDatesDisplayedChanged();
				// Reload the items
				this.pelvetroPageStatusTimeLine.TimeLine.RefreshDisplayedItems();
			}
		}


		/// <summary>
		/// Called when the m_Connection controller is loaded
		/// </summary>
		public override VProUI.VProConnection Connection
		{
			set
			{
				// The base class and the m_Connection field both receive the new value. A refresh
				// is scheduled only when the connection and its Protector are both present.
				// Setting null, or a connection without a Protector, stores the value but does not
				// reload the page.
				base.Connection = value;
				m_Connection = value;
				if (m_Connection != null && m_Connection.Protector != null)
					StartRefreshItems();
			}
		}


		/// <summary>
		/// Called when drive volumes have changed
		/// </summary>
		public override void VolumesChanged()
		{
			// Volume changes schedule the delayed refresh and leave IsDateResetRequired as it is.
			StartRefreshItems();
		}


		/// <summary>
		/// Called when backups or jobs change
		/// </summary>
		public override void JobsChanged()
		{
			// Unlike VolumesChanged, a job change clears IsDateResetRequired before scheduling the
			// refresh. ChangeStatusReporting and the timeline enable/disable handler clear the
			// same flag before their own changes.
			pelvetroPageStatusTimeLine.IsDateResetRequired = false;
			StartRefreshItems();
		}


		/// <summary>
		/// Checks to see if the page needs to be refreshed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PageStatus_VisibleChanged(object sender, EventArgs e)
		{
			// A hidden page that received change notices still has m_PageDirty set, because
			// RefreshItems returned early while it was hidden. Becoming visible now starts the
			// refresh it skipped.
			if (this.Visible && m_PageDirty)
				StartRefreshItems();
		}


		/// <summary>
		/// Updates which drives are shown on the schedule
		/// </summary>
		public void UpdateVisibleDrives(bool showHiddenDrives)
		{
			string categoryName;
			VProUI.TimeLineCategory category;
			VolumeStatus volumeStatus;
			// Determine how many categories are being shown
			foreach (VProUI.TimeLineCategory alCategory in pelvetroPageStatusTimeLine.TimeLine.alOrderedCategories)
			{
				// Each ordered category is looked up again by name. Only categories whose Tag is a
				// VolumeStatus are changed, so file/folder and untagged categories keep their
				// current visibility.
				categoryName = alCategory.CategoryName;
				category = pelvetroPageStatusTimeLine.TimeLine.FindCategory(categoryName);

				if (category != null && category.Tag != null)
				{
					if (category.Tag is VolumeStatus)
					{
						volumeStatus = (VolumeStatus)category.Tag;
						// Mounted volumes are always visible, and unmounted ones follow
						// showHiddenDrives. For example, a dismounted drive is hidden when the
						// flag is false and shown when it is true.
						if (volumeStatus != null)
							category.Visible = volumeStatus.Volume.Mounted ? true : showHiddenDrives;
					}
				}
			}
			// Update the timeline
			pelvetroPageStatusTimeLine.TimeLine.RefreshDisplayedItems();
		}


		/// <summary>
		/// Starts to refresh the items by stopping and starting the timer
		/// </summary>
		private void StartRefreshItems()
		{
			// Stop followed by Start restarts the full 1000 ms interval. With calls at 0 ms and
			// 700 ms, the tick comes at 1700 ms rather than 1000 ms.
			this.m_Timer.Stop();
			this.m_Timer.Start();
			m_PageDirty = true;	// We need to refresh this page next time visible
			ProtectorUtils.OutputDebugInfo("PageStatus StartRefreshItems " + m_Timer.Interval);
		}


		/// <summary>
		/// Refresh the status of items on the page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_Timer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each tick fire once, until the next StartRefreshItems.
			m_Timer.Stop();
			// Once the window handle exists, the refresh is posted through BeginInvoke, so it runs
			// from the message loop after this tick handler returns. Before the handle exists,
			// BeginInvoke cannot be used, so the refresh runs inline.
			if (this.Created)
				this.BeginInvoke(new MethodInvoker(RefreshItems));
			else
				RefreshItems();
		}


		/// <summary>
		/// Refreshes the timeline items
		/// </summary>
		private void RefreshItems()
		{
			// OutputDebugInfo returns the start time, which the closing call uses to log the
			// elapsed time.
			DateTime startTime = ProtectorUtils.OutputDebugInfo("PageStatus RefreshItems start");
			try
			{
				if (this.ParentForm != null && this.ParentForm is MainForm)
				{
					bool showHiddenDrives = ((MainForm)this.ParentForm).ShowHiddenDrives;
				}

				// If we are already refreshing the items then skip this refresh
				if (pelvetroPageStatusTimeLine.Initializing)
					return;

				// If the m_Connection is not yet available (should not be the case)
				if (m_Connection == null || !this.Visible)
					return;

				// Initialize rebuilds the timeline categories; pelvetroTimeLine_SelectedIndexChanged
				// later reads each category's Tag as either a VolumeStatus or a FileFolderStatus.
				pelvetroPageStatusTimeLine.Initialize(m_Connection);

				// The flag is cleared only after Initialize returns. The early returns leave it
				// set: an initialization already running, a missing connection or a hidden page. A
				// later visibility change or notice then tries again.
				m_PageDirty = false;  // we have finished loading
			}
			catch (Exception ex)
			{
				// Any exception from Initialize is reported with the ERR_SCHEDULE_TIMELINE result
				// and the exception message. m_PageDirty stays true in that case.
				Result result = new Result("ERR_SCHEDULE_TIMELINE");
				VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_STATUS"), result, ex.Message, VProUtils.MessageFlags.None);
			}
			ProtectorUtils.OutputDebugInfo("PageStatus RefreshItems End", startTime);
		}


		/// <summary>
		/// Populates the jobs for the volume status
		/// </summary>
		/// <param name="volStatus"></param>
		public bool PopulateJobs(VolumeStatus volStatus)
		{
			// The list is cleared first, so a null status or volume leaves it empty and the method
			// returns false.
			m_JobsListView.Items.Clear();
			if (volStatus != null && volStatus.Volume != null)
			{
				// Create a list of the items
				ArrayList alItems = new ArrayList();

				// ID of the volume's tracking job. A job with this ID is listed even when its
				// Volumes do not name this volume.
				string backupNowId = volStatus.Volume.TrackingJob;

				// Connection.Jobs must be an object array whose elements are ImageJob objects. A
				// null array lists no jobs but still runs the selection update below.
				object[] alJobs = (object[])(Connection.Jobs);
				if (alJobs != null)
				{
					VProUI.BackupNowItem bni;
					foreach (VProObj.ImageJob imageJob in alJobs)
					{
						if (imageJob.ID == backupNowId)
						{
							// The tracking job is listed with protection type 4. The if/else means
							// it is never also checked against the volume list, so it appears only
							// once.
							bni = new VProUI.BackupNowItem(Connection, volStatus.Volume, imageJob, 4);
							((ListViewItem)bni).Selected = true;
							alItems.Add(bni);
						}
						else
						{
							// Any other job is listed when one of its volume IDs equals this
							// volume's ID. IMAGE_BACKUPNOW jobs get type 1 and all other types get
							// 2. The break stops at the first match, so a job that names the
							// volume twice appears once.
							foreach (object sVolumeId in (object[])(imageJob.Volumes))
							{
								if ((string)sVolumeId == (VProUI.VProUtils.GetVolumeID(volStatus.Volume)))
								{
									int protectionType;
									if (imageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW)
										protectionType = 1;
									else
										protectionType = 2;

									bni = new VProUI.BackupNowItem(Connection, volStatus.Volume, imageJob, protectionType);
									((ListViewItem)bni).Selected = true;
									alItems.Add(bni);
									break;
								}
							}
						}
					}
				}
				// Add the items
				m_JobsListView.BeginUpdate();
				{
					// The result becomes true as soon as any listed item has a non-null ImageJob.
					// An empty list returns false.
					bool hasDuplicate = false;
					foreach (VProUI.BackupNowItem item in alItems)
					{
						if (item.ImageJob != null)
							hasDuplicate = true;

						// ShowProperties runs before the item joins the list. Each item was
						// already marked Selected when it was created.
						item.ShowProperties();
						m_JobsListView.Items.Add(item);
					}
					m_JobsListView.EndUpdate();
					if (m_JobsListView.Items.Count > 0)
					{
						// With MultiSelect off, the first row ends up as the only selected and
						// focused row.
						m_JobsListView.Items[0].Selected = true;
						m_JobsListView.Items[0].Focused = true;
					}
					// This handler is called directly with null arguments, so the list-view menu
					// items match the first row's job. The handler does not read its parameters.
					m_JobsListView_SelectedIndexChanged(null, null);

					return hasDuplicate;
				}
			}
			return false;
		}


		/// <summary>
		/// Populates the jobs for the file and folder status
		/// </summary>
		/// <param name="fileFolderStatus"></param>
		public bool PopulateJobs(FileFolderStatus fileFolderStatus)
		{
			// Follows the same flow as the volume overload, but jobs are chosen by type alone.
			// Every IMAGE_BACKUPNOW or IMAGE_BACKUPNOW_STD job is listed with protection type 1
			// and no volume. The fileFolderStatus argument only decides between an empty list and
			// this list.
			m_JobsListView.Items.Clear();
			if (fileFolderStatus != null)
			{
				// Create a list of the items
				ArrayList alItems = new ArrayList();

                VProUI.BackupNowItem bni = null;
				object[] alJobs = (object[])(Connection.Jobs);
				if (alJobs != null)
				{
					foreach (VProObj.ImageJob imageJob in alJobs)
					{
						if (imageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW ||
							imageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW_STD)
						{
							int protectionType = 1;
							// The null cast selects the BackupNowItem constructor that takes a
							// Volume.
							bni = new VProUI.BackupNowItem(Connection, (VProObj.Volume)null, imageJob, protectionType);
							((ListViewItem)bni).Selected = true;
							alItems.Add(bni);
						}
					}
				}
				// Add the items
				m_JobsListView.BeginUpdate();
				{
					bool hasDuplicate = false;
					foreach (VProUI.BackupNowItem item in alItems)
					{
						if (item.ImageJob != null)
							hasDuplicate = true;

						item.ShowProperties();
						m_JobsListView.Items.Add(item);
					}
					m_JobsListView.EndUpdate();
					if (m_JobsListView.Items.Count > 0)
					{
						m_JobsListView.Items[0].Selected = true;
						m_JobsListView.Items[0].Focused = true;
					}
					// Brings the list-view menu in line with the first row, as the volume overload
					// does.
					m_JobsListView_SelectedIndexChanged(null, null);

					return hasDuplicate;
				}
			}
			return false;
		}


		/// <summary>
		/// Called when the main time line is clicked
		/// </summary>
		/// <param name="TimeLineElement"></param>
		private void pelvetroTimeLine_TimeLineClicked(VProUI.TimeLineElement TimeLineElement)
		{
			try
			{
				// Exceptions while building the menu are swallowed. ActivateTimeLineContextMenu
				// reads the selected list row first, which may be absent.
				ActivateTimeLineContextMenu(m_Connection, TimeLineElement);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Called when selected drive/jobs is changed - list of jobs
		/// </summary>
		/// <param name="selectedIndex"></param>
		private void pelvetroTimeLine_SelectedIndexChanged(int selectedIndex)
		{
			// Category at the selected index. Its Tag decides the branch: a VolumeStatus, a
			// FileFolderStatus, or anything else including a null category, which empties the
			// panel.
			VProUI.TimeLineCategory category = pelvetroPageStatusTimeLine.TimeLine.GetCategory(selectedIndex);

			if (category != null && category.Tag is VolumeStatus)
			{
				VolumeStatus volumeStatus = category.Tag as VolumeStatus;

                // A fresh policy object is passed by ref. GetAlertStatusForVolume returns the
                // monitoring state and may fill or replace the policy, which is stored below as
                // m_polProblem.
                VProObj.IAlertPolicy alertPolicy = new VProObj.AlertPolicyClass();
                int iMonitoringState = VProUtils.GetAlertStatusForVolume(m_Connection, volumeStatus.Volume, ref alertPolicy);

				m_pbStatusIcon.Visible = true;
				m_JobsListView.Visible = true;

				m_lblStatusForDrive.Text = StringTable.Format("LBL_STATUS_FOR", VProUtils.GetVolumeDisplayText(volumeStatus.Volume));
				m_lblBackups.Text = StringTable.GetString("LBL_BACKUP_JOBS");

				// The monitoring state is used directly as an index into DriveStatusImageList32,
				// so it must lie in 0..5, the range of the six images that LoadGraphics adds.
				m_pbStatusIcon.Image = DriveStatusImageList32.Images[iMonitoringState];
				m_pnlDriveStatusGradient.Visible = true;

				// Shows or hides the monitor-state link for this volume and returns its include
				// state. The include state chooses the label text for state 5.
				ePOLICYLIST_TYPE includeState = SetIncludeStateText(volumeStatus.Volume.ID);
				// Set the drive status
				if (iMonitoringState == 0)
				{
					// Each state sets the frame color, the label text and the label color
					// together. Refresh repaints the frame immediately. State 3 uses a
					// COLOR_PROTECTED frame with COLOR_BACKUP_LOCATION text. State 5 shows the
					// no-errors text only for INCLUDE_ERROR and the ignored text for any other
					// include state.
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_PROTECTED");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_PROTECTED;
				}
				else if (iMonitoringState == 5)
				{
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_NEUTRAL;
					m_pnlDriveStatusBackground.Refresh();
					if (includeState == ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ERROR)
						m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_NO_ERRORS");
					else
						m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_IGNORED");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_NEUTRAL;
				}
				else if (iMonitoringState == 1)
				{
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_PARTIALLY_PROTECTED");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
				}
				else if (iMonitoringState == 2)
				{
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_NOT_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();

					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_NOT_PROTECTED");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_NOT_PROTECTED;
				}
				else if (iMonitoringState == 3)
				{
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_BACKUP_LOCATION");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_BACKUP_LOCATION;
				}

				// Saved for StatusText_LinkClicked and ChangeStatusReporting. DisplayStatusProblem
				// writes the problem text into the link label and returns the action that a later
				// click on that link carries out.
				m_sProblemVolume = volumeStatus.Volume.ID;
				m_polProblem = alertPolicy;
				m_action = VProUtils.DisplayStatusProblem(Connection, m_llStatusText, m_polProblem, m_sProblemVolume);

				// Populate the list of jobs for the selected drive
				PopulateJobs(volumeStatus);
			}
			else if (category != null && category.Tag is FileFolderStatus)
			{
				FileFolderStatus fileFolder = category.Tag as FileFolderStatus;

                VProObj.IAlertPolicy alertPolicy = new VProObj.AlertPolicyClass();
                // For files and folders, FileFolderStatus.GetStatus gives the state and fills the
                // policy in the same way.
                int iMonitoringState = fileFolder.GetStatus(Connection, ref alertPolicy);

				m_pbStatusIcon.Visible = true;
				m_JobsListView.Visible = true;

				m_lblStatusForDrive.Text = StringTable.Format("LBL_STATUS_FOR", StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"));
				m_lblBackups.Text = StringTable.GetString("LBL_BACKUP_JOBS");

				m_pbStatusIcon.Image = DriveStatusImageList32.Images[iMonitoringState];
				m_pnlDriveStatusGradient.Visible = true;

				// Include state for the VOL_ID_FILE_FOLDER ID. The same ID also names this
				// category in m_sProblemVolume below.
				ePOLICYLIST_TYPE includeState = SetIncludeStateText(VProUtils.VOL_ID_FILE_FOLDER);

				// Set the drive status
				if (iMonitoringState == 4)
				{
					// For state 4, both colors start as COLOR_NEUTRAL. colorTextColor sets the
					// frame's BackColor and colorBackGround sets the label's ForeColor. For
					// INCLUDE_ALL the frame becomes COLOR_PROTECTED and the label text
					// COLOR_BACKUP_LOCATION, while INCLUDE_ERROR and other states keep both colors
					// neutral and differ only in text.
					Color colorBackGround = VProConsts.COLOR_NEUTRAL;
					Color colorTextColor = VProConsts.COLOR_NEUTRAL;

					if (includeState == ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ALL)
					{
						m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_NO_ERRORS");
						colorBackGround = VProConsts.COLOR_BACKUP_LOCATION;
						colorTextColor = VProConsts.COLOR_PROTECTED;
					}
					else if (includeState == ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ERROR)
						m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_NO_ERRORS");
					else
						m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_IGNORED");

					m_pnlDriveStatusBackground.BackColor = colorTextColor;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.ForeColor = colorBackGround;
				}
				else if (iMonitoringState == 1)
				{
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_PARTIALLY_PROTECTED");
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
				}
				else if (iMonitoringState == 2)
				{
					m_lblDriveStatus.Text = StringTable.GetString("LBL_STATUS_NOT_PROTECTED");
					m_pnlDriveStatusBackground.BackColor = VProConsts.COLOR_NOT_PROTECTED;
					m_pnlDriveStatusBackground.Refresh();
					m_lblDriveStatus.ForeColor = VProConsts.COLOR_NOT_PROTECTED;
				}

				m_sProblemVolume = VProUtils.VOL_ID_FILE_FOLDER;
				m_polProblem = alertPolicy;
				m_action = VProUtils.DisplayStatusProblem(Connection, m_llStatusText, this.m_polProblem, this.m_sProblemVolume);

				// Populate the list of jobs for the selected drive
				PopulateJobs(fileFolder);
			}
			else
			{
				// No usable category was selected, so the constructor's empty panel is restored,
				// the gradient panel is hidden and SetIncludeStateText(null) hides the monitor
				// link. The saved problem volume, policy and action keep their last values.
				m_lblStatusForDrive.Text = "";
				m_lblDriveStatus.Text = "";
				m_pbStatusIcon.Visible = false;
				m_pnlDriveStatusBackground.BackColor = System.Drawing.Color.White;

				m_JobsListView.Visible = false;
				m_llStatusText.Text = "";
				m_llStatusText.LinkArea = new LinkArea(0, 0);
				m_lblBackups.Text = "";

				m_pnlDriveStatusGradient.Visible = false;
				SetIncludeStateText(null);
			}
		}


		/// <summary>
		/// Checks to see if the selected element holds multiple events
		/// </summary>
		/// <returns></returns>
		private bool IsMultipleTypeItem()
		{
			// True only when an element has been recorded, its item has a Tag, and its Type equals
			// the localized TIMELINE_MULTIPLE string. The timeline must set Type from the same
			// string-table text for this match to work.
			if (m_selectedElement != null &&
				m_selectedElement.timeLineItem.Tag != null &&
				m_selectedElement.timeLineItem.Type == StringTable.GetString("TIMELINE_MULTIPLE"))
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Returns the selected ListView item
		/// </summary>
		private VProUI.OtherJobItem ListViewOtherJobItem
		{
			get
			{
				// Returns the row only when exactly one row is selected. The row is cast to
				// OtherJobItem, so every row in the list must be of that type.
				if (m_JobsListView.SelectedItems.Count == 1)
					return ((VProUI.OtherJobItem)(m_JobsListView.SelectedItems[0]));
				else
					return null;
			}
		}


		/// <summary>
		/// Fills the given strip with the command items for one job and returns it, to serve as the
		/// drop-down of that job's entry in the multiple-event menu. Each item's Tag is the
		/// schedule item, which the click handlers read back. Each Name is the job ID plus the
		/// caption, so item names stay distinct for each job.
		/// </summary>
		private PelvetroContextMenuStrip GetJobMenu(ref PelvetroContextMenuStrip contextMenu, VProUI.ScheduleItem scheduleItem)
		{
			// The schedule item must be an OtherJobItem whose ImageJob implements IImageJob4; any
			// other item throws here.
			VProObj.IImageJob4 imageJob = (VProObj.IImageJob4)((VProUI.OtherJobItem)scheduleItem).ImageJob;

			ToolStripMenuItem toolStripItem = null;

			// Create run backup now menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RunBackupsToolStripMenuItem_Click);
			contextMenu.Items.Add(toolStripItem);

			// Create run backup with options menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RunBackupWithOptionsToolStripMenuItem_Click);
			// IMAGE_BACKUPNOW jobs get a disabled run-with-options item.
			if (imageJob.Type == eIMAGE_TYPE.IMAGE_BACKUPNOW)
				toolStripItem.Enabled = false;
			contextMenu.Items.Add(toolStripItem);

			// Create a seperator
			contextMenu.Items.Add(new ToolStripSeparator());

			// Create edit schedule menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_ChangeScheduleToolStripMenuItem_Click);
			contextMenu.Items.Add(toolStripItem);
			// The schedule item is added first and then hidden when licensing does not allow
			// backup scheduling.
			VProUI.LicensingAbilities licensebilities = new VProUI.LicensingAbilities(m_Connection);
			bool isSchedulingEnabled = licensebilities.IsBackupSchedulingEnabled;
			toolStripItem.Visible = isSchedulingEnabled;

			// Create modify protection menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_EditSettingsToolStripMenuItem_Click);
			contextMenu.Items.Add(toolStripItem);

			// Create a seperator
			contextMenu.Items.Add(new ToolStripSeparator());

			// Create remove backup menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RemoveBackupToolStripMenuItem_Click);
			contextMenu.Items.Add(toolStripItem);

			// Create a seperator
			contextMenu.Items.Add(new ToolStripSeparator());

			// Create enable/disable backup menu item
			toolStripItem = new ToolStripMenuItem();
			// The enable/disable caption follows the job's current state. The run-now item, found
			// by its ID-plus-caption name, is enabled only for enabled jobs. The toggle item's
			// Name always uses the ENABLE_BACKUP caption, whatever text it shows.
			if (imageJob.Enabled)
			{
				toolStripItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				((ToolStripMenuItem)contextMenu.Items[imageJob.ID + StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW")]).Enabled = true;
			}
			else
			{
				toolStripItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
				((ToolStripMenuItem)contextMenu.Items[imageJob.ID + StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW")]).Enabled = false;
			}
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_EnableDisableBackupToolStripMenuItem_Click);
			contextMenu.Items.Add(toolStripItem);

			return contextMenu;
		}


		/// <summary>
		/// Builds the three page-wide commands: new backup, backup location and status reporting.
		/// They carry no Tag because their handlers do not read the sender. Fresh items are made on
		/// each call, because the multiple-event strip that receives them is cleared and refilled
		/// each time the menu is built.
		/// </summary>
		private ToolStripItem[] GetGeneralMenuItems()
		{
			List<ToolStripItem> alToolStripItems = new List<ToolStripItem>();

			ToolStripMenuItem toolStripItem = null;

			// Create define new backup menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
			toolStripItem.Name = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
			toolStripItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			//Create manage backup location menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
			toolStripItem.Name = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
			toolStripItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
			alToolStripItems.Add(toolStripItem);

			// Create customize status report menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
			toolStripItem.Name = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
			toolStripItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
			alToolStripItems.Add(toolStripItem);

			ToolStripItem[] toolStripItems = new ToolStripItem[alToolStripItems.Count];
			alToolStripItems.CopyTo(toolStripItems);

			return toolStripItems;
		}


		/// <summary>
		/// Gets single job from schedule tab
		/// </summary>
		/// <param name="scheduleItem"></param>
		/// <returns></returns>
		private ToolStripItem[] GetSingleItemScheduleMenu(VProUI.ScheduleItem scheduleItem)
		{
			// Builds the same job commands as GetJobMenu, but as a flat array. The array then ends
			// with a separator and the three general commands, whose names also carry the job ID
			// prefix.
			List<ToolStripItem> alToolStripItems = new List<ToolStripItem>();
			VProObj.IImageJob4 imageJob = (VProObj.IImageJob4)((VProUI.OtherJobItem)scheduleItem).ImageJob;

			ToolStripMenuItem toolStripItem = null;

			// Create run backup now menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RunBackupsToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			// Create run backup with options menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RunBackupWithOptionsToolStripMenuItem_Click);
			// IMAGE_BACKUPNOW jobs get a disabled run-with-options item, as in GetJobMenu.
			if (((VProUI.OtherJobItem)scheduleItem).ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW)
				toolStripItem.Enabled = false;
			alToolStripItems.Add(toolStripItem);

			// Create a seperator
			alToolStripItems.Add(new ToolStripSeparator());

			// Create edit schedule menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_ChangeScheduleToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);
			VProUI.LicensingAbilities licensebilities = new VProUI.LicensingAbilities(m_Connection);
			bool isSchedulingEnabled = licensebilities.IsBackupSchedulingEnabled;
			toolStripItem.Visible = isSchedulingEnabled;

			// Create modify protection menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_EditSettingsToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			// Create a seperator
			alToolStripItems.Add(new ToolStripSeparator());

			// Create remove backup menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_RemoveBackupToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			// Create a seperator
			alToolStripItems.Add(new ToolStripSeparator());

			// Create enable/disable backup menu item
			toolStripItem = new ToolStripMenuItem();
			// alToolStripItems[0] is the run-now item added first, so it is enabled only when the
			// job is enabled.
			if (imageJob.Enabled)
			{
				toolStripItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				((ToolStripMenuItem)alToolStripItems[0]).Enabled = true;
			}
			else
			{
				toolStripItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
				((ToolStripMenuItem)alToolStripItems[0]).Enabled = false;
			}
			toolStripItem.Name = imageJob.ID + StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
			toolStripItem.Tag = scheduleItem;
			toolStripItem.Click += new System.EventHandler(this.m_EnableDisableBackupToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			// Create a seperator
			alToolStripItems.Add(new ToolStripSeparator());

			// Create define new backup menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
			toolStripItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			//Create manage backup location menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
			toolStripItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
			alToolStripItems.Add(toolStripItem);
			// Create customize status report menu item
			toolStripItem = new ToolStripMenuItem();
			toolStripItem.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
			toolStripItem.Name = imageJob.ID + StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
			toolStripItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
			alToolStripItems.Add(toolStripItem);

			ToolStripItem[] toolStripItems = new ToolStripItem[alToolStripItems.Count];
			alToolStripItems.CopyTo(toolStripItems);

			return toolStripItems;
		}

		/// <summary>
		/// Gets single menu item from the history tab
		/// </summary>
		/// <param name="restorePointItem"></param>
		/// <returns></returns>
		private ToolStripItem[] GetSingleItemHistoryMenu(VProUI.RestorePointItem restorePointItem)
		{
			List<ToolStripItem> alToolStripItems = new List<ToolStripItem>();
			ToolStripMenuItem toolStripItem = null;

			// File/folder restore points get only the recover-files command, and every other type
			// gets recover-computer and explore. Each item carries the restore point in Tag, which
			// the handlers read when the element is not a multiple event.
			if (restorePointItem.Type == VProUI.RestorePointItem.RestorePointType.RP_FILE_FOLDER)
			{
				// Create restore my files menu item
				toolStripItem = new ToolStripMenuItem();
				toolStripItem.Text = StringTable.GetString("UIM_MENU_RECOVER_FILES");
				toolStripItem.Name = StringTable.GetString("UIM_MENU_RECOVER_FILES");
				toolStripItem.Tag = restorePointItem;
				toolStripItem.Click += new System.EventHandler(this.m_RecoverFilesToolStripMenuItem_Click);
				alToolStripItems.Add(toolStripItem);
			}
			else
			{
				// Create restore my computer menu item
				toolStripItem = new ToolStripMenuItem();
				toolStripItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
				toolStripItem.Name = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
				toolStripItem.Tag = restorePointItem;
				toolStripItem.Click += new System.EventHandler(this.m_RecoverMyComputerToolStripMenuItem_Click);
				alToolStripItems.Add(toolStripItem);

				// Create explore menu item
				toolStripItem = new ToolStripMenuItem();
				toolStripItem.Text = StringTable.GetString("MENU_EXPLORE");
				toolStripItem.Name = StringTable.GetString("MENU_EXPLORE");
				toolStripItem.Tag = restorePointItem;
				toolStripItem.Click += new System.EventHandler(this.m_ExploreToolStripMenuItem_Click);
				alToolStripItems.Add(toolStripItem);
			}

			// Create a separator
			alToolStripItems.Add(new ToolStripSeparator());

			// Create properties menu item
			toolStripItem = new ToolStripMenuItem();
			// Properties always comes last, after a separator, and is also tagged with the restore
			// point for PointProperties.
			toolStripItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
			toolStripItem.Name = StringTable.GetString("UIM_MENU_PROPERTIES");
			toolStripItem.Tag = restorePointItem;
			toolStripItem.Click += new System.EventHandler(this.m_PropertiesToolStripMenuItem_Click);
			alToolStripItems.Add(toolStripItem);

			ToolStripItem[] toolStripItems = new ToolStripItem[alToolStripItems.Count];
			alToolStripItems.CopyTo(toolStripItems);

			return toolStripItems;
		}


		/// <summary>
		/// Activates the context menu for a timeline element
		/// </summary>
		public void ActivateTimeLineContextMenu(VProUI.VProConnection connection, VProUI.TimeLineElement tle)
		{
			// The selected list row is read first; it is null when no single row is selected.
			VProUI.OtherJobItem selectedOtherJobItem = ListViewOtherJobItem;

			// With no element, or one whose item does not allow a menu, the timeline gets the
			// designer's future strip. There the job commands are disabled and only the three
			// general commands are enabled.
			if (tle == null || tle != null && !tle.timeLineItem.ShowMenu)
			{
				m_RunBackupsToolStripMenuItem.Enabled = false;
				m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;
				m_ChangeScheduleToolStripMenuItem.Enabled = false;
				m_EditSettingsToolStripMenuItem.Enabled = false;
				m_RemoveBackupToolStripMenuItem.Enabled = false;
				m_EnableDisableBackupToolStripMenuItem.Enabled = false;
				m_DefineNewBackupToolStripMenuItem.Enabled = true;
				m_ManageBackupLocationToolStripMenuItem.Enabled = true;
				m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;

				pelvetroPageStatusTimeLine.ContextMenuStrip = m_FutureContextMenuStrip;
				return;
			}

			// This check reads the row selected in the job list, not the clicked element. For an
			// IMAGE_BACKUPNOW row, the designer strip's run-with-options item is disabled. On a
			// remote connection all job commands except enable/disable are disabled too and the
			// method stops here, so no menu is built for the element and the timeline keeps its
			// previous strip.
			if (selectedOtherJobItem != null && selectedOtherJobItem.ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW)
			{
				if (!m_Connection.IsLocalComputer)
				{
					m_EnableDisableBackupToolStripMenuItem.Enabled = true;
					m_ManageBackupLocationToolStripMenuItem.Enabled = true;
					m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;
					m_RunBackupsToolStripMenuItem.Enabled = false;
					m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;
					m_ChangeScheduleToolStripMenuItem.Enabled = false;
					m_EditSettingsToolStripMenuItem.Enabled = false;

					return;
				}
				m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;
			}
			else
			{
				// Every other case enables all designer-strip commands. Their state matters only
				// while that strip is assigned to the timeline.
				m_RunBackupsToolStripMenuItem.Enabled = true;
				m_RunBackupWithOptionsToolStripMenuItem.Enabled = true;
				m_ChangeScheduleToolStripMenuItem.Enabled = true;
				m_EditSettingsToolStripMenuItem.Enabled = true;
				m_RemoveBackupToolStripMenuItem.Enabled = true;
				m_EnableDisableBackupToolStripMenuItem.Enabled = true;
				m_DefineNewBackupToolStripMenuItem.Enabled = true;
				m_ManageBackupLocationToolStripMenuItem.Enabled = true;
				m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;
			}

			// Licensing also sets the visibility of the list-view schedule and offsite items here,
			// so they already match the next time the list menu opens.
			VProUI.LicensingAbilities licensebilities = new VProUI.LicensingAbilities(m_Connection);
			bool isSchedulingEnabled = licensebilities.IsBackupSchedulingEnabled;
			m_lvChangeScheduleToolStripMenuItem.Visible = isSchedulingEnabled;

			VProUI.LicensingAbilities licensebilities2 = new VProUI.LicensingAbilities(m_Connection);
			bool isOffsiteCopyEnabled = licensebilities2.IsOffsiteCopyEnabled;
			m_lvEditOffsiteToolStripMenuItem.Visible = isOffsiteCopyEnabled;


			// The connection argument replaces m_Connection only at this point, so the checks
			// above used the connection the page already had. The element is recorded here for
			// IsMultipleTypeItem.
			this.m_Connection = connection;
			m_selectedElement = tle;

			if (tle.timeLineItem.Type == StringTable.GetString("TIMELINE_MULTIPLE"))
			{
				// For a multiple event, the shared strip is cleared and rebuilt from the Tag list,
				// which must be a List<object> of RestorePointItem and ScheduleItem entries.
				// Example: [image point, file point, job A, job A] gives recover computer, recover
				// files, explore and properties, then one separator and one submenu for job A,
				// then a separator and the general commands. Properties ends disabled because
				// there are two points.
				pelvetroPageStatusTimeLine.ContextMenuStrip = m_MixedHistoryAndMultipleFutureContextMenuStrip;
				m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Clear();

				// Determine if there has already been a seperator placed in between backup or restore menu items
				int iHistoryCount = 0;
				bool bHasSeperator = false;

				// Cast the tag to a list
				List<object> alItems = (List<object>)(tle.timeLineItem.Tag);

				// Add the corresponding menu options
                foreach (object item in alItems)
                {
                    // Add corresponding items based on history menu item after determining which items to add
                    VProUI.RestorePointItem restorePointItem = item as VProUI.RestorePointItem;
                    if (restorePointItem != null)
                    {
                        iHistoryCount++;

                        // Determine if this is the first restore point item added
                        if (iHistoryCount == 1)
                        {
                            // The first restore point adds the four designer history items.
                            // Recover and explore start disabled and are enabled by point type as
                            // points are seen, so each ends enabled if any point of its kind is
                            // present.
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_RecoverMyComputerToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_RecoverFilesToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_ExploreToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_PropertiesToolStripMenuItem);

                            m_RecoverMyComputerToolStripMenuItem.Enabled = false;
                            m_ExploreToolStripMenuItem.Enabled = false;
                            m_RecoverFilesToolStripMenuItem.Enabled = false;
                            // Explore and recover-computer carry the element rather than a restore
                            // point, so their handlers take the multiple-event path and scan the
                            // whole list. Properties carries the first point.
                            m_ExploreToolStripMenuItem.Tag = tle;
                            m_RecoverMyComputerToolStripMenuItem.Tag = tle;
                            m_PropertiesToolStripMenuItem.Tag = restorePointItem;

                            if (restorePointItem.Type == VProUI.RestorePointItem.RestorePointType.RP_FILE_FOLDER)
                            {
                                m_RecoverFilesToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                m_ExploreToolStripMenuItem.Enabled = true;
                                m_RecoverMyComputerToolStripMenuItem.Enabled = true;
                            }
                        }
                        else	// More than one item has been added
                        {
                            if (restorePointItem.Type == VProUI.RestorePointItem.RestorePointType.RP_FILE_FOLDER)
                            {
                                m_RecoverFilesToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                m_RecoverMyComputerToolStripMenuItem.Enabled = true;
                                m_ExploreToolStripMenuItem.Enabled = true;
                            }

                            // Never allow a user to modify properties to a multiple event
                            m_PropertiesToolStripMenuItem.Enabled = false;
                        }
                    }

                    // Add corresponding items for future menu items
                    VProUI.ScheduleItem scheduleItem = item as VProUI.ScheduleItem;
                    if (scheduleItem != null)
                    {
                        // Add the seperator
                        if (iHistoryCount > 0 && !bHasSeperator)
                        {
                            // The separator goes in once, and only when some restore point came
                            // before the first schedule item.
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(new ToolStripSeparator());
                            bHasSeperator = true;
                        }

                        // Jobs are keyed by ID plus " job name", and an ID already in the strip is
                        // skipped. A job that is scheduled several times within the event
                        // therefore gets one submenu.
                        VProObj.IImageJob4 imageJob = (VProObj.IImageJob4)((VProUI.OtherJobItem)scheduleItem).ImageJob;

                        // Decide if this menu item already exists
                        if (!(m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.ContainsKey(imageJob.ID + " job name")))
                        {
                            PelvetroContextMenuStrip contextMenu = new PelvetroContextMenuStrip();
                            contextMenu.Name = imageJob.ID;

                            ToolStripMenuItem toolStripItem = null;

                            // Create the job name menu item
                            toolStripItem = new ToolStripMenuItem();
                            toolStripItem.Text = imageJob.DisplayName;
                            toolStripItem.Name = imageJob.ID + " job name";
                            toolStripItem.Tag = imageJob;
                            // GetJobMenu fills the new strip with the job's commands, and that
                            // strip becomes the drop-down of the job-name entry, whose Tag is the
                            // job itself.
                            toolStripItem.DropDown = GetJobMenu(ref contextMenu, scheduleItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(toolStripItem);
                        }
                    }
                }

                // Add a seperator
                m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(new ToolStripSeparator());

                // Create the general menu that i available on all items
                m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.AddRange(GetGeneralMenuItems());
            }
            // Determine which type of menu to add when we have right clicked on a single item

            // Determine if the item is a schedule item and add the corresponding items
            else if (tle.timeLineItem.Type == StringTable.GetString("TIMELINE_SCHEDULED"))
            {
                // For a single scheduled item, a new strip is built each time from the first entry
                // of the Tag list. If the Tag is null or its first entry is not a ScheduleItem,
                // the timeline gets no context menu.
                PelvetroContextMenuStrip contextMenu = new PelvetroContextMenuStrip();
                contextMenu.Name = "future single item";

                VProUI.ScheduleItem scheduleItem = null;

                // Cast the tag to a list
                List<object> alItems = null;

                // Get the tag and cast it to the correct object
                if (tle.timeLineItem.Tag != null)
                {
                    alItems = (List<object>)(m_selectedElement.timeLineItem.Tag);
                    scheduleItem = alItems[0] as VProUI.ScheduleItem;
                }

                if (scheduleItem != null)
                {
                    contextMenu.Items.AddRange(GetSingleItemScheduleMenu(scheduleItem));

                    pelvetroPageStatusTimeLine.ContextMenuStrip = contextMenu;
                }
                else
                {
                    pelvetroPageStatusTimeLine.ContextMenuStrip = null;
                }
            }

            // Determine if the item is a restore point and add the corresponding items
            else if (tle.timeLineItem.Type == StringTable.GetString("TIMELINE_HISTORY"))
            {
                // A single history item follows the same pattern: the first entry is read as a
                // RestorePointItem and the menu comes from GetSingleItemHistoryMenu.
                PelvetroContextMenuStrip contextMenu = new PelvetroContextMenuStrip();
                contextMenu.Name = "history single item";

                VProUI.RestorePointItem restorePointItem = null;

                List<object> alItems = null;

                // Get the tag and cast it to the correct object
                if (tle.timeLineItem.Tag != null)
                {
                    alItems = (List<object>)(m_selectedElement.timeLineItem.Tag);

                    restorePointItem = alItems[0] as VProUI.RestorePointItem;
                }

                if (restorePointItem != null)
                {
                    contextMenu.Items.AddRange(GetSingleItemHistoryMenu(restorePointItem));

                    pelvetroPageStatusTimeLine.ContextMenuStrip = contextMenu;
                }
                else
                {
                    pelvetroPageStatusTimeLine.ContextMenuStrip = null;
                }
            }
            else
            {
                // Any other item type leaves the timeline without a context menu.
                pelvetroPageStatusTimeLine.ContextMenuStrip = null;
            }
        }



		#region Event handlers


		/// <summary>
		/// The timeline job handlers act only when the clicked item's Tag is an OtherJobItem, as
		/// GetJobMenu and GetSingleItemScheduleMenu set it. Otherwise the click does nothing.
		/// </summary>
		private void m_RunBackupsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
					RunBackup(otherJobItem);
			}
		}

		private void m_RunBackupWithOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
					RunBackupWithOptions(otherJobItem);
			}
		}

		private void m_ChangeScheduleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
					ChangeSchedule(otherJobItem);
			}
		}

		private void m_EditSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
					EditSettings(otherJobItem);
			}
		}

		public void DefineNewBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Both define-new-backup handlers reset m_Form from ParentForm before passing it to
			// CreateFullBackup.
			m_Form = this.ParentForm;

			VProUI.JobList.CreateFullBackup(m_Connection, m_Form);
		}

		private void m_RemoveBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
				VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
				{
					m_Form = this.ParentForm;
					// RemoveImageJob takes a list of IDs, and this handler always passes exactly
					// one.
					ArrayList imageJob_IDs = new ArrayList();
					if (otherJobItem != null)
						imageJob_IDs.Add(otherJobItem.ImageJob.ID);
					VProUI.JobList.RemoveImageJob(m_Connection, m_Form, imageJob_IDs);
				}
			}
		}

		private void m_EnableDisableBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                VProUI.OtherJobItem otherJobItem = menuItem.Tag as VProUI.OtherJobItem;
				if (otherJobItem != null)
				{
					// The same flag that JobsChanged clears is cleared here before the toggle. The
					// list-view enable/disable handler below calls DisableJob without touching it.
					pelvetroPageStatusTimeLine.IsDateResetRequired = false;
					DisableJob(otherJobItem);
				}
			}
		}

		private void m_lvRunOrManageBackupsToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// The list-view handlers act on ListViewOtherJobItem, the single selected row.
			// m_JobsListView_SelectedIndexChanged has already used that row to enable or disable
			// these items.
			RunBackup(ListViewOtherJobItem);

		}

		private void m_lvRunOrManageBackupWithOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{

			RunBackupWithOptions(ListViewOtherJobItem);

		}

		private void m_lvChangeScheduleToolStripMenuItem_Click(object sender, EventArgs e)
		{

			ChangeSchedule(ListViewOtherJobItem);

		}

		private void m_lvEditSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{

			EditSettings(ListViewOtherJobItem);

		}

		private void m_lvEditOffsiteToolStripMenuItem_Click(object sender, EventArgs e)
		{

			EditOffsite(ListViewOtherJobItem);

		}

		private void m_lvDefineNewBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{

			m_Form = this.ParentForm;

			VProUI.JobList.CreateFullBackup(m_Connection, m_Form);

		}

		private void m_lvRemoveBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{

			m_Form = this.ParentForm;
			ArrayList imageJob_IDs = new ArrayList();
			// Without a selected row, the ID list stays empty and RemoveImageJob is called with no
			// IDs. This handler also serves the Delete key.
			VProUI.OtherJobItem o_oItem = ListViewOtherJobItem;
			if (o_oItem != null)
				imageJob_IDs.Add(o_oItem.ImageJob.ID);
			VProUI.JobList.RemoveImageJob(m_Connection, m_Form, imageJob_IDs);

		}

		private void m_lvEnableDisableBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{

			DisableJob(ListViewOtherJobItem);

		}


		private void m_RecoverMyComputerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			// A single history item carries its RestorePointItem in Tag. A multiple event carries
			// the TimeLineElement that ActivateTimeLineContextMenu set, and IsMultipleTypeItem
			// tells which of the two was built.
			if (!IsMultipleTypeItem())
			{
				// Perform the action
				if (menuItem != null)
				{
					VProUI.RestorePointItem restorePointItem = menuItem.Tag as VProUI.RestorePointItem;
					if (restorePointItem != null)
						RestoreComputer(restorePointItem);
				}
			}
			else	// Is multiple event
			{
				// Cast the tag to a time line element
				VProUI.TimeLineElement tle = menuItem.Tag as VProUI.TimeLineElement;

				// Check to see if only one restore point item is present for this multiple event
				VProUI.RestorePointItem restorePointItem = null;
				// Counts the restore points in the event's list and stops at two. Example: [point,
				// job, point] reaches 2 at the third entry, so the restore-points dialog opens.
				// [job, point] gives 1, so that point is restored directly.
				int iTotalRestorePointItems = 0;

				if (tle != null)
				{
					// Cast the tag to a list
					List<object> alItems = (List<object>)(tle.timeLineItem.Tag);
					foreach (object item in alItems)
					{
						if (item is VProUI.RestorePointItem)
						{
							restorePointItem = (VProUI.RestorePointItem)item;
							++iTotalRestorePointItems;
						}

						// Is na event with more than one restore point item.  Break out of loop
						if (iTotalRestorePointItems > 1)
							break;
					}
				}

				// Determine if a single restore item exists
				if (iTotalRestorePointItems == 1)
				{
					// Restore the restore point item
					RestoreComputer(restorePointItem);
				}
				else
				{
					// Launch the restore dialog box
					VProUI.DlgRestorePointsDate dlgRestorePointsDate = new VProUI.DlgRestorePointsDate(Connection);
					// Zero points or several points open DlgRestorePointsDate, owned by this page.
					// A Tag without an element also counts as zero.
					dlgRestorePointsDate.ShowDialog(this);
				}
			}
		}

		private void m_ExploreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// For a single item, every image restore point of the item is mounted through
			// ExploreVolume.
			if (!IsMultipleTypeItem())
			{
				ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
				if (menuItem != null)
				{
					VProUI.RestorePointItem restorePointItem = menuItem.Tag as VProUI.RestorePointItem;
					if (restorePointItem != null)
						ExploreVolume(restorePointItem);
				}
			}
			else	// Is multiple event
			{
				ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
				if (menuItem != null)
				{
					VProUI.TimeLineElement tle = menuItem.Tag as VProUI.TimeLineElement;

					// Create a list of volumes to explore
					ArrayList alEvents = new ArrayList();

					// Cast the tag to a list
					List<object> alItems = (List<object>)(tle.timeLineItem.Tag);
                    foreach (object item in alItems)
                    {
                        if (item is VProUI.RestorePointItem)
                        {
                            VProUI.RestorePointItem restorePointItem = (VProUI.RestorePointItem)item;

                            // Explore only substantial image events
                            if (restorePointItem.Type != VProUI.RestorePointItem.RestorePointType.RP_FILE_FOLDER)
                            {
                                // For a multiple event, only the first image restore point of each
                                // non-file/folder point is collected. All of them go to one mount
                                // dialog, which shares the page's stored credentials.
                                VProUI.ImageRestorePoint imageRestorePoint = (VProUI.ImageRestorePoint)(restorePointItem.alImageRestorePoints[0]);
                                alEvents.Add(imageRestorePoint);
                            }
                        }
                    }

					VProUI.DlgMountConfirm dlgMountConfirm = new VProUI.DlgMountConfirm(alEvents, m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
					dlgMountConfirm.ShowDialog(m_Form);
				}
			}
		}

		private void m_PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem != null)
			{
                // Both history strips' properties items share this handler. It acts only when Tag
                // holds a restore point, which the multiple-event menu sets to the first point.
                VProUI.RestorePointItem restorePointItem = menuItem.Tag as VProUI.RestorePointItem;
                if (restorePointItem != null)
                    PointProperties(restorePointItem);
			}
		}

		private void m_RecoverFilesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Recover files ignores the sender and any Tag and opens the general file/folder
			// dialog.
			RecoverFiles();
		}
		#endregion


		private void RunBackup(VProUI.OtherJobItem otherJobItem)
		{
			// Jobs started from this page always run with sequenceRun set to false.
			bool sequenceRun = false;

			VProUI.VProUtils.RunJob(this, m_Connection, otherJobItem.ImageJob, sequenceRun);
		}


		private void RunBackupWithOptions(VProUI.OtherJobItem otherJobItem)
		{
			if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
				return;

			try
			{
                if (otherJobItem != null)
                {

                    // Only protection types 2 and 4, which PopulateJobs gives to volume jobs and
                    // the tracking job, open DlgImgJobType. Type 1 and a null item do nothing.
                    if (otherJobItem.iProtectionType == 2 || otherJobItem.iProtectionType == 4)
                    {
                        // Start dialog
                        VProUI.DlgImgJobType dlgImgJobType = new VProUI.DlgImgJobType(m_Connection, otherJobItem.ImageJob);
                        dlgImgJobType.ShowDialog();
                    }
                }
			}
			catch (Exception ex)
			{
				// Errors are shown with m_Form's handle and title.
				Result result = new Result("ERR_STARTING_IMAGEJOB");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void ChangeSchedule(VProUI.OtherJobItem otherJobItem)
		{
			m_Form = this.ParentForm;

			try
			{
				// EditSchedule receives the whole item, and any exception it throws is reported as
				// ERR_EDITING_SCHEDULE.
				VProUI.UIMainUtils.EditSchedule(m_Connection, m_Form, otherJobItem);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_EDITING_SCHEDULE");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void EditSettings(VProUI.OtherJobItem otherJobItem)
		{
			m_Form = this.ParentForm;

			try
			{
				// The access check runs first and the locked-or-managed check second, and either
				// one ends the method when it fails. Only then does the protection wizard open
				// modally over m_Form.
				if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
					return;

				if (VProUI.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, otherJobItem.ImageJob))
					return;

				VProUI.WizardAddProtection wapDlg =
					new VProUI.WizardAddProtection(m_Connection, otherJobItem.ImageJob, false, false);
				wapDlg.ShowInTaskbar = false;
				wapDlg.ShowDialog(m_Form);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_EDITING_IMAGEJOB");
				VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}

		private void EditOffsite(VProUI.OtherJobItem otherJobItem)
		{
			m_Form = this.ParentForm;

			try
			{
				if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
					return;

				if (VProUI.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, otherJobItem.ImageJob))
					return;

				// Runs the same two checks as EditSettings, then opens the offsite settings dialog
				// for the job.
				VProUI.DlgOffsiteSettings wapDlg =
					new VProUI.DlgOffsiteSettings(m_Connection, otherJobItem.ImageJob, true);
				wapDlg.ShowDialog(m_Form);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_EDITING_IMAGEJOB");
				VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void DisableJob(VProUI.OtherJobItem otherJobItem)
		{
			if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				return;

			if (VProUI.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, otherJobItem.ImageJob))
				return;

			// Toggles by the item's bEnabled value: a disabled item is enabled through the
			// Protector and an enabled one is disabled. UnauthorizedAccessException is caught
			// before the general handler, so a permission failure shows MSG_NO_PERMISSIONS instead
			// of the enable or disable error.
			if (!otherJobItem.bEnabled)
			{
				try
				{
					m_Connection.Protector.EnableImageJob(otherJobItem.ImageJob.ID);
				}
				catch (System.UnauthorizedAccessException uae) 
				{					
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, uae.Message, VProUI.VProUtils.MessageFlags.None);
				}
				catch (Exception ex)
				{
					Result result = new Result("ERR_ENABLING_IMAGEJOB");
					VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
				}
			}
			else
			{
				try
				{
					m_Connection.Protector.DisableImageJob(otherJobItem.ImageJob.ID);
				}
				catch (System.UnauthorizedAccessException uae) 
				{					
					Result result = new Result("MSG_NO_PERMISSIONS");
					VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, uae.Message, VProUI.VProUtils.MessageFlags.None);
				}
				catch (Exception ex)
				{
					Result result = new Result("ERR_DISABLING_IMAGEJOB");
					VProUI.VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
				}
			}
		}


		private void RestoreComputer(VProUI.RestorePointItem selectedRestorePointItem)
		{
			m_Form = this.ParentForm;
			// Check for privileges
			if (!VProUI.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				return;

			try
			{
				// The restore call receives the owner form and the stored credentials by ref, so
				// credentials entered there are kept for later restores and mounts.
				selectedRestorePointItem.Restore(m_Connection, m_Form,true, ref m_sNetUsername, ref m_sNetPassword);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_RECOVERING_FILES");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void RecoverFiles()
		{
			m_Form = ParentForm;
			try
			{
				// The dialog is centered on screen and shown without an owner; m_Form is used only
				// for error messages.
				VProUI.DlgFileFolder dlgFileFolder = new Alvovio.VPro.VProUI.DlgFileFolder(m_Connection);
				dlgFileFolder.StartPosition = FormStartPosition.CenterScreen;
				dlgFileFolder.ShowInTaskbar = false;
				dlgFileFolder.ShowDialog();
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_RECOVERING_FILES");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void ExploreVolume(VProUI.RestorePointItem selectedRestorePointItem)
		{
			m_Form = this.ParentForm;
			try
			{
				ArrayList alArray = new ArrayList();
				// Copies every image restore point of the item into a new list for the mount
				// dialog.
				foreach (VProUI.ImageRestorePoint imageRestorePoint in selectedRestorePointItem.alImageRestorePoints)
					alArray.Add(imageRestorePoint);
				VProUI.DlgMountConfirm dlgMountConfirm = new VProUI.DlgMountConfirm(alArray, m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
				dlgMountConfirm.ShowDialog(m_Form);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_EXPLORING_TIMES");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}
		}


		private void PointProperties(VProUI.RestorePointItem selectedRestorePointItem)
		{
			m_Form = this.ParentForm;
			try
			{
				// The properties dialog reads the restore point through the connection's
				// Protector.
				VProUI.DlgRecoveryPointProperties dlgProperty = new VProUI.DlgRecoveryPointProperties(m_Connection.Protector, selectedRestorePointItem);
				dlgProperty.StartPosition = FormStartPosition.CenterParent;
				dlgProperty.ShowInTaskbar = false;
				dlgProperty.ShowDialog(m_Form);
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUI.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, ex.Message, VProUI.VProUtils.MessageFlags.None);
			}

		}

		private void m_JobsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With MultiSelect off, the count is 0 or 1. With no row, only define-new-backup stays
			// enabled. With a row, the job commands are enabled here and then narrowed below by
			// the job's state and type.
			if (m_JobsListView.SelectedItems.Count == 0)
			{
				m_lvRunBackupsToolStripMenuItem.Enabled = false;
				m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
				m_lvChangeScheduleToolStripMenuItem.Enabled = false;
				m_lvEditSettingsToolStripMenuItem.Enabled = false;
				m_lvDefineNewBackupToolStripMenuItem.Enabled = true;
				m_lvRemoveBackupToolStripMenuItem.Enabled = false;
				m_lvEnableDisableBackupToolStripMenuItem.Enabled = false;
				m_lvEditOffsiteToolStripMenuItem.Enabled = false;
			}
			else
			{
				m_lvRunBackupsToolStripMenuItem.Enabled = true;
				m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = true;
				m_lvChangeScheduleToolStripMenuItem.Enabled = true;
				m_lvEditSettingsToolStripMenuItem.Enabled = true;
				m_lvDefineNewBackupToolStripMenuItem.Enabled = true;
				m_lvRemoveBackupToolStripMenuItem.Enabled = true;
				m_lvEnableDisableBackupToolStripMenuItem.Enabled = true;
			}

			// Licensing controls only visibility, and the enabled state is set separately, so a
			// hidden item can still be enabled.
			VProUI.LicensingAbilities licensebilities = new VProUI.LicensingAbilities(m_Connection);
			bool isSchedulingEnabled = licensebilities.IsBackupSchedulingEnabled;
			m_lvChangeScheduleToolStripMenuItem.Visible = isSchedulingEnabled;

			VProUI.LicensingAbilities licensebilities2 = new VProUI.LicensingAbilities(m_Connection);
			bool isOffsiteCopyEnabled = licensebilities2.IsOffsiteCopyEnabled;
			m_lvEditOffsiteToolStripMenuItem.Visible = isOffsiteCopyEnabled;

			if (m_JobsListView.SelectedItems.Count == 1)
			{
                VProUI.OtherJobItem o_oItem = (VProUI.OtherJobItem)(m_JobsListView.SelectedItems[0]);
				// An enabled job with a valid definition can be run. An enabled but invalid job
				// cannot be run. A disabled job shows the enable caption and cannot be run.
				if (o_oItem != null && o_oItem.bEnabled)
				{
					m_lvEnableDisableBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
					if (!o_oItem.bJobValid)
					{
						m_lvRunBackupsToolStripMenuItem.Enabled = false;
						m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
					}
					else
					{
						m_lvRunBackupsToolStripMenuItem.Enabled = true;
						m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = true;
					}
				}
				else
				{
					m_lvEnableDisableBackupToolStripMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
					m_lvRunBackupsToolStripMenuItem.Enabled = false;
					m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
				}

				// Set offsite enabled
				bool bIsOffsiteEnabled = true;
				// IMAGE_BACKUPNOW jobs never get run-with-options or offsite editing. On a remote
				// connection they also lose run-now, edit settings and change schedule. Example: a
				// remote, enabled, valid IMAGE_BACKUPNOW row keeps only remove and enable/disable
				// among its job commands.
				if (o_oItem.ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_BACKUPNOW)
				{
					bIsOffsiteEnabled = false;

					// Protected location can't run a backup and must change settings to protect computer
					if (!m_Connection.IsLocalComputer)
					{
						m_lvRunBackupsToolStripMenuItem.Enabled = false;
						m_lvEditSettingsToolStripMenuItem.Enabled = false;
						m_lvChangeScheduleToolStripMenuItem.Enabled = false;
					}
					m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
				}
				m_lvEditOffsiteToolStripMenuItem.Enabled = bIsOffsiteEnabled;
			}
		}


        void StatusText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Uses the problem policy, volume and action saved by the last category selection,
            // whatever values those fields hold at the time of the click.
            VProObj.IAlertPolicy policy = m_polProblem;
            string sVolID = m_sProblemVolume;
            VProUI.VProUtils.FixStatusProblem(m_Connection, this.ParentForm, m_action, policy, sVolID);
        }
        




        private ePOLICYLIST_TYPE SetIncludeStateText(string sVolID)
        {
            // Starts from INCLUDE_ALL with the link hidden. A null ID returns that default, which
            // the empty-panel branch relies on.
            ePOLICYLIST_TYPE includeState = ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ALL;
            m_llEditMonitorState.Visible = false;
            if (sVolID != null)
            {
                bool bFlag = true;
                string sFirst = null;
                string sSecond = null;
                try
                {
                    // Each known include state gets its own first text plus the shared
                    // customize-link text, and an unknown state hides the link. If the lookup
                    // throws, the exception is dropped and the default INCLUDE_ALL is returned.
                    includeState = VProUI.VProUtils.GetIncludeStateForVolume(m_Connection, sVolID);
                    switch (includeState)
                    {
                        case VProObj.ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ALL:
                            sFirst = StringTable.GetString("LINK_LABEL_DEFAULT_PROTECTION_MONITORING");
                            sSecond = StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        case VProObj.ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_INCLUDE_ERROR:
                            sFirst = StringTable.GetString("LINK_LABEL_ERROR_PROTECTION_MONITORING");
                            sSecond = StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        case VProObj.ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_EXCLUDE:
                            sFirst = StringTable.GetString("LINK_LABEL_IGNORE_PROTECTION_MONITORING");
                            sSecond = StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        default:
                            bFlag = false;
                            break;
                    }
                }
                catch
                {
                }
                // FillLinkLabel receives both texts only when a case matched. The label's
                // visibility then follows bFlag.
                if (sFirst != null)
                    VProUI.VProUtils.FillLinkLabel(m_llEditMonitorState, sFirst, sSecond);
                m_llEditMonitorState.Visible = bFlag;
            }
            return includeState;
        }


		/// <summary>
		/// Manage backup destination
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ManageBackupDestination_Clicked(object sender, EventArgs e)
		{
			// Opens the backup location dialog with a null string argument, owned by the stored
			// m_Form. The timeline strips, the list menu and the general items all share this
			// handler.
			DlgBackupLocationContents dlg = new DlgBackupLocationContents(this.Connection, (string)null);
			dlg.ShowInTaskbar = false;
			dlg.ShowDialog(this.m_Form);
		}



		private void EditMonitorState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The monitor-state link and the customize-status menu items both lead to
			// ChangeStatusReporting.
			ChangeStatusReporting();
		}

		public void CustomizeStatusReporting_Click(object sender, EventArgs e)
		{
			ChangeStatusReporting();
		}

		private void ChangeStatusReporting()
		{
			try
			{
				// The status-level dialog opens for the ID of the last selected category in
				// m_sProblemVolume. On OK, IsDateResetRequired is cleared and the page refreshes
				// at once through RefreshItems, without the timer delay. Exceptions raised around
				// the dialog are ignored.
				DlgEditStatusLevel dlgEditStatusLevel = new DlgEditStatusLevel(m_Connection, m_sProblemVolume);
				dlgEditStatusLevel.ShowDialog(this);
				if (dlgEditStatusLevel.DialogResult == DialogResult.OK)
				{
					pelvetroPageStatusTimeLine.IsDateResetRequired = false;
					RefreshItems();
				}
			}
			catch
			{
			}
		}




		/// <summary>
		/// Handles the key press
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_JobsListView_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete on the job list runs the list-view remove handler for the selected row.
			if (e.KeyCode == Keys.Delete)
			{
				m_lvRemoveBackupToolStripMenuItem_Click(sender, e);
			}
		}

		/// <summary>
		/// Opens the legend help topic.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Legend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shows the BackupCalLegend.htm help topic through ProtectorUtils.
			ProtectorUtils.DisplayHelp(@"BackupCalLegend.htm");
		}
		#endregion

	}
}
