namespace Alvovio.UI.Controls {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Alvovio.UI.Themes;

	/// <summary>
	/// StatusBar is a UI control that is components of the bottom portion of the application window.
	/// The status bar displays information about the current state of what is going on in the application.
	/// The status bar is usually contextual and will display different options based on what the end user is doing at the time.
	/// </summary>
	[ToolboxBitmap(typeof(StatusStrip))]
	[Designer(typeof(StatusBar.StatusBarDesigner))]
	public class StatusBar : UserControl {
		/// <summary>
		/// StatusBarDesigner is a designer class that corresponds to the StatusBar UI control.
		/// It is used to fine-tune the default set of properties for the control.
		/// </summary>
		internal class StatusBarDesigner : ParentControlDesigner {
			/// <summary>
			/// Removes certain properties from appearing in the Properties or Actions pane, so that unsupported or unsafe functionality can be hidden from the user.
			/// </summary>
			/// <param name="properties">An IDictionary containing the properties for the component or control associated with this document designer.</param>
			protected override void PostFilterProperties(IDictionary properties) {
				// This only hides the properties from the designer. Code can still set them.
				properties.Remove("AllowDrop");
				properties.Remove("Anchor");
				properties.Remove("AutoRelocate");
				properties.Remove("AutoScroll");
				properties.Remove("AutoScrollMargin");
				properties.Remove("AutoScrollMinSize");
				properties.Remove("AutoSize");
				properties.Remove("AutoValidate");
				properties.Remove("BackColor");
				properties.Remove("BackgroundImage");
				properties.Remove("BackgroundImageLayout");
				properties.Remove("BorderStyle");
				properties.Remove("CausesValidation");
				properties.Remove("ContextMenuStrip");
				properties.Remove("Cursor");
				properties.Remove("Dock");
				properties.Remove("Enabled");
				properties.Remove("Font");
				properties.Remove("FontColor");
				properties.Remove("ForeColor");
				properties.Remove("GenerateMember");
				properties.Remove("ImeMode");
				properties.Remove("Location");
				properties.Remove("Locked");
				properties.Remove("Margin");
				properties.Remove("MaximumSize");
				properties.Remove("MinimumSize");
				properties.Remove("Modifiers");
				properties.Remove("Padding");
				properties.Remove("RaftingSides");
				properties.Remove("RaiseMouseEnterLeaveEventsForScrollBars");
				properties.Remove("Size");
				properties.Remove("TabIndex");
				properties.Remove("TabStop");
				properties.Remove("Tag");
				properties.Remove("UseWaitCursor");
				properties.Remove("Visible");
				base.PostFilterProperties(properties);
			}
		}

		#region Instance Data
		private IContainer components;
		private ImageList imageList;
		private PictureBox pictureBoxLogo;

		private Image brandImage = Enterprise.GetProductLogo(Enterprise.LogoSize.Small);
		private Color brandImageTransparencyKey = Enterprise.StatusBar.GradientFillEndColor;
		private string statusBarText = "";	// Mono cannot create a window whose caption is null
		private Queue<string> history = new Queue<string>();
		private int maxHistory = 25;
		private int widthAdjust = 0;
		private string m_sLogoUrl = @"http://www.alvovio.com";
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor method for StatusBar.
		/// </summary>
		public StatusBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set after InitializeComponent so the theme height overrides the designer size of 30.
			this.Height = Enterprise.StatusBar.Height;

			// Replaces the logo set by the field initializer with the first image in the image
			// list.
			this.brandImage = (this.imageList.Images[0] as Bitmap);

			// This enables double buffering by eliminating intermediate refreshes.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.UpdateStyles();

			// DockChanged is already wired at this point, so it keeps the bar at the bottom from
			// here on.
			this.Dock = DockStyle.Bottom;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Control text displayed in the control.
		/// </summary>
		public override string Text {
			get {
				return this.statusBarText;
			}
			set {
				this.statusBarText = value;
				// Repaints right away, before the history is updated.
				this.Refresh();

				// Drops the oldest entry before adding once the queue is full, so the count never
				// exceeds maxHistory. With 25 stored and a limit of 25, one is removed and one
				// added, leaving 25. Duplicate and null texts are stored like any other.
				if (this.history.Count > 0 && this.history.Count >= this.maxHistory) {
					this.history.Dequeue();
				}
				// A limit of 0 keeps the history empty; the Count > 0 check above then skips the
				// dequeue.
				if (this.maxHistory > 0) {
					this.history.Enqueue(value);
				}
			}
		}

		/// <summary>
		/// The branding image displayed in the branding region at the right edge of the status bar.
		/// </summary>
		[Category("Appearance")]
		[Description("The branding image displayed in the branding region at the right edge of the status bar.")]
		public Image BrandImage {
			get {
				return this.brandImage;
			}
			set {
				this.brandImage = value;
				// The picture box uses AutoSize, so it resizes to the new image.
				this.pictureBoxLogo.Image = value;
			}
		}

		/// <summary>
		/// The URL to launch when the branding image is clicked.
		/// </summary>
		[Description("The URL to launch when the branding image is clicked.")]
		public string BrandUrl {
			get {
				return this.m_sLogoUrl;
			}
			set {
				this.m_sLogoUrl = value;
			}
		}

		/// <summary>
		/// The maximum number of displayed status texts in the status history.
		/// </summary>
		[Category("Appearance")]
		[Description("The maximum number of displayed status texts in the status history.")]
		public int MaxHistory {
			get {
				return this.maxHistory;
			}
			set {
				// Negative limits are clamped to 0, which clears the history and disables it.
				if (value < 0) {
					value = 0;
				}
				// Trims the oldest entries first. Lowering the limit from 25 to 10 with 25 stored
				// removes 15.
				if (this.history.Count > value) {
					int queueSizeOffset = this.history.Count - value;
					for (int queueCount = 0; queueCount < queueSizeOffset; queueCount++) {
						this.history.Dequeue();
					}
				}
				this.maxHistory = value;
			}
		}

		/// <summary>
		/// An string array that enumerates all of the previous status texts.
		/// </summary>
		[Browsable(false)]
		public string[] History {
			get {
				// Returns a copy, oldest first, so changes to the array do not touch the queue.
				string[] retValue = new string[this.history.Count];
				this.history.CopyTo(retValue, 0);
				return retValue;
			}
		}

		/// <summary>
		/// Amount of space to allow for misc controls on the right end of the status bar.
		/// </summary>
		[Category("Appearance")]
		[Description("Amount of space to allow for misc controls on the right end of the status bar.")]
		public int WidthAdjust {
			get {
				return this.widthAdjust;
			}
			set {
				this.widthAdjust = value;
			}
		}
		#endregion

		#region Event Handlers
		private void StatusBar_DockChanged(object sender, EventArgs e) {
			// Any other dock style is reverted. The assignment raises DockChanged again, but the
			// check then fails, so it does not loop.
			if (this.Dock != DockStyle.Bottom) {
				this.Dock = DockStyle.Bottom;
			}
		}

		private void StatusBar_Paint(object sender, PaintEventArgs e) {

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Near;

			SizeF size = e.Graphics.MeasureString(this.Text, Enterprise.StatusBar.Font);
			RectangleF textBounds = new RectangleF();
			textBounds.X = 10;
			// Centers the text vertically. With a height of 30 and a text height of 14, Y is 8.
			textBounds.Y = (float)(this.ClientSize.Height - size.Height) / 2;
			// Reserves room on the right. With a width of 674, a WidthAdjust of 0 and a brand
			// image, the text gets 600.
			textBounds.Width = this.ClientSize.Width - this.widthAdjust;
			textBounds.Height = size.Height;
			// Depends on the brandImage field, so setting BrandImage to null gives the text the
			// full width.
			if (this.brandImage != null) {
				textBounds.Width = textBounds.Width - 74;
			}

			e.Graphics.DrawString(this.Text, Enterprise.StatusBar.Font, new SolidBrush(this.ForeColor), textBounds, format);
		}

		private void StatusBar_Layout(object sender, LayoutEventArgs e) {
		}

		private void pictureBoxLogo_Click(object sender, EventArgs e) {
			// A null or empty URL makes the click do nothing. Launch failures are swallowed so a
			// click never throws.
			if (!string.IsNullOrEmpty(this.m_sLogoUrl)) {
				try {
					Process.Start(this.m_sLogoUrl);
				}
				catch {
					// ignore
				}
			}
		}
		#endregion

		#region Protected Instance Methods
		/// <summary>
		/// Releases the unmanaged resources used by the StatusBar and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">Set to true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				// The components container owns the image list. The picture box is disposed as a
				// child control by base.Dispose.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private Instance Methods
		/// <summary>
		/// This method is called by the constructor to create the control.
		/// Warning! Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusBar));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "AlvovioStatusBarLogo.bmp");
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxLogo.Location = new System.Drawing.Point(546, 0);
			this.pictureBoxLogo.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(128, 30);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogo.TabIndex = 0;
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
			// 
			// StatusBar
			// 
			this.AccessibleDescription = "An area where context-sensitive status messages are displayed";
			this.AccessibleName = "Status Bar";
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
			this.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_statusbar;
			this.Controls.Add(this.pictureBoxLogo);
			this.Name = "StatusBar";
			this.Size = new System.Drawing.Size(674, 30);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.StatusBar_Paint);
			this.DockChanged += new System.EventHandler(this.StatusBar_DockChanged);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
