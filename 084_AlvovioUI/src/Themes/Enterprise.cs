using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Alvovio.UI.Properties;

namespace Alvovio.UI.Themes
{
	/// <summary>
	/// The Theme class that represents the Enterprise theme.
	/// </summary>
	public class Enterprise : Theme
	{
		#region Fonts

		/// <summary>
		/// Cache for the theme font family. It is built on first read of FontFamily, and that first
		/// read also sets FontGrowthFactor and may change HEADER_PANEL_DESCRIPTION_FONT_SIZE.
		/// Anything that depends on those two values has to read FontFamily first.
		/// </summary>
		private static FontFamily enterpriseFontFamily = null;
		// Theme font family
		public static FontFamily FontFamily 
		{
			get
			{
				// The family is built only once, so the code page is checked only once per
				// process. FontGrowthFactor and the header description size are also set only on
				// this first pass.
				if (enterpriseFontFamily==null)
				{
					// Under the Western code page the family is "MS Shell Dlg" and
					// FontGrowthFactor stays at 1, so all fonts keep their design-time point
					// sizes.
					if (System.Text.Encoding.Default.CodePage == 1252)
					{
						enterpriseFontFamily = new FontFamily("MS Shell Dlg");
					}
					else
						// using DLG font family to match Wizard for Non-English Locale
					{
						// On every other code page the face starts as "MS Shell Dlg" at the data
						// size of 8pt. Only the code pages listed below change the size or the
						// face. Any other code page ends with a factor of 8 / 8 = 1.
						string fontFace = "MS Shell Dlg";
						float fontSize = DEFAULT_DATA_FONT_POINT_SIZE;
						// The Japanese, Simplified Chinese, Traditional Chinese and Korean code
						// pages (932, 936, 950 and 949) all raise the base size to 9pt. That gives
						// FontGrowthFactor = 9 / 8 = 1.125.
						switch (System.Text.Encoding.Default.CodePage)
						{
								//Kanji   
							case 932 : 
								fontSize = 9.0f;
								break;
							case 936 : //Hanzi
								fontSize = 9.0f;
								break;
							case 950 : //Hanzi tradional
							case 949 : //Hangil
								fontSize = 9.0f;
								break;						
						}
						// Only the Korean code page also changes the face, to Gulim. Japanese and
						// Korean also raise the header description size to 9pt. That size is read
						// later by the HeaderPanelDescFont getters.
						if (System.Text.Encoding.Default.CodePage == 949)
						{
							fontFace = "Gulim";
							HEADER_PANEL_DESCRIPTION_FONT_SIZE = 9.0f;
						}
						if (System.Text.Encoding.Default.CodePage == 932)
						{
							HEADER_PANEL_DESCRIPTION_FONT_SIZE = 9.0f;
						}
						// FontGrowthFactor must be set in this getter. GetMagnifiedFont and
						// GetEnterpriseFont read it directly, so it must not move to a place that
						// runs later.
						enterpriseFontFamily = new FontFamily(fontFace);
						// Ratio of the locale's data font size to the 8pt design size. For example
						// 9 / 8 = 1.125 on the East Asian code pages, and 1 everywhere else.
						FontGrowthFactor = fontSize / DEFAULT_DATA_FONT_POINT_SIZE;
					}
				}
			
				return enterpriseFontFamily;
			}
		}
		/// <summary>
		/// These are design-time sizes in points, before FontGrowthFactor is applied.
		/// HEADER_PANEL_DESCRIPTION_FONT_SIZE is not constant: the FontFamily getter may raise it
		/// to 9.
		/// </summary>
		internal static float DEFAULT_CAPTION_FONT_POINT_SIZE = 9.0f;
		internal static float DEFAULT_DATA_FONT_POINT_SIZE = 8.0f;
		internal static float HEADER_PANEL_DESCRIPTION_FONT_SIZE = 8.0f;
		/// <summary>
		/// Stays 1 until the FontFamily getter has run. A font built before that first read keeps
		/// its design-time size.
		/// </summary>
		private static float FontGrowthFactor = 1; 
		#endregion

		#region Get Mangnified Font
		/// <MethodGroup>Theme Methods</MethodGroup>
		/// <summary>
		/// Get a font within the theme's style and magnified by the system DPI
		/// </summary>
		/// <param name="family">font family</param>
		/// <param name="designTimePointSize">design time font size by point</param>
		/// <param name="style">font style</param>
		public static Font GetMagnifiedFont(FontFamily family, float designTimePointSize, FontStyle style)
		{
			// A factor of exactly 1 skips the rounding, so fractional design sizes such as 8.25 or
			// 7.8 keep their value.
			if (FontGrowthFactor != 1.0f)
			{
				// Scales the design size and rounds to a whole point. With a factor of 1.125: 8 →
				// 9, 9 → 10.125 → 10, 10 → 11.25 → 11, 14 → 15.75 → 16, 7.8 → 8.775 → 9.
				float pointSize = designTimePointSize * FontGrowthFactor;
				// Math.Round on a decimal with no rounding mode rounds a midpoint to the even
				// whole number. For example 10.5 becomes 10.
				pointSize = (float)System.Math.Round((decimal)pointSize, 0);
				// A new Font is returned on each call, and the caller owns it. The static fields
				// below keep their result for the life of the process.
				return new Font(family, pointSize, style);
			}
			// Callers usually pass Enterprise.FontFamily as the family argument. Arguments are
			// evaluated before the body runs, so FontGrowthFactor is already set by the time it is
			// read here.
			return new Font(family, (float)designTimePointSize, style);
		}

		/// <MethodGroup>Theme Methods</MethodGroup>
		/// <summary>
		/// Get a enterprise font within 
		/// </summary>
		/// <param name="designTimePointSize">design time font size by point</param>
		/// <param name="style">font style</param>
		public static Font GetEnterpriseFont(float designTimePointSize, FontStyle style)
		{
			// Reading FontFamily first is what sets FontGrowthFactor on first use. Without this
			// line, the very first call could scale by a factor that is still 1.
			FontFamily family = FontFamily;

			// Same scaling and rounding as GetMagnifiedFont. Example: 8pt at a factor of 1.125
			// becomes 9pt.
			if (FontGrowthFactor != 1.0f)
			{
				float pointSize = designTimePointSize * FontGrowthFactor;
				pointSize = (float)Math.Round((decimal)pointSize,0);
				return new Font(family, pointSize, style);
			}
			return new Font(family, (float)designTimePointSize, style);
		}

		/// <MethodGroup>Theme Methods</MethodGroup>
		/// <summary>
		/// Get a enterprise font within the default data font size
		/// ref GetEnterpriseFont(float designTimePointSize, FontStyle style)
		/// </summary>
		public static Font GetEnterpriseFont(FontStyle style)
		{
			// Uses the 8pt data size, so this returns 9pt on the East Asian code pages and 8pt
			// elsewhere.
			return GetEnterpriseFont(DEFAULT_DATA_FONT_POINT_SIZE, style);
		}

		#endregion

		
        /// <MethodGroup>Versioning</MethodGroup>
        ///	<remarks>Version 1.0 of the Enterprise UI Guidelines.</remarks>
        public static readonly VersionInfo Version         = new VersionInfo("Alvovio Enterprise UI Guidelines", "Alvovio UCD team", "1.0", 2004, 9, 20);

        
        /// <MethodGroup>ColorScheme</MethodGroup>
        /// <summary>
        /// true if UI should use colors in the System syscolors, false to use theme-specified colors
        /// usually the accessible setting will bring the value of this property
        /// </summary>
        private static bool useSystemColors = SystemInformation.HighContrast;
        /// <summary>
        /// Starts from the high-contrast setting read at type initialization. Changing it later
        /// switches every colour getter below, but fonts and values that were already cached are
        /// not rebuilt.
        /// </summary>
        public static bool UseSystemColors
        {
	        // Most colour setters in this class do nothing while this is true. A custom colour
	        // must be assigned while it is false.
	        get { return useSystemColors; }
	        set { useSystemColors = value; }
        }
		
        /// <MethodGroup>DPI Sensitive Layout</MethodGroup>
		private static float accessibleScale = SystemInformation.MenuFont.Size / 11;
		/// <summary>
		/// Get the scale factor Alvovio products should use instead of SystemInformation.MenuFont.size ( or SmallCaptionFont.size)
		/// </summary>
		public static float AccessibleScale
		{
			// Every read gives the current value, but the static readonly sizes below were
			// multiplied once, when their class initialized. A later change reaches only the
			// getters that multiply on each read.
			get { return accessibleScale; } /* allow accessisbility tool to change it */
			// No range check. Zero or a negative value makes the scaled sizes zero or negative.
			set { accessibleScale = value; } 
		}

        /// <summary>
        /// Fixed pixel size; it is not multiplied by AccessibleScale.
        /// </summary>
        public static readonly Size MinimumResolution = new Size(1024, 768); 

		/// <MethodGroup>ColorScheme</MethodGroup>
		internal static Color DEFAULT_CANVAS_COLOR = Color.FromArgb(247, 247, 247);

		/// <MethodGroup>ColorScheme</MethodGroup>
		/// <summary>Background color of the canvas</summary>
		public static Color CanvasColor
		{
			// A colour set through this setter is used only while system colours are off. While
			// they are on, the set is ignored and the value is lost.
			get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : DEFAULT_CANVAS_COLOR; }
			// PelvetroSidebar copies CanvasColor into a readonly field when that class initializes.
			// Setting it after that does not reach the copy.
			set { if (Enterprise.UseSystemColors == false) DEFAULT_CANVAS_COLOR = value; }
		}

		/// <summary>
		/// Stays null until a caller assigns it; no default icon is loaded here.
		/// </summary>
		private static Icon titleBarIcon;
		/// <summary>
		/// The icon shown in the title bar of the windows
		/// </summary>
		public static Icon TitleBarIcon
		{
			get { return titleBarIcon; }
			set { titleBarIcon = value; }
		}

		#region Product Logo

		/// <summary>
		/// One cached bitmap per logo size. Null means that size has not been resolved yet; after
		/// the first call the same instance is always returned.
		/// </summary>
		private static Bitmap m_bmpSmallOverride = null;
		private static Bitmap m_bmpLargeOverride = null;

		/// <summary>
		/// The size of the product logo
		/// </summary>
		public enum LogoSize : int
		{
			/// <summary>
			/// Values other than Small and Large go to the last branch, which returns the built-in
			/// large logo without caching it.
			/// </summary>
			Small = 0,
			Large = 1,
		}

		/// <MethodGroup>Theme Methods</MethodGroup>
		/// <summary>
		/// Get the product logo. A logo_small.png or logo_large.png file in the
		/// application's startup folder replaces the built-in logo.
		/// </summary>
		/// <param name="logoSize">size of the logo</param>
		public static Bitmap GetProductLogo(LogoSize logoSize)
		{
			// Set by exactly one branch below.
			Bitmap logo = null;
			if (logoSize == LogoSize.Small)
			{
				// The built-in resource is assigned before the file check, so the cache is filled
				// even when there is no override file or it cannot be read.
				if (m_bmpSmallOverride == null)
				{
					m_bmpSmallOverride = Properties.Resources.alvovio_logo_sm;
					// The override is looked up only in the application startup folder, and only
					// on the first request for this size.
					string logoPath = Path.Combine(Application.StartupPath, "logo_small.png");
					// A file that exists but cannot be loaded as an image throws. The catch then
					// falls back to the built-in logo.
					if (File.Exists(logoPath))
					{
						try
						{
							// The GDI+ Bitmap constructor keeps the file open for as long as the
							// bitmap lives, and the cached bitmap lives for the whole process.
							m_bmpSmallOverride = new Bitmap(logoPath);
						}
						catch
						{
							// Restores the built-in logo in case the failed load left the cache in
							// an unknown state. No error is reported.
							m_bmpSmallOverride = Properties.Resources.alvovio_logo_sm;
						}
					}
				}
				// The cached bitmap is shared by every caller, so disposing it would break later
				// calls for this size.
				logo = m_bmpSmallOverride;
			}
			else if (logoSize == LogoSize.Large)
			{
				// Same rules as the small logo, with logo_large.png and the large built-in
				// resource.
				if (m_bmpLargeOverride == null)
				{
					m_bmpLargeOverride = Properties.Resources.alvovio_logo;
					string logoPath = Path.Combine(Application.StartupPath, "logo_large.png");
					if (File.Exists(logoPath))
					{
						try
						{
							m_bmpLargeOverride = new Bitmap(logoPath);
						}
						catch
						{
							m_bmpLargeOverride = Properties.Resources.alvovio_logo;
						}
					}
				}
				logo = m_bmpLargeOverride;
			}
			else
			{
				// Values outside the enum get the built-in large logo, uncached.
				logo = Properties.Resources.alvovio_logo;
			}
			// Never null for Small or Large, because of the resource fallback. For other values it
			// returns whatever the resource property gives.
			return logo;
		}
		#endregion

		#region PrimaryNavBar
		/// <summary>
		/// This class defines the appearance for the Alvovio UI PrimaryNavBar (Bluebar)
		/// The PrimaryNavBar appears on the left side of the Alvovio console windows.
		/// </summary>
		public class PrimaryNavBar
		{	
			/// <MethodGroup>Bluebar</MethodGroup>
			internal const int	DEFAULT_NORMAL_WIDTH = 80;				// default blue region width
			/// <MethodGroup>Bluebar</MethodGroup> 
			internal const int MAX_WIDTH = 120;

			/// <MethodGroup>Bluebar</MethodGroup>
			public const int BevelWidth = 2;

			/// <MethodGroup>Bluebar</MethodGroup>
			public const int FirstTileInset = 4;

			/// <MethodGroup>Bluebar Tile</MethodGroup>
			/// <returns>the width of the PrimaryNavBar</returns>
			/// <summary>This is the width of the PrimaryNavBar region</summary>
			private static int primaryNavBarWidth = DEFAULT_NORMAL_WIDTH;
			/// <summary>
			/// The stored width is in design pixels; the getter multiplies it by the current
			/// AccessibleScale. Example: 80 × 1.25 = 100. The cast truncates.
			/// </summary>
			public static int Width  
			{
				// Tile.DefaultSize copies this value once, so later changes to the width or the
				// scale do not reach tiles built from it.
				get { return (int)(AccessibleScale * primaryNavBarWidth); }
				// The setter stores an unscaled value. It is not checked against MAX_WIDTH.
				set { primaryNavBarWidth = value; }
			}

			/// <MethodGroup>Bluebar</MethodGroup>
			/// <summary>Defines the default background color for the Alvovio Navbar</summary>
			internal static readonly Color DEFAULT_BACK_COLOR = Color.FromArgb(142, 178, 236);  

			/// <MethodGroup>Bluebar</MethodGroup>
			/// <returns>The background color for the Navbar</returns>
			public static Color BackColor
			{
				// Tiles and the status bar reuse this colour, so changing it changes them too.
				get { return (Enterprise.UseSystemColors == true) 
						  ? SystemColors.Control 
						  : DEFAULT_BACK_COLOR; }
			}

			/// <MethodGroup>Bluebar Beveled Edge</MethodGroup>
			/// <summary>defines the default bevel color for the Navbar</summary>
			internal static readonly Color DEFAULT_BEVEL_COLOR = Color.FromArgb(44, 93, 149);   

			/// <MethodGroup>Bluebar Beveled Edge</MethodGroup>
			///<returns>The color for the beveled edge of the Navbar</returns>
			public static Color BevelColor
			{
				// In high-contrast mode the bevel uses ControlDark instead of the dark blue.
				get { return (Enterprise.UseSystemColors == true) 
						  ? SystemColors.ControlDark
						  : DEFAULT_BEVEL_COLOR; }
			}

			/// <MethodGroup>Bluebar Scroll Buttons</MethodGroup>
			/// <param name="none"></param>
			/// <returns>The color if the down or up arrow button is focusoed in the NavBar</returns>
			public static Color ScrollButtonFocusColor
			{
				// The focus colour switches to the system highlight in high-contrast mode.
				get { return (Enterprise.UseSystemColors == true) 
						  ? SystemColors.Highlight
						  : DEFAULT_SCROLL_BUTTON_FOCUS_COLOR; }
			}

			/// <MethodGroup>Bluebar Scroll Button</MethodGroup>
			/// <summary> Color of the scroll bar button when focused</summary>
			internal static readonly Color DEFAULT_SCROLL_BUTTON_FOCUS_COLOR = Color.FromArgb(197, 206, 226);  
        
		}
		#endregion

		#region PrimaryNabBar Tiles

		/// <summary>
		/// This class defines the visual identity for the Enterprise UI
		/// Alvovio Theme Tiles appear on the Alvovio Navbar in the Corporate Standard 
		/// UI. Tiles are small rectangles, similar to a tiled installation with a border,
		/// image and some text. 
		/// </summary>
		public class Tile
		{
			/// <MethodGroup>Navbar Tile</MethodGroup>
			/// <param name="none"></param>
			/// <summary>The NavBar Tile sizes</summary>
			public static readonly Size DefaultSize = new Size(PrimaryNavBar.Width, 62);

			/// <MethodGroup>Navbar Tile</MethodGroup>
			/// <summary>The foreground color of the NavBar Tile</summary>
			public static Color ForeColor
			{
				// Black text is valid only on the theme blue. In high-contrast mode it follows the
				// system window text colour.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.WindowText : Color.Black; }
			}

			/// <MethodGroup>Navbar Tile</MethodGroup>
			/// <summary>The background color of the NavBar Tile</summary>
			public static Color BackColor
			{
				// Shares the navigation bar background, so a tile always blends with the bar.
				get { return Enterprise.PrimaryNavBar.BackColor; }
			}

			/// <MethodGroup>Navbar Tile</MethodGroup>
			/// <summary>The NavBar Tile fcore</summary>
			public class Core
			{
				/// <summary>
				/// Set once by the static constructor below, from Tile.DefaultSize less the frame
				/// thicknesses.
				/// </summary>
				public static readonly Size Size;
				public static readonly Point Location;
				public static readonly Rectangle Rectangle;
				/// <summary>These points are for rounded tile border  (when tile is hovered)</summary>
				internal static readonly Point[]		 DEFAULT_ROUNDED_POINTS;

				/// <summary>
				/// Builds a six-point outline: open on the right, with a 4 px diagonal at each left
				/// corner, inside the frame margins. For an 80×62 tile, top = 57 and the points are
				/// (80,3), (8,3), (4,7), (4,53), (8,57), (80,57).
				/// </summary>
				private static Point[] CalcRoundedPoints(Size tileSize)
				{
					int boarderLeft = 4;
					int boarderTop = 3;
					int boarderBottom = 4;
					// Height − 4 − 1 puts the bottom edge one pixel above the 4 px bottom frame.
					// For 62 this gives 57.
					int top = tileSize.Height - 4-1;
					Point[] roundedPoints = new Point[] 
											{
                                            new Point (tileSize.Width, boarderTop),                       // top-right 
                                            new Point (4 + boarderLeft, boarderTop),                      // top-left
                                            new Point (4, 3+ boarderLeft),                                // left-top
                                            new Point (4, top - boarderBottom),                           // left-bottom
                                            new Point (4 + boarderLeft, top),                             // bottom-left
                                            new Point (tileSize.Width, tileSize.Height - 4-1)             // bottom-right
											};
					return roundedPoints;
				}
				/// <summary>
				/// The default size gets the precomputed array, and other sizes get a fresh one.
				/// The default array is shared by all callers, so changing its elements changes the
				/// outline for every tile.
				/// </summary>
				public static Point[] RoundedPoints( Size tileSize )
				{
					// Equality is checked against DefaultSize as fixed at startup, not against the
					// current PrimaryNavBar.Width.
					if(tileSize.Equals( Enterprise.Tile.DefaultSize ))
						return DEFAULT_ROUNDED_POINTS;
					else
						return CalcRoundedPoints(tileSize);
				}
				static Core()
				{
					// Subtracts the left and right frames (5 + 5) and the top and bottom frames (3
					// + 4), matching the Frame constants. Example: 80×62 gives a core of 70×55.
					Size = new Size(Enterprise.Tile.DefaultSize.Width - 5 -5 , Enterprise.Tile.DefaultSize.Height - 3 - 4 );
					// The origin is the left frame width by the top frame height, matching
					// Frame.LeftWidth and Frame.TopHeight.
					Location = new Point( 5,  3);
					Rectangle = new Rectangle(Location, Size);
					// Needs Tile.DefaultSize, so reading Core starts Tile's initialization first
					// if it has not already run.
					DEFAULT_ROUNDED_POINTS = CalcRoundedPoints(Enterprise.Tile.DefaultSize);

				}
			}

			/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
			/// <summary>The NavBar Tile Frame</summary>
			public class Frame
			{
				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>The left frame thickness for the tile border</returns>
				public const int LeftWidth	= 5;             

				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>The right frame thickness for the tile border</returns>
				public const int RightWidth = 5;

				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>The top framethickness for the tile border</returns>
				public const int TopHeight	= 3; 

				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>The bottom frame thickenss for the tile border</returns>
				public const int BottomHeight=	4; 
			}

			/// <MethodGroup>Navbar Tile Bitmaps and Images</MethodGroup>
			/// <summary>The NavBar Tile Image</summary>
			public class Image
			{
				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>The size of the image (a Alvovio Logo) for the Blue Bar NavBar tile</returns>
				public static readonly Size Size = new Size(32, 32);
				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <returns>The image location for the Blue Bar NavBar tile</returns>
                public static readonly Point Location = new Point((DefaultSize.Width - Size.Width)/2, 9);
				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <returns>The image location rectangle for the Blue Bar NavBar tile</returns>
                public static readonly Rectangle Rectangle = new Rectangle( Location, Size );

				/// <summary>
				/// Image.Location uses a fixed 9 for its Y position, not this margin.
				/// </summary>
				public const int TopMargin = 6; 
			}

			/// <MethodGroup>Navbar Tile Text</MethodGroup>
			/// <summary>The text which appears drawn on The NavBar Tile</summary>
			public class Text
			{
				/// <MethodGroup>Navbar Tile Text </MethodGroup>
				/// <summary>It defines the color when the mouse rolls over the tile text</summary>
				internal static readonly Color DEFAULT_MOUSEOVER_COLOR = Color.FromArgb(27,77,133);

				/// <summary>
				/// Margins in pixels; they are not scaled.
				/// </summary>
				public const int HorizontalMargin = 2; 
				public const int VerticalMargin = 3; 

				/// <MethodGroup>Navbar Tile Text </MethodGroup>
				/// <param name="none"/>
				/// <Summary>Defines the foregound color for the tile text when the mouse is positioned over the text</Summary>
				public static Color MouseOverColor 
				{
					get 
					{
						// HotTrack is the system hyperlink colour, so the rollover stays visible
						// under high-contrast schemes.
						return Enterprise.UseSystemColors? SystemColors.HotTrack : DEFAULT_MOUSEOVER_COLOR;
					}
				}
				/// <summary>
				/// Fixed pixel height; it does not follow the tile font or the scale.
				/// </summary>
				internal const int DEFAULT_HEIGHT =  15;
			}

			/// <MethodGroup>Navbar Tile Text </MethodGroup>
			/// <summary>The text drawn on The NavBar Tile</summary>
			public static readonly Font			 Font = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Regular);

			/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
			/// <param name="none"></param>
			/// <returns>for every tile in NavBar, a vertical seperator line  below each tile</returns>
			/// <summary>for every tile in NavBar, a vertical seperator line  below each tile
			///defines the size of the seperator tile</summary>
			/// <value>size = 50x1 </value>
			public class Separator
			{
				/// <summary>
				/// Separator size in pixels, independent of tile width and scale.
				/// </summary>
				public const int Width = 50;
				public const int Height = 1;
				internal static readonly Color DEFAULT_COLOR =  Color.FromArgb(101, 160, 226);

				/// <MethodGroup>Navbar Tile Bitmaps</MethodGroup>
				/// <param name="none"></param>
				/// <returns>the seperator line tile color</returns>
				///<value>The line color for the separator</value>
				public static Color Color
				{
					// In high-contrast mode the separator uses ControlLight instead of the theme
					// blue.
					get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight: DEFAULT_COLOR; }
				}
			}
        
		}
		#endregion

		#region DataGridView
		/// <summary>
		/// This class defines the apperance for the Alvovio UI DataGridView.
		/// </summary>
		public class DataGridView
		{
			/// <summary>
			/// Read once at type initialization. The BackgroundColor getter returns
			/// SystemColors.Window on both branches, so high contrast does not change it.
			/// </summary>
			private static readonly Color backgroundColor = SystemColors.Window;
			/// <non-public, theme-style>
			public static Color AlternatingBackColor
			{
				// Alternating rows are turned off in high-contrast mode by returning the same
				// colour as the background.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : alternatingBackColor; }
			}
			private static readonly Color alternatingBackColor = Color.FromArgb(247, 247, 247);

			/// <non-public, theme-style>
			public static Color BackgroundColor
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : backgroundColor; }
			}

			/// <non-public, theme-style>
			public static Color GridColor
			{
				// The grid line colour is built on each read; it is not stored in a field.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : Color.FromArgb(204, 204, 204); }
			}


			/// <summary>
			/// Built once when the class initializes, after FontFamily has set the growth factor.
			/// Example: 8pt becomes 9pt on the East Asian code pages.
			/// </summary>
			public static readonly Font Font = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			public static readonly Font NoItemsFoundFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Italic);

			/// <summary>
			/// Private constructor: only the static members are meant to be used.
			/// </summary>
			private DataGridView()
			{}
		}

		/// <summary>
		/// Holds the drawing settings for a progress-bar cell in a grid. The instance constructor
		/// is private, so only the static members are used.
		/// </summary>
		public class DataGridViewProgressCell
		{
			/// <non-public, theme-style>
			private static readonly Padding padding = new Padding(6,4,6,6);
			/// <non-public, theme-style>
			private static readonly Color progressBarBoarderColor = Color.FromArgb(35, 71, 118);
			/// <non-public, theme-style>
			private static readonly Color progressBarColor = Color.FromArgb(194, 201, 209);
			/// <non-public, theme-style>
			private static readonly Color progressBarCanceledColor = Color.FromArgb(173, 202, 237);
			/// <non-public, theme-style>
			private static readonly Color interiorColorFrom = Color.FromArgb(220, 220, 215);
			/// <non-public, theme-style>
			private static readonly Color interiorColorTo = Color.FromArgb(255, 255, 255);

			/// <non-public, theme-style>
			private static readonly Color interiorHiliteColorFrom = Color.FromArgb(255, 187, 34);
			/// <non-public, theme-style>
			private static readonly Color interiorHiliteColorTo = Color.FromArgb(255, 237, 196);

			/// <non-public, theme-style>
			private static readonly int progressBarHeight = 12;

			/// <non-public, theme-style>
			private static Font progressFont = null;

			/// <non-public, theme-style>
			public static Font ProgressFont 
			{
				// The font is cached on first read, and the choice between the system and theme
				// font is fixed then. Two threads racing here each build a font, and the last one
				// assigned is the one kept.
				get {
					// ok to race since it will be the same value over and over...
					if(progressFont == null)
						progressFont = Enterprise.UseSystemColors ? SystemFonts.DefaultFont : GetMagnifiedFont(Enterprise.FontFamily, 8.0f, FontStyle.Regular);
					return progressFont;
				}
			}
			/// <non-public, theme-style>
			public static Brush ProgressBrush
			{
				get 
				{
					// Reads the field directly rather than the property; the result is the same.
					return Enterprise.useSystemColors ? SystemBrushes.ControlText : Brushes.Black;
				}
			}
			/// <non-public, theme-style>
			public static Padding Padding
			{
				// Padding is a struct, so each read returns a copy. Changing it does not change
				// the stored value.
				get { return padding; }
			}
			/// <non-public, theme-style>
			public static Color ProgressBarBoarderColor
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ButtonShadow : progressBarBoarderColor; }
			}
			/// <non-public, theme-style>
			public static Color ProgressBarColor
			{
				// In high-contrast mode the bar is drawn in a fixed green, not a system colour.
				get { return (Enterprise.UseSystemColors == true) ? Color.Green : progressBarColor; }
			}
			/// <non-public, theme-style>
			public static Color ProgressBarCanceledColor
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.HotTrack : progressBarCanceledColor; }
			}
			/// <non-public, theme-style>
			public static Color InteriorColorFrom 
			{
				// In high-contrast mode all four interior gradient stops are Window, so the
				// gradient becomes a flat fill.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : interiorColorFrom; }
			}
			/// <non-public, theme-style>
			public static Color InteriorColorTo
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : interiorColorTo; }
			}
			/// <non-public, theme-style>
			public static Color InteriorHiliteColorFrom 
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : interiorHiliteColorFrom; }
			}
			/// <non-public, theme-style>
			public static Color InteriorHiliteColorTo
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : interiorHiliteColorTo; }
			}
			/// <non-public, theme-style>
			public static int ProgressBarHeight
			{
				// Fixed 12 px; it is not scaled.
				get { return progressBarHeight; }
			}

			/// <summary>
			/// Private constructor: only the static members are meant to be used.
			/// </summary>
			private DataGridViewProgressCell()
			{}
		}
		#endregion

		/// <MethodGroup>LeftPane Element</MethodGroup>
		public class PelvetroSidebar
		{
			/// <summary>
			/// These private constants match the values the public getters below return as
			/// literals. Changing one does not change the other.
			/// </summary>
			private const int groupExtraHeight = 5;
			private const int groupExtraLeft = 5;
			private const int groupIndentBottom = 4;
			private const int groupIndentLeft = 0;
			private const int groupIndentTop = 4;
			private const int verticalNodeGap = 0;

			/// <non-public>
			private static readonly Color selectedBackColor = Color.FromArgb(197, 206, 226);
			/// <non-public>
			private static readonly Color groupBackColor = Enterprise.CanvasColor;
			/// <non-public>
			private static readonly Color groupHotBackColor = Color.FromArgb(151, 152, 173);
			/// <non-public>
			private static readonly Color itemForeColor = Color.Black;
			/// <non-public>
			private static readonly Color itemBackColor = Color.Transparent;
			/// <non-public>
			private static readonly Color itemHotForeColor = Color.FromArgb(99, 138, 206);
			/// <non-public>
			private static readonly Color itemSelectedNoFocusBackColor = Color.FromArgb(236, 232, 206);

			/// <summary>
			/// Both branches return Group, so this style does not change with high contrast.
			/// </summary>
			public static TreeControlStyles TreeControlStyle
			{
				// The field is read directly; either way the result is TreeControlStyles.Group.
				get { return Enterprise.useSystemColors == false ? TreeControlStyles.Group : TreeControlStyles.Group; }
			}
            
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the visibility state of the lines in the sidebar</returns>
			public static LineBoxVisibility LineVisibility
			{
				// These settings are constants passed to the DotNetMagic tree control. They do not
				// depend on the colour mode.
				get { return LineBoxVisibility.Nowhere; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the border syle of the tree in the sidebar</returns>
			public static TreeBorderStyle BorderStyle
			{
				// No border is drawn around the sidebar tree.
				get { return  TreeBorderStyle.None; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the Padding for the pelvetroSidebar</returns>
			public static Padding SidebarPadding
			{
				// A new Padding is built on each read. There is no padding on the right.
				get { return new Padding(8,8,0,8); }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the guideline group auto edit property</returns>
			public static bool GroupAutoEdit
			{
				// Group auto edit is always off.
				get { return false; }
			}
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the background color of groups in the sidebar</returns>
			public static Color GroupBackColor
			{
				// In high-contrast mode groups are transparent, so they show the system background
				// instead of the canvas colour.
				get { return (Enterprise.UseSystemColors == true) ? Color.Transparent: Enterprise.CanvasColor; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the group borderstyle property in the sidebar</returns>
			public static GroupBorderStyle GroupBorderStyle
			{
				// Always the Mixed group border style.
				get { return GroupBorderStyle.Mixed; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the Group extra height property in the sidebar</returns>
			public static int GroupExtraHeight
			{
				// Returns the same value as the groupExtraHeight constant; the two are not linked.
				get { return 5; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			public static int GroupExtraLeft
			{
				// Returns the same value as the groupExtraLeft constant; the two are not linked.
				get { return 5; }
			}

			/// <summary>
			/// Cached on first read. The system small caption font is used if high contrast was on
			/// at that moment, otherwise 9pt bold in the theme family.
			/// </summary>
			public static Font GroupFont
			{
				get 
				{
					// Null means not yet chosen; once chosen, the cached font is always returned.
					Font font =  groupFont == null ?
						Enterprise.UseSystemColors ? SystemFonts.SmallCaptionFont: GetMagnifiedFont(Enterprise.FontFamily, 9.0f, FontStyle.Bold)
						: groupFont;

					// Writes the cache back on every read; only the first write changes anything.
					groupFont = font;

					// The same instance is returned every time, so callers must not dispose it.
					return font;
				}
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the group hot background color in the sidebar</returns>
			public static Color GroupHotBackColor { get { return (Enterprise.UseSystemColors == true) ? SystemColors.GrayText : groupHotBackColor; } }
        
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the group hottracking property in the sidebar</returns>
			public static bool GroupHotTrack
			{
				// Hot tracking is always on for groups.
				get { return true; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the Group indent bottom property in the sidebar</returns>
			public static int GroupIndentBottom { get { return 4; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the Group indent left property in the sidebar</returns>
			public static int GroupIndentLeft {get { return 0;}}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the Group indent top property in the sidebar</returns>
			public static int GroupIndentTop { get { return 4; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the tree auto edit property in the sidebar</returns>
			public static bool AutoEdit { get { return false; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Extends the item rectangle ot the right hand side of the tree view for the sidebar</returns>
			public static bool ExtendToRight { get { return true; } }
			
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item background color for the sidebar</returns>
			public static Color ItemBackColor { get { return  itemBackColor; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item hot track background color for the sidebar</returns>
			public static Color HotBackColor { get { return (UseSystemColors == true) ? Color.Transparent : Color.GhostWhite; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item hot track fontstyle for the sidebar</returns>
			public static FontStyle HotFontStyle { get { return FontStyle.Underline; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item font for hte items in the sidebar</returns>
			public static Font ItemFont
			{
				// Cached on first read: the system menu font under high contrast, otherwise 8pt
				// regular magnified.
				get 
				{
					// After the first read the colour mode no longer affects this font.
					Font font =  itemFont == null ?
						Enterprise.UseSystemColors ? SystemFonts.MenuFont: GetMagnifiedFont(Enterprise.FontFamily, 8.0f, FontStyle.Regular)
						: itemFont;
					// Writes the cache back on every read; only the first write changes anything.
					itemFont = font;
					// The same instance is returned every time, so callers must not dispose it.
					return font;
				}
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item foreground color for the sidebar</returns>
			public static Color ItemForeColor
			{
				// In high-contrast mode the item text uses ControlText instead of black.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : itemForeColor; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the item trackign hot foreground color for the sidebar</returns>
			public static Color ItemHotForeColor
			{
				// In high-contrast mode the hot item text is GrayText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.GrayText : itemHotForeColor; }
			}

			/// <summary>
			/// Used for a selected item when the tree does not have focus. In high-contrast mode it
			/// uses the same Highlight as a focused selection.
			/// </summary>
			public static Color ItemSelectedNoFocusBackColor
			{
				// Under high contrast the selected item looks the same whether or not the tree has
				// focus.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : itemSelectedNoFocusBackColor; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the label Edit(Rename) property for the items in the sidebar</returns>
			public static bool LabelEdit { get { return false; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the nodes selectable property for the sidebar nodes</returns>
			public static bool NodesSelectable { get { return true; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the selected background color for the sidebar</returns>
			public static Color SelectedBackColor { get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : selectedBackColor; } }

			/// <summary>
			/// Selected items keep the regular style; UseSelectedFontStyle turns this style on.
			/// </summary>
			public static FontStyle SelectedFontStyle
			{
				// Always FontStyle.Regular.
				get { return FontStyle.Regular; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the select mode for the sidebar nodes</returns>
			public static SelectMode SelectMode
			{
				// Only one node can be selected at a time.
				get { return SelectMode.Single; }
			}

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the font style for tree nodes that are URLS</returns>
			public static Font URLFont
			{
				// Under high contrast this is the plain menu font, so links lose the underline;
				// otherwise it is 8pt underlined.
				get 
				{
					// Null means not yet chosen; once chosen, the cached font is always returned.
					Font font =  urlFont == null ?
						Enterprise.UseSystemColors ? SystemFonts.MenuFont: GetMagnifiedFont(Enterprise.FontFamily, 8.0f, FontStyle.Underline)
						: urlFont;
					// Writes the cache back on every read; only the first write changes anything.
					urlFont = font;
					// The same instance is returned every time, so callers must not dispose it.
					return font;
				}
			}
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the flag indicating use of the hot track font style in the sidebar</returns>
			public static bool UseHotFontStyle { get { return true; } }

			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			/// <returns>Returns the flag indicating use of the selected font style in the sidebar</returns>
			public static bool UseSelectedFontStyle { get { return true; } }
			/// <MethodGroup>PelvetroSidebar</MethodGroup>
			///<returns>Returns the vertical space between the nodes in the sidebar</returns>
			public static int VerticalNodeGap { get { return 0; } }

			/// <Font />
			private static Font groupFont;

			/// <Font />
			private static Font itemFont;

			/// <Font />
			private static Font urlFont;
		}

		/// <MethodGroup>LeftPane Sidebar</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the left pane.
		/// </summary>
		public class Sidebar
		{
			/// <summary>
			/// Width in pixels; it is not multiplied by AccessibleScale.
			/// </summary>
			internal static readonly int Width  = 160;

			/// <summary>
			/// Design sizes before FontGrowthFactor. Despite the names they are not upper limits: a
			/// factor of 1.125 gives 10pt and 9pt.
			/// </summary>
			internal const float MaxTitleFontSize = 9.0f;
			/// <summary>
			/// With a factor of 1 the item font stays at 8pt.
			/// </summary>
			internal const float MaxItemFontSize = 8.0f;

			/// <non-public, theme-style>
			private static readonly Color gradientFillBeginFillColor = Color.FromArgb(215, 215, 215);
			/// <non-public, theme-style>
			private static readonly Color gradientFillEndColor = Color.FromArgb(247, 247, 247);
			/// <non-public, theme-style>
			private static readonly Color titleTextColor = Color.Black;
			/// <non-public, theme-style>
			private static readonly Color titleTextMouseOverColor = Color.FromArgb(151, 152, 173);
			/// <non-public, theme-style>
			private static readonly Color itemHiLightColor =  Color.FromArgb(192, 192, 192);
			/// <non-public, theme-style>
			private static readonly Color itemTextColor = Color.Black;
			/// <non-public, theme-style>
			private static readonly Color itemTextMouseOverColor = Color.FromArgb(99, 138, 206);
			/// <non-public, theme-style>
			private static readonly Color itemHiLightTextColor = Color.Black;
			/// <non-public, theme-style>
			private static readonly Color itemHiLightBackColor = Color.FromArgb(236, 232, 206);
			/// <non-public, theme-style>
			private static readonly Color itemSelectedWithFocusBackColor = Color.FromArgb(197, 206, 226);
			/// <non-public, theme-style>
			private static readonly Color itemSelectedBackColor = Color.FromArgb(224, 231, 246);

			/// <non-public, theme-style>
			private static Font titleFont;
			/// <non-public, theme-style>
			private static Font itemFont;
			/// <non-public, theme-style>
			private static Font itemMouseOverFont;

			/// <summary>
			/// Get font for Sidebar title
			/// </summary>
			public static Font TitleFont
			{
				// Cached on first read. The high-contrast choice is fixed at that moment.
				get 
				{
					// Null means not yet built; the font is built once and then reused.
					if(titleFont == null) 
						titleFont = Enterprise.UseSystemColors ? SystemFonts.SmallCaptionFont : GetMagnifiedFont(Enterprise.FontFamily, MaxTitleFontSize, FontStyle.Bold);

					// The cached font is shared, so callers must not dispose it.
					return titleFont;
				}
			}

			/// <summary>
			/// Get font for Sidebar Items
			/// </summary>
			public static Font ItemFont
			{
				// Same caching as TitleFont: the system menu font or 8pt regular, fixed at first
				// read.
				get 
				{
					// Null means not yet built; the font is built once and then reused.
					if(itemFont == null) 
						itemFont = Enterprise.UseSystemColors ? SystemFonts.MenuFont : GetMagnifiedFont(Enterprise.FontFamily, MaxItemFontSize, FontStyle.Regular);
					// The cached font is shared, so callers must not dispose it.
					return itemFont;
				}
			}

			/// <summary>
			/// Get font for Sidebar Items when the mouse is over the item
			/// </summary>
			public static Font ItemMouseOverFont
			{
				// Under high contrast this is the same menu font as ItemFont, so there is no
				// underline on hover.
				get 
				{
					// Null means not yet built; the font is built once and then reused.
					if(itemMouseOverFont == null) 
						itemMouseOverFont = Enterprise.UseSystemColors ? SystemFonts.MenuFont : GetMagnifiedFont(Enterprise.FontFamily, MaxItemFontSize, FontStyle.Underline);
					// The cached font is shared, so callers must not dispose it.
					return itemMouseOverFont;
				}
			}

			/// <summary>
			/// Both gradient stops become Window under high contrast, giving a flat fill.
			/// </summary>
			public static Color GradientFillBeginFillColor
			{
				get { return  (Enterprise.UseSystemColors == true) ? SystemColors.Window : gradientFillBeginFillColor; }
			}

			public static Color GradientFillEndColor
			{
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : gradientFillEndColor; }
			}

			public static Color TitleTextColor
			{
				// Under high contrast the title uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : titleTextColor; }
			}

			public static Color TitleTextMouseOverColor
			{
				// Under high contrast the title uses the same colour on mouse-over as normally, so
				// there is no visible rollover.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : titleTextMouseOverColor; }
			}

			public static Color ItemTextColor
			{
				// Under high contrast the item text uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : itemTextColor; }
			}

			public static Color ItemTextMouseOverColor
			{
				// Under high contrast the rolled-over item text is GrayText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.GrayText : itemTextMouseOverColor; }
			}

			public static Color ItemHiLightBackColor
			{
				// Under high contrast the highlighted back colour is Highlight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : itemHiLightBackColor;  }
			}
			public static Color ItemHiLightTextColor
			{
				// HighlightText is paired with Highlight so the text keeps its contrast under
				// high-contrast schemes.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.HighlightText : itemHiLightTextColor; }
			}

			public static Color ItemSelectedWithFocusBackColor
			{
				// With and without focus, a selected item uses Highlight under high contrast.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : itemSelectedWithFocusBackColor; }
			}

			public static Color ItemSelectedBackColor
			{
				// Under high contrast the selected back colour is Highlight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight: itemSelectedBackColor; }
			}

			
			/// <summary>
			/// Private constructor: only the static members are meant to be used.
			/// </summary>
			private Sidebar()
			{}
		}

		#region Splitter
		/// <summary>
		/// This class defines the theme constants that the Enterprise
		/// theme applies to the slider controls.
		/// </summary>
		public class Splitter
		{
			/// <MethodGroup>Splitter</MethodGroup>
			///<param name="none"></param>
			///<returns>The thickness in pixels of the slider</returns>
			internal static readonly int Thickness = 8;

			/// <MethodGroup>Splitter</MethodGroup>
			///<returns>The slider background color</returns>
			internal static readonly Color _backgroundColor = Color.FromArgb(177, 204, 247);

			/// <MethodGroup>Splitter</MethodGroup>
			///<returns>The grab bar color when the slider is hovered over </returns>
			internal static readonly Color _rolloverColor = Color.FromArgb(97, 153, 240);

			/// <summary>
			/// The splitter colours are readonly fields, so there is no setter.
			/// </summary>
			public static Color BackgroundColor
			{
				// Under high contrast the background is InactiveCaption.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.InactiveCaption : _backgroundColor; }
			}
			public static Color RolloverColor
			{
				// Under high contrast the rollover colour is GrayText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.GrayText : _rolloverColor; }
			}

			/// <summary>
			/// Private constructor: only the static members are meant to be used.
			/// </summary>
			private Splitter(){}
		}
		#endregion

		#region Statusbar
	    
		/// <summary>
		/// This class defines the apperance for the Alvovio UI statusbar.
		/// followed with Enterprise UI Guideline A.5 
		/// </summary>
		public class StatusBar
		{
			/// <MethodGroup>Statusbar</MethodGroup>
			/// <summary>
			/// Consistent with the system font size with a minimum of 28 pixels.
			/// This adapts the statusbar height to different system font sizes.
			/// </summary>
			internal const float MAX_FONT_SIZE			= 14.0f;
			/// <MethodGroup>Statusbar</MethodGroup>
			internal const int DEFAULT_HEIGHT = 28;
			/// <MethodGroup>Statusbar</MethodGroup>
			internal static readonly Color GradientFillBeginColor = PrimaryNavBar.DEFAULT_BACK_COLOR;
			/// <MethodGroup>Statusbar</MethodGroup>
			internal static readonly Color GradientFillEndColor = Color.FromArgb(213, 216, 233);


			/// <MethodGroup>Statusbar</MethodGroup>
			/// <summary>Default width of the text border in the statusbar</summary>
			public const int BitmapRightOffset = 10;		
        
			/// <MethodGroup>Statusbar</MethodGroup>
			/// <param name="none"></param>
			public static Font Font
			{
				//In order to remain highly configurable, the control determines its Height on first use and assures consistency until a new Font is assigned. 
				get 
				{
					// Built once at 9pt with magnification. The high-contrast setting is not
					// consulted, so the theme family is used even in high-contrast mode.
					if(gFont == null)
						gFont = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, 9.0f, FontStyle.Regular);
					// The cached font is shared, so callers must not dispose it.
					return gFont;
				}
			}
			/// <summary>
			/// −1 marks "not yet measured"; Height replaces it on first read and never measures
			/// again.
			/// </summary>
			private static int gHeight = -1;
			private static Font gFont;
			
			/// <MethodGroup>Statusbar</MethodGroup>
			/// <returns>Height of the status bar ( dependant on teh font size)</returns>
			public static int Height
			{
				get
				{
					// Measured once from Font. A later change to the scale or the font does not
					// change the stored height.
					if(gHeight == -1) 
					{
						// The minimum is 28 px. A font taller than that gets 4 px of extra room,
						// so a 30 px font gives 34.
						gHeight = DEFAULT_HEIGHT;
						if(Font.Height > DEFAULT_HEIGHT) 
						{
							// Reads the Font property, so the cached status bar font is built here
							// if it does not exist yet.
							gHeight = (4+ Font.Height);
						}
					}
					// Returns the stored height on every later read.
					return gHeight;
				}
			}

			/// <MethodGroup>Statusbar</MethodGroup>
			/// <returns>Foreground text color for the statusbar</returns>
			/// <param name="none"></param>
			public static Color ForeColor
			{
				// Under high contrast the status bar text uses WindowText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.WindowText : Color.Black; }
			}

			/// <MethodGroup>Statusbar</MethodGroup>
			/// <summary>Statusbar backcolor</summary>
			/// <returns>BackColor of the StatusBar</returns>
			/// <param name="none"></param>
			public static Color BackColor
			{
				// Shares the navigation bar background; GradientFillBeginColor above copies the
				// same default blue.
				get { return Enterprise.PrimaryNavBar.BackColor; }
			}

		}
		#endregion
    
		#region RandomAccessDialog 

		/// <MethodGroup>Random Access Dialog</MethodGroup>
		/// <summary>
		/// This class handles the random access dialog settings
		/// </summary> 
		public class RandomAccessDialog
		{
			/// <summary>
			/// Multiplied once at type initialization. Example: at a scale of 1.25, 80×23 becomes
			/// 100×28, with each value truncated.
			/// </summary>
			public static readonly Size ButtonSize = new Size((int)(80 * AccessibleScale), (int)(23 * AccessibleScale));
			/// <summary>
			/// Built once at 8pt with magnification.
			/// </summary>
			public static readonly Font ButtonFont = GetMagnifiedFont(Enterprise.FontFamily, 8.0f, FontStyle.Regular);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  ButtonSpacing = (int)(12 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  ButtonBarHeight = (int)(40 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  HeaderHeight = (int)(60 * AccessibleScale);

			/// <summary>
			/// The base minimum of 640×460 is used as it stands unless high contrast is on.
			/// </summary>
			private static Size minimumSize = new Size(640, 460);
			/// <summary>
			/// The size is computed on each read, so it follows the current AccessibleScale and
			/// colour mode.
			/// </summary>
			public static Size MinimumSize
			{
				get 
				{
					// Only the high-contrast path scales the minimum.
					if(Enterprise.UseSystemColors == true)
					{
						// The scale is multiplied by 0.6. At a scale of 2 this gives 1.2, so
						// 640×460 becomes 768×552. At a scale of 1 it gives 0.6, which makes the
						// minimum smaller: 384×276.
						float zoomScale = (float)(Enterprise.accessibleScale * 0.6);  
						// Each dimension is truncated separately.
						return new Size((int)(minimumSize.Width * zoomScale), (int)(minimumSize.Height * zoomScale));
					}
					// The stored minimum is returned unchanged when high contrast is off.
					return minimumSize; 
				}
			}

			private static Color headerPanelBackColor = Color.FromArgb(247, 247, 247);
			/// <summary>
			/// The colour setters in this class keep the new colour only while system colours are
			/// off. While high contrast is on, the assignment is dropped.
			/// </summary>
			public static Color HeaderPanelBackColor
			{
				// Under high contrast the header panel uses Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : headerPanelBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelBackColor = value; }
			}

			private static Color headerPanelSwooshColor = Color.FromArgb(150, 150, 150);
			public static Color HeaderPanelSwooshLineColor
			{
				// Under high contrast the swoosh line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : headerPanelSwooshColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelSwooshColor = value; }
			}
			private static Color headerPanelSwooshRegionColor = Color.FromArgb(142, 178, 236);
			public static Color HeaderPanelSwooshRegionColor
			{
				// Under high contrast the swoosh region uses Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : headerPanelSwooshRegionColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelSwooshRegionColor = value; }
			}

			private static Color headerPanelBottomLineColor = Color.SteelBlue;
			public static Color HeaderPanelBottomLineColor
			{
				// Under high contrast the bottom line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : headerPanelBottomLineColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelBottomLineColor = value; }
			}

			private static Font titleFont;
			/// <summary>
			/// Built on first read at 10pt bold: 11pt when the factor is 1.125.
			/// </summary>
			public static Font HeaderPanelTitleFont
			{
				get 
				{
					// Null means not yet built; the font is built once and then reused.
					if(titleFont == null) 
						titleFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Bold);
					// The cached font is shared, so callers must not dispose it.
					return titleFont;
				}
			}

			private static Font descFont;
			/// <summary>
			/// Built on first read. Enterprise.FontFamily is evaluated before
			/// HEADER_PANEL_DESCRIPTION_FONT_SIZE in the argument list, so the size raised for
			/// Japanese and Korean is the one read.
			/// </summary>
			public static Font HeaderPanelDescFont
			{
				get 
				{
					// Null means not yet built; the font is built once and then reused.
					if(descFont == null) 
						descFont = GetMagnifiedFont(Enterprise.FontFamily, HEADER_PANEL_DESCRIPTION_FONT_SIZE, FontStyle.Regular);
					// The cached font is shared, so callers must not dispose it.
					return descFont;
				}
			}
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int HeaderTextGap = (int)(10 * AccessibleScale);

			public static Color HeaderPanelTextColor
			{
				// Under high contrast the header text uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : Color.Black; }
			}

			/// <summary>
			/// This field is used only by PageListBoxBackgroundColor below.
			/// </summary>
			private static Color pageListBoxBackgroundColor = Color.White;
			public static Color PageListBoxTextColor
			{
				// Both branches give the same system colour, so the page list text does not depend
				// on high contrast.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.WindowText : SystemColors.WindowText; }
			}
			public static Color PageListBoxHighlightTextColor
			{
				// Both branches give HighlightText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.HighlightText : SystemColors.HighlightText; }
			}
			public static Color PageListBoxHighlightColor
			{
				// Both branches give Highlight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : SystemColors.Highlight; }
			}
			public static Color PageListBoxHighlightNotFocusedColor
			{
				// Without focus, the selection is Highlight under high contrast and Control
				// otherwise.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Highlight : SystemColors.Control; }
			}
			public static Color PageListBoxBackgroundColor
			{
				// Under high contrast the page list box background is Window.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : pageListBoxBackgroundColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListBoxBackgroundColor = value; }
			}

			private static Color pageListPanelBackgroundColor = Color.White;
			public static Color PageListPanelBackgroundColor
			{
				// Under high contrast the page list panel background is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : pageListPanelBackgroundColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListPanelBackgroundColor = value; }
			}

			private static Font pageListFont;
			/// <summary>
			/// Built on first read at 9pt with magnification and reused after that.
			/// </summary>
			public static Font PageListFont
			{
				get
				{ 
					// Null means not yet built; the font is built once and then reused.
					if(pageListFont == null) 
						pageListFont = GetMagnifiedFont(Enterprise.FontFamily, 9.0f, FontStyle.Regular); 
					// The cached font is shared, so callers must not dispose it.
					return pageListFont;
				}
			}

			private static Color backColor = Color.White;
			public static Color BackColor
			{
				// Under high contrast the dialog background is Window.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : backColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) backColor = value; }
			}

			/// <summary>
			/// Both values are multiplied by the scale once, at type initialization.
			/// </summary>
			public static readonly int PageListPanelPadding = (int)(20 * AccessibleScale);
			/// <summary>
			/// Example: 210 at a scale of 1.25 gives 262, truncated.
			/// </summary>
			public static readonly int PageListPanelWidth = (int)(210 * AccessibleScale);

			private static Color pageListViewBackColor = Color.White;
			public static Color PageListViewBackColor
			{
				// Under high contrast the page list view background is Window.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : pageListViewBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListViewBackColor = value; }
			}

			private static Color pageListPanelBackColor = Color.FromArgb(247, 247, 247);
			private static Color pageListPanelRightLineColor = Color.SteelBlue;

			public static Color PageListPanelBackColor
			{
				// PageListPanelBackColor and PageListPanelBackgroundColor are separate fields with
				// different defaults, (247, 247, 247) and white.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : pageListPanelBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListPanelBackColor = value; }
			}
			public static Color PageListPanelRightLineColor
			{
				// Under high contrast the panel's right line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : pageListPanelRightLineColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListPanelRightLineColor = value; }
			}

			#region ButtonBar
			/// <summary>
			/// This class handles the dialog style bottom button bar.
			///In Vista, this is a separator instead of pronounced button bar.
			/// </summary>
			public class ButtonBar
			{
        
                /// <summary>
                /// These fields are separate from the Wizards and top-level ButtonBar fields with
                /// the same default values. Changing one does not change the others.
                /// </summary>
                private static Color backColorTop = Color.FromArgb(226, 227, 225);

				private static Color backColorBottom = Color.FromArgb(182, 175, 171);

				public static Color BackColorTop        // the upper color used in the button bar gradiant fill
				{
					// Under high contrast both stops are Control, so the button bar gradient
					// becomes a flat fill.
					get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : backColorTop; }
					// Ignored while system colours are on.
					set { if (Enterprise.UseSystemColors == false) backColorTop = value; }
				}
				public static Color BackColorBottom     // the lower color used in the button bar gradiant fill.
				{
					// Under high contrast this stop is also Control.
					get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : backColorBottom; }
					// Ignored while system colours are on.
					set { if (Enterprise.UseSystemColors == false) backColorBottom = value; }
				}
			}
			#endregion

		}

		/// <summary>
		/// This class defines the apperance for pages in the random access dialog.
		/// </summary>
		public class RandomAccessDialogPage
		{
			private static Color backColor = Color.White;
			public static Color BackColor
			{
				// Separate from RandomAccessDialog.BackColor, even though both default to white.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : backColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) backColor = value; }
			}
		}
		#endregion

		#region PelvetroWizard
       
		/// <MethodGroup>Symwizard</MethodGroup>
		/// <summary>
		/// Handles the Symwizard behaviour
		/// per Enterprise UI Guideline 9
		/// </summary>
		public class Wizards
		{   
            /// <summary>
            /// Multiplied by the scale once. Example: at a scale of 1.25, 640×480 becomes 800×600.
            /// </summary>
            public static readonly Size Size = new Size((int)(640 * AccessibleScale), (int)(480 * AccessibleScale));
            /// <summary>
            /// The graphic size is in fixed pixels; it is not scaled.
            /// </summary>
            public static readonly Size GraphicSize = new Size(160, 424);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int ButtonBarHeight = (int)(40 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly Size ButtonSize = new Size((int)(80 * AccessibleScale), (int)(23 * AccessibleScale));
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  ButtonSpacing = (int)(12 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  HeaderHeight = (int)(60 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly int  HeaderTextGap = (int)(10 * AccessibleScale);
			/// <summary>
			/// Reading FontFamily as the argument sets the growth factor before the font is built.
			/// Example: 14pt becomes 16pt at a factor of 1.125.
			/// </summary>
			public static readonly Font TitleFont = GetMagnifiedFont(FontFamily, 14, FontStyle.Bold);
			/// <summary>
			/// Example: 10pt becomes 11pt at a factor of 1.125.
			/// </summary>
			public static readonly Font BodyFont = GetMagnifiedFont(FontFamily, 10, FontStyle.Regular);
			/// <summary>
			/// Example: 8pt becomes 9pt at a factor of 1.125.
			/// </summary>
			public static readonly Font ProgressIndicatorFont = GetMagnifiedFont(FontFamily, 8, FontStyle.Regular);
			/// <summary>
			/// Example: 8pt becomes 9pt at a factor of 1.125.
			/// </summary>
			public static readonly Font ButtonFont = GetMagnifiedFont(FontFamily, 8, FontStyle.Regular);

			private static Color backColor = Color.White;
			/// <non-public, theme-style>
			public static Color BackColor
			{
				// These wizard colours are separate from the RandomAccessDialog fields with the
				// same defaults.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : backColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) backColor = value; }
			}
        
			private static Color headerPanelBackColor = Color.FromArgb(247, 247, 247);
			/// <non-public, theme-style>
			public static Color HeaderPanelBackColor
			{
				// Under high contrast the header panel uses Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : headerPanelBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelBackColor = value; }
			}

			private static Color headerPanelSwooshLineColor = Color.FromArgb(150, 150, 150);
			/// <non-public, theme-style>
			public static Color HeaderPanelSwooshLineColor
			{
				// Under high contrast the swoosh line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : headerPanelSwooshLineColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelSwooshLineColor = value; }
			}


			private static Color headerPanelSwooshRegionColor = Color.FromArgb(142, 178, 236);
			/// <non-public, theme-style>
			public static Color HeaderPanelSwooshRegionColor
			{
				// Under high contrast the swoosh region uses Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : headerPanelSwooshRegionColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelSwooshRegionColor = value; }
			}
			private static Color headerPanelBottomLineColor = Color.SteelBlue;
			/// <non-public, theme-style>
			public static Color HeaderPanelBottomLineColor
			{
				// Under high contrast the bottom line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : headerPanelBottomLineColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) headerPanelBottomLineColor = value; }
			}

			/// <non-public, theme-style>
			public static Color ProgressTextColor
			{
				// Under high contrast the progress text uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : Color.Black; }
			}

			private static Font titleFont;
			/// <non-public, theme-style>
			public static Font HeaderPanelTitleFont
			{
				get 
				{
					// Built on first read at 10pt bold and reused after that.
					if(titleFont == null) 
						titleFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Bold);
					// The cached font is shared, so callers must not dispose it.
					return titleFont;
				}
			}

			private static Font descFont;
			/// <non-public, theme-style>
			public static Font HeaderPanelDescFont
			{
				get 
				{
					// The size is read after FontFamily in the argument list, so the 9pt raised
					// for Japanese and Korean applies here too.
					if(descFont == null) 
						descFont = GetMagnifiedFont(Enterprise.FontFamily, HEADER_PANEL_DESCRIPTION_FONT_SIZE, FontStyle.Regular);
					// The cached font is shared, so callers must not dispose it.
					return descFont;
				}
			}
			/// <non-public, theme-style>
			public static Color HeaderPanelTextColor
			{
				// Under high contrast the header text uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : Color.Black; }
			}

			private static Color pageListPanelBackColor = Color.FromArgb(247, 247, 247);
			private static Color pageListPanelRightLineColor = Color.SteelBlue;
			/// <non-public, theme-style>
			public static Color PageListPanelBackColor
			{
				// Under high contrast the page list panel background is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : pageListPanelBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListPanelBackColor = value; }
			}
			/// <non-public, theme-style>
			public static Color PageListPanelRightLineColor
			{
				// Under high contrast the panel's right line uses ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : pageListPanelRightLineColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListPanelRightLineColor = value; }
			}
			private static Color pageListViewBackColor = Color.White;
			/// <non-public, theme-style>
			public static Color PageListViewBackColor
			{
				// Under high contrast the page list view background is Window.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : pageListViewBackColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) pageListViewBackColor = value; }
			}
			/// <non-public, theme-style>
			public static Color PageListViewGroupTextColor
			{
				// Group headings are blue in the theme and ControlText under high contrast.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : Color.Blue; }
			}
			/// <summary>
			/// Multiplied by the scale once, at type initialization.
			/// </summary>
			public static readonly int PageListPanelWidth = (int)(210 * AccessibleScale);
			public static readonly int PageListPanelPadding = (int)(20 * AccessibleScale);

			private static Font pageListFont;
			/// <non-public, theme-style>
			public static Font PageListFont
			{
				get 
				{
					// Built on first read at 9pt with magnification and reused after that.
					if(pageListFont == null) 
						pageListFont = GetMagnifiedFont(Enterprise.FontFamily, 9.0f, FontStyle.Regular); 
					// The cached font is shared, so callers must not dispose it.
					return pageListFont;
				}
			}

			#region ButtonBar
			/// <summary>
			/// This class handles the wizard bottom button bar.
			///In Vista, this is a separator instead of pronounced button bar.
			/// </summary>
			public class ButtonBar
			{
                /// <summary>
                /// These fields are independent of RandomAccessDialog.ButtonBar, even though the
                /// defaults are the same.
                /// </summary>
                private static Color backColorTop = Color.FromArgb(226, 227, 225);

				private static Color backColorBottom = Color.FromArgb(182, 175, 171);

				public static Color BackColorTop        // the upper color used in the button bar gradiant fill
				{
					// Under high contrast the top stop is Control.
					get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : backColorTop; }
					// Ignored while system colours are on.
					set { if (Enterprise.UseSystemColors == false) backColorTop = value; }
				}
				public static Color BackColorBottom     // the lower color used in the button bar gradiant fill.
				{
					// Under high contrast the bottom stop is Control.
					get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : backColorBottom; }
					// Ignored while system colours are on.
					set { if (Enterprise.UseSystemColors == false) backColorBottom = value; }
				}
			}
			#endregion
		}
		#endregion

		#region PelvetroButton
		/// <summary>
		/// This class handles the 
		/// PelvetroButton behaviour
		/// </summary>
		public class PelvetroButton
		{
			/// <MethodGroup>PelvetroButton</MethodGroup>
			///check to see whether to draw button in PelvetroButton

			public static bool DrawOwnButtons
			{
				get 
				{
					// The OS version is checked only on first read, and only if no value has been
					// assigned before.
					if (!initializedDrawOwnButtons)
					{
						// Marked as initialized before the check, so the version test never runs
						// twice.
						initializedDrawOwnButtons = true;
                        
						// on XP or lesser, draw our own; on 5.2 or above, use system metric
						if (Environment.OSVersion.Version.Major > 5 || 
							(Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor ==  1))
							drawOwnButtons = false;
					}
					// Returns the default of true unless the version test or a caller changed it.
					return drawOwnButtons;
				}
				set
				{
					// An assignment marks the value as initialized, so a value set before the
					// first read is never replaced by the OS version test.
					initializedDrawOwnButtons = true;
					drawOwnButtons = value;
				}
			}
			/// <MethodGroup>PelvetroButton</MethodGroup>
			///draws own buttons by default
			private static bool drawOwnButtons = true;

			/// <MethodGroup>PelvetroButton</MethodGroup>
			/// only initialize when called.
			private static bool initializedDrawOwnButtons = false;
        
			/// <MethodGroup>PelvetroButton</MethodGroup>
			/// <value>width = 75, height = 23</value>
			public static readonly Size Size = new Size(75, 23);		// actual pixels for Enterprise Standard UI theme
			/// <MethodGroup>PelvetroButton</MethodGroup>
			/// <value>point size = 8.25</value>
			public static readonly Font Font = GetMagnifiedFont(FontFamily, 8.25f, FontStyle.Regular);
    
		}
		#endregion

		#region Toast

		/// <MethodGroup>Toast</MethodGroup>
		/// <summary>
		/// This class defines constants that the Enterprise theme uses for the
		/// toasts --visual alerts.  
		/// Toasts have a title and a line of content  The title is hyperlinked
		/// to a reference that can be small text document or a multiline document.
		/// </summary>
		public class Toast
		{
			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The title color for a toast (black)</returns>
			public static Color TitleColor
			{
				// The toast colours are fixed and do not switch for high contrast.
				get { return Color.Black; }
			}

			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The title hover color for a toast (dark blue)</returns>
			public static Color TitleHoverColor
			{
				// Fixed colour; it does not switch for high contrast.
				get { return Color.DarkBlue; }
			}

			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The toast title text color (black)</returns>
			public static Color ForeColor
			{
				// Fixed colour; it does not switch for high contrast.
				get { return Color.Black; }
			}

			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The toast title hover text color (dark blue)</returns>
			public static Color HoverColor
			{
				// Fixed colour; it does not switch for high contrast.
				get { return Color.DarkBlue; }
			}


			/// <summary>
			/// Both alignments are fixed to the top-left corner.
			/// </summary>
			public static readonly ContentAlignment TitleAlign = ContentAlignment.TopLeft;
			public static readonly ContentAlignment TextAlign = ContentAlignment.TopLeft;

			
			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The toast title text </returns>
			public static Font TitleFont
			{
				get 
				{ 
					// The toast fonts use the theme family but skip GetMagnifiedFont, so
					// FontGrowthFactor does not enlarge them.
					if (gTitleFont == null)
					{
						// Built once at 10pt bold and reused after that.
						gTitleFont = new Font(FontFamily, 10.0f, FontStyle.Bold);
					}
					// The cached font is shared, so callers must not dispose it.
					return gTitleFont;
				}
			}

			/// <MethodGroup>Toasts</MethodGroup>
			/// <param name=none></param>
			/// <returns>The toast title hover text</returns>

			public static Font TitleHoverFont
			{
				get 
				{
					// The hover font is derived from TitleFont, so it is built here first if
					// needed. It is the same size and style with an underline added.
					if (gTitleHoverFont == null)
					{
						// Built once and reused after that.
						gTitleHoverFont = new Font(TitleFont.FontFamily, TitleFont.SizeInPoints, TitleFont.Style | FontStyle.Underline);
					}
					// The cached font is shared, so callers must not dispose it.
					return gTitleHoverFont;
				}
			}
			public static Font Font
			{
				get 
				{
					// The content font is 9pt regular and is not magnified.
					if (gContentFont == null)
					{
						// Built once and reused after that.
						gContentFont = new Font(FontFamily, 9.0f, FontStyle.Regular);
					}
					// The cached font is shared, so callers must not dispose it.
					return gContentFont;
				}
			}

			public static Font HoverFont
			{
				get
				{
					// The content hover font is derived from Font with an underline added.
					if (gContentHoverFont == null)
					{
						// Built once and reused after that.
						gContentHoverFont = new Font(Font.FontFamily, Font.SizeInPoints, Font.Style | FontStyle.Underline);
					}
					// The cached font is shared, so callers must not dispose it.
					return gContentHoverFont;
				}
			}
			private static Font gTitleFont;
			private static Font gTitleHoverFont;
			private static Font gContentFont;
			private static Font gContentHoverFont;

			/// <MethodGroup>Toasts</MethodGroup>
			/// <summary>
			/// perform a Toast animation
			/// <para> The toast shows for 400 milliseconds</para>
			/// <para> The toast is visible for 5000 milliseconds</para>
			/// <para> The toast is hidden for 1000 milliseconds</para>
			/// </summary>
			public const int ShowingMilliseconds = 400;
			/// <summary>
			/// Durations in milliseconds. Showing, visible and hiding add up to 6400 for a full
			/// cycle.
			/// </summary>
			public const int VisibleMilliseconds = 5000;
			/// <summary>
			/// Time in milliseconds for the hiding phase.
			/// </summary>
			public const int HidingMilliseconds = 1000;
		}
		#endregion
	
		#region AboutBox : Alvovio

		/// <MethodGroup>AboutBox</MethodGroup>
		/// <summary>
		/// This class defines the fonts and sizes for the about box and the EULA form.
		/// </summary>
		public class AboutBox
		{
			/// <non-public, theme-style>
			private static float PERCENT_PADDING = 0.1f;

			/// <summary>
			/// The text and EULA fonts both use the 8pt data size and are built separately.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			/// <summary>
			/// Example: 7.8pt stays 7.8 at a factor of 1. At a factor of 1.125 it becomes 8.775,
			/// which rounds to 9.
			/// </summary>
			public static readonly Font WarningTextFont = GetMagnifiedFont(Enterprise.FontFamily, 7.8f, FontStyle.Regular);
			/// <summary>
			/// Built separately from TextFont, even though it uses the same 8pt data size.
			/// </summary>
			public static readonly Font EULATextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			/// <summary>
			/// Fixed 8 px; it is not scaled.
			/// </summary>
			public static readonly int WarningVerticalPadding = 8;

			/// <MethodGroup>AboutBox</MethodGroup>
			///<returns>Returns the height of the product name text</returns>
			public static int ProductNameTextHeight(System.Windows.Forms.Label lblProdName)
			{
				// Scaled by the current AccessibleScale and then by 0.8. Example: label height 20
				// at a scale of 1.25 gives 20.
				return (int)(lblProdName.Height * Enterprise.AccessibleScale * 0.8f);
			}

			/// <MethodGroup>AboutBox</MethodGroup>
			///<returns>Returns the scaled form width, limited to the working area less its padding</returns>
			public static int FormWidth(int currentWidth)
			{
				// The working area excludes the taskbar, so the limit is based on the usable
				// screen.
				int screenWidth = SystemInformation.WorkingArea.Width;
				// Multiplied by the current scale on each call, then truncated.
				int width = (int)(currentWidth * Enterprise.AccessibleScale);
				// Limited to 90% of the working-area width. Example: 1280 gives 1152.
				int maxWidth = (int)(screenWidth * (1f - PERCENT_PADDING));
				// Returns the smaller of the scaled width and the limit.
				return (width < maxWidth) ? width : maxWidth;
			}

			/// <MethodGroup>AboutBox</MethodGroup>
			///<returns>Returns the scaled EULA form size, limited to the working area less its padding</returns>
			public static Size EULAFormSize(Size currentSize)
			{
				// Width and height are limited separately, each to 90% of the working area.
				int screenWidth = SystemInformation.WorkingArea.Width;
				// The working-area height excludes the taskbar.
				int screenHeight = SystemInformation.WorkingArea.Height;
				// Multiplied by the current scale on each call, then truncated.
				int width = (int)(currentSize.Width * Enterprise.AccessibleScale);
				// Multiplied by the current scale on each call, then truncated.
				int height = (int)(currentSize.Height * Enterprise.AccessibleScale);
				// Example: a working-area width of 1280 gives a limit of 1152.
				int maxWidth = (int)(screenWidth * (1f - PERCENT_PADDING));
				// Example: a working-area height of 1040 gives a limit of 936.
				int maxHeight = (int)(screenHeight * (1f - PERCENT_PADDING));
				// At a scale of 2, an 800×600 form on a 1280×1040 working area gives 1152×936.
				return new Size((width >= maxWidth) ? maxWidth : width, (height >= maxHeight) ? maxHeight : height);
			}
		}

		/// <MethodGroup>LogonDialog</MethodGroup>
		/// <summary>
		/// This class defines the fonts for the logon dialog.
		/// </summary>
		public class LogonDialog
		{
			/// <summary>
			/// Uses the 8pt data size, so it is 9pt at a factor of 1.125.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}
		#endregion
	
		#region splash screen

		/// <MethodGroup>Splash screen</MethodGroup>
		///<summary>Layout settings for the splash screen</summary>
		public class SplashScreen
		{
			/// <summary>
			/// Multiplied by the scale once. Example: at a scale of 1.25, 500×350 becomes 625×437.
			/// </summary>
			public static readonly Size Size = new Size((int)(500 * AccessibleScale), (int)(350 * AccessibleScale));
			/// <summary>
			/// Multiplied by the scale once and truncated.
			/// </summary>
			public static readonly Size LabelSize = new Size((int)(429 * AccessibleScale), (int)(15 * AccessibleScale));
			/// <summary>
			/// Uses the 9pt caption size, so it is 10pt at a factor of 1.125.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Regular);
		}

		#endregion

		#region QuestionDialog : Alvovio
		/// <MethodGroup>Questions and confirmation dialog boxes</MethodGroup>
		/// <summary>
		/// Theme for the question dialog box, used to prompt a user with a question.
		/// </summary>
		public class QuestionDialog
		{
			/// <summary>
			/// Caption size in bold.
			/// </summary>
			public static readonly Font HeaderFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Bold);
			/// <summary>
			/// Data size in regular weight.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

			/// <summary>
			/// Multiplied by the scale once, at type initialization.
			/// </summary>
			public static readonly int DialogHeightPadding = (int)(50.0 * AccessibleScale);
		}
		#endregion

		#region PelvetroDropDownButton

		/// <MethodGroup>LeftPane PelvetroDropDownButton</MethodGroup>
		public class PelvetroDropDownButton
		{
			/// <summary>
			/// Uses the 9pt caption size.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Regular);
			

			public static Color TextColor
			{
				// Under high contrast the text uses ControlText.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlText : Color.Black; }
			}
			public static Color MouseOverOutlineColor
			{
				// Under high contrast the outline and both gradient stops are Control, so the
				// hover effect disappears.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : Color.FromArgb(182, 175, 171); }
			}

			public static Color MouseOverGradientBeginColor
			{
				// Under high contrast this stop is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : Color.FromArgb(182, 175, 171); }
			}

			public static Color MouseOverGradientEndColor
			{
				// Under high contrast this stop is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : Color.FromArgb(226, 227, 225); }
			}
		}
		#endregion

		#region PelvetroGui HomePage
		/// <MethodGroup>Main UI console window</MethodGroup>
		/// <summary>
		/// Alvovio Main Window--Home Page
		/// </summary>
		public class HomePage
		{
			/// <MethodGroup>Main UI console</MethodGroup>
			public static readonly int  TitlePanelTopDockPadding = (int)(6 * AccessibleScale);
			/// <summary>
			/// Multiplied by the scale once, at type initialization.
			/// </summary>
			public static readonly int TitlePanelBottomDockPadding = (int)(6 * AccessibleScale);
			/// <MethodGroup>Main UI console</MethodGroup>
			/// <para>44 vertical pixels</para>
			public static readonly int TitlePanelHeight = (int)(44 * AccessibleScale);

			/// <MethodGroup>Main UI console</MethodGroup>
			/// <para>37 by 32 horizontal and vertical pixels</para>
			/// <para>consistent with console title icon units</para>
			public static readonly Size AppIconPanelSize = new Size(37, 32);


			/// <MethodGroup>Main UI console</MethodGroup>
			/// <returns>Background color forr the whoe gui console </returns>
			public static Color BackColor
			{
				// Under high contrast the console background is Window.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Window : Color.FromArgb(191, 191, 191); }
			}
			public static Color ContentPaneBackground
			{
				// Under high contrast the content pane background is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : Color.FromArgb(255, 255, 255); }
			}

			public static Color ContentPaneHeaderBackground
			{
				// Under high contrast the content pane header uses Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : Color.FromArgb(244, 220, 128); }
			}

			public static Color ContentPaneBorderColor
			{
				// Under high contrast the border colour is ControlLight.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.ControlLight : Color.FromArgb(204, 204, 204); }
			}

			public static int  ContentPaneBorderWidth
			{
				// Under high contrast the border is drawn wider, 4 px instead of 2, and neither
				// value is scaled.
				get { return (Enterprise.UseSystemColors == true) ? 4 : 2; }
			}

			/// <MethodGroup>Main UI console</MethodGroup>
			///ContentPane Header : Title "Home" with Sub-title  
			public static readonly int ContentPaneHeaderHeight = (int)(22 * AccessibleScale);

			private static Font headerTextFont;

			public static Font HeaderTextFont
			{
				get 
				{
					// Built on first read at 10pt bold and reused after that.
					if(headerTextFont == null) 
						headerTextFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Bold);
					// The cached font is shared, so callers must not dispose it.
					return headerTextFont;
				}
			}
			/// <MethodGroup>Main UI console</MethodGroup>
			/// <para>min horz padding</para>
			public static readonly int GutterWidth = (int)(10 * AccessibleScale);

			public static Color HeaderTextColor
			{
				// Under high contrast the header text uses ControlText.
				get { return Enterprise.UseSystemColors == true ? SystemColors.ControlText : Color.Black; }
			}

			private static Font productNameFont;
			/// <summary>
			/// This is the large bolded font use3d to display the current pane/product name
			/// </summary>
			public static Font ProductNameFont
			{
				get 
				{
					// Built on first read at 14pt bold: 16pt when the factor is 1.125.
					if(productNameFont == null) 
						productNameFont = GetMagnifiedFont(FontFamily, 14, FontStyle.Bold);
					// The cached font is shared, so callers must not dispose it.
					return productNameFont;
				}
			}
		}
		#endregion HomePage

		#region Alvovio Error Box
		/// <MethodGroup>ErrorBox Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and appearance of the ErrorBox control.
		/// </summary>
		public class ErrorBox
		{
			/// <summary>
			/// The default size of the form.  Since we can't actually attach a layout strategy to
			/// this control right now, we need to default to a reasonable default.  Subclasses of
			/// this control obviously need to confine themselves to always provide a specific
			/// width when calling System.Windows.Forms.Control.PerformLayout(  ) or else!
			/// </summary>
			public static readonly Size formSize = new Size((int)(300 * AccessibleScale), (int)(400 * AccessibleScale));

			/// <summary>
			/// The location of the 'exclamation point' icon that appears in the top-left hand corner of the form.  Also,
			/// the control's vertical layout algorithm uses this value to determine an appropriate margin between the
			/// icon and the 'description' portion of the control.
			/// </summary>
			public static readonly Point iconLocation = new Point(4, 4);

			/// <summary>
			/// Margins in pixels; they are not scaled.
			/// </summary>
			public static readonly int controlVerticalMargin = 4;
			/// <summary>
			/// Pixel margin; it is not scaled.
			/// </summary>
			public static readonly int panelVerticalMargin = 1;

			public static Color DescriptionSeparatorColor
			{
				// Always the system colour, in both colour modes.
				get { return SystemColors.ControlDarkDark; }
			}

			/// <summary>
			/// The default font family of the control's root-cause-description and two-entry result code.  If
			/// derived classes override this font family in their implementation of
			/// <i>GetController(  )</i> (and they have the freedom to do so), then the
			/// appearance of their root cause description value will suffer unless the
			/// theme's font family happens to look okay when bolded.
			/// </summary>
			public static readonly Font DefaultRegularFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Regular);

			/// <summary>
			/// The default font family used to render the error code and error description heading labels.  If subclasses of this
			/// class decided to override the font family of the heading, the web view, or the tree view, the appearance of the
			/// entire control may be adversely affected--but bolding is still applied to the values of
			/// the error code and error description.
			/// </summary>
			public static readonly Font DefaultBoldFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Bold);

			public static Color DetailsTreeViewBackColor
			{
				// Under high contrast the details tree background is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : Color.FromArgb(247, 247, 247); }
			}
		}
		#endregion PelvetroErrorBox

		#region Button Bar

		/// <MethodGroup>ButtonBar Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the control button bars.
		/// </summary>
		public class ButtonBar
		{
			/// <summary>
			/// Height before scaling. Example: 40 px at a scale of 1.25 gives 50 px.
			/// </summary>
			private const int DEFAULT_BUTTON_BAR_HEIGHT =  40;

			///<MethodGroup>ButtonBar</MethodGroup>
			/// This is used for the Random Dialog and Wizard pages
			/// Standard Corporate Window button bar background Colors
			/// <returns>The button bar horizontal separator color</returns>
			public static Color PrimaryWindowBackgroundColor
			{
				// Under high contrast this colour is Control.
				get { return Enterprise.UseSystemColors == true ?  SystemColors.Control : Color.FromArgb(194, 201, 209); }
			}

			private static Color secondaryWindowGradientFillBeginColor = Color.FromArgb(226, 227, 225);

			/// <MethodGroup>ButtonBar</MethodGroup>
			///<returns> Returns the start color for the button bar gradiant for secondary windows</returns>
			public static Color SecondaryWindowGradientFillBeginColor
			{
				// Under high contrast the start colour is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : secondaryWindowGradientFillBeginColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) secondaryWindowGradientFillBeginColor = value; }
			}


			/// <MethodGroup>ButtonBar</MethodGroup>
			private static Color secondaryWindowGradientFillEndColor = Color.FromArgb(182, 175, 171);

			/// <MethodGroup>ButtonBar</MethodGroup>
			/// <returns>Returns the end color for the button bar gradiant for secondary windows</returns>
			public static Color SecondaryWindowGradientFillEndColor
			{
				// Under high contrast the end colour is Control.
				get { return (Enterprise.UseSystemColors == true) ? SystemColors.Control : secondaryWindowGradientFillEndColor; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) secondaryWindowGradientFillEndColor = value; }
			}

			/// <MethodGroup>ButtonBar</MethodGroup>
			///<returns>Returns the button bar height</returns>
			public static int Height
			{
				// Computed on each read, so it follows the current scale.
				get { return (int)(DEFAULT_BUTTON_BAR_HEIGHT * Enterprise.AccessibleScale); }
			}

			/// <MethodGroup>ButtonBar</MethodGroup>
			public static Color ButtonBarBackgroundColor = Color.FromArgb(243, 243, 243);
			/// <summary>
			/// These separator colours are public mutable fields. They have no high-contrast
			/// branch, and any code can reassign them.
			/// </summary>
			public static Color ButtonBarSeparatorTopLineColor = Color.FromArgb(200, 201, 205);
			/// <summary>
			/// Public mutable field with no high-contrast branch.
			/// </summary>
			public static Color ButtonBarSeparatorMiddleLineColor = Color.FromArgb(163, 166, 173);
			/// <summary>
			/// Public mutable field with no high-contrast branch.
			/// </summary>
			public static Color ButtonBarSeparatorBottomLineColor = Color.FromArgb(255, 255, 255);
			/// <summary>
			/// Fixed 6 px; it is not scaled.
			/// </summary>
			public static readonly int PaddingWidth = 6;

			/// <MethodGroup>ButtonBar</MethodGroup>
			///<returns>Returns the font for the button</returns>
			public static Font ButtonFont(FontFamily fontFamily, float fontPointSize)
			{
				// Returns a new magnified font on each call; the caller owns it.
				return GetMagnifiedFont(fontFamily, fontPointSize, FontStyle.Regular);
			}

			/// <MethodGroup>ButtonBar</MethodGroup>
			///<returns>Returns the height of the button</returns>
			public static int ButtonHeight(int buttonHeight)
			{
				// Multiplied by the current scale and truncated. Example: 23 at a scale of 1.25
				// gives 28.
				return (int)(buttonHeight *  Enterprise.AccessibleScale);
			}

			/// <MethodGroup>ButtonBar</MethodGroup>
			///<returns>Returns the width of the button</returns>
			public static int ButtonWidth(int buttonWidth)
			{
				// Multiplied by the current scale and truncated. Example: 75 at a scale of 1.25
				// gives 93.
				return (int)(buttonWidth *  Enterprise.AccessibleScale);
			}
		}
		#endregion Button Bar

		#region ProgressDialog

		/// <MethodGroup>ProgressDialog Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the Progress Dialog.
		/// </summary>
		public class ProgressDialog
		{
			/// <summary>
			/// The task and operation fonts are 10pt, giving 11pt at a factor of 1.125.
			/// </summary>
			public static readonly Font TaskFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Regular);
			/// <summary>
			/// Bold version at the same 10pt size.
			/// </summary>
			public static readonly Font OperationFont = GetMagnifiedFont(Enterprise.FontFamily, 10, FontStyle.Bold);

			/// <MethodGroup>ProgressDialog</MethodGroup>
			///<returns>Returns the font for the button</returns>
			public static Font ButtonFont(FontFamily fontFamily, float fontPointSize)
			{
				// Returns a new magnified font on each call; the caller owns it.
				return GetMagnifiedFont(fontFamily, fontPointSize, FontStyle.Regular);
			}

			/// <MethodGroup>ProgressDialog</MethodGroup>
			///<returns>Returns the height of the button</returns>
			public static int ButtonHeight(int buttonHeight)
			{
				// Multiplied by the current scale and truncated.
				return (int)(buttonHeight *  Enterprise.AccessibleScale);
			}

			/// <MethodGroup>ProgressDialog</MethodGroup>
			///<returns>Returns the width of the button</returns>
			public static int ButtonWidth(int buttonWidth)
			{
				// Multiplied by the current scale and truncated.
				return (int)(buttonWidth *  Enterprise.AccessibleScale);
			}
		}
		#endregion ProgressDialog

		#region AlertDialog

		/// <MethodGroup>AlertDialog Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the Alert Dialog.
		/// </summary>
		public class AlertDialog
		{
			/// <summary>
			/// Caption size in bold.
			/// </summary>
			public static readonly Font HeaderFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_CAPTION_FONT_POINT_SIZE, FontStyle.Bold);
			/// <summary>
			/// Data size in regular weight.
			/// </summary>
			public static readonly Font TextFont = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

			/// <MethodGroup>AlertDialog</MethodGroup>
			///<returns>Returns the font for the button</returns>
			public static Font ButtonFont(FontFamily fontFamily, float fontPointSize)
			{
				// Returns a new magnified font on each call; the caller owns it.
				return GetMagnifiedFont(fontFamily, fontPointSize, FontStyle.Regular);
			}

			/// <MethodGroup>AlertDialog</MethodGroup>
			///<returns>Returns the height of the button</returns>
			public static int ButtonHeight(int buttonHeight)
			{
				// Multiplied by the current scale and truncated.
				return (int)(buttonHeight *  Enterprise.AccessibleScale);
			}

			/// <MethodGroup>AlertDialog</MethodGroup>
			///<returns>Returns the width of the button</returns>
			public static int ButtonWidth(int buttonWidth)
			{
				// Multiplied by the current scale and truncated.
				return (int)(buttonWidth *  Enterprise.AccessibleScale);
			}
		}
		#endregion AlertDialog

		#region ItemDetails/BaseDialog Elements

		/// <MethodGroup>BaseDialog Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the Base Dialog.
		/// </summary>
		public class BaseDialog
		{
			/// <summary>
			/// The default is white here; ItemDetailsDialog keeps its own field defaulting to (247,
			/// 247, 247).
			/// </summary>
			private static Color contentAreaBackground = Color.White;

			/// <MethodGroup>BaseDialog</MethodGroup>
			///<returns>Returns the ItemDetail's/BaseDialog's content area background color</returns>
			public static Color ContentAreaBackgroundColor
			{
				// Under high contrast the content area is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : contentAreaBackground; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) contentAreaBackground = value; }
			}
		}
		/// <MethodGroup>ItemDetailsDialog Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the ItemDetails Dialog.
		/// </summary>
		public class ItemDetailsDialog
		{
			// The theme style emUnit multiplication
			private const int DEFAULT_HEADER_HEIGHT = 26;
			/// <summary>
			/// This size is multiplied by AccessibleScale, not by FontGrowthFactor.
			/// </summary>
			private const int DEFAULT_HEADER_TITLE_FONT_POINT_SIZE = 10;
			/// <summary>
			/// Separate from BaseDialog's field with a different default.
			/// </summary>
			private static Color contentAreaBackground = Color.FromArgb(247, 247, 247);

			/// <MethodGroup>BaseDialog</MethodGroup>
			///<returns>Returns the ItemDetail's/BaseDialog's content area background color</returns>
			public static Color ContentAreaBackgroundColor
			{
				// Under high contrast the content area is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : contentAreaBackground; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) contentAreaBackground = value; }
			}

			/// <MethodGroup>BaseDialog</MethodGroup>
			///<returns>Returns the ItemDetail's/BaseDialog's header area background color</returns>
			public static Color HeaderBackgroundColor
			{
				// Under high contrast the header background is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : Color.White; }
			}

			/// <MethodGroup>BaseDialog</MethodGroup>
			/// <returns>Returns the ItemDetail's/BaseDialog's header area separator color</returns>
			public static Color HeaderSeparatorColor
			{
				// Always the system colour, in both colour modes.
				get { return SystemColors.ControlDarkDark; }
			}

			/// <MethodGroup>BaseDialog</MethodGroup>
			/// <returns>Returns the ItemDetail's/BaseDialog's header area height</returns>
			public static int HeaderHeight
			{
				// Computed on each read. Example: 26 at a scale of 1.25 gives 32.
				get { return (int)(DEFAULT_HEADER_HEIGHT * Enterprise.AccessibleScale); }
			}

			/// <MethodGroup>BaseDialog</MethodGroup>
			/// <returns>Returns the ItemDetail's/BaseDialog's header area header text font</returns>
			public static Font HeaderTitleFont 
			{
				get 
				{ 
					// Builds a new font on every read, and the caller owns it. The size is
					// truncated to a whole point: 10 × 1.25 = 12.5 becomes 12. A scale below 0.1
					// gives size 0, which the Font constructor rejects.
					return new Font(Enterprise.FontFamily,  (int)(DEFAULT_HEADER_TITLE_FONT_POINT_SIZE * Enterprise.AccessibleScale), FontStyle.Regular); 
				}
			}

			/// <MethodGroup>BaseDialog</MethodGroup>
			///<returns>Returns the ItemDetail's/BaseDialog's tab area background color</returns>
			public static Color TabBarBackgroundColor
			{
				// Under high contrast the tab bar is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : Color.FromArgb(141, 178, 236); }
			}
		}
		#endregion ItemDetails

		#region Menu Status Strip

		/// <MethodGroup>MenuStatusStrip Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the MenuStatusStrip control.
		/// </summary>
		public class MenuStatusStrip
		{
			/// <non-public, theme-style>
			private const float DEFAULT_MENU_BAR_HEIGHT = 21.0f;

			/// <non-public, theme-style>
			public static readonly Size BitmapSize = new Size(16, 16);

			///<MethodGroup>MenuStatusStrip</MethodGroup>
			///<returns>Returns the height of the menu status strip to accommodate the font size and other spacing requirements</returns>
			public static int Height
			{
				// Computed on each read. Example: 21 at a scale of 1.25 gives 26.
				get { return (int)(DEFAULT_MENU_BAR_HEIGHT * Enterprise.AccessibleScale); }
			}

			/// <MethodGroup>MenuStatusStrip</MethodGroup>
			/// <returns>Returns the guideline background gradient begin color for the menu status strip</returns>
			public static Color BackgroundGradientBeginColor
			{
				// Under high contrast the start colour is Control.
				get { return Enterprise.UseSystemColors == true ?  SystemColors.Control : DEFAULT_BACKGROUND_GRADIENT_BEGIN_COLOR; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) DEFAULT_BACKGROUND_GRADIENT_BEGIN_COLOR = value; }
			}

			/// <MethodGroup>MenuStatusStrip</MethodGroup>
			/// <returns>Returns the guideline background gradient end color for the menu status strip</returns>
			public static Color BackgroundGradientEndColor
			{
				// Under high contrast the end colour is Control.
				get { return Enterprise.UseSystemColors == true ?  SystemColors.Control : DEFAULT_BACKGROUND_GRADIENT_END_COLOR; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) DEFAULT_BACKGROUND_GRADIENT_END_COLOR = value; }
			}

			/// <non-public, theme-style>
			private static Color DEFAULT_BACKGROUND_GRADIENT_BEGIN_COLOR = Color.FromArgb(182, 175, 171);
			
			/// <non-public, theme-style>
			private static Color DEFAULT_BACKGROUND_GRADIENT_END_COLOR = Color.FromArgb(226, 227, 225);

			/// <non-public, theme-style>
			internal static Color DEFAULT_BEVEL_COLOR = Color.FromArgb(182, 175, 171);

			/// <MethodGroup>MenuStatusStrip</MethodGroup>
			/// <returns>Returns the bevel color for the menu status strip</returns>
			public static Color BevelColor
			{
				// Under high contrast the bevel is ControlDark.
				get { return Enterprise.UseSystemColors == true ?  SystemColors.ControlDark : DEFAULT_BEVEL_COLOR; }
				// Ignored while system colours are on.
				set { if (Enterprise.UseSystemColors == false) DEFAULT_BEVEL_COLOR = value; }
			}

			/// <MethodGroup>MenuStatusStrip</MethodGroup>
			///<returns>Returns the font for the MenuStatusStrip</returns>
			public static readonly Font Font = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}
		#endregion Menu Status Strip
		#region Bread Crumbs Bar Element

		/// <MethodGroup>BreadCrumbsBar Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the BreadCrumbsBar control.
		/// </summary>
		public class BreadCrumbsBar
		{
			/// <non-public, theme-style>
			private const float DEFAULT_BREAD_CRUMBS_BAR_HEIGHT = 21.0f;
			
			/// <non-public, theme-style>
			public static readonly Size BitmapSize = new Size(16, 16);

			/// <non-public, theme-style>
			private static readonly Color DEFAULT_BACKGROUND_COLOR = Color.FromArgb(226, 227, 225);
			
			/// <non-public, theme-style>
			internal static readonly Color DEFAULT_BEVEL_COLOR = Color.FromArgb(182, 175, 171);
			
			/// <non-public, theme-style>
			public const int ITEM_HORIZONTAL_PADDING = 2;
			
			/// <non-public, theme-style>
			internal static readonly Color DEFAULT_SCROLL_BUTTON_FOCUS_COLOR = Color.FromArgb(197, 206, 226);

			/// <non-public, theme-style>
			public const int DEFAULT_SCROLL_INTERVAL = 25;
			/// <non-public, theme-style>
			public const int   FIRST_ITEM_INSET = 10;

			/// <non-public, theme-style>
			public static readonly Font Font = GetMagnifiedFont(Enterprise.FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular); 

			///<MethodGroup>BreadCrumbsBar</MethodGroup>
			///<returns>Returns the height of the breadcrumbsbar to accommodate the font size and other spacing requirements</returns>
			public static int Height
			{
				// Computed on each read from the current scale, truncated.
				get { return (int)(DEFAULT_BREAD_CRUMBS_BAR_HEIGHT * Enterprise.AccessibleScale); }
			}

			/// <MethodGroup>BreadCrumbsBar</MethodGroup>
			/// <returns>Returns the backgorund color for the breadcrumbsbar</returns>
			public static Color BackgroundColor
			{
				// Under high contrast the background is Control.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Control : DEFAULT_BACKGROUND_COLOR; }
			}

			/// <MethodGroup>BreadCrumbsBar</MethodGroup>
			/// <returns>Returns the bevel color for the breadcrumbsbar</returns>
			public static Color BevelColor
			{
				// Under high contrast the bevel is ControlDark.
				get { return Enterprise.UseSystemColors == true ? SystemColors.ControlDark : DEFAULT_BEVEL_COLOR; }
			}

			/// <MethodGroup>BreadCrumbsBar</MethodGroup>
			///<returns>Returns the scheme color to be used when a scroll button of the BreadCrumbsBar has input focus</returns>
			public static Color ScrollButtonFocusColor
			{
				// Under high contrast the focus colour is Highlight.
				get { return Enterprise.UseSystemColors == true ? SystemColors.Highlight : DEFAULT_SCROLL_BUTTON_FOCUS_COLOR; }
			}
		}
		#endregion BreadCrumbsBar
		#region Chart Colors

		/// <MethodGroup>ChartColors Element</MethodGroup>
		/// <summary>
		/// This class defines the theme constants that affect the layout and
		/// appearance of the ChartColors.
		/// </summary>
		public class ChartColors
		{
			/// <summary>
			/// Thirteen chart colours in a fixed order; valid indexes are 0 to 12. The colours do
			/// not switch for high contrast.
			/// </summary>
			private static Color[] colorCodes = new Color[]
				{Color.FromArgb(251, 219, 110), Color.FromArgb(86, 134, 196), Color.FromArgb(215, 128, 54), Color.FromArgb(49, 105, 56), 
					Color.FromArgb(115, 24, 47), Color.FromArgb(178, 135, 230), Color.FromArgb(226, 209, 163), Color.FromArgb(64, 155, 161),
					Color.FromArgb(246, 144, 115), Color.FromArgb(164, 200, 78), Color.FromArgb(117, 78, 36), Color.FromArgb(135, 19, 119),
					Color.FromArgb(30, 30, 30)};

			/// <MethodGroup>ChartColors</MethodGroup>
			/// <returns>Returns the corresponding color for the specified index</returns>
			public static Color GetColor(int index)
			{
				// A negative index, or one of 13 or more, throws instead of wrapping around.
				if(colorCodes.Length > index && index >= 0)
					return colorCodes[index];
				else
					throw new IndexOutOfRangeException("Color index passed is out of permissible limit");
			}

			/// <MethodGroup>ChartColors</MethodGroup>
			/// <returns>Returns the all the colors</returns>
			public static Color[] GetAllColors()
			{
				// Returns the stored array itself, not a copy. Changing an element changes what
				// GetColor returns for every caller.
				return colorCodes;
			}
		}
		#endregion ChartColors
	}
}
