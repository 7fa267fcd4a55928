namespace BranchCFG
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLastSyncTime = new System.Windows.Forms.Label();
            this.labelPromptFullSync = new System.Windows.Forms.Label();
            this.btnService = new System.Windows.Forms.Button();
            this.btnSync = new System.Windows.Forms.Button();
            this.btnCentral = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.LinkLabel();
            this.linkLabelReregister = new System.Windows.Forms.LinkLabel();
            this.btnShowMore = new System.Windows.Forms.LinkLabel();
            this.lvLog = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtStatus = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNeedSync = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.Label();
            this.txtCentralAddr = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBranchInfo = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.Label();
            this.txtBranchSiteID = new System.Windows.Forms.Label();
            this.txtARCDB = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.pictureBoxLogo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Font = null;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.AccessibleDescription = null;
            this.pictureBoxLogo.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.BackgroundImage = null;
            this.pictureBoxLogo.Font = null;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxLogo, resources.GetString("pictureBoxLogo.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // panel5
            // 
            this.panel5.AccessibleDescription = null;
            this.panel5.AccessibleName = null;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackgroundImage = null;
            this.panel5.Controls.Add(this.linkHelp);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.txtLastSyncTime);
            this.panel5.Controls.Add(this.labelPromptFullSync);
            this.panel5.Controls.Add(this.btnService);
            this.panel5.Controls.Add(this.btnSync);
            this.panel5.Controls.Add(this.btnCentral);
            this.panel5.Controls.Add(this.btnRefresh);
            this.panel5.Controls.Add(this.linkLabelReregister);
            this.panel5.Controls.Add(this.btnShowMore);
            this.panel5.Controls.Add(this.lvLog);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.txtStatus);
            this.panel5.Controls.Add(this.label8);
            this.panel5.Controls.Add(this.txtNeedSync);
            this.panel5.Controls.Add(this.txtPort);
            this.panel5.Controls.Add(this.txtCentralAddr);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Name = "panel5";
            this.toolTip1.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            // 
            // linkHelp
            // 
            this.linkHelp.AccessibleDescription = null;
            this.linkHelp.AccessibleName = null;
            resources.ApplyResources(this.linkHelp, "linkHelp");
            this.linkHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkHelp.Font = null;
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.TabStop = true;
            this.toolTip1.SetToolTip(this.linkHelp, resources.GetString("linkHelp.ToolTip"));
            this.linkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // txtLastSyncTime
            // 
            this.txtLastSyncTime.AccessibleDescription = null;
            this.txtLastSyncTime.AccessibleName = null;
            resources.ApplyResources(this.txtLastSyncTime, "txtLastSyncTime");
            this.txtLastSyncTime.Name = "txtLastSyncTime";
            this.toolTip1.SetToolTip(this.txtLastSyncTime, resources.GetString("txtLastSyncTime.ToolTip"));
            // 
            // labelPromptFullSync
            // 
            this.labelPromptFullSync.AccessibleDescription = null;
            this.labelPromptFullSync.AccessibleName = null;
            resources.ApplyResources(this.labelPromptFullSync, "labelPromptFullSync");
            this.labelPromptFullSync.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelPromptFullSync.Name = "labelPromptFullSync";
            this.toolTip1.SetToolTip(this.labelPromptFullSync, resources.GetString("labelPromptFullSync.ToolTip"));
            // 
            // btnService
            // 
            this.btnService.AccessibleDescription = null;
            this.btnService.AccessibleName = null;
            resources.ApplyResources(this.btnService, "btnService");
            this.btnService.BackgroundImage = null;
            this.btnService.Font = null;
            this.btnService.Name = "btnService";
            this.toolTip1.SetToolTip(this.btnService, resources.GetString("btnService.ToolTip"));
            this.btnService.UseVisualStyleBackColor = true;
            this.btnService.Click += new System.EventHandler(this.btnService_LinkClicked);
            // 
            // btnSync
            // 
            this.btnSync.AccessibleDescription = null;
            this.btnSync.AccessibleName = null;
            resources.ApplyResources(this.btnSync, "btnSync");
            this.btnSync.BackgroundImage = null;
            this.btnSync.Font = null;
            this.btnSync.Name = "btnSync";
            this.toolTip1.SetToolTip(this.btnSync, resources.GetString("btnSync.ToolTip"));
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.btnSync_LinkClicked);
            // 
            // btnCentral
            // 
            this.btnCentral.AccessibleDescription = null;
            this.btnCentral.AccessibleName = null;
            resources.ApplyResources(this.btnCentral, "btnCentral");
            this.btnCentral.BackgroundImage = null;
            this.btnCentral.Font = null;
            this.btnCentral.Name = "btnCentral";
            this.toolTip1.SetToolTip(this.btnCentral, resources.GetString("btnCentral.ToolTip"));
            this.btnCentral.UseVisualStyleBackColor = true;
            this.btnCentral.Click += new System.EventHandler(this.btnCentral_LinkClicked);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleDescription = null;
            this.btnRefresh.AccessibleName = null;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.TabStop = true;
            this.toolTip1.SetToolTip(this.btnRefresh, resources.GetString("btnRefresh.ToolTip"));
            this.btnRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnRefresh_LinkClicked);
            // 
            // linkLabelReregister
            // 
            this.linkLabelReregister.AccessibleDescription = null;
            this.linkLabelReregister.AccessibleName = null;
            resources.ApplyResources(this.linkLabelReregister, "linkLabelReregister");
            this.linkLabelReregister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelReregister.Name = "linkLabelReregister";
            this.linkLabelReregister.TabStop = true;
            this.toolTip1.SetToolTip(this.linkLabelReregister, resources.GetString("linkLabelReregister.ToolTip"));
            this.linkLabelReregister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnReregister_LinkClicked);
            // 
            // btnShowMore
            // 
            this.btnShowMore.AccessibleDescription = null;
            this.btnShowMore.AccessibleName = null;
            resources.ApplyResources(this.btnShowMore, "btnShowMore");
            this.btnShowMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowMore.Name = "btnShowMore";
            this.btnShowMore.TabStop = true;
            this.toolTip1.SetToolTip(this.btnShowMore, resources.GetString("btnShowMore.ToolTip"));
            this.btnShowMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnShowMore_LinkClicked);
            // 
            // lvLog
            // 
            this.lvLog.AccessibleDescription = null;
            this.lvLog.AccessibleName = null;
            resources.ApplyResources(this.lvLog, "lvLog");
            this.lvLog.BackgroundImage = null;
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader2});
            this.lvLog.Font = null;
            this.lvLog.FullRowSelect = true;
            this.lvLog.GridLines = true;
            this.lvLog.Name = "lvLog";
            this.toolTip1.SetToolTip(this.lvLog, resources.GetString("lvLog.ToolTip"));
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = System.Windows.Forms.View.Details;
            this.lvLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvLog_ColumnClick);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // panel7
            // 
            this.panel7.AccessibleDescription = null;
            this.panel7.AccessibleName = null;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.BackColor = System.Drawing.SystemColors.Control;
            this.panel7.BackgroundImage = null;
            this.panel7.Font = null;
            this.panel7.Name = "panel7";
            this.toolTip1.SetToolTip(this.panel7, resources.GetString("panel7.ToolTip"));
            // 
            // txtStatus
            // 
            this.txtStatus.AccessibleDescription = null;
            this.txtStatus.AccessibleName = null;
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStatus.Name = "txtStatus";
            this.toolTip1.SetToolTip(this.txtStatus, resources.GetString("txtStatus.ToolTip"));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // txtNeedSync
            // 
            this.txtNeedSync.AccessibleDescription = null;
            this.txtNeedSync.AccessibleName = null;
            resources.ApplyResources(this.txtNeedSync, "txtNeedSync");
            this.txtNeedSync.ForeColor = System.Drawing.Color.Red;
            this.txtNeedSync.Name = "txtNeedSync";
            this.toolTip1.SetToolTip(this.txtNeedSync, resources.GetString("txtNeedSync.ToolTip"));
            // 
            // txtPort
            // 
            this.txtPort.AccessibleDescription = null;
            this.txtPort.AccessibleName = null;
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.AutoEllipsis = true;
            this.txtPort.Name = "txtPort";
            this.toolTip1.SetToolTip(this.txtPort, resources.GetString("txtPort.ToolTip"));
            // 
            // txtCentralAddr
            // 
            this.txtCentralAddr.AccessibleDescription = null;
            this.txtCentralAddr.AccessibleName = null;
            resources.ApplyResources(this.txtCentralAddr, "txtCentralAddr");
            this.txtCentralAddr.AutoEllipsis = true;
            this.txtCentralAddr.Name = "txtCentralAddr";
            this.toolTip1.SetToolTip(this.txtCentralAddr, resources.GetString("txtCentralAddr.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // panel4
            // 
            this.panel4.AccessibleDescription = null;
            this.panel4.AccessibleName = null;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BackgroundImage = null;
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.btnBranchInfo);
            this.panel4.Controls.Add(this.txtDescription);
            this.panel4.Controls.Add(this.txtBranchSiteID);
            this.panel4.Controls.Add(this.txtARCDB);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.label1.UseMnemonic = false;
            // 
            // btnBranchInfo
            // 
            this.btnBranchInfo.AccessibleDescription = null;
            this.btnBranchInfo.AccessibleName = null;
            resources.ApplyResources(this.btnBranchInfo, "btnBranchInfo");
            this.btnBranchInfo.BackgroundImage = null;
            this.btnBranchInfo.Font = null;
            this.btnBranchInfo.Name = "btnBranchInfo";
            this.toolTip1.SetToolTip(this.btnBranchInfo, resources.GetString("btnBranchInfo.ToolTip"));
            this.btnBranchInfo.UseVisualStyleBackColor = true;
            this.btnBranchInfo.Click += new System.EventHandler(this.btnBranchInfo_LinkClicked);
            // 
            // txtDescription
            // 
            this.txtDescription.AccessibleDescription = null;
            this.txtDescription.AccessibleName = null;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.AutoEllipsis = true;
            this.txtDescription.Name = "txtDescription";
            this.toolTip1.SetToolTip(this.txtDescription, resources.GetString("txtDescription.ToolTip"));
            this.txtDescription.UseMnemonic = false;
            // 
            // txtBranchSiteID
            // 
            this.txtBranchSiteID.AccessibleDescription = null;
            this.txtBranchSiteID.AccessibleName = null;
            resources.ApplyResources(this.txtBranchSiteID, "txtBranchSiteID");
            this.txtBranchSiteID.AutoEllipsis = true;
            this.txtBranchSiteID.Name = "txtBranchSiteID";
            this.toolTip1.SetToolTip(this.txtBranchSiteID, resources.GetString("txtBranchSiteID.ToolTip"));
            this.txtBranchSiteID.UseMnemonic = false;
            // 
            // txtARCDB
            // 
            this.txtARCDB.AccessibleDescription = null;
            this.txtARCDB.AccessibleName = null;
            resources.ApplyResources(this.txtARCDB, "txtARCDB");
            this.txtARCDB.AutoEllipsis = true;
            this.txtARCDB.Name = "txtARCDB";
            this.toolTip1.SetToolTip(this.txtARCDB, resources.GetString("txtARCDB.ToolTip"));
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 5000;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.ReshowDelay = 500;
            this.toolTip1.ShowAlways = true;
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label txtDescription;
        private System.Windows.Forms.Label txtBranchSiteID;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel btnRefresh;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label txtARCDB;
        private System.Windows.Forms.LinkLabel btnShowMore;
        private System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label txtStatus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label txtNeedSync;
        private System.Windows.Forms.Label txtPort;
        private System.Windows.Forms.Label txtCentralAddr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnService;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Button btnCentral;
        private System.Windows.Forms.Button btnBranchInfo;
        private System.Windows.Forms.Label labelPromptFullSync;
        private System.Windows.Forms.Label txtLastSyncTime;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.LinkLabel linkLabelReregister;
    }
}
