/*
 * Draws a navigation-bar tab as a user control, with a 32-pixel icon centred near the top and its
 * text centred along the bottom, over a background tile that switches between normal, hover and
 * selected. A left click, or Return or Space while the tab has focus, sets Checked. Setting
 * Checked first raises CheckedChanging so a handler can cancel, then swaps the tile, repaints and
 * raises CheckedChanged. The focus and hover flags, kept by the Enter, Leave, MouseEnter and
 * MouseLeave handlers, only change painting: they add a dotted focus rectangle and choose between
 * the normal and disabled icon. Setting the text measures it and widens the control past its
 * 70-pixel default when needed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	public class HighlanderNavBarTab : UserControl
	{
		/// <summary>
		/// Inset in pixels of the dotted focus rectangle from each edge of the tab.
		/// </summary>
		private const int SELECTION_MARGIN = 5;
		private static readonly Point SELECTION_RECTANGLE_LOCATION = new Point(SELECTION_MARGIN, SELECTION_MARGIN);
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container only when disposing from code; base.Dispose still runs
		/// in every case.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region private members
		private System.Windows.Forms.PictureBox leftSeparator;
		private System.Windows.Forms.PictureBox rightSeparator;

		/// <summary>
		/// Defaults to false, so the right divider stays hidden until ShowRightSeparator is set,
		/// and each constructor reapplies it after InitializeComponent.
		/// </summary>
		private bool showRightSeparator;
		private bool isChecked;
		private bool isActive;
		private bool isMouseOver;

		private Image tabIcon;
		private Image tabIconDisabled;

		private string tabText = String.Empty;

		#endregion

		#region Constructor

		public HighlanderNavBarTab() : base()
		{
			InitializeComponent();
			// InitializeComponent leaves the picture box visible, so this hides it to match the
			// flag.
			rightSeparator.Visible = showRightSeparator; 
		}

		public HighlanderNavBarTab(Image icon, string text) : this()
		{
			this.tabIcon = icon;
			// Goes through TabText rather than the field so the width is measured for the new
			// text.
			this.TabText = text;
			rightSeparator.Visible = showRightSeparator; 
		}

		public HighlanderNavBarTab(Image icon, Image iconDisabled, string text) : this()
		{
			this.tabIcon = icon;
			this.tabIconDisabled = iconDisabled;
			this.TabText = text;
			rightSeparator.Visible = showRightSeparator; 
		}

		#endregion

		#region properties
		public bool ShowRightSeparator
		{
			get
			{
				return showRightSeparator;
			}
			set
			{
				showRightSeparator = value;
				rightSeparator.Visible = showRightSeparator;
			}
		}

		public bool Checked
		{
			get
			{
				return isChecked;
			}
			set
			{
				if( isChecked != value )
				{
					// Raise the CheckedChanging event so hosters can cancel 
					// before the value changes
					TabCheckedChangingEventArgs eventArgs = 
						new TabCheckedChangingEventArgs( value );

					OnCheckedChanging( eventArgs);

					// If any handler set Cancel, the state, background and events are all left as
					// they were; assigning the current value does nothing at all.
					if(eventArgs.Cancel == false)
					{
						isChecked = value;

						if ( isChecked == true )
						{
							// Change the background image of the tab to make it stand out
							this.BackgroundImage = Properties.Resources.tile_tabselected;
						}
						else
						{
							this.BackgroundImage = Properties.Resources.tile_tab;			
						}
		
						// Repaint is needed because OnPaint picks bold text and the icon variant
						// from the checked state.
						this.Invalidate();

						// Raise the CheckedChanged event 
						OnCheckedChanged( EventArgs.Empty);
					}
				}
			}
		}

		public Image TabIcon
		{
			get
			{
				return tabIcon;
			}
			set
			{
				// No repaint here, so a new icon shows at the next paint.
				this.tabIcon = value;
			}
		}


		public Image TabIconDisabled
		{
			get
			{
				return tabIconDisabled;
			}
			set
			{
				this.tabIconDisabled = value;
			}
		}


		public string TabText
		{
			get
			{
				return tabText;
			}
			set
			{
				tabText = value;
				SetTabWidth();
			}
		}

		[System.ComponentModel.Description( "Does the Tab have the focus?" ),
		System.ComponentModel.Category( "Appearance" )]
		public bool Active
		{
			get
			{
				return isActive;
			}
			set
			{
				if (isActive != value)
				{
					isActive = value;
					this.Invalidate();
			
				}
			}
		}

		/// <summary>
		/// Write-only flag; it repaints only when the value actually changes, so repeated mouse
		/// events cost nothing.
		/// </summary>
		public bool MouseOver
		{
			set
			{
				if (isMouseOver != value)
				{
					isMouseOver = value;
					this.Invalidate();
			
				}
			}
		}
		#endregion

		#region events

		[System.ComponentModel.Description( "Occurs just before the checked state changes." )]
		public event TabCheckedChangingHandler CheckedChanging;

		protected virtual void OnCheckedChanging( TabCheckedChangingEventArgs e)
		{
			// Handlers run synchronously inside the Checked setter, before the new value is
			// stored.
			if(this.CheckedChanging != null)
			{
				CheckedChanging(this, e);
			}
		}

		[System.ComponentModel.Description( "Occurs when the user has changed the Checked state." )]
		public event System.EventHandler CheckedChanged;

		protected virtual void OnCheckedChanged(System.EventArgs e)
		{
			if(this.CheckedChanged != null)
			{
				CheckedChanged(this, e);
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.rightSeparator = new System.Windows.Forms.PictureBox();
			this.leftSeparator = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.rightSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftSeparator)).BeginInit();
			this.SuspendLayout();
			// 
			// rightSeparator
			// 
			this.rightSeparator.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSeparator.Image = global::Alvovio.UI.Properties.Resources.tile_tabdivider;
			this.rightSeparator.Location = new System.Drawing.Point(68, 0);
			this.rightSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.rightSeparator.Name = "rightSeparator";
			this.rightSeparator.Size = new System.Drawing.Size(2, 50);
			this.rightSeparator.TabIndex = 1;
			this.rightSeparator.TabStop = false;
			// 
			// leftSeparator
			// 
			this.leftSeparator.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSeparator.Image = global::Alvovio.UI.Properties.Resources.tile_tabdivider;
			this.leftSeparator.Location = new System.Drawing.Point(0, 0);
			this.leftSeparator.Margin = new System.Windows.Forms.Padding(0);
			this.leftSeparator.Name = "leftSeparator";
			this.leftSeparator.Size = new System.Drawing.Size(2, 50);
			this.leftSeparator.TabIndex = 0;
			this.leftSeparator.TabStop = false;
			// 
			// HighlanderNavBarTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::Alvovio.UI.Properties.Resources.tile_tab;
			this.Controls.Add(this.rightSeparator);
			this.Controls.Add(this.leftSeparator);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "HighlanderNavBarTab";
			this.Size = new System.Drawing.Size(70, 50);
			this.MouseLeave += new System.EventHandler(this.HighlanderNavBarTab_MouseLeave);
			this.Click += new System.EventHandler(this.Tab_Click);
			this.Leave += new System.EventHandler(this.HighlanderNavBarTab_Leave);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HighlanderNavBarTab_KeyUp);
			this.Enter += new System.EventHandler(this.HighlanderNavBarTab_Enter);
			this.MouseEnter += new System.EventHandler(this.HighlanderNavBarTab_MouseEnter);
			((System.ComponentModel.ISupportInitialize)(this.rightSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftSeparator)).EndInit();
			this.ResumeLayout(false);

		}

		
		#region private functions

		private void Tab_Click(object sender, EventArgs e)
		{
			// Mouse clicks arrive as MouseEventArgs; other Click sources and non-left buttons fail
			// this test. This path only checks a tab and never unchecks it.
			MouseEventArgs mouseEvent = e as MouseEventArgs;
			if (mouseEvent != null && mouseEvent.Button == System.Windows.Forms.MouseButtons.Left)
			{
				this.Checked = true;
			}
		}

		private void HighlanderNavBarTab_MouseEnter(object sender, EventArgs e)
		{
			this.MouseOver = true;
			// The hover tile is skipped for a checked tab so its selected tile stays in place.
			if(isChecked == false)
			{
				// switch the background image to the highlight image
				this.BackgroundImage = Properties.Resources.tile_tabhover;
			}
		}

		private void HighlanderNavBarTab_MouseLeave(object sender, EventArgs e)
		{
			this.MouseOver = false;
			if(isChecked == false)
			{
				this.BackgroundImage = Properties.Resources.tile_tab;
			}
		}

		private void HighlanderNavBarTab_Enter(object sender, EventArgs e)
		{
			this.Active = true;
		}

		private void HighlanderNavBarTab_Leave(object sender, EventArgs e)
		{
			this.Active = false;
		}

		private void HighlanderNavBarTab_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keyboard selection works only while the tab has focus and is not yet checked.
			if( this.Active == true && this.Checked == false )
			{
				if( ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) )
				{
					this.Checked = true;
				}
			}
		}

		/// <summary>
		/// Measures the text in the font OnPaint will use and adds 20 pixels of padding. For
		/// example, text measuring 80 gives 100 and sets Width to 100, while text measuring 40
		/// gives 60 and leaves Width unchanged.
		/// </summary>
		private void SetTabWidth()
		{

			// Get the width of the tab text
			Graphics gfx = CreateGraphics();
			try
			{
				Font textFont;
				if( this.Checked == true )
					textFont = new Font( Alvovio.UI.Themes.Enterprise.FontFamily, 9.0F, FontStyle.Bold);
				else
					textFont = new Font( Alvovio.UI.Themes.Enterprise.FontFamily, 9.0F, FontStyle.Regular);

				int tabWidth = (int)gfx.MeasureString( this.TabText, textFont).Width + 20;
				textFont.Dispose();
				if( tabWidth > 70 ) // the default tab width is 70
					Width = tabWidth;
			}
			finally
			{
				gfx.Dispose();
			}
		}
		#endregion

		#region overriden functions
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint( e );

			Graphics gfx = e.Graphics;

			//First draw the rectangle around the tab if it's active
			if (isActive == true && this.isChecked == false)
			{
				using (Pen activePen = new Pen(Color.FromArgb(128, 0, 0 , 0), 1 ) )
				{
					activePen.DashStyle = DashStyle.Dot;
			
					if(this.isChecked == false)
					{
						// normal tab
						Size rectangleSize = new Size(Width - 2 * SELECTION_MARGIN, Height - 2 * SELECTION_MARGIN);
						Rectangle ar = new Rectangle( SELECTION_RECTANGLE_LOCATION, rectangleSize);
						gfx.DrawRectangle(activePen, ar);
					}
					else
					{
						// this is the selected Tab - so draw the dotted pen around the tab's rounded rectangle.
						gfx.DrawLines( activePen, Themes.Enterprise.Tile.Core.RoundedPoints( this.Size ));
					}
				}
			}

			Image tabIconimg = tabIcon;
			//+ Draw the icon on the top of the navbar tab
			if( tabIconimg != null )
			{
				// Centres the 32-pixel icon horizontally, so a 70-pixel tab places it at x 19,
				// from y 3 to 35.
				Point iconPosition = new Point( (Width - 32)/2, 3 );
				Rectangle position = new Rectangle( iconPosition, new Size(32,32));

				// The disabled image is used only when the tab is idle (not hovered, focused or
				// checked) and one was supplied; otherwise the normal icon is drawn.
				if( !isMouseOver && !isActive && !isChecked && tabIconDisabled != null )
				{
					gfx.DrawImage( tabIconDisabled, position);
				}
				else
				{
					gfx.DrawImage( tabIconimg, position);
				}
			}

			//Draw the Tab text at the bottom of the tab
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;

			// The text band runs from y 31 to 50, the bottom of the default 50-pixel height,
			// slightly overlapping the icon's lower edge.
			Rectangle tabTextBounds = new Rectangle( 0, 31, Width, 19 );

			Font textFont;
			if( this.Checked == true )
				textFont = new Font( Alvovio.UI.Themes.Enterprise.FontFamily, 9.0F, FontStyle.Bold);
			else
				textFont = new Font( Alvovio.UI.Themes.Enterprise.FontFamily, 9.0F, FontStyle.Regular);

			gfx.DrawString( this.TabText, textFont, Brushes.Black, tabTextBounds, sf);
			textFont.Dispose();
			sf.Dispose();

		}
		#endregion
	}
}
