namespace Alvovio.UI.Controls
{
    partial class HighlanderNavBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.FlowLayoutPanel tabsPanel;
	private System.Windows.Forms.Panel pnlProductIcon;
	private System.Windows.Forms.PictureBox pictureBoxProductIcon;
	private System.Windows.Forms.PictureBox pictureBoxTask2Icon;
	private System.Windows.Forms.PictureBox pictureBoxTask1Icon;
	private System.Windows.Forms.LinkLabel linkLabelTask2;
        private System.Windows.Forms.LinkLabel linkLabelTask1;
	private System.Windows.Forms.TextBox txtSearchKnowledgeBase;
	private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.TableLayoutPanel m_tlpGlobalTools;
    private System.Windows.Forms.Panel m_pnlTasks;
    private System.Windows.Forms.Panel m_pnlSearch;
	private System.Windows.Forms.Panel pnlGlobalTasks;
	private System.Windows.Forms.ToolTip m_ttSearch;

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
            this.components = new System.ComponentModel.Container();
            this.m_ttSearch = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGlobalTasks = new System.Windows.Forms.Panel();
            this.m_tlpGlobalTools = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlTasks = new System.Windows.Forms.Panel();
            this.linkLabelTask1 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTask2 = new System.Windows.Forms.LinkLabel();
            this.pictureBoxTask2Icon = new System.Windows.Forms.PictureBox();
            this.pictureBoxTask1Icon = new System.Windows.Forms.PictureBox();
            this.m_pnlSearch = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearchKnowledgeBase = new System.Windows.Forms.TextBox();
            this.tabsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlProductIcon = new System.Windows.Forms.Panel();
            this.pictureBoxProductIcon = new System.Windows.Forms.PictureBox();
            this.pnlGlobalTasks.SuspendLayout();
            this.m_tlpGlobalTools.SuspendLayout();
            this.m_pnlTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask2Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask1Icon)).BeginInit();
            this.m_pnlSearch.SuspendLayout();
            this.pnlProductIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ttSearch
            // 
            this.m_ttSearch.Tag = "";
            // 
            // pnlGlobalTasks
            // 
            this.pnlGlobalTasks.AutoSize = true;
            this.pnlGlobalTasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGlobalTasks.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_tab;
            this.pnlGlobalTasks.Controls.Add(this.m_tlpGlobalTools);
            this.pnlGlobalTasks.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGlobalTasks.Location = new System.Drawing.Point(328, 0);
            this.pnlGlobalTasks.Name = "pnlGlobalTasks";
            this.pnlGlobalTasks.Size = new System.Drawing.Size(275, 50);
            this.pnlGlobalTasks.TabIndex = 0;
            // 
            // m_tlpGlobalTools
            // 
            this.m_tlpGlobalTools.AutoSize = true;
            this.m_tlpGlobalTools.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tlpGlobalTools.BackColor = System.Drawing.Color.Transparent;
            this.m_tlpGlobalTools.ColumnCount = 2;
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.Controls.Add(this.m_pnlTasks, 0, 0);
            this.m_tlpGlobalTools.Controls.Add(this.m_pnlSearch, 1, 0);
            this.m_tlpGlobalTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpGlobalTools.Location = new System.Drawing.Point(0, 0);
            this.m_tlpGlobalTools.Name = "m_tlpGlobalTools";
            this.m_tlpGlobalTools.RowCount = 1;
            this.m_tlpGlobalTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpGlobalTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.m_tlpGlobalTools.Size = new System.Drawing.Size(275, 50);
            this.m_tlpGlobalTools.TabIndex = 6;
            // 
            // m_pnlTasks
            // 
            this.m_pnlTasks.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_pnlTasks.AutoSize = true;
            this.m_pnlTasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_pnlTasks.Controls.Add(this.linkLabelTask1);
            this.m_pnlTasks.Controls.Add(this.linkLabelTask2);
            this.m_pnlTasks.Controls.Add(this.pictureBoxTask2Icon);
            this.m_pnlTasks.Controls.Add(this.pictureBoxTask1Icon);
            this.m_pnlTasks.Location = new System.Drawing.Point(3, 3);
            this.m_pnlTasks.Name = "m_pnlTasks";
            this.m_pnlTasks.Size = new System.Drawing.Size(90, 41);
            this.m_pnlTasks.TabIndex = 0;
            // 
            // linkLabelTask1
            // 
            this.linkLabelTask1.AutoSize = true;
            this.linkLabelTask1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTask1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelTask1.Image = global::Alvovio.UI.Properties.Resources.icn_downtwistygray_16;
            this.linkLabelTask1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelTask1.LinkArea = new System.Windows.Forms.LinkArea(0, 6);
            this.linkLabelTask1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTask1.LinkColor = System.Drawing.Color.Black;
            this.linkLabelTask1.Location = new System.Drawing.Point(25, 2);
            this.linkLabelTask1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabelTask1.Name = "linkLabelTask1";
            this.linkLabelTask1.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.linkLabelTask1.Size = new System.Drawing.Size(62, 13);
            this.linkLabelTask1.TabIndex = 2;
            this.linkLabelTask1.TabStop = true;
            this.linkLabelTask1.Text = "Task 1";
            this.linkLabelTask1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelTask1.Click += new System.EventHandler(this.linkLabelTask1_Click);
            // 
            // linkLabelTask2
            // 
            this.linkLabelTask2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelTask2.AutoSize = true;
            this.linkLabelTask2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTask2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelTask2.Image = global::Alvovio.UI.Properties.Resources.icn_downtwistygray_16;
            this.linkLabelTask2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelTask2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTask2.LinkColor = System.Drawing.Color.Black;
            this.linkLabelTask2.Location = new System.Drawing.Point(25, 25);
            this.linkLabelTask2.Name = "linkLabelTask2";
            this.linkLabelTask2.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.linkLabelTask2.Size = new System.Drawing.Size(62, 13);
            this.linkLabelTask2.TabIndex = 3;
            this.linkLabelTask2.TabStop = true;
            this.linkLabelTask2.Text = "Task 2";
            this.linkLabelTask2.Click += new System.EventHandler(this.linkLabelTask2_Click);
            // 
            // pictureBoxTask2Icon
            // 
            this.pictureBoxTask2Icon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxTask2Icon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTask2Icon.Location = new System.Drawing.Point(3, 22);
            this.pictureBoxTask2Icon.Name = "pictureBoxTask2Icon";
            this.pictureBoxTask2Icon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTask2Icon.TabIndex = 1;
            this.pictureBoxTask2Icon.TabStop = false;
            // 
            // pictureBoxTask1Icon
            // 
            this.pictureBoxTask1Icon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTask1Icon.Location = new System.Drawing.Point(3, 0);
            this.pictureBoxTask1Icon.Name = "pictureBoxTask1Icon";
            this.pictureBoxTask1Icon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTask1Icon.TabIndex = 0;
            this.pictureBoxTask1Icon.TabStop = false;
            // 
            // m_pnlSearch
            // 
            this.m_pnlSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_pnlSearch.AutoSize = true;
            this.m_pnlSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_pnlSearch.Controls.Add(this.btnSearch);
            this.m_pnlSearch.Controls.Add(this.txtSearchKnowledgeBase);
            this.m_pnlSearch.Location = new System.Drawing.Point(99, 3);
            this.m_pnlSearch.Name = "m_pnlSearch";
            this.m_pnlSearch.Size = new System.Drawing.Size(173, 32);
            this.m_pnlSearch.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_tab;
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(150, 7);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // txtSearchKnowledgeBase
            // 
            this.txtSearchKnowledgeBase.Location = new System.Drawing.Point(3, 9);
            this.txtSearchKnowledgeBase.Name = "txtSearchKnowledgeBase";
            this.txtSearchKnowledgeBase.Size = new System.Drawing.Size(144, 20);
            this.txtSearchKnowledgeBase.TabIndex = 4;
            this.txtSearchKnowledgeBase.Leave += new System.EventHandler(this.txtSearchKnowledgeBase_Leave);
            this.txtSearchKnowledgeBase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchKnowledgeBase_KeyUp);
            this.txtSearchKnowledgeBase.Enter += new System.EventHandler(this.txtSearchKnowledgeBase_Enter);
            // 
            // tabsPanel
            // 
            this.tabsPanel.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_tab;
            this.tabsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsPanel.Location = new System.Drawing.Point(80, 0);
            this.tabsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tabsPanel.Name = "tabsPanel";
            this.tabsPanel.Size = new System.Drawing.Size(523, 50);
            this.tabsPanel.TabIndex = 0;
            this.tabsPanel.WrapContents = false;
            // 
            // pnlProductIcon
            // 
            this.pnlProductIcon.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_tab;
            this.pnlProductIcon.Controls.Add(this.pictureBoxProductIcon);
            this.pnlProductIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlProductIcon.Location = new System.Drawing.Point(0, 0);
            this.pnlProductIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProductIcon.Name = "pnlProductIcon";
            this.pnlProductIcon.Size = new System.Drawing.Size(80, 50);
            this.pnlProductIcon.TabIndex = 0;
            // 
            // pictureBoxProductIcon
            // 
            this.pictureBoxProductIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxProductIcon.Location = new System.Drawing.Point(23, 9);
            this.pictureBoxProductIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxProductIcon.Name = "pictureBoxProductIcon";
            this.pictureBoxProductIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxProductIcon.TabIndex = 0;
            this.pictureBoxProductIcon.TabStop = false;
            this.pictureBoxProductIcon.MouseLeave += new System.EventHandler(this.pictureBoxProductIcon_MouseLeave);
            this.pictureBoxProductIcon.Click += new System.EventHandler(this.pictureBoxProductIcon_Click);
            this.pictureBoxProductIcon.MouseEnter += new System.EventHandler(this.pictureBoxProductIcon_MouseEnter);
            // 
            // HighlanderNavBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGlobalTasks);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.pnlProductIcon);
            this.Name = "HighlanderNavBar";
            this.Size = new System.Drawing.Size(603, 50);
            this.pnlGlobalTasks.ResumeLayout(false);
            this.pnlGlobalTasks.PerformLayout();
            this.m_tlpGlobalTools.ResumeLayout(false);
            this.m_tlpGlobalTools.PerformLayout();
            this.m_pnlTasks.ResumeLayout(false);
            this.m_pnlTasks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask2Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask1Icon)).EndInit();
            this.m_pnlSearch.ResumeLayout(false);
            this.m_pnlSearch.PerformLayout();
            this.pnlProductIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
