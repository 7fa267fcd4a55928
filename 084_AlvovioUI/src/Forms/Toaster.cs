using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using static Alvovio.UI.Themes.Enterprise;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;



namespace Alvovio.UI.Forms 
{
	/// <summary>
	/// The Toaster class is a Form control designed to mimic the MSN Messenger
	///   toaster functionality.  It can be configured to show with a
	///   transparent "skin", where the Region property can be set on the form.
	///   See http://www.c-sharpcorner.com/UI/MssnMsngrAutmdWndws.asp for more
	///   information.
	/// </summary>
	public class Toaster : Form
	{
		#region Constants
		private const int DEFAULT_VHSPACE_IN_SKIN	= 4;
		private const int DEFAULT_SKIN_BORDER_WIDTH	= 4;
		#endregion
		
		#region Delegates
		/// <summary>
		/// Target for BeginInvoke in Show, which runs DoShow on the thread that owns the window
		/// handle.
		/// </summary>
		private delegate void DoShowProc();
		#endregion

		#region Defaults
		/// <summary>
		/// Passed as the transparent colour for both the default skin's region and its close-button
		/// bitmap.
		/// </summary>
		private static readonly Color	DEFAULT_TRANSPARENT_COLOR	= Color.Magenta;
		#endregion

		#region Instance Fields
		private string		mTitle;
		private string		mText = "";	// Mono cannot create a window whose caption is null

		private bool		mAutoShow			= true;
		/// <summary>
		/// One timer drives every animation step. Its Interval is reassigned on each state change,
		/// and OnTimer does nothing while the state is Hidden.
		/// </summary>
		private Timer		mTimer				= new Timer();

		private Bitmap		mBackgroundBitmap	= null;
		private Bitmap		mCloseBitmap		= null;
		private Rectangle	mCloseRectangle		= new Rectangle();
		private Rectangle	mConstrainedTitleRectangle;
		private Rectangle	mConstrainedContentRectangle;
		private Rectangle	mWorkAreaRectangle;

		private int			mShowingMilliseconds		= 400;
		private int			mHidingMilliseconds			= 1000;
		private int			mVisibleMilliseconds		= 5000;

		/// <summary>
		/// DoShow recomputes these from the durations and the skin height on every call, so changes
		/// to the millisecond properties take effect on the next Show.
		/// </summary>
		private int			mShowEventInterval;
		private int			mHideEventInterval;
		private int			mShowScrollIncrement;
		private int			mHideScrollIncrement;
		private double		mOpacityFadeInStep			= 0.01;
		private double		mOpacityFadeOutStep			= 0.01;

		private Color		mTitleColor					= Themes.Enterprise.Toast.TitleColor;
		private Color		mTitleHoverColor			= Themes.Enterprise.Toast.TitleHoverColor;
		private Color		mContentHoverColor			= Themes.Enterprise.Toast.HoverColor;

		private Font		mTitleFont					= Themes.Enterprise.Toast.TitleFont;
		private Font		mTitleHoverFont				= Themes.Enterprise.Toast.TitleHoverFont;
		private Font		mHoverFont					= Themes.Enterprise.Toast.HoverFont;

		private bool		mMouseIsOverClose			= false;
		private bool		mMouseIsOverToast			= false;
		private bool		mMouseIsOverText			= false;
		private bool		mMouseIsOverTitle			= false;
		private bool		mMouseIsDown				= false;
		private bool		mStayVisibleWhileMouseOver	= true;
		private bool		mReShowIfMouseOverWhileHiding	= true;
		
		/// <summary>
		/// The cycle is Hidden → Showing → Visible → Hiding → Hidden. Text changes, DoShow and
		/// mouse-over can move Hiding back to Showing or Visible.
		/// </summary>
		private State		mToastState					= State.Hidden;
		#endregion

		#region Static fields
		/// <summary>
		/// Loaded once and shared by all toasts. Each instance takes its own Bitmap copies in
		/// SetBackgroundBitmap and SetCloseBitmap.
		/// </summary>
		private static Bitmap gDefaultBackgroundBitmap;
		private static Bitmap gDefaultCloseBitmap;
		private static Point gDefaultClosePoint;
		private static Rectangle gDefaultTitleRectangle;
		private static Rectangle gDefaultContentRectangle;
		#endregion

		#region DllImports
		/// <summary>
		/// Used instead of Form.Show so the toast appears without taking focus.
		/// </summary>
		[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool ShowWindow(
			System.IntPtr hWnd,   // handle to window
			int		nCmdShow      // show state
			);
		#endregion
		/// <summary>
		///  The toast can be in one of the following states.
		/// </summary>
		public enum State
		{
			/// <summary>
			///  The toast is hidden from the user.
			/// </summary>
			Hidden,
			/// <summary>
			///  The toast is in the process of coming into view.
			/// </summary>
			Showing,
			/// <summary>
			///  The toast is in a visible state.
			/// </summary>
			Visible,
			/// <summary>
			///  The toast is in the process of being hidden from view.
			/// </summary>
			Hiding
		};

		#region Events
		/// <summary>
		///  Indicates the handler to be called when the user clicks on the
		///  close button of the toast. 
		/// </summary>
		public event EventHandler CloseClick;

		/// <summary>
		///  Indicates the handler to be called when the user clicks on the
		///  title of the toast.  Defaults to null.  If this property is null,
		///  the toast can be dragged around using the title.  When this
		///  property is on, this property indicates the handler to be called
		///  when the title is clicked.
		/// </summary>
		public event EventHandler TitleClick;

		/// <summary>
		///  Indicates the handler to be called when the user clicks on the
		///  content of the toast.
		/// </summary>
		public event EventHandler ContentClick;

		#endregion

		#region Public values and properties
		/// <summary>
		///  Indicates the toast's rectangle where the title should be displayed.
		///  This is a rectangle where the coordinates are relative to the toast
		///  form itself.
		/// </summary>
		public Rectangle TitleRectangle;
		/// <summary>
		///  Indicates the toast's rectangle where the  main content should be
		///  displayed.  This is a rectangle where the coordinates are relative
		///  to the toast form itself.
		/// </summary>
		public Rectangle TextRectangle;
		/// <summary>
		///  Align the title text to this alignment value.
		/// </summary>
		public ContentAlignment TitleAlign = Themes.Enterprise.Toast.TitleAlign;
		/// <summary>
		///  Align the content text to this alignment value.
		/// </summary>
		public ContentAlignment TextAlign = Themes.Enterprise.Toast.TextAlign;
		/// <summary>
		///  Indicates that a selection rectangle should be shown around the
		///  content rectangle when the mouse is over the content.  Defaults to
		///  false.
		/// </summary>
		public bool EnableSelectionRectangle = false;
		#endregion

		#region Public properties
		/// <summary>
		///  Determines the number of milliseconds (greater than 100)
		///  the toast will take to show.  Default is 400 milliseconds.
		///  All "milliseconds" properties work as best that they can,
		///  given the limitation of the Windows Forms timer used.
		/// </summary>
		public int ShowingMilliseconds
		{
			get
			{
				return( this.mShowingMilliseconds );
			}
			set
			{
				// Values below 100 are raised to 100, so 50 becomes 100.
				this.mShowingMilliseconds = Math.Max( value, 100 );
			}
		}

		/// <summary>
		///  Determines the number of milliseconds (greater than 100)
		///  the toast will take to hide.  Default is 1000 milliseconds.
		///  All "milliseconds" properties work as best that they can,
		///  given the limitation of the Windows Forms timer used.
		/// </summary>
		public int HidingMilliseconds
		{
			get
			{
				return( this.mHidingMilliseconds );
			}
			set
			{
				this.mHidingMilliseconds = Math.Max( value, 100 );
			}
		}

		/// <summary>
		///  Determines the number of milliseconds (greater than 1000)
		///  the toast will stay at full view.  Default is 5000 milliseconds.
		/// </summary>
		public int VisibleMilliseconds
		{
			get
			{
				return( this.mVisibleMilliseconds );
			}
			set
			{
				// Values below 1000 are raised to 1000.
				this.mVisibleMilliseconds = Math.Max( value, 1000 );
			}
		}

		/// <summary>
		///  This indicates the toasters current state.
		/// </summary>
		public State ToastState
		{
			get
			{
				return( this.mToastState );
			}
		}

		/// <summary>
		///  Indicates the title of the toast.  Once defined, it's drawn on the
		///  screen at the point defined by the TitleRectangle.  The title is
		///  drawn with the TitleColor, TitleFont, and TitleAlign properties.
		/// </summary>
		public string Title
		{
			get
			{
				return( this.mTitle );
			}
			set
			{
				this.mTitle = value;
				this.Refresh();
			}
		}

		/// <summary>
		///  Override Text property so toast can be a direct replacement for
		///  something that has just a Text property - useful for status
		///  reporting.
		/// </summary>
		public override string Text
		{
			get
			{
				return( this.mText );
			}
			set
			{
				// Stored first so the repaint below and any DoShow triggered here see the new
				// text.
				this.mText = value;

				// Text that arrives while the toast slides away pulls it back up. OnTimer grows it
				// again at the hide interval until it reaches full height.
				if( ( this.mToastState == State.Hiding ) )
				{
					this.mToastState = State.Showing;
				}
				else if( ( this.mToastState == State.Visible ) )
				{
					// Stop then Start restarts the countdown, so a visible toast gets its full
					// visible period again from this update.
					this.mTimer.Stop();
					this.mTimer.Start();
				}
				else if( ( this.mToastState == State.Hidden ) && ( this.mAutoShow == true ) )
				{
					// Show only queues DoShow, so the refresh below runs before the toast starts
					// to appear.
					this.Show();
				}

				this.Refresh();
			}
		}

		/// <summary>
		///  Indicate if the toast should automatically show when the content
		///  is modified.  If this is true (the default), the toast will
		///  automatically be shown (visible becomes true).
		/// </summary>
		public bool AutoShow
		{
			get
			{
				return( this.mAutoShow );
			}
			set
			{
				this.mAutoShow = value;
			}
		}

		/// <summary>
		///  The title is drawn in this color when the mouse is not over the
		///  title text.  To specify a color when the mouse is over the text,
		///  use TitleHoverColor.
		/// </summary>
		public System.Drawing.Color TitleColor
		{
			get
			{
				return( this.mTitleColor );
			}
			set
			{
				this.mTitleColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// The title is drawn in this color when the mouse is over the
		/// title text.  To specify a color when the mouse is not over the
		/// text, use TitleColor.
		/// </summary>
		public Color HoverTitleColor 
		{
			get
			{
				return( this.mTitleHoverColor );
			}
			set
			{ 
				this.mTitleHoverColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		///  The content is drawn in this color when the mouse is over the
		///  content.  To specify a color when the mouse is not over the text,
		///  use the regular ForeColor property.
		/// </summary>
		public Color HoverColor
		{
			get
			{
				return( this.mContentHoverColor );
			}
			set
			{ 
				this.mContentHoverColor = value;
				this.Refresh();
			}
		}

		/// <summary>
		///  The title is drawn in this font.
		/// </summary>
		public System.Drawing.Font TitleFont 
		{
			get
			{
				return( this.mTitleFont );
			}
			set 
			{
				this.mTitleFont = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// The title is drawn in this font when the mouse is over the text.
		/// </summary>
		public Font HoverTitleFont 
		{
			get
			{
				return( this.mTitleHoverFont );
			}
			set
			{ 
				this.mTitleHoverFont = value;
				this.Refresh();
			}
		}

		/// <summary>
		///  The content is drawn in this font when the mouse is over the
		///  content.  To specify the font when the mouse is not over the
		///  content, use the regular Font property.
		/// </summary>
		public Font HoverFont
		{
			get
			{
				return( this.mHoverFont );
			}
			set
			{ 
				this.mHoverFont = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Indicate if toaster is to remain visible while the mouse is
		/// over the toaster.  Default is to remain visible.
		/// </summary>
		public bool StayVisibleWhileMouseOver
		{
			get
			{
				return( this.mStayVisibleWhileMouseOver );
			}
			set
			{
				this.mStayVisibleWhileMouseOver = value;
			}
		}

		/// <summary>
		///  Indicate if the toast is to reshow if the mouse gets over it while
		///  it's in the Hiding state and StayVisibileWhileMouseOver is true.
		///  Default is to reveal the toaster.
		/// </summary>
		public bool ReShowIfMouseOverWhileHiding
		{
			get
			{
				return( this.mReShowIfMouseOverWhileHiding );
			}
			set
			{
				this.mReShowIfMouseOverWhileHiding = value;
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		///  Creates a toast that uses the default background skin.
		/// </summary>
		public Toaster()
		{
			// Set before the skin loads. Content text uses this font and colour while the mouse is
			// not over it.
			this.Font					= Themes.Enterprise.Toast.Font;
			this.ForeColor				= Themes.Enterprise.Toast.ForeColor;

			this.LoadDefaultSkin();

			this.FormBorderStyle		= FormBorderStyle.None;
			// Showing minimized and then hiding creates the window handle, without the form
			// appearing at normal size. BeginInvoke in Show and CreateGraphics in CalcMouseRect
			// need that handle.
			this.WindowState			= FormWindowState.Minimized;

			base.Show();
			base.Hide();
			this.WindowState			= FormWindowState.Normal;

			this.ShowInTaskbar			= false;
			this.TopMost				= true;
			this.MaximizeBox			= false;
			this.MinimizeBox			= false;
			this.ControlBox				= false;
			// Fade-in starts from fully transparent.
			this.Opacity				= 0.00;

			// Enabled with the default interval. Ticks while Hidden fall through OnTimer's switch
			// untouched.
			this.mTimer.Enabled			= true;
			this.mTimer.Tick			+= new EventHandler(this.OnTimer);
		}
		#endregion

		#region Private methods
		/// <summary>
		///  Call the private DoShow() method in the thread that the toast was
		///  created on.  This is necessary to prevent crossthreading
		///  Exceptions.
		/// </summary>
		public void Show()
		{
			// Needs the handle created in the constructor. It returns at once, and DoShow runs
			// later on the owning thread.
			this.BeginInvoke( new DoShowProc( this.DoShow ) );
		}

		/// <summary>
		///  You can call Show() directly, but that might cause a
		///  crossthreading exception.
		/// </summary>
		private void DoShow()
		{
			// Passing the previous work area picks the screen that contains it, so after the first
			// call the toast keeps to the same screen.
			this.mWorkAreaRectangle				= System.Windows.Forms.Screen.GetWorkingArea(this.mWorkAreaRectangle);
			// Hit areas are measured with the hover fonts, because title and text are drawn in
			// those fonts while the mouse is over them.
			this.mConstrainedTitleRectangle		= this.CalcMouseRect( this.mTitle, this.TitleAlign, this.mTitleHoverFont, this.TitleRectangle );
			this.mConstrainedContentRectangle	= this.CalcMouseRect( this.mText, this.TextAlign, this.mHoverFont, this.TextRectangle );

			int steps = 0;

			// calc scrollInc and eventInterval
			if( this.mShowingMilliseconds > 10 )
			{
				// Steps are capped at the skin height so each tick scrolls at least 1 pixel. With
				// 400 ms and a 200-pixel skin: steps = min(40, 200) = 40, interval 10 ms, scroll 5
				// px, fade 0.99 / 40 ≈ 0.025 per tick.
				steps					= Math.Min( this.mShowingMilliseconds / 10, this.mBackgroundBitmap.Height );
				this.mShowEventInterval	= this.mShowingMilliseconds / steps;
				// This is integer division. When the height is not a multiple of steps, the slide
				// takes extra ticks and OnTimer snaps the final height.
				this.mShowScrollIncrement	= this.mBackgroundBitmap.Height / steps;
				this.mOpacityFadeInStep		= 0.99 / (double) steps;
			}
			else
			{
				this.mShowEventInterval		= 10;
				this.mShowScrollIncrement		= this.mBackgroundBitmap.Height;
				this.mOpacityFadeInStep		= this.Opacity - 1.0;
			}
			if( this.mHidingMilliseconds > 10 )
			{
				// With the default 1000 ms and a 200-pixel skin: steps = 100, interval 10 ms, 2 px
				// and ≈ 0.0099 opacity per tick.
				steps					= Math.Min( this.mHidingMilliseconds / 10, this.mBackgroundBitmap.Height );
				this.mHideEventInterval	= this.mHidingMilliseconds / steps;
				this.mHideScrollIncrement	= this.mBackgroundBitmap.Height / steps;
				this.mOpacityFadeOutStep	= 0.99 / (double) steps;
			}
			else
			{
				this.mHideEventInterval		= 10;
				this.mHideScrollIncrement		= this.mBackgroundBitmap.Height;
				this.mOpacityFadeOutStep		= this.Opacity;
			}
			switch( this.mToastState )
			{
				case State.Hidden:
					// The toast starts as a zero-height strip at the bottom-right of the work
					// area, and OnTimer then grows it upward.
					this.mToastState	= State.Showing;
					this.SetBounds(
						this.mWorkAreaRectangle.Right - this.mBackgroundBitmap.Width - 1,
						this.mWorkAreaRectangle.Bottom - 2,
						this.mBackgroundBitmap.Width, 0 );
					this.mTimer.Interval = this.mShowEventInterval;
					this.mTimer.Start();
					// Active remains false and it doesn't steal focus (Mono has no user32: a plain show)
					if (Environment.OSVersion.Platform == PlatformID.Win32NT)
						Toaster.ShowWindow( this.Handle, 4 /*SW_SHOWNOACTIVATE*/ );
					else
						this.Visible = true;
					break;

				// Already sliding in, so the running timer finishes the animation.
				case State.Showing:
					this.Refresh();
					break;
				case State.Visible:
					// Restarts the full visible period.
					this.mTimer.Stop();
					this.mTimer.Interval = this.mVisibleMilliseconds;
					this.mTimer.Start();
					this.Refresh();
					break;

				case State.Hiding:
					// Snaps back to full size as Visible, but keeps the short hide interval. The
					// next tick decides again whether to start hiding.
					this.mTimer.Stop();
					this.mToastState = State.Visible;
					this.SetBounds(
						this.mWorkAreaRectangle.Right - this.mBackgroundBitmap.Width - 2,
						this.mWorkAreaRectangle.Bottom - this.mBackgroundBitmap.Height - 2,
						this.mBackgroundBitmap.Width,
						this.mBackgroundBitmap.Height );
					this.mTimer.Interval = this.mHideEventInterval;
					this.mTimer.Start();
					this.Refresh();
					break;
			}
		}

		/// <summary>
		///  Hides the toast.
		/// </summary>
		public void Hide()
		{
			// Does nothing when already hidden. The timer stops so no further ticks move the form.
			if( this.mToastState != State.Hidden )
			{
				this.mTimer.Stop();
				this.mToastState = State.Hidden;
				base.Hide();
			}
		}

		/// <summary>
		///  Changes the background of the toast by setting the Region of the
		///  toast to the region of the bitmap that is not of the specified
		///  transparent color.
		/// </summary>
		/// <param name="image">Bitmap to use as background.</param>
		/// <param name="transparentColor">The background color to make transparent.</param>
		public void SetBackgroundBitmap( System.Drawing.Image image, Color transparentColor )
		{
			// Works on a copy. The form is resized to the bitmap, and its Region is rebuilt by a
			// per-pixel scan, so cost grows with bitmap area.
			this.mBackgroundBitmap	= new Bitmap( image );
			this.Width				= this.mBackgroundBitmap.Width;
			this.Height				= this.mBackgroundBitmap.Height;
			this.Region				= this.BitmapToRegion( this.mBackgroundBitmap, transparentColor );
		}

		public void SetCloseBitmap( System.Drawing.Image image, Color transparentColor, Point location )
		{
			// The image is a strip of three equal frames (normal, hover, pressed), and the button
			// is one frame wide: a 48-pixel strip gives a 16-pixel button. MakeTransparent alters
			// only this copy.
			this.mCloseBitmap = new Bitmap( image );
			this.mCloseBitmap.MakeTransparent( transparentColor );
			this.mCloseRectangle = 
				new Rectangle( location, new Size( this.mCloseBitmap.Width / 3, this.mCloseBitmap.Height ) );
		}

		/// <summary>
		///  Loads the default background window and the close button.
		/// </summary>
		protected void LoadDefaultSkin()
		{
            // Fetch the default skin and close button images
            if (gDefaultBackgroundBitmap == null)
            {
                // A resource missing from the assembly yields null, and the layout below then
                // throws.
                ResourceManager resources = new ResourceManager("Alvovio.UI.Properties.Resources", typeof(Toaster).Assembly);
                gDefaultBackgroundBitmap = (Bitmap)resources.GetObject("DefaultToastSkin");
                gDefaultCloseBitmap = (Bitmap)resources.GetObject("DefaultToastClose");

                // Calculate the positions on the default bitmap
                int closeWidth = gDefaultCloseBitmap.Width / 3;
                int borderWidth = 8;
                // Puts the button's right edge borderWidth pixels inside the skin. With a
                // 200-pixel skin and a 16-pixel button, X = 8 + 200 − 16 − 16 = 176, so the right
                // edge is at 192.
                gDefaultClosePoint = new Point(borderWidth + gDefaultBackgroundBitmap.Width - 2 * borderWidth - closeWidth, borderWidth);
                gDefaultTitleRectangle = new Rectangle(borderWidth, borderWidth, gDefaultClosePoint.X - 4, 18);
                // Content starts 4 pixels below the 18-pixel title row.
                gDefaultContentRectangle = new Rectangle(borderWidth,
                                                   gDefaultTitleRectangle.Top + gDefaultTitleRectangle.Height + 4,
                                                   gDefaultBackgroundBitmap.Width - 2 * borderWidth,
                                                   gDefaultBackgroundBitmap.Height - gDefaultTitleRectangle.Height - borderWidth);
            }
			this.SetBackgroundBitmap( Toaster.gDefaultBackgroundBitmap, DEFAULT_TRANSPARENT_COLOR );
			this.SetCloseBitmap( Toaster.gDefaultCloseBitmap, DEFAULT_TRANSPARENT_COLOR, Toaster.gDefaultClosePoint );
			this.TitleRectangle		= Toaster.gDefaultTitleRectangle;
			this.TextRectangle		= Toaster.gDefaultContentRectangle;
		}

		/// <summary>
		///  Draw the close button.
		/// </summary>
		/// <param name="grfx">The Graphics object to draw the close button onto.</param>
		protected void DrawCloseButton( System.Drawing.Graphics grfx )
		{
			if( this.mCloseBitmap != null )
			{
				Rectangle srcRect;
				// Frame index times frame width picks the source: 0 normal, 1 hover, 2 pressed.
				// With 16-pixel frames the pressed frame starts at x = 32.
				if( this.mMouseIsOverClose == true )
				{
					if( this.mMouseIsDown == true )
					{
						srcRect = new Rectangle(
							new Point( this.mCloseRectangle.Size.Width * 2, 0 ),
							this.mCloseRectangle.Size
						);
					}
					else
					{
						srcRect = new Rectangle(
							new Point( this.mCloseRectangle.Size.Width, 0 ),
							this.mCloseRectangle.Size
						);
					}
				}
				else
				{
					srcRect	= new Rectangle( new Point( 0, 0 ), this.mCloseRectangle.Size );
				}

				grfx.DrawImage(
					this.mCloseBitmap,
					this.mCloseRectangle,
					srcRect,
					GraphicsUnit.Pixel
				);
			}
		}

		/// <summary>
		/// Reads the enum name, so MiddleRight gives Far horizontally and Center vertically. A name
		/// without Left or Center is Far across, and one without Top or Middle is Far down.
		/// </summary>
		protected void  GetStringFormatFromContentAlignment(ContentAlignment ca, ref StringFormat sf)
		{
			string str = ca.ToString();

			if (str.Contains("Left"))
				sf.Alignment = StringAlignment.Near;
			else if (str.Contains("Center"))
				sf.Alignment = StringAlignment.Center;
			else
				sf.Alignment = StringAlignment.Far;

			if (str.Contains("Top"))
				sf.LineAlignment = StringAlignment.Near;
			else if (str.Contains("Middle"))
				sf.LineAlignment = StringAlignment.Center;
			else
				sf.LineAlignment = StringAlignment.Far;
		}
		/// <summary>
		///  Draw the text.
		/// </summary>
		/// <param name="grfx">The Graphics object to draw the text onto.</param>
		protected void DrawText( System.Drawing.Graphics grfx )
		{
			if( ( this.mTitle != null ) && ( this.mTitle.Length > 0 ) )
			{
				StringFormat sf = new StringFormat();

				GetStringFormatFromContentAlignment( this.TitleAlign, ref sf );

				// The title stays on one line and ends in an ellipsis when too long, while the
				// content below wraps.
				sf.FormatFlags		= StringFormatFlags.NoWrap;
				sf.Trimming			= StringTrimming.EllipsisCharacter;

				if( this.mMouseIsOverTitle )
				{
					grfx.DrawString(
						this.mTitle,
						this.mTitleHoverFont,
						new SolidBrush( this.mTitleHoverColor ),
						this.TitleRectangle,
						sf
					);
				}
				else
				{
					grfx.DrawString(
						this.mTitle,
						this.mTitleFont,
						new SolidBrush( this.mTitleColor ),
						this.TitleRectangle,
						sf
					);
				}
			}
			if( ( this.mText != null ) && ( this.mText.Length > 0 ) )
			{
				StringFormat sf = new StringFormat();

				GetStringFormatFromContentAlignment( this.TextAlign, ref sf );

				sf.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
				sf.Trimming		= StringTrimming.Word;

				if( this.mMouseIsOverText )
				{
					grfx.DrawString(
						this.mText,
						this.mHoverFont,
						new SolidBrush( this.mContentHoverColor ),
						this.TextRectangle,
						sf
					);

					// Drawn around the measured hit area, not the whole TextRectangle.
					if( this.EnableSelectionRectangle )
					{
						ControlPaint.DrawBorder3D(
							grfx,
							this.mConstrainedContentRectangle,
							Border3DStyle.Etched,
							Border3DSide.Left | Border3DSide.Top| Border3DSide.Right | Border3DSide.Bottom
						);
					}
				}
				else
				{
					grfx.DrawString(
						this.mText,
						this.Font,
						new SolidBrush( this.ForeColor ),
						this.TextRectangle,
						sf
					);
				}
			}
		}

		/// <summary>
		/// This is used to determine the offset value that would be used
		/// for a number of common cases. This won't work for every reason,
		/// but it's better than nothing
		/// </summary>
		private int GetRectOffsetForAlignment(StringAlignment sa, Rectangle r, SizeF textSize, bool vertical)
		{
			// With r.Left = 8, r.Width = 184 and text 100 wide: Near gives 8, Center 50, Far 92.
			// Text wider than r gives an offset left of r.
			int offset;

			if (vertical)
			{
				offset = r.Top;

				if (sa == StringAlignment.Center) offset += (int)((r.Height - textSize.Height) / 2);
				else if (sa == StringAlignment.Far) offset += (int)(r.Height - textSize.Height);

				return offset;
			}
			else
			{
				offset = r.Left;

				if (sa == StringAlignment.Center) offset += (int)((r.Width - textSize.Width) / 2);
				else if (sa == StringAlignment.Far) offset += (int)(r.Width - textSize.Width);

				return offset;
			}
		}

		private Rectangle CalcMouseRect(   string txt, ContentAlignment ca, Font font, Rectangle availableRect )
		{
			StringFormat sf = new StringFormat();

			GetStringFormatFromContentAlignment(ca,ref sf);

			Graphics graphics = this.CreateGraphics();
			try
			{
				// Wraps at the available width. Height is clipped so the hit area never extends
				// below the rectangle.
				SizeF size = graphics.MeasureString( txt, font, availableRect.Width, sf );
				if( size.Height > availableRect.Height )
					size.Height						= availableRect.Height;

                Rectangle result = new Rectangle
                                (
                                    GetRectOffsetForAlignment(sf.Alignment, availableRect, size, false),
                                    GetRectOffsetForAlignment(sf.LineAlignment, availableRect, size, true),
                                    (int)size.Width,
                                    (int)size.Height
                                 );

                // Adds 2 pixels above and below, so a 14-pixel measure becomes an 18-pixel hit
                // area.
                result.Inflate(0,2);
                return result;
			}
			finally
			{
				graphics.Dispose();
			}
		}

		/// <summary>
		///  Returns a region of areas inside the bitmap that does not contain the
		///  specified transparent color.
		/// </summary>
		/// <param name="bitmap">Bitmap on which to operate.</param>
		/// <param name="transparentColor">Color to use as transparency mask.</param>
		protected Region BitmapToRegion( Bitmap bitmap, Color transparentColor )
		{
			if( bitmap == null )
			{
				throw new ArgumentNullException( "Bitmap", "Bitmap cannot be null!" );
			}

			int		height	= bitmap.Height;
			int		width	= bitmap.Width;

			GraphicsPath path	= new System.Drawing.Drawing2D.GraphicsPath();

			// Each row is scanned left to right. Every unbroken run of pixels that compare unequal
			// to transparentColor adds one rectangle, 1 pixel high, to the path.
			for( int j = 0; j < height; j++ )
			{
				// The inner while stops on a matching pixel, and the for loop's i++ then steps
				// past it, since that pixel adds nothing.
				for( int i = 0; i < width; i++ )
				{
					if( bitmap.GetPixel( i, j ).ToArgb() == transparentColor.ToArgb() )
						continue;

					// set the location to the left most non transparent pixel
					int x0 = i;

					// search until you hit a transparent pixel
					while( i < width && bitmap.GetPixel( i, j ).ToArgb() != transparentColor.ToArgb() )
						i++;

					// add a rectangle to the path.  Length will 1 pixel * length of non transparent pixels.
					path.AddRectangle( new Rectangle( x0, j, i - x0, 1 ) );
				}
			}
			Region region	= new Region( path );
			// The path is no longer needed once the region exists.
			path.Dispose();
			return( region );
		}
		#endregion

		#region Event handlers
		/// <summary>
		///  Handles the per timer messages
		/// </summary>
		protected void OnTimer( Object obj, EventArgs ea )
		{
			switch( this.mToastState )
			{
				case State.Showing:
					// Grows upward by moving Top up as Height increases, so the bottom edge stays
					// fixed. When re-entered from Hiding, the timer keeps the hide interval.
					if( this.Height < this.mBackgroundBitmap.Height )
					{
						this.SetBounds( this.Left, this.Top - this.mShowScrollIncrement, this.Width, this.Height + this.mShowScrollIncrement );
						this.Opacity	+= this.mOpacityFadeInStep;
					}
					else
					{
						mTimer.Stop();
						this.Opacity		= 1.00;
						// Snaps to full height. If the last step overshot, the excess comes off
						// the bottom.
						this.Height		= this.mBackgroundBitmap.Height;
						this.mTimer.Interval = this.mVisibleMilliseconds;
						this.mToastState	= State.Visible;
						this.mTimer.Start();
					}
					break;

				case State.Visible:
					mTimer.Stop();
					// From here on, ticks come at the hide interval. With
					// StayVisibleWhileMouseOver set and the mouse over the toast, the state stays
					// Visible and is checked again each tick.
					mTimer.Interval = this.mHideEventInterval;
					if( ( this.mStayVisibleWhileMouseOver == false )
						||
						( this.mStayVisibleWhileMouseOver == true && this.mMouseIsOverToast == false ) )
					{
					this.mToastState = State.Hiding;
					}
					this.mTimer.Start();
					break;

				case State.Hiding:
					// Returns to Showing without moving on this tick, and the next tick grows the
					// toast again.
					if( this.mReShowIfMouseOverWhileHiding == true && this.mMouseIsOverToast == true )
					{
						this.mToastState = State.Showing;
						break;
					}
					// Slides down by moving Top and shrinking Height until Top reaches the
					// work-area bottom. It then hides and resets opacity for the next show.
					if( this.Top < this.mWorkAreaRectangle.Bottom )
					{
						this.SetBounds( this.Left, this.Top + this.mHideScrollIncrement, this.Width, this.Height - this.mHideScrollIncrement );
						this.Opacity	-= this.mOpacityFadeOutStep;
					}
					else
					{
						this.Hide();
						this.Opacity	= 0.00;
					}
					break;
			}
		}

		/// <summary>
		///  Called when mouse stray over the toast.  Overrriden to show hand cursor when mouse
		///  is over the Close button and draw in hover style.
		/// </summary>
		protected override void OnMouseEnter( EventArgs ea )
		{
			base.OnMouseEnter( ea );

			// OnTimer reads this to hold or reshow the toast.
			this.mMouseIsOverToast	= true;
			this.Refresh();
		}

		/// <summary>
		///  Called when mouse leaves the toast.  Overridden to handle colors
		///  and fonts.
		/// </summary>
		protected override void OnMouseLeave( EventArgs ea )
		{
			base.OnMouseLeave( ea );

			this.mMouseIsOverToast	= false;
			this.mMouseIsOverClose	= false;
			this.mMouseIsOverTitle	= false;
			this.mMouseIsOverText	= false;
			this.Refresh();
		}

		/// <summary>
		///  Called as mouse moves inside the toast.  This is useful to figure
		///  out if the user has placed the mouse pointer over an area
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs mea )
		{
			base.OnMouseMove( mea );

			bool		refresh		= false;
			Point	mouseLocation	= mea.Location;

			// Priority is close, then content, then title. An area only becomes hot when its event
			// has a handler. With no CloseClick subscriber, the close button neither highlights
			// nor hides the toast.
			if( this.mCloseRectangle.Contains( mouseLocation ) && this.CloseClick != null )
			{
				if( this.mMouseIsOverClose == false )
				{
					this.mMouseIsOverClose	= true;
					this.mMouseIsOverTitle	= false;
					this.mMouseIsOverText	= false;
					refresh					= true;
				}
			}
			else
			{
				if( this.mConstrainedContentRectangle.Contains( mouseLocation ) && this.ContentClick != null )
				{
					if( this.mMouseIsOverText == false )
					{
						this.mMouseIsOverClose	= false;
						this.mMouseIsOverTitle	= false;
						this.mMouseIsOverText	= true;
						this.Cursor				= Cursors.Hand;
						refresh					= true;
					}
				}
				else
				{
					if( this.mConstrainedTitleRectangle.Contains( mouseLocation ) && this.TitleClick != null )
					{
						if( this.mMouseIsOverTitle == false )
						{
							this.mMouseIsOverClose	= false;
							this.mMouseIsOverTitle	= true;
							this.mMouseIsOverText	= false;
							this.Cursor				= Cursors.Hand;
							refresh					= true;
						}
					}
					else
					{
						if( this.mMouseIsOverClose == true || this.mMouseIsOverTitle == true || this.mMouseIsOverText == true )
						{
							refresh				= true;
						}
						this.mMouseIsOverClose	= false;
						this.mMouseIsOverTitle	= false;
						this.mMouseIsOverText	= false;
						this.Cursor				= Cursors.Default;
					}
				}
			}

			// Repaints only when a hover flag changed, not on every move.
			if( refresh == true )
			{
				this.Refresh();
			}
		}

		/// <summary>
		///  Called as the mouse button is pressed within the toast.  Overridden to show the
		///  clicked version of the Close button.
		/// </summary>
		/// <param name="mea">Indicates the mouse button clicked.</param>
		protected override void OnMouseDown( MouseEventArgs mea )
		{
			base.OnMouseDown( mea );

			if( this.mMouseIsOverTitle == true && this.TitleClick == null )
			{
				this.DoDragDrop( this, DragDropEffects.All );
			}

			// Selects the pressed close frame until the button is released.
			this.mMouseIsDown = true;

			if( this.mMouseIsOverClose == true )
				this.Refresh();
		}

		/// <summary>
		///  Called as the mouse button is released within the toast.  Overriden to see if the
		///  Close button was actually clicked on.
		/// </summary>
		/// <param name="mea">Indicates the mouse button release.</param>
		protected override void OnMouseUp( MouseEventArgs mea )
		{
			base.OnMouseUp( mea );

			this.mMouseIsDown = false;

			// The click is decided by the hover flags from the last mouse move, not by where the
			// press began.
			if( this.mMouseIsOverClose == true )
			{
				// Hidden before CloseClick runs, so handlers see ToastState as Hidden.
				this.Hide();
				if( this.CloseClick != null )
				{
					this.CloseClick.Invoke( this, new EventArgs() );
				}
			}
			else if( this.mMouseIsOverTitle == true )
			{
				if( this.TitleClick != null )
				{
					this.TitleClick.Invoke( this, new EventArgs() );
				}
			}
			else if( this.mMouseIsOverText == true )
			{
				if( this.ContentClick != null )
				{
					this.ContentClick.Invoke( this, new EventArgs() );
				}
			}
		}

		/// <summary>
		///  Called when the toast needs to redraw itself.  Overridden to
		///  redraw the background and the close button.  Uses double buffering
		///  to draw.
		/// </summary>
		/// <param name="pea">Graphics to draw on and clipping info.</param>
		protected override void OnPaintBackground( PaintEventArgs pea )
		{
			Graphics grfxScreen = pea.Graphics;
			grfxScreen.PageUnit	= GraphicsUnit.Pixel;

			Bitmap	bmpTmp;
			Graphics	grfx;

			// The whole toast is composed off-screen and then copied with one DrawImage, which
			// avoids flicker.
			bmpTmp	= new Bitmap( mBackgroundBitmap.Width, mBackgroundBitmap.Height );
			grfx	= Graphics.FromImage( bmpTmp );
			if( this.mBackgroundBitmap != null )
			{
				grfx.DrawImage( this.mBackgroundBitmap, 0, 0, mBackgroundBitmap.Width, mBackgroundBitmap.Height );
			}

			this.DrawCloseButton( grfx );
			this.DrawText( grfx );

			grfxScreen.DrawImage( bmpTmp, 0, 0 );
			grfx.Dispose();
			bmpTmp.Dispose();
		}
		#endregion
	}
}
