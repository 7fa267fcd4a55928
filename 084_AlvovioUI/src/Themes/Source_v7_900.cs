using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Themes
{
#region General Layout
	/// <summary>Defines constants that refer to layout parameters, such as padding, that are used throughout Enterprise.
	/// </summary>
	public class GeneralLayout
	{
		/// <summary>Location[X,Y] at the top-left corner of a client area.</summary>
		public static readonly Point PointOfOrigin = new Point(0,0);

		//
		// Scaling sizes due to user-selectable DPI settings:
		//

		/// <summary>Base DPI setting (96).</summary>
		private const int STANDARD_DPI = 96;

		/// <summary>X-Scale offset for DPI resolution settings 0-1.0f is 100% </summary>
		private static float gDpiScaleX = 0.0f;
		/// <summary>Y-Scale offset for DPI resolution settings 0-1.0f is 100% </summary>
		private static float gDpiScaleY = 0.0f;

		/// <summary>
		/// Uses a Windows form Button control to generate a graphic object to 
		/// determine the current resolution DPI settings.
		/// </summary>
		private static void GetDpiScaling()
		{
            // Held outside the try so the failure path can dispose it if CreateGraphics got as far
            // as returning one.
            Graphics g = null;

            try
            {
                Button resolutionButton = new Button();
                g = resolutionButton.CreateGraphics();
            }
            catch (Exception)
            {
                // If is SystemAntiVirus than this object will fail.
                // Since SystemAntiVirus does not need screen scaling
                // and will ignore this scaling method.

                gDpiScaleX = 1.0f;
                // If a graphics object can't be created, both factors fall back to 1.0 (100%).
                // That value is non-zero, so the getters never retry.
                gDpiScaleY = 1.0f;

                if (g != null) g.Dispose();
                return;
            }

			_ = g.DpiX;
			_ = g.DpiY;

			// Zero means not yet computed, so a value already set is left alone. Either property
			// getter can trigger this method, and both scale factors are filled in together.
			if (gDpiScaleX == 0.0f)	// Just compute if not yet done
			{
				// Dividing float DPI by the int 96 gives a float ratio: 96 DPI yields 1.0, 120 DPI
				// yields 1.25, 144 DPI yields 1.5.
				gDpiScaleX = g.DpiX / STANDARD_DPI;
				gDpiScaleY = g.DpiY / STANDARD_DPI;
			}

			g.Dispose();
		}

		/// <summary>Scale factor for DPI setting on any Control (X-axis).</summary>
		public static float DpiScaleX
		{
			get
			{
				// Lazy initialization: the first read of either scale factor measures both axes.
				// The value is computed once per process and cached in the statics.
				if (gDpiScaleX == 0.0f) GetDpiScaling();   // do it and set the static variables
				return gDpiScaleX;
			}
		}

		/// <summary>Scale factor for DPI setting on any Control (Y-axis).</summary>
		public static float DpiScaleY
		{
			get
			{
				if (gDpiScaleY == 0.0f) GetDpiScaling();   // do it and set the static variables
				return gDpiScaleY;
			}
		}
	}
#endregion
}

namespace Alvovio.UI.Forms
{
#region ItemDetailsDialog
	/// <summary>A Dialog Box that displays the details of an item.  This class can be inherited from to create
	/// a custom dialog that displays the properties of an object.</summary>
	/// <remarks>
	/// <para>This class is essentially a base class for all dialogs that display properties of an object.  You use this
	/// class by inheriting from it and selecting items to display on a tab bar that is provided.  To control the layout
	/// of the Enterprise ItemDetailsDialog, set the following design time properties:</para>
	/// <list type="bullet">
	///		<item>
	///			<b>Window - Default Button</b> - sets the default push button.
	///		</item>
	///		<item>
	///			<b>Window Style - HasBuffButton</b> - determines whether the Apply push button is visible or not.
	///		</item>
	///		<item>
	///			<b>Window Style - TabBarVisible</b> - determines whether the Tab Bar is visible or not.
	///		</item>
	///		<item>
	///			<b>Window - Text</b> - sets the text in the Title Bar of the dialog.
	///		</item>
	///		<item>
	///			<b>Appearance - HeaderTitle</b> - sets the text in the Header of the dialog.
	///		</item>
	///		<item>
	///			<b>Window - Image</b> - an image that overlaps the upper portion of the dialog.
	///		</item>
	///		<item>
	///			<b>Button Bar - CancelButtonText</b> - the text displayed on the Cancel button.
	///		</item>
	///		<item>
	///			<b>Button Bar - OKButtonText</b> - the text displayed on the OK button.
	///		</item>
	/// </list>
	/// <para>Note: All child controls that are localizeable must be marked so by setting the IsLocalizable property.</para>
	/// </remarks>
	public class ItemDetailsDialog : Alvovio.UI.Forms.BaseDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel Header;
		private System.Windows.Forms.Label labelHeaderTitle;
		public System.Windows.Forms.TabControl TabBar;
		public System.Windows.Forms.TabPage TabPage1;
		public System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.Panel panelTabBar;
	
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer-owned components before the base class releases the form
			// itself.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.Header = new System.Windows.Forms.Panel();
			this.labelHeaderTitle = new System.Windows.Forms.Label();
			this.TabBar = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.panelTabBar = new System.Windows.Forms.Panel();
			this.ContentArea.SuspendLayout();
			this.Header.SuspendLayout();
			this.TabBar.SuspendLayout();
			this.panelTabBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.panelTabBar);
			this.ContentArea.Location = new System.Drawing.Point(0, 26);
			this.ContentArea.Margin = new System.Windows.Forms.Padding(0);
			this.ContentArea.Size = new System.Drawing.Size(632, 393);
			// 
			// Header
			// 
			this.Header.BackColor = System.Drawing.Color.White;
			this.Header.Controls.Add(this.labelHeaderTitle);
			this.Header.Dock = System.Windows.Forms.DockStyle.Top;
			this.Header.Location = new System.Drawing.Point(0, 0);
			this.Header.Name = "Header";
			this.Header.Size = new System.Drawing.Size(632, 26);
			this.Header.TabIndex = 0;
			this.Header.TabStop = true;
			this.Header.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeader_Paint);
			// 
			// labelHeaderTitle
			// 
			this.labelHeaderTitle.AutoSize = true;
			this.labelHeaderTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHeaderTitle.Location = new System.Drawing.Point(4, 5);
			this.labelHeaderTitle.Name = "labelHeaderTitle";
			this.labelHeaderTitle.Size = new System.Drawing.Size(96, 16);
			this.labelHeaderTitle.TabIndex = 0;
			this.labelHeaderTitle.Text = "<Name of Item>";
			// 
			// TabBar
			// 
			this.TabBar.Controls.Add(this.TabPage1);
			this.TabBar.Controls.Add(this.TabPage2);
			this.TabBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TabBar.Location = new System.Drawing.Point(0, 0);
			this.TabBar.Margin = new System.Windows.Forms.Padding(0);
			this.TabBar.Name = "TabBar";
			this.TabBar.SelectedIndex = 0;
			this.TabBar.Size = new System.Drawing.Size(632, 393);
			this.TabBar.TabIndex = 0;
			this.TabBar.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.OnTabBar_ControlAdded);
			// 
			// TabPage1
			// 
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Margin = new System.Windows.Forms.Padding(0);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(624, 367);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "_tabPage1";
			this.TabPage1.UseVisualStyleBackColor = false;
			// 
			// TabPage2
			// 
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Margin = new System.Windows.Forms.Padding(0);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(624, 367);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "_tabPage2";
			this.TabPage2.UseVisualStyleBackColor = false;
			// 
			// panelTabBar
			// 
			this.panelTabBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(178)))), ((int)(((byte)(236)))));
			this.panelTabBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panelTabBar.Controls.Add(this.TabBar);
			this.panelTabBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTabBar.Location = new System.Drawing.Point(0, 0);
			this.panelTabBar.Margin = new System.Windows.Forms.Padding(0);
			this.panelTabBar.Name = "panelTabBar";
			this.panelTabBar.Size = new System.Drawing.Size(632, 393);
			this.panelTabBar.TabIndex = 0;
			this.panelTabBar.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelTabBar_Paint);
			this.panelTabBar.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnPanelTabBar_Layout);
			// 
			// ItemDetailsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.Header);
			this.DoubleBuffered = true;
			this.Name = "ItemDetailsDialog";
			this.Text = "<Name of Item> - Details";
			this.Load += new System.EventHandler(this.OnItemDetailsDialog_Load);
			this.Controls.SetChildIndex(this.Header, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.ContentArea.ResumeLayout(false);
			this.Header.ResumeLayout(false);
			this.Header.PerformLayout();
			this.TabBar.ResumeLayout(false);
			this.panelTabBar.ResumeLayout(false);
			((System.Configuration.IPersistComponentSettings)(this)).LoadComponentSettings();
			this.ResumeLayout(false);
		}
	
	
	
		private bool tabBarVisible = true;


		/// <summary>Class Constructor</summary>
		public ItemDetailsDialog()
		{
			InitializeComponent();

			// Runs after InitializeComponent so the theme font replaces the designer font.
			this.Font = Themes.Enterprise.GetMagnifiedFont(Themes.Enterprise.FontFamily, Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

			// The header title holds item data set at run time, so localization must not overwrite
			// it.
			this.ExcludeControlFromLocalization(this.labelHeaderTitle);
		}

		/// <summary>Indicates whether the Tab Bar is visible on the dialog or not.</summary>
		/// <remarks><para>This value is evaluated in the OnLoad event handler when the dialog is displayed.</para></remarks>
		[Category("Window Style")]
		[Description("Determines whether the Tab Bar is visible on the dialog or not.")]
		[DefaultValue(true)]
		public bool TabBarVisible
		{
			get	{ return tabBarVisible; }
			set
			{
				tabBarVisible = value;
				// At run time the stored flag is only read at load, as the remarks say. The
				// immediate show or hide happens only in the designer.
				if (DesignMode)
				{
					// for preview at design-time: show or hide controls as they will be in "real life"
					if (tabBarVisible)
						this.panelTabBar.Show();
					else
						this.panelTabBar.Hide();
				}
			}
		}

		/// <summary>Gets or sets the text in the Header of the dialog.</summary>
		[Category("Appearance")]
		[Description("Text that is placed in the Title Bar and in the Header.")]
		public string HeaderTitle
		{
			get { return this.labelHeaderTitle.Text; }
			set { this.labelHeaderTitle.Text = value; }
		}

		#region Control Event Handlers
		private void OnItemDetailsDialog_Load(object sender, System.EventArgs e)
		{
			// Height of the header can be adjusted by Enterprise to accommodate magnified fonts
			//
			this.Header.Height = Themes.Enterprise.ItemDetailsDialog.HeaderHeight;
			// Loop through all pages and adjust their colors
			//
			foreach (System.Windows.Forms.TabPage page in TabBar.TabPages)
			{
				// The designer's pages are recoloured here at load time. Pages added later are
				// handled by OnTabBar_ControlAdded, so both paths apply the same theme colours.
				page.UseVisualStyleBackColor = Themes.Enterprise.UseSystemColors;
				page.BackColor = Themes.Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor;
			}
			// Font of the Tab Bar controls took into account the scaling factor for accessibility.
			//
			this.TabBar.Font = new System.Drawing.Font(this.TabBar.Font.FontFamily, this.TabBar.Font.Size * Themes.Enterprise.AccessibleScale, System.Drawing.FontStyle.Regular);
			// Font of the Label control took into account the scaling factor for accessibility.
			//
			this.labelHeaderTitle.Font = Themes.Enterprise.ItemDetailsDialog.HeaderTitleFont;
			// Vertically centres the title in the header; this runs after the header height and
			// title font are set, so both are final. A 30-pixel header with an 18-pixel label puts
			// the label at Y = 6.
			this.labelHeaderTitle.Location = new Point(this.labelHeaderTitle.Location.X, (this.Header.Height - this.labelHeaderTitle.Height) / 2);
		}

		private void OnTabBar_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			// This is an exact type match, so a class derived from TabPage is not recoloured by
			// this handler.
			if (e.Control.GetType() == typeof(System.Windows.Forms.TabPage))
			{
				((System.Windows.Forms.TabPage)e.Control).UseVisualStyleBackColor = Themes.Enterprise.UseSystemColors;
				e.Control.BackColor = Themes.Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor;
			}
		}

		private void OnHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//
			// Only do this if there's some need to repaint
			//
			if (!e.ClipRectangle.IsEmpty)
			{
				if (Themes.Enterprise.UseSystemColors)
				{
					this.Header.BackColor = Themes.Enterprise.ItemDetailsDialog.HeaderBackgroundColor;
					// The separator line is drawn only when header and content share a background
					// colour. Otherwise the colour change itself marks the boundary.
					if (this.ContentArea.BackColor == this.Header.BackColor)
					{
						// draw a darker line at the bottom of the header
						System.Drawing.Brush br = new System.Drawing.SolidBrush(Themes.Enterprise.ItemDetailsDialog.HeaderSeparatorColor);
						try
						{
							// A one-pixel strip along the header's last row; Bottom - 1 keeps it
							// inside the header. Bottom is in the dialog's coordinates, so this
							// lines up only while the header is docked at Y = 0.
							System.Drawing.Rectangle rcLine = new Rectangle(0, this.Header.Bottom-1, this.Header.Width, 1);
							e.Graphics.FillRectangle(br, rcLine);
						}
						finally
						{
							br.Dispose();
						}
					}
				}
			}
		}

		private void OnPanelTabBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//
			// Only do this if there's some need to repaint
			//
			if (!e.ClipRectangle.IsEmpty)
			{
				if (! Themes.Enterprise.UseSystemColors)
				{
					// Paint ripples into the background of the tab strip area
					//
					Bitmap imageRipples = Properties.Resources.TabBar301;
					// Right-aligns the ripple image against the panel's right edge, anchored to
					// the top of the panel.
					Rectangle rcRipples = new Rectangle(this.panelTabBar.Right - imageRipples.Width, // right-align
						0,	// just do top alignment
						this.panelTabBar.Right, imageRipples.Height);
					// Only draw if there is and intersection with the clip region
					if (rcRipples.IntersectsWith(e.ClipRectangle))
					{
						// Only the left position of rcRipples is used, so the image is drawn at
						// its natural size.
						e.Graphics.DrawImage(imageRipples, rcRipples.Left, 0);
					}
				}
			}
		}

		private void OnPanelTabBar_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			//
			// This panel is made visible only when it's safe to do so (i.e. only after we
			// are sure that there are tab pages added).  We have to check for AffectedControl
			// and AffectedProperty because we don't trap other occasions for this event.
			//
			if ((e.AffectedControl != null) && (e.AffectedControl == this.panelTabBar)
				&& (e.AffectedProperty != null) && (e.AffectedProperty == "Visible"))
			{
				this.panelTabBar.BringToFront();
			}
		}

		#endregion	// Event Handlers
		#region Member Methods
		/// <summary>Localizes the static text based on the language support files.  Supported by Visual Studio .NET.</summary>
		protected override void LocalizeStaticText()
		{
			// This override to LocalizeStaticText is included here as a reminder that
			// static text strings may need localization. Since this class will not be
			// instantiated, this override will have no effect in the .NET project.
		}
		#endregion	// Member Methods
	}
#endregion	// ItemDetailsDialog
}
