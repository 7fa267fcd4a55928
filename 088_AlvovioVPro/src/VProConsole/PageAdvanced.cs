/*
 * Builds the advanced view of the console: a sidebar of task groups on the left and a tab control
 * holding three pages for drives, backup jobs and history. The pages and their sidebar groups are
 * created in the Load handler, not in the constructor. Each page gets its own task group, whose
 * items call that page's handlers. Changing tab records the index in MainForm and shows only the
 * matching group. Connection changes, volume and job notices and handler registration are
 * forwarded to every page once m_pages exists; before that they do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Alvovio.UI.Controls;
using MessageBoxButtons=Alvovio.UI.MessageBoxButtons;
using Alvovio.VPro;
using Alvovio.VPro.VProUI;
using Alvovio.VPro.VProConsole.Properties;
using Alvovio.Resources;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// PageAdvanced: a class for advanced-page view
	/// </summary>
	/// 
	public class PageAdvanced : PageBase
	{
		#region Instance Variables

		//////////////////////////////////////////////////////////////////////
		// Pages
		protected AdvPageBase	[]				m_pages;

		/// <summary>
		/// These three pages are created in PageAdvanced_Load and stay null until then, which is
		/// why UpdateVisibleDrives checks volPage.
		/// </summary>
		private AdvPageDrives					volPage;
		private AdvPageJobs						imageJobsPage;
		private AdvPageHistory					imagesPage;

		//////////////////////////////////////////////////////////////////////
		// variables for others
		private PelvetroSidebarGroup drivesTaskGroup;
		/// <summary>
		/// The jobs and history groups start hidden, and UpdateSideBarTaskGroup switches them on by
		/// tab index.
		/// </summary>
		private PelvetroSidebarGroup jobsTaskGroup;
		private PelvetroSidebarGroup historyTaskGroup;
		/// <summary>
		/// The view group is never touched by UpdateSideBarTaskGroup, so it stays visible on every
		/// tab.
		/// </summary>
		private PelvetroSidebarGroup		ViewGroup;
		private AdvPageBase				m_lastSelPage;
		#endregion Instance Variables

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlAdvBase;
		public PelvetroSidebar sbAdvanced;
		private System.Windows.Forms.ImageList m_imageListMain;
		private TabControl tabControl;

		/// <summary>
		/// InitializeComponent must run first, because it creates the image list and the tab
		/// control that LoadGraphics and the event subscription use.
		/// </summary>
		public PageAdvanced( Control container, VProConnection vProConn )
			: base( container, vProConn )
		{
			InitializeComponent();

			LocalizeString();

			LoadGraphics();

			// This is subscribed after InitializeComponent, so the designer's SelectedIndex = 0
			// assignment does not reach the handler.
			this.tabControl.SelectedIndexChanged += this.tabControl_SelectedIndexChanged;
		}

		/// <summary>
		/// Tab indexes follow the order of m_pages: 0 is drives, 1 is jobs and 2 is history.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender,EventArgs e)
		{
			MainForm.AdvancedPaneIndex = tabControl.SelectedIndex;
			UpdateSideBarTaskGroup(tabControl.SelectedIndex);
		}

		private void LocalizeString()
		{
			//Title
			this.Text = StringTable.GetString ("TITLE_PAGEADVACED");
		}

		/// <summary>
		/// Images are appended in the order drive, clock, tape, so they land at indexes 0, 1 and 2
		/// of the 16x16, 32-bit list.
		/// </summary>
		private void LoadGraphics()
		{
			this.m_imageListMain.Images.Add( ImageService.GetImage(ImageService.Image16.Drive2) );
			this.m_imageListMain.Images.Add( ImageService.GetImage(ImageService.Image16.Clock2) );
			this.m_imageListMain.Images.Add( ImageService.GetImage(ImageService.Image16.Tape2) );
		}

		private void PageAdvanced_Load( object sender, EventArgs e )
		{
			// The returned start time is passed to each later OutputDebugInfo call, so every
			// checkpoint can be measured against the start of loading.
			System.DateTime loadStartTime = ProtectorUtils.OutputDebugInfo("PageAdvanced_Load Start ");

			// The empty catch means any exception silently stops the remaining steps. If it
			// happens before m_pages is assigned, all forwarding methods stay no-ops.
			try
			{
				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 1 ", loadStartTime);
				volPage = new AdvPageDrives( this, this.m_Connection );
				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 2 ", loadStartTime);
				this.pnlAdvBase.Controls.Add( volPage );
				m_lastSelPage = volPage;

				drivesTaskGroup = this.sbAdvanced.AddGroup(
						StringTable.GetString("ADV_TASKS_HEADER"),
						StringTable.GetString("ADV_TASKS_HEADER"), 
						Properties.Resources.Tasks16);

				// The last AddItem argument is an int from 0 to 8, one per drive task, in the
				// order the items are added.
				drivesTaskGroup.AddItem( 
					StringTable.GetString("ADV_TASK_ADD_PROTECTION"), 
					null, new EventHandler(volPage.OnAddProtection), (int) 0);
				drivesTaskGroup.AddItem( 
					StringTable.GetString("ADV_TASK_ONE_TIME_BACKUP"), 
					null, new EventHandler(volPage.OnOneTimeBackup), (int) 1);
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_REMOVE_PROTECTION"), 
					null, new EventHandler(volPage.OnRemoveProtection), (int) 2);
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_COPY_DRIVE"),
					null, new EventHandler(volPage.OnCopyDrive), (int) 3);
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_RECOVER_DRIVE"),
					null, new EventHandler(volPage.OnRecoverDrive), (int) 4);
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_CUSTOMIZE_STATUS_SETTING"),
					null, new EventHandler(volPage.OnCustomizeStatusSetting), (int) 5);
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_MANAGE_STORAGE"),
					null, new EventHandler(volPage.OnManageStorage), (int) 6);				
				drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_SAVE_FILE"),
					null, new EventHandler(volPage.OnSaveFile), (int) 7);
				// AddItem returns the created item, which lets the forget task be added but kept
				// hidden.
				DorvoTra task = drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_FORGET_DRIVE"),
					null, new EventHandler(volPage.OnForget), (int) 8);
				task.Visible = false;
				volPage.TaskGroup = drivesTaskGroup;

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 3 ", loadStartTime);
				imageJobsPage = new AdvPageJobs( this, this.m_Connection );
				this.pnlAdvBase.Controls.Add( imageJobsPage );
				
				jobsTaskGroup = this.sbAdvanced.AddGroup(
							StringTable.GetString("ADV_TASKS_HEADER"),
							StringTable.GetString("ADV_TASKS_HEADER"), 
							Properties.Resources.Tasks16);

				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_BACK_UP_NOW"), 
					null, new EventHandler(this.imageJobsPage.m_BackupNowContextMenuItem_Click), (int) 0);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_RUN_BACKUP_WITH_OPTIONS"), 
					null, new EventHandler(this.imageJobsPage.miBackUpWithOptions_Click), (int) 1);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_EDIT_SCHEDULE"),
					null, new EventHandler(this.imageJobsPage.m_ChangeScheduleMenuItem_Click), (int) 2);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_EDIT_SETTINGS"), 
					null, new EventHandler(this.imageJobsPage.m_EditJobMenuItem_Click),  (int) 3);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_EDIT_OFFSITE"),
					null, new EventHandler(this.imageJobsPage.m_EditOffsiteMenuItem_Click), (int) 4);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_DEFINE_NEW_BACKUP"), 
					null, new EventHandler(this.imageJobsPage.m_CreateJobMenuItem_Click), (int) 5);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_REMOVE_BACKUP"), 
					null, new EventHandler(this.imageJobsPage.m_DeleteJobMenuItem_Click), (int) 6);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_DISABLE_BACKUP"), 
					null, new EventHandler(this.imageJobsPage.m_DisableContextMenuItem_Click), (int) 7);
				jobsTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_SAVE_FILE"),
					null, new EventHandler(this.imageJobsPage.OnSaveFile), (int) 8);
				// The jobs group starts hidden while the drives group is left visible, matching
				// tab 0.
				jobsTaskGroup.Visible = false;
				imageJobsPage.TaskGroup = jobsTaskGroup;

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 4 ", loadStartTime);
				imagesPage = new AdvPageHistory( this, this.m_Connection );
				this.pnlAdvBase.Controls.Add( imagesPage );
				
				historyTaskGroup = this.sbAdvanced.AddGroup(
						StringTable.GetString("ADV_TASKS_HEADER"),
						StringTable.GetString("ADV_TASKS_HEADER"), 
						Properties.Resources.Tasks16);

				// History items take their int argument from the page's TASK_ constants instead of
				// literals.
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_RECOVER_DRIVE"),
					null, new EventHandler(imagesPage.OnRecoverDrive), (int) imagesPage.TASK_RECOVER_DRIVE );
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_RECOVER_FF"),
					null, new EventHandler(imagesPage.OnRecoverFiles), (int) imagesPage.TASK_RECOVER_FILES );
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_EXPLORE"),
					null, new EventHandler(imagesPage.OnExplore), (int) imagesPage.TASK_EXPLORE );
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_ARCHIVE"),
					null, new EventHandler(imagesPage.OnArchive), (int) imagesPage.TASK_ARCHIVE );
				// The convert item is added only when the page reports a convert task id other
				// than -1.
				if (imagesPage.TASK_CONVERT_VIRTUAL_DISK != -1)
				{
					historyTaskGroup.AddItem(
						StringTable.GetString("ADV_TASK_CONVERT"),
						null, new EventHandler(imagesPage.OnConvertToVirtualDisk), (int) imagesPage.TASK_CONVERT_VIRTUAL_DISK );
				}
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_MANAGE_STORAGE"),
					null, new EventHandler(imagesPage.OnManageStorage), (int) imagesPage.TASK_MANAGE_STORAGE );
				historyTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_SAVE_FILE"),
					null, new EventHandler(imagesPage.OnSaveHistoryFile), (int) imagesPage.TASK_HISTORY_FILE_SAVE );

				historyTaskGroup.Visible = false;
				imagesPage.TaskGroup = historyTaskGroup;

				// This runs after TaskGroup is assigned, so the page already has its group when it
				// sets the initial menu state.
				imagesPage.SetInitialMenuState();

				// View Group
				ViewGroup = this.sbAdvanced.AddGroup(
						StringTable.GetString("ADV_VIEW_HEADER"),
						StringTable.GetString("ADV_VIEWS_HEADER"),
						Properties.Resources.ViewDetails16);

				// View items pass null instead of an index and call handlers on this class rather
				// than on a page.
				ViewGroup.AddItem( StringTable.GetString("ADV_VIEW_PROGRESS_AND_PERFORMANCE"),
					null, new EventHandler(this.OnSelectProgress), null);
				ViewGroup.AddItem( StringTable.GetString("UIM_TITLE_EVENT_LOG"),
					null, new EventHandler(this.OnSelectEvent), null);

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 5 ", loadStartTime);
				// The array order fixes the tab order, and UpdateSideBarTaskGroup's cases rely on
				// that order.
				m_pages =  new AdvPageBase[] {volPage, imageJobsPage, imagesPage};

				// Adding each page to its TabPage removes it from pnlAdvBase, because a WinForms
				// control has only one parent. Initialized is set last, after docking.
				foreach (AdvPageBase adp in m_pages)
				{
					adp.Connection = this.m_Connection;
					TabPage tp = new TabPage();

					tp.Controls.Add(adp);
					tp.Text = adp.Title;

					this.tabControl.TabPages.Add(tp);
					adp.Dock = DockStyle.Fill;
					adp.Initialized = true;
				}

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 6 ", loadStartTime);
			}
			catch (Exception)
			{
			}

			ProtectorUtils.OutputDebugInfo("PageAdvanced_Load End ", loadStartTime);
		}

		/// <summary>
		/// The IAsyncResult is cast to AsyncResult to recover the delegate, and EndInvoke completes
		/// the call. A failed cast or an exception rethrown by EndInvoke is swallowed by the catch.
		/// </summary>
		private void EndInvokeCallBack(IAsyncResult ar) 
		{
			try
			{
				MethodInvoker invoker = ((System.Runtime.Remoting.Messaging.AsyncResult) ar).AsyncDelegate as MethodInvoker;
				if ( invoker == null )
				{
					return;
				}

				// Call EndInvoke to retrieve the results.
				invoker.EndInvoke(ar);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only the drives page takes this setting, and the call is a no-op before Load creates it.
		/// </summary>
		public void UpdateVisibleDrives(bool showHiddenDrives)
		{
			if (volPage != null)
			{
				volPage.UpdateVisibleDrives(showHiddenDrives);
			}
		}

		// data comes across via notify thread
		public void AddComputerNodeChangeHandlers(VProConnection vProConn)
		{
			// The null check covers calls made before Load has built the pages.
			if (m_pages != null)
			{
				foreach (AdvPageBase adp in m_pages)
				{
					adp.AddComputerNodeChangeHandlers(vProConn);
				}
			}
		}

		// data comes across via notify thread
		public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
		{
			if (m_pages != null)
			{
				foreach (AdvPageBase adp in m_pages)
				{
					adp.RemoveComputerNodeChangeHandlers(vProConn);
				}
			}
		}

		/// <summary>
		/// For example, index 1 shows only the jobs group, and index 3 hides all three. Any other
		/// value, such as -1, leaves visibility unchanged.
		/// </summary>
		private void UpdateSideBarTaskGroup(int index)
		{
			switch (index)
			{
				case 0:
					this.drivesTaskGroup.Visible = true;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = false;
					break;

				case 1:
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = true;
					this.historyTaskGroup.Visible = false;
					break;

				case 2:
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = true;
					break;

				case 3:
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = false;
					break;
			}
		}

		/// <summary>
		/// The base connection is stored even before the pages exist, and Load later copies
		/// m_Connection into each page.
		/// </summary>
		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;
				
				// A null connection is stored in the base but not pushed to the pages, so they
				// keep their previous connection.
				if(base.Connection == null || m_pages == null) return;
				foreach (AdvPageBase adp in m_pages)
				{
					adp.Connection = base.Connection;
				}
			}
		}

		/// <summary>
		/// Notices are fanned out to every page in tab order, whichever tab is selected.
		/// </summary>
		public override void VolumesChanged()
		{
			if (m_pages != null)
			{
				foreach (AdvPageBase adp in m_pages)
				{
					adp.VolumesChanged();
				}
			}
		}

		/// <summary>
		/// As with VolumesChanged, every page is told, not just the visible one.
		/// </summary>
		public override void JobsChanged()
		{
			if (m_pages != null)
			{
				foreach (AdvPageBase adp in m_pages)
				{
					adp.JobsChanged();
				}
			}
		}

		#region Event Handlers

		public void OnSelectEvent(Object sender, EventArgs e)
		{
			// ShowDialog is modal, so the wait cursor covers building the dialog and is reset only
			// after the dialog closes.
			this.Cursor = Cursors.WaitCursor;
			DlgViewEvents viewDlg = new DlgViewEvents(m_Connection.Protector);
			viewDlg.ShowDialog(this);
			//set cursor to stop spin
			this.Cursor = Cursors.Default;
		}


		public void OnSelectProgress(Object sender, EventArgs e)
		{
			// This window's handle is passed to the progress dialog along with two false flags.
			ProtectorUtils.ShowProgressDlg(this.Handle, m_Connection.Protector, false, false);
		}

		/// <summary>
		/// The components container owns the image list, so disposing it releases those images.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.sbAdvanced = new Alvovio.UI.Controls.PelvetroSidebar();
			this.pnlAdvBase = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.m_imageListMain = new System.Windows.Forms.ImageList(this.components);
			this.pnlAdvBase.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbAdvanced
			// 
			this.sbAdvanced.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(247)));
			this.sbAdvanced.Dock = System.Windows.Forms.DockStyle.Left;
			this.sbAdvanced.Location = new System.Drawing.Point(0, 0);
			this.sbAdvanced.Name = "sbAdvanced";
			this.sbAdvanced.SaveSettings = true;
			this.sbAdvanced.SettingsKey = "PelvetroSidebar";
			this.sbAdvanced.Size = new System.Drawing.Size(170, 370);
			this.sbAdvanced.TabIndex = 2;
			// 
			// pnlAdvBase
			// 
			this.pnlAdvBase.Controls.Add(this.tabControl);
			this.pnlAdvBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAdvBase.Location = new System.Drawing.Point(160, 0);
			this.pnlAdvBase.Name = "pnlAdvBase";
			this.pnlAdvBase.Size = new System.Drawing.Size(403, 370);
			this.pnlAdvBase.TabIndex = 3;
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(403, 370);
			this.tabControl.TabIndex = 0;
			// 
			// m_imageListMain
			// 
			this.m_imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.m_imageListMain.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageListMain.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PageAdvanced
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(563, 370);
			this.Controls.Add(this.pnlAdvBase);
			this.Controls.Add(this.sbAdvanced);
			this.Name = "PageAdvanced";
			this.Text = "PageAdvanced";
			this.Load += new System.EventHandler(this.PageAdvanced_Load);
			((System.Configuration.IPersistComponentSettings)(this.sbAdvanced)).LoadComponentSettings();
			this.pnlAdvBase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
