namespace Alvovio.UI.Wizards
{
    partial class ClassicWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelPage;

        protected Alvovio.UI.Controls.PelvetroButton btnFinish;
        protected Alvovio.UI.Controls.PelvetroButton btnNext;
        protected Alvovio.UI.Controls.PelvetroButton btnBack;
        private System.Windows.Forms.PictureBox pictureBoxWizGraphic;
        protected Alvovio.UI.Controls.PelvetroButton btnCancel;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Panel panelWizardGraphic;
        private System.Windows.Forms.PictureBox pictureBoxProdIcon;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnBack = new Alvovio.UI.Controls.PelvetroButton();
            this.btnNext = new Alvovio.UI.Controls.PelvetroButton();
            this.btnCancel = new Alvovio.UI.Controls.PelvetroButton();
            this.btnFinish = new Alvovio.UI.Controls.PelvetroButton();
            this.pictureBoxWizGraphic = new System.Windows.Forms.PictureBox();
            this.panelPage = new System.Windows.Forms.Panel();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.panelWizardGraphic = new System.Windows.Forms.Panel();
            this.pictureBoxProdIcon = new System.Windows.Forms.PictureBox();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizGraphic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelWizardGraphic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProdIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
            this.panelHeader.BackgroundImage = global::Alvovio.UI.Properties.Resources.wizard_top_graphic;
            this.panelHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(632, 60);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelHeaderPaint);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.LightGray;
            this.panelButtons.Controls.Add(this.btnBack);
            this.panelButtons.Controls.Add(this.btnNext);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnFinish);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 459);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(632, 40);
            this.panelButtons.TabIndex = 1;
            this.panelButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnButtonBarPaint);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnBack.Location = new System.Drawing.Point(364, 9);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "BTN_WIZARD_BACK";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.OnBack);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNext.Location = new System.Drawing.Point(444, 9);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "BTN_WIZARD_NEXT";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.OnNext);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(540, 9);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "BTN_WIZARD_CANCEL";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFinish.Location = new System.Drawing.Point(444, 9);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(0);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 23);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "BTN_WIZARD_FINISH";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.OnFinish);
            // 
            // pictureBoxWizGraphic
            // 
            this.pictureBoxWizGraphic.BackgroundImage = global::Alvovio.UI.Properties.Resources.wizard_no_logo_160x424;
            this.pictureBoxWizGraphic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxWizGraphic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxWizGraphic.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxWizGraphic.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxWizGraphic.Name = "pictureBoxWizGraphic";
            this.pictureBoxWizGraphic.Size = new System.Drawing.Size(163, 399);
            this.pictureBoxWizGraphic.TabIndex = 3;
            this.pictureBoxWizGraphic.TabStop = false;
            // 
            // panelPage
            // 
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(163, 60);
            this.panelPage.Margin = new System.Windows.Forms.Padding(0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(469, 399);
            this.panelPage.TabIndex = 4;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLogo.Location = new System.Drawing.Point(17, 339);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(128, 50);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogo.TabIndex = 5;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            // 
            // panelWizardGraphic
            // 
            this.panelWizardGraphic.Controls.Add(this.pictureBoxProdIcon);
            this.panelWizardGraphic.Controls.Add(this.pictureBoxLogo);
            this.panelWizardGraphic.Controls.Add(this.pictureBoxWizGraphic);
            this.panelWizardGraphic.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelWizardGraphic.Location = new System.Drawing.Point(0, 60);
            this.panelWizardGraphic.Name = "panelWizardGraphic";
            this.panelWizardGraphic.Size = new System.Drawing.Size(163, 399);
            this.panelWizardGraphic.TabIndex = 6;
            // 
            // pictureBoxProdIcon
            // 
            this.pictureBoxProdIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxProdIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxProdIcon.Location = new System.Drawing.Point(95, 20);
            this.pictureBoxProdIcon.Name = "pictureBoxProdIcon";
            this.pictureBoxProdIcon.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxProdIcon.TabIndex = 6;
            this.pictureBoxProdIcon.TabStop = false;
            this.pictureBoxProdIcon.Visible = false;
            // 
            // ClassicWizard
            // 
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 499);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.panelWizardGraphic);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 380);
            this.Name = "ClassicWizard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ClassicWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClassicWizard_FormClosing);
            this.Resize += new System.EventHandler(this.OnResize);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWizGraphic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelWizardGraphic.ResumeLayout(false);
            this.panelWizardGraphic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProdIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
