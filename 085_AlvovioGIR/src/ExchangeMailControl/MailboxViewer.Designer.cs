namespace Alvovio.GIR.ExchangeMailControl {
    partial class MailboxViewer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxViewer));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.folderList = new FolderList();
            this.mailViewer = new MailViewer();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.folderList);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.mailViewer);
            // 
            // folderList
            // 
            this.folderList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.folderList, "folderList");
            this.folderList.Name = "folderList";
            this.folderList.ResumeEngine = null;
            this.folderList.ShowDeletedMessages = true;
            this.folderList.SuspendEngine = null;
            // 
            // mailViewer
            // 
            this.mailViewer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mailViewer, "mailViewer");
            this.mailViewer.HideReadingPane = false;
            this.mailViewer.Name = "mailViewer";
            // 
            // MailboxViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.Controls.Add(this.splitContainer);
            this.Name = "MailboxViewer";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public FolderList folderList;
        public MailViewer mailViewer;
        public System.Windows.Forms.SplitContainer splitContainer;
    }
}
