namespace Alvovio.GIR.SharePointControl {
    partial class RecoveryProgressDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryProgressDlg));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.animationPictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.numRestoredLabel = new System.Windows.Forms.Label();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            this.BaseButtonBar.Controls.SetChildIndex(this.linkLabel1, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.okButton, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.cancelButton, 0);
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // linkLabel1
            // 
            this.BaseButtonBar.SetAutoResize508Label(this.linkLabel1, true);
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelLinkClicked);
            // 
            // animationPictureBox
            // 
            this.animationPictureBox.BackColor = System.Drawing.Color.White;
            this.animationPictureBox.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Copy_Package_v2;
            resources.ApplyResources(this.animationPictureBox, "animationPictureBox");
            this.animationPictureBox.Name = "animationPictureBox";
            this.animationPictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numRestoredLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // numRestoredLabel
            // 
            this.numRestoredLabel.AutoEllipsis = true;
            resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
            this.numRestoredLabel.BackColor = System.Drawing.Color.White;
            this.numRestoredLabel.Name = "numRestoredLabel";
            // 
            // elapsedTimeLabel
            // 
            this.elapsedTimeLabel.AutoEllipsis = true;
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.BackColor = System.Drawing.Color.White;
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnBackgroundWorkerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBackgroundWorkerRunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnBackgroundWorkerProgressChanged);
            // 
            // RecoveryProgressDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.animationPictureBox);
            this.Name = "RecoveryProgressDlg";
            this.Shown += new System.EventHandler(this.OnRecoveryProgressDlgShown);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.animationPictureBox, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox animationPictureBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label numRestoredLabel;
        private System.Windows.Forms.Label elapsedTimeLabel;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
