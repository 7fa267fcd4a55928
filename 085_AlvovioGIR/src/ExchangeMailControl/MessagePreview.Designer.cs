namespace Alvovio.GIR.ExchangeMailControl
{
    partial class MessagePreview
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagePreview));
            this.containerPanel = new System.Windows.Forms.Panel();
            this.attachmentsListView = new System.Windows.Forms.ListView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openAttachmentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsAttachmentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attachmentsLabel = new System.Windows.Forms.Label();
            this.bccTextBox = new System.Windows.Forms.RichTextBox();
            this.ccTextBox = new System.Windows.Forms.RichTextBox();
            this.toTextBox = new System.Windows.Forms.RichTextBox();
            this.bccLabel = new System.Windows.Forms.Label();
            this.ccLabel = new System.Windows.Forms.Label();
            this.toLabel = new System.Windows.Forms.Label();
            this.fromTextBox = new System.Windows.Forms.RichTextBox();
            this.subjectTextBox = new System.Windows.Forms.RichTextBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.containerPanel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.BackColor = System.Drawing.Color.White;
            this.containerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.containerPanel.Controls.Add(this.attachmentsListView);
            this.containerPanel.Controls.Add(this.attachmentsLabel);
            this.containerPanel.Controls.Add(this.bccTextBox);
            this.containerPanel.Controls.Add(this.ccTextBox);
            this.containerPanel.Controls.Add(this.toTextBox);
            this.containerPanel.Controls.Add(this.bccLabel);
            this.containerPanel.Controls.Add(this.ccLabel);
            this.containerPanel.Controls.Add(this.toLabel);
            this.containerPanel.Controls.Add(this.fromTextBox);
            this.containerPanel.Controls.Add(this.subjectTextBox);
            this.containerPanel.Controls.Add(this.groupBox);
            this.containerPanel.Controls.Add(this.webBrowser);
            this.containerPanel.Controls.Add(this.richTextBox);
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.Name = "containerPanel";
            // 
            // attachmentsListView
            // 
            resources.ApplyResources(this.attachmentsListView, "attachmentsListView");
            this.attachmentsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.attachmentsListView.ContextMenuStrip = this.contextMenuStrip;
            this.attachmentsListView.MultiSelect = false;
            this.attachmentsListView.Name = "attachmentsListView";
            this.attachmentsListView.UseCompatibleStateImageBehavior = false;
            this.attachmentsListView.View = System.Windows.Forms.View.SmallIcon;
            this.attachmentsListView.DoubleClick += new System.EventHandler(this.OnAttachmentsListViewDoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openAttachmentMenuItem,
            this.saveAsAttachmentMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // openAttachmentMenuItem
            // 
            resources.ApplyResources(this.openAttachmentMenuItem, "openAttachmentMenuItem");
            this.openAttachmentMenuItem.Name = "openAttachmentMenuItem";
            this.openAttachmentMenuItem.Click += new System.EventHandler(this.OnOpenAttachmentMenuItemClick);
            // 
            // saveAsAttachmentMenuItem
            // 
            this.saveAsAttachmentMenuItem.Name = "saveAsAttachmentMenuItem";
            resources.ApplyResources(this.saveAsAttachmentMenuItem, "saveAsAttachmentMenuItem");
            this.saveAsAttachmentMenuItem.Click += new System.EventHandler(this.OnSaveAsAttachmentMenuItemClick);
            // 
            // attachmentsLabel
            // 
            resources.ApplyResources(this.attachmentsLabel, "attachmentsLabel");
            this.attachmentsLabel.ForeColor = System.Drawing.Color.Gray;
            this.attachmentsLabel.Name = "attachmentsLabel";
            // 
            // bccTextBox
            // 
            resources.ApplyResources(this.bccTextBox, "bccTextBox");
            this.bccTextBox.BackColor = System.Drawing.Color.White;
            this.bccTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bccTextBox.Name = "bccTextBox";
            this.bccTextBox.ReadOnly = true;
            // 
            // ccTextBox
            // 
            resources.ApplyResources(this.ccTextBox, "ccTextBox");
            this.ccTextBox.BackColor = System.Drawing.Color.White;
            this.ccTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ccTextBox.Name = "ccTextBox";
            this.ccTextBox.ReadOnly = true;
            // 
            // toTextBox
            // 
            resources.ApplyResources(this.toTextBox, "toTextBox");
            this.toTextBox.BackColor = System.Drawing.Color.White;
            this.toTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toTextBox.Name = "toTextBox";
            this.toTextBox.ReadOnly = true;
            // 
            // bccLabel
            // 
            resources.ApplyResources(this.bccLabel, "bccLabel");
            this.bccLabel.ForeColor = System.Drawing.Color.Gray;
            this.bccLabel.Name = "bccLabel";
            // 
            // ccLabel
            // 
            resources.ApplyResources(this.ccLabel, "ccLabel");
            this.ccLabel.ForeColor = System.Drawing.Color.Gray;
            this.ccLabel.Name = "ccLabel";
            // 
            // toLabel
            // 
            resources.ApplyResources(this.toLabel, "toLabel");
            this.toLabel.ForeColor = System.Drawing.Color.Gray;
            this.toLabel.Name = "toLabel";
            // 
            // fromTextBox
            // 
            resources.ApplyResources(this.fromTextBox, "fromTextBox");
            this.fromTextBox.BackColor = System.Drawing.Color.White;
            this.fromTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fromTextBox.Name = "fromTextBox";
            this.fromTextBox.ReadOnly = true;
            // 
            // subjectTextBox
            // 
            resources.ApplyResources(this.subjectTextBox, "subjectTextBox");
            this.subjectTextBox.BackColor = System.Drawing.Color.White;
            this.subjectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.ReadOnly = true;
            this.subjectTextBox.Resize += new System.EventHandler(this.OnSubjectTextBoxResize);
            // 
            // groupBox
            // 
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnWebBrowserNavigating);
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.White;
            this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox, "richTextBox");
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.OnRichTextBoxLinkClicked);
            // 
            // MessagePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.containerPanel);
            this.Name = "MessagePreview";
            this.Resize += new System.EventHandler(this.OnMessagePreviewResize);
            this.containerPanel.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.RichTextBox fromTextBox;
        private System.Windows.Forms.RichTextBox subjectTextBox;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.RichTextBox toTextBox;
        private System.Windows.Forms.Label bccLabel;
        private System.Windows.Forms.Label ccLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.RichTextBox bccTextBox;
        private System.Windows.Forms.RichTextBox ccTextBox;
        private System.Windows.Forms.Label attachmentsLabel;
        private System.Windows.Forms.ListView attachmentsListView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem openAttachmentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsAttachmentMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

    }
}
