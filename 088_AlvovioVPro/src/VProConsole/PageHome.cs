/*
 * Runs the console's home page: a table of four panes (schedule, storage history, shortcuts,
 * threat status) that is swapped for a reconnect pane while the connection is down. The Connection
 * setter pushes each new connection down to the panes. Job and volume change notices refresh the
 * schedule and history panes, but only while the page is visible; otherwise a flag defers the
 * refresh until VisibleChanged fires. The shortcut click handlers act only after
 * ValidateConnection succeeds.
 */
using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProConsole
{
	public class PageHome : PageBase
	{
		#region Data Items
		/// <summary>
		/// Keeps the container given to the constructor, which also passes it to the base page.
		/// </summary>
		public Control				m_Container;
		#endregion
		#region Form Control Items
		private System.Windows.Forms.TableLayoutPanel pnlTblLayout;
		private Alvovio.VPro.VProUI.PaneSchedule paneSchedule1;
		private Alvovio.VPro.VProConsole.PaneHistory paneHistory1;
        private Alvovio.VPro.VProConsole.PaneShortcuts paneShortcuts1;
        private Alvovio.VPro.VProConsole.PaneThreatCon paneThreatCon;
		private System.ComponentModel.IContainer components;
		#endregion

		public PageHome(Control container, Alvovio.VPro.VProUI.VProConnection vProConn) : base(container, vProConn)
		{
			m_Container = container;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because the panes only exist from that point, and the
			// resource strings replace the designer's fixed header texts.
			this.Text = Alvovio.Resources.StringTable.GetString("TITLE_PAGEHOME");
            
            // Created once here but not added to Controls until SetDisconnected, so the same
            // instance is reused on every disconnect.
            paneReconnect = new PaneReconnect(this);

            this.paneSchedule1.HeaderText = Alvovio.Resources.StringTable.GetString("HOME_PAGE_SCHEDULE_HDR");
            paneHistory1.HeaderText = Alvovio.Resources.StringTable.GetString("HOME_PAGE_STORAGE_HDR");

			////////////////////////////////////////////////////////////////////////////////////////////////////////////
		}

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetDisconnected(string sComputerName) - 
        //
        public void SetDisconnected(string sComputerName)
        {
            // Dock Fill makes the pane cover the whole page, so the Location and Size set below
            // are overridden by docking.
            this.paneReconnect.BackColor = System.Drawing.Color.White;
            this.paneReconnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneReconnect.Location = new System.Drawing.Point(3, 173);
            this.paneReconnect.Name = "paneReconnect";
            this.paneReconnect.Size = new System.Drawing.Size(253, 165);
            this.paneReconnect.TabIndex = 1;

            paneReconnect.SetComputerName(sComputerName);

            // Only one of the table and the reconnect pane sits in Controls at a time; the table
            // is kept, not disposed, so SetConnected can add the same instance back.
            this.Controls.Remove(this.pnlTblLayout);
            this.Controls.Add(this.paneReconnect);

            // The shortcut and threat panes are told of the lost connection even though they are
            // hidden along with the table.
            paneShortcuts1.SetConnected(false);
            paneThreatCon.SetConnected(false);
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetConnected() - 
        //
        public void SetConnected()
        {
            // Reverses SetDisconnected; removing a control that is not in the collection has no
            // effect in WinForms, so calling this while already connected is harmless.
            this.Controls.Remove(paneReconnect);
            this.Controls.Add(this.pnlTblLayout);
            paneShortcuts1.SetConnected(true);
            paneThreatCon.SetConnected(true);
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // JobsChanged() - 
        //
        public override void JobsChanged ()
        {
            // Refreshes now if visible; otherwise UpdatePagePieces sets the deferred flag.
            UpdatePagePieces();
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // VolumesChanged() - 
        //
        public override void VolumesChanged ()
        {
            UpdatePagePieces();
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // PageHome_Load - 
        //
		private void PageHome_Load(object sender, System.EventArgs e)
		{
		}
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // m_llBackupMyComputerNow_Click - 
        //
        public void m_llBackupMyComputerNow_Click(object sender, System.EventArgs e)
        {
            // When ValidateConnection returns false, no shortcut action runs.
            if (ValidateConnection())
            {
                paneShortcuts1.RunBackupJobNow();
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // m_llRecoveryMyComputer_Click - 
        //
        public void m_llRecoveryMyComputer_Click(object sender, System.EventArgs e)
        {
            if (ValidateConnection())
            {
                paneShortcuts1.RecoverDrives();
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // m_llRecoverMyFiles_Click - 
        //
        public void m_llRecoverMyFiles_Click(object sender, System.EventArgs e)
        {
            if (ValidateConnection())
            {
                paneShortcuts1.RecoverFiles();
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        PaneReconnect paneReconnect;
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // PageHome_VisibleChanged - Causes items on the page to be refreshed when page is visible
        //
        bool m_bUpdatePieces;
		private void PageHome_VisibleChanged(object sender, System.EventArgs e)
		{
			// The flag is set by UpdatePagePieces while hidden. For example, three JobsChanged
			// calls while hidden cause a single refresh when the page is shown, because the flag
			// is cleared first.
			if (Visible && m_bUpdatePieces)
			{
				m_bUpdatePieces = false;
				UpdatePagePieces();
			}
		}
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // Connection (Set) - 
        //
        public override Alvovio.VPro.VProUI.VProConnection Connection
        {
            set
            {
                // The base is set first so that the Connection getter below returns the new value.
                base.Connection = value;
				
                // A null connection leaves the schedule and history panes holding their previous
                // connection, while the shortcut and threat panes do receive null.
                if (Connection != null)
                {
                    paneSchedule1.Connection = Connection;
                    paneHistory1.Connection = Connection;
                }
				paneShortcuts1.Connection = Connection;
				paneThreatCon.Connection = Connection;
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // SetDisconnectedComputerName (set) - 
        //
        public string SetDisconnectedComputerName
        {
            set
            {
                // Guards against the reconnect pane not having been created yet.
                if (this.paneReconnect != null)
                {
                    this.paneReconnect.SetComputerName(value);
                }
            }
        }

		/// <summary>
		/// UpdatePagePieces - Updates the two main sub-panes on the HomePage.
		/// </summary>
		private void UpdatePagePieces()
		{
			// Hidden pages skip the work and mark it for the next VisibleChanged.
			if (Visible)
			{
				paneSchedule1.UpdateStatusIcon();
				paneHistory1.UpdateHistory();
			}
			else
				m_bUpdatePieces = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds a two-column (50/50), three-row (45/33/22 percent) grid: the schedule spans both
		/// columns of row 0, history fills column 0 of rows 1–2, shortcuts are in column 1 row 1,
		/// and the threat pane is in column 1 row 2.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlTblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.paneSchedule1 = new Alvovio.VPro.VProUI.PaneSchedule();
            this.paneHistory1 = new Alvovio.VPro.VProConsole.PaneHistory();
            this.paneShortcuts1 = new Alvovio.VPro.VProConsole.PaneShortcuts();
            this.paneThreatCon = new Alvovio.VPro.VProConsole.PaneThreatCon();
            this.pnlTblLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTblLayout
            //
            this.pnlTblLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTblLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pnlTblLayout.ColumnCount = 2;
            this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlTblLayout.Controls.Add(this.paneSchedule1, 0, 0);
            this.pnlTblLayout.Controls.Add(this.paneHistory1, 0, 1);
            this.pnlTblLayout.Controls.Add(this.paneShortcuts1, 1, 1);
            this.pnlTblLayout.Controls.Add(this.paneThreatCon, 1, 2);
            this.pnlTblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTblLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlTblLayout.Name = "pnlTblLayout";
            this.pnlTblLayout.Padding = new System.Windows.Forms.Padding(5);
            this.pnlTblLayout.RowCount = 3;
            this.pnlTblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.pnlTblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.pnlTblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.pnlTblLayout.Size = new System.Drawing.Size(542, 400);
            this.pnlTblLayout.TabIndex = 0;
            // 
            // paneSchedule1
            //
            this.paneSchedule1.BackColor = System.Drawing.Color.White;
            this.pnlTblLayout.SetColumnSpan(this.paneSchedule1, 2);
            this.paneSchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneSchedule1.HeaderText = "Recovery Point Schedule";
            this.paneSchedule1.Location = new System.Drawing.Point(10, 10);
            this.paneSchedule1.Margin = new System.Windows.Forms.Padding(5);
            this.paneSchedule1.Name = "paneSchedule1";
            this.paneSchedule1.Size = new System.Drawing.Size(522, 165);
            this.paneSchedule1.TabIndex = 0;
            // 
            // paneHistory1
            //
            this.paneHistory1.BackColor = System.Drawing.Color.White;
            this.paneHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneHistory1.HeaderText = "Recovery Point Storage";
            this.paneHistory1.Location = new System.Drawing.Point(10, 185);
            this.paneHistory1.Margin = new System.Windows.Forms.Padding(5);
            this.paneHistory1.Name = "paneHistory1";
            this.pnlTblLayout.SetRowSpan(this.paneHistory1, 2);
            this.paneHistory1.Size = new System.Drawing.Size(256, 205);
            this.paneHistory1.TabIndex = 1;
            // 
            // paneShortcuts1
            //
            this.paneShortcuts1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paneShortcuts1.BackColor = System.Drawing.Color.White;
            this.paneShortcuts1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneShortcuts1.HeaderText = "HEADER_SHORTCUTS";
            this.paneShortcuts1.Location = new System.Drawing.Point(276, 185);
            this.paneShortcuts1.Margin = new System.Windows.Forms.Padding(5);
            this.paneShortcuts1.Name = "paneShortcuts1";
            this.paneShortcuts1.Size = new System.Drawing.Size(256, 118);
            this.paneShortcuts1.TabIndex = 2;
            // 
            // paneThreatCon
            //
            this.paneThreatCon.BackColor = System.Drawing.Color.White;
            this.paneThreatCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneThreatCon.HeaderText = "TITLE_THREATCON";
            this.paneThreatCon.Location = new System.Drawing.Point(276, 313);
            this.paneThreatCon.Margin = new System.Windows.Forms.Padding(5);
            this.paneThreatCon.Name = "paneThreatCon";
            this.paneThreatCon.Size = new System.Drawing.Size(256, 77);
            this.paneThreatCon.TabIndex = 2;
            // 
            // PageHome
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(542, 400);
            this.Controls.Add(this.pnlTblLayout);
            this.Name = "PageHome";
            this.Load += new System.EventHandler(this.PageHome_Load);
            this.VisibleChanged += new System.EventHandler(this.PageHome_VisibleChanged);
            this.pnlTblLayout.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
