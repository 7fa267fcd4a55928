/*
 * Declares and builds the splash form's controls: a filled, single-bordered panel holding a logo
 * box and three transparent labels. It also creates a timer in the components container whose Tick
 * runs OnTimerTick. The form is borderless, kept out of the taskbar and centred on screen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
    partial class SSFrm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblDetailString;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblCopyrightInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the timer, which was created in that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblCopyrightInfo = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblDetailString = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lblCopyrightInfo);
            this.pnlMain.Controls.Add(this.lblProductName);
            this.pnlMain.Controls.Add(this.lblDetailString);
            this.pnlMain.Controls.Add(this.pbLogo);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(492, 316);
            this.pnlMain.TabIndex = 3;
            // 
            // lblCopyrightInfo
            // 
            this.lblCopyrightInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyrightInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblCopyrightInfo.Location = new System.Drawing.Point(11, 219);
            this.lblCopyrightInfo.Name = "lblCopyrightInfo";
            this.lblCopyrightInfo.Size = new System.Drawing.Size(468, 87);
            this.lblCopyrightInfo.TabIndex = 4;
            this.lblCopyrightInfo.Text = "lblCopyrightInfo";
            // 
            // lblProductName
            // 
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblProductName.Location = new System.Drawing.Point(31, 74);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(448, 20);
            this.lblProductName.TabIndex = 3;
            this.lblProductName.Text = "lblProductName";
            // 
            // lblDetailString
            // 
            this.lblDetailString.BackColor = System.Drawing.Color.Transparent;
            this.lblDetailString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this.lblDetailString.Location = new System.Drawing.Point(50, 95);
            this.lblDetailString.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDetailString.Name = "lblDetailString";
            this.lblDetailString.Size = new System.Drawing.Size(429, 15);
            this.lblDetailString.TabIndex = 2;
            this.lblDetailString.Text = "lblInfoString";
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Location = new System.Drawing.Point(14, 9);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(170, 50);
            this.pbLogo.TabIndex = 1;
            this.pbLogo.TabStop = false;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // SSFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 316);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SSFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
