/*
 * Builds a pane headed "Options" whose details-view list shows four fixed option names with a
 * state each, all set up by InitializeComponent from the constructor.
 */
namespace Alvovio.VPro.VProConsole
{
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;

	using Alvovio.UI.Controls;

	public class PaneOptions : Alvovio.UI.Controls.HomePagePane
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvOptions;
		private System.Windows.Forms.ColumnHeader lvHdrName;
		private System.Windows.Forms.ColumnHeader lvHdrLicensed;

		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only when disposing is true and the container exists,
			// while base.Dispose runs either way.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1;
			System.Windows.Forms.ListViewItem listViewItem2;
			System.Windows.Forms.ListViewItem listViewItem3;
			System.Windows.Forms.ListViewItem listViewItem4;
			string[] stringArray1;
			string[] stringArray2;
			string[] stringArray3;
			string[] stringArray4;
			stringArray1 = new string[] {
        "Restore Anyware",
        "Licensed"};
			listViewItem1 = new System.Windows.Forms.ListViewItem(stringArray1, -1);
			stringArray2 = new string[] {
        "LightsOut",
        "Purchase"};
			listViewItem2 = new System.Windows.Forms.ListViewItem(stringArray2, -1);
			stringArray3 = new string[] {
        "Incrementals",
        "Licensed"};
			listViewItem3 = new System.Windows.Forms.ListViewItem(stringArray3, -1);
			stringArray4 = new string[] {
        "One to One Management",
        "Purchase"};
			listViewItem4 = new System.Windows.Forms.ListViewItem(stringArray4, -1);
			this.lvOptions = new System.Windows.Forms.ListView();
			this.lvHdrName = new System.Windows.Forms.ColumnHeader();
			this.lvHdrLicensed = new System.Windows.Forms.ColumnHeader();
			base.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			base.ContentPanel.Controls.Add(this.lvOptions);
			// 
			// pelvetroDropDownButton
			// 
			this.pelvetroDropDownButton.ArrowAccent = true;
			this.pelvetroDropDownButton.ArrowDirection = Alvovio.UI.Controls.PelvetroDropDownButton.Direction.Up;
			this.pelvetroDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.pelvetroDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
			this.pelvetroDropDownButton.Location = new System.Drawing.Point(223, 0);
			this.pelvetroDropDownButton.Name = "pelvetroDropDownButton";
			this.pelvetroDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pelvetroDropDownButton.TabIndex = 2;
			this.pelvetroDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lvOptions
			// 
			this.lvOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvHdrName,
            this.lvHdrLicensed});
			this.lvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvOptions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
			this.lvOptions.GridLines = true;
			this.lvOptions.Location = new System.Drawing.Point(0, 0);
			this.lvOptions.Name = "lvOptions";
			this.lvOptions.Size = new System.Drawing.Size(250, 224);
			this.lvOptions.TabIndex = 1;
			this.lvOptions.UseCompatibleStateImageBehavior = false;
			this.lvOptions.View = System.Windows.Forms.View.Details;
			// 
			// lvHdrName
			// 
			this.lvHdrName.Text = "Name";
			this.lvHdrName.Width = 186;
			// 
			// lvHdrLicensed
			// 
			this.lvHdrLicensed.Text = "State";
			this.lvHdrLicensed.Width = 102;
			// 
			// PaneOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "Options";
			this.Name = "PaneOptions";
			base.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public PaneOptions()
		{
			InitializeComponent();
		}
	}
}
