namespace Alvovio.VPro.VProUI
{
    partial class TimeLineExampleForm
    {
        private System.ComponentModel.IContainer components;
        public TimeLine timelineComplex;
        private System.Windows.Forms.ImageList timeLineImageList;
        private System.Windows.Forms.ImageList DriveStatusImageList;
        public TimeLine timelineSimple;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeLineExampleForm));
            timeLineImageList = new System.Windows.Forms.ImageList(components);
            DriveStatusImageList = new System.Windows.Forms.ImageList(components);
            timelineSimple = new TimeLine();
            timelineComplex = new TimeLine();
            SuspendLayout();
            // 
            // timeLineImageList
            // 
            timeLineImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("timeLineImageList.ImageStream");
            timeLineImageList.TransparentColor = System.Drawing.Color.Transparent;
            timeLineImageList.Images.SetKeyName(0, "Drive.png");
            timeLineImageList.Images.SetKeyName(1, "Folder.png");
            timeLineImageList.Images.SetKeyName(2, "");
            // 
            // DriveStatusImageList
            // 
            DriveStatusImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("DriveStatusImageList.ImageStream");
            DriveStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            DriveStatusImageList.Images.SetKeyName(0, "");
            DriveStatusImageList.Images.SetKeyName(1, "smallstatus-good.png");
            DriveStatusImageList.Images.SetKeyName(2, "smallstatus-warning.png");
            DriveStatusImageList.Images.SetKeyName(3, "smallstatus-red.png");
            // 
            // timelineSimple
            // 
            timelineSimple.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            timelineSimple.BackColor = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineSimple.CategoryImageList = null;
            timelineSimple.CellHeight = 25;
            timelineSimple.CellWidth = 15;
            timelineSimple.CurrentDateColor = System.Drawing.Color.Thistle;
            timelineSimple.DisplayDateColor = System.Drawing.Color.FromArgb(186, 207, 248);
			timelineSimple.DayBackColor = System.Drawing.Color.White;
            timelineSimple.DayHeaderTextColor = System.Drawing.Color.Black;
            timelineSimple.ForeColor = System.Drawing.SystemColors.ControlText;
            timelineSimple.GridBackColor = System.Drawing.Color.White;
            timelineSimple.GridHighlightWeekends = true;
            timelineSimple.GridLineColor = System.Drawing.Color.FromArgb(106, 140, 203);
            timelineSimple.GridSelRowColor = System.Drawing.Color.FromArgb(236, 242, 253);
            timelineSimple.GridWeekendHighlightColor = System.Drawing.Color.FromArgb(236, 242, 253);
            timelineSimple.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineSimple.HeaderGradientEnd = System.Drawing.Color.FromArgb(8, 56, 148);
            timelineSimple.HeaderGradientStart = System.Drawing.Color.FromArgb(90, 134, 214);
            timelineSimple.HeaderSubFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineSimple.HeaderSubGradientEnd = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineSimple.HeaderSubGradientStart = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineSimple.HeaderSubText = null;
            timelineSimple.HeaderSubTextColor = System.Drawing.Color.White;
            timelineSimple.HeaderText = "Simple";
            timelineSimple.HeaderTextColor = System.Drawing.Color.White;
            timelineSimple.HeaderTextMargin = 15;
            timelineSimple.ItemImageList = null;
            timelineSimple.Location = new System.Drawing.Point(12, 12);
            timelineSimple.MonthHeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineSimple.MonthHeaderGradientEnd = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineSimple.MonthHeaderGradientStart = System.Drawing.Color.FromArgb(231, 240, 253);
            timelineSimple.MonthHeaderTextColor = System.Drawing.Color.Black;
            timelineSimple.Name = "timelineSimple";
			timelineSimple.RowHeaderDefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            timelineSimple.RowHeaderExtraColor = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineSimple.RowHeaderGradientEnd = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineSimple.RowHeaderGradientStart = System.Drawing.Color.FromArgb(231, 240, 253);
            timelineSimple.RowHeaderSelGradientEnd = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineSimple.RowHeaderSelGradientStart = System.Drawing.Color.FromArgb(231, 240, 253);
            timelineSimple.RowHeaderSelTextColor = System.Drawing.Color.White;
            timelineSimple.RowHeaderTextColor = System.Drawing.Color.Black;
            timelineSimple.SelectedIndex = -1;
            timelineSimple.SelectRows = false;
            timelineSimple.Size = new System.Drawing.Size(596, 132);
            timelineSimple.TabIndex = 114;
            timelineSimple.TabStop = true;
            timelineSimple.TicksDividerColor = System.Drawing.Color.FromArgb(106, 140, 203);
            // 
            // timelineComplex
            // 
            timelineComplex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            timelineComplex.BackColor = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineComplex.CategoryImageList = DriveStatusImageList;
            timelineComplex.CellHeight = 25;
            timelineComplex.CellWidth = 35;
            timelineComplex.CurrentDateColor = System.Drawing.Color.LightYellow;
            timelineComplex.DisplayDateColor = System.Drawing.Color.FromArgb(186, 207, 248);
            timelineComplex.DayBackColor = System.Drawing.Color.WhiteSmoke;
            timelineComplex.DayHeaderTextColor = System.Drawing.Color.Black;
            timelineComplex.ForeColor = System.Drawing.SystemColors.ControlText;
            timelineComplex.GridBackColor = System.Drawing.Color.White;
            timelineComplex.GridHighlightWeekends = true;
            timelineComplex.GridLineColor = System.Drawing.Color.FromArgb(106, 140, 203);
            timelineComplex.GridSelRowColor = System.Drawing.Color.Yellow;
            timelineComplex.GridWeekendHighlightColor = System.Drawing.Color.FromArgb(236, 242, 253);
            timelineComplex.HeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineComplex.HeaderGradientEnd = System.Drawing.Color.FromArgb(8, 56, 148);
            timelineComplex.HeaderGradientStart = System.Drawing.Color.FromArgb(90, 134, 214);
            timelineComplex.HeaderSubFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineComplex.HeaderSubGradientEnd = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineComplex.HeaderSubGradientStart = System.Drawing.Color.FromArgb(231, 240, 253);
            timelineComplex.HeaderSubText = "Drives";
            timelineComplex.HeaderSubTextColor = System.Drawing.Color.Black;
            timelineComplex.HeaderText = "Complex";
            timelineComplex.HeaderTextColor = System.Drawing.Color.White;
            timelineComplex.HeaderTextMargin = 3;
            timelineComplex.ItemImageList = timeLineImageList;
            timelineComplex.Location = new System.Drawing.Point(12, 159);
            timelineComplex.MonthHeaderFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            timelineComplex.MonthHeaderGradientEnd = System.Drawing.Color.FromArgb(8, 56, 148);
            timelineComplex.MonthHeaderGradientStart = System.Drawing.Color.FromArgb(90, 134, 214);
            timelineComplex.MonthHeaderTextColor = System.Drawing.Color.White;
            timelineComplex.Name = "timelineComplex";
            timelineComplex.RowHeaderDefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            timelineComplex.RowHeaderExtraColor = System.Drawing.Color.FromArgb(172, 199, 247);
            timelineComplex.RowHeaderGradientEnd = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineComplex.RowHeaderGradientStart = System.Drawing.Color.FromArgb(231, 240, 253);
            timelineComplex.RowHeaderSelGradientEnd = System.Drawing.Color.FromArgb(8, 56, 148);
            timelineComplex.RowHeaderSelGradientStart = System.Drawing.Color.FromArgb(163, 193, 246);
            timelineComplex.RowHeaderSelTextColor = System.Drawing.Color.White;
            timelineComplex.RowHeaderTextColor = System.Drawing.Color.Black;
            timelineComplex.SelectedIndex = -1;
            timelineComplex.SelectRows = true;
            timelineComplex.Size = new System.Drawing.Size(596, 185);
            timelineComplex.TabIndex = 113;
            timelineComplex.TabStop = true;
            timelineComplex.TicksDividerColor = System.Drawing.Color.FromArgb(106, 140, 203);
            // 
            // TimeLineExampleForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(620, 356);
            Controls.Add(timelineSimple);
            Controls.Add(timelineComplex);
            Name = "TimeLineExampleForm";
            Text = "TimeLineExampleForm";
            Load += new System.EventHandler(TimeLineExampleForm_Load);
            ResumeLayout(false);
        }
    }
}
