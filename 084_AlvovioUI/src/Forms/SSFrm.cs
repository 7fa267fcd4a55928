/*
 * Shows a borderless splash window that fades in, stays up for a minimum time, fades out and then
 * closes itself. A WinForms timer started in the constructor drives the whole sequence. Each tick
 * copies the text fields into the labels, applies any pending label positions and steps Opacity
 * according to the phase set by FadeIn, FadeOut or a click. Callers can set text, positions and
 * timing through the properties at any time, and the values reach the screen on the next tick. The
 * form closes from inside a tick once a fade-out reaches zero opacity, and the timer is not
 * restarted after that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// <b>SSFrm</b> encapsulates the Splash Screen form.
	/// </summary>
	public sealed partial class SSFrm : Form
	{
		#region	Public implementation
        /// <summary>
        /// Fade-in stops at 0.99 rather than 1.0, and reaching that value is what starts the
        /// minimum display time.
        /// </summary>
        private const double OPACITY_MAX = 0.99;
        private const double OPACITY_MIN = 0.0;
        /// <summary>
        /// Per-tick opacity steps. With 0.0125, a fade-in from 0 takes 80 ticks: 79 full steps
        /// reach 0.9875, and the 80th is clamped to 0.99. With 0.98 it takes two ticks, reaching
        /// 0.98 and then the clamped 0.99.
        /// </summary>
        private const double OPACITY_INCREMENT_FADE = 0.0125;
        private const double OPACITY_INCREMENT_NOFADE = 0.98;
        private const int TIMER_INTERVAL = 1;
        private const int TEXT_PADDING = 12;
        /// <summary>
        /// The panel's FixedSingle border takes one pixel on each side, so the form is sized two
        /// pixels larger than the background image.
        /// </summary>
        private const int BOTH_BORDER_WIDTHS = 2;
        private const int BORDER_WIDTH = 1;

        public enum FadePhase { FadeIn, FadeOut, FadeIdle };
        
        public const bool DEF_FADEMODE = false;
        public const int DEF_MIN_DISPLAY_TIME = 1000;
        public const int DEF_FORM_WIDTH = 500;
        public const int DEF_FORM_HEIGHT = 350;

        private Image ssUIBackgroundImage;
        private Image ssUILogoImage;
		public static Image initBackgroundImage = null;
        private bool ssImmediateShutDown = false;
        private string ssUIAppName = "";
        private string ssUIDetailLine = "";
        private string ssUICopyrightInfo = "";
        /// <summary>
        /// Pending positions for the labels, where (0, 0) means nothing is pending. A tick resets
        /// each one to (0, 0) after applying it.
        /// </summary>
        private Point ssAppNameLocation = new Point(0, 0);
        private Point ssDetailLocation = new Point(0, 0);
        private Point ssCopyrightInfoLocation = new Point(0, 0);
        /// <summary>
        /// Set when fade-in reaches OPACITY_MAX, and FadeOut measures the minimum display time from
        /// here.
        /// </summary>
        private DateTime ssStartTime;
        private int ssMinDisplayTime = DEF_MIN_DISPLAY_TIME;
        private FadePhase ssFadePhase = FadePhase.FadeIdle;
        private double ssOpacityIncValue = OPACITY_INCREMENT_FADE;
        private bool allowCloseOnClick = true;

        public SSFrm(Image backgroundImage)
        {
            InitializeComponent();

            this.InitializeMembers();
            this.Initialize508();
            this.InitializeClickEvents();

            // The timer is already started, but its ticks arrive through the message loop, so none
            // can run before this constructor returns. Without an image, the designer size is
            // kept.
            this.pnlMain.BackgroundImage = backgroundImage;
            if (this.pnlMain.BackgroundImage != null)
                this.Size = new Size(this.pnlMain.BackgroundImage.Width + BOTH_BORDER_WIDTHS, this.pnlMain.BackgroundImage.Height + BOTH_BORDER_WIDTHS);
        }

        private void InitializeMembers()
        {
			Icon = Enterprise.TitleBarIcon;
			// Starting fully transparent lets the FadeIn ticks bring the form into view.
			Opacity = OPACITY_MIN;
            this.lblProductName.Text = "";
            this.lblDetailString.Text = "";
            this.lblCopyrightInfo.Text = "";

            this.timer.Interval = TIMER_INTERVAL;
            this.timer.Start();
        }

        private void Initialize508()
        {
            if (SystemInformation.HighContrast == true)
            {
                this.lblProductName.Font = Enterprise.SplashScreen.TextFont;
                this.lblProductName.Size = Enterprise.SplashScreen.LabelSize;
                this.lblDetailString.Font = Enterprise.SplashScreen.TextFont;
                this.lblDetailString.Size = Enterprise.SplashScreen.LabelSize;
                this.lblCopyrightInfo.Font = Enterprise.GetMagnifiedFont(Enterprise.FontFamily, Enterprise.DEFAULT_CAPTION_FONT_POINT_SIZE - 1, System.Drawing.FontStyle.Regular);
                this.lblCopyrightInfo.Size = new Size(Enterprise.SplashScreen.LabelSize.Width, Enterprise.SplashScreen.LabelSize.Height * 3);
                // Places the detail line half a label height below the product name. For example,
                // Y 74 and height 20 give 74 + 20 + 10 = 104.
                this.lblDetailString.Location = new Point(this.lblDetailString.Location.X, this.lblProductName.Location.Y + this.lblProductName.Height + (this.lblProductName.Height / 2));
            }
        }
        private void InitializeClickEvents()
        {
            // Only the panel and the children it holds at this moment are wired, so controls added
            // later do not respond to clicks.
            this.pnlMain.Click += new EventHandler(OnClick);
            this.pnlMain.DoubleClick += new EventHandler(OnClick);
            foreach (Control c in this.pnlMain.Controls)
            {
                c.Click += new EventHandler(OnClick);
                c.DoubleClick += new EventHandler(OnClick);
            }
        }

        public void FadeIn()
        {
            // Only sets the phase, and the next tick starts raising the opacity.
            this.ssFadePhase = FadePhase.FadeIn;
        }

        public void FadeOut()
        {
            // The tick holds the fade-out until the minimum display time has passed, unless
            // ImmediateShutDown is set.
            this.ssFadePhase = FadePhase.FadeOut;
        }

        public bool IsFadingIn
        {
            get
            {
                return (this.ssFadePhase == FadePhase.FadeIn);
            }
        }

        public bool IsFadingOut
        {
            get
            {
                return (this.ssFadePhase == FadePhase.FadeOut);
            }
        }

        private bool IsMinDisplayTimePassed()
        {
            // Measures the time elapsed since fade-in finished. If fade-in never reached
            // OPACITY_MAX, ssStartTime still holds its default DateTime, so this check passes at
            // once.
            TimeSpan TS = System.DateTime.Now - this.ssStartTime;
            double MilliSeconds = TS.TotalMilliseconds;
            return (MilliSeconds >= this.ssMinDisplayTime);
        }

        private void OnTimerTick(object sender, System.EventArgs e)
        {
            bool closed = false;
            try
            {
                // Ticks are suspended while this one runs and resumed in finally, even if a step
                // throws, unless this tick closed the form.
                this.timer.Enabled = false;
                // Text is copied on every tick, even when idle, so property changes appear within
                // one tick.
                this.Text = this.ssUIAppName;
                this.lblProductName.Text = this.ssUIAppName;
                this.lblDetailString.Text = this.ssUIDetailLine;
                this.lblCopyrightInfo.Text = this.ssUICopyrightInfo;
                // A pending position is applied only when both coordinates are non-zero, so a
                // point with either axis at 0 is ignored.
                if (this.ssAppNameLocation.X != 0 && this.ssAppNameLocation.Y != 0)
                {
                    this.lblProductName.Location = this.ssAppNameLocation;
                    // Trims the width so the label ends TEXT_PADDING inside the form. With form
                    // width 500, X 40 and label width 470, the sum is 40 + 470 + 12 = 522, which
                    // is at least 500, so the width becomes 500 − 40 − 12 = 448.
                    if (lblProductName.Location.X + lblProductName.Width + TEXT_PADDING >= Width)
                    {
                        lblProductName.Width = this.Width - lblProductName.Location.X - TEXT_PADDING;
                    }
                    this.ssAppNameLocation = new Point(0, 0);
                }
                
                if (this.ssDetailLocation.X != 0 && this.ssDetailLocation.Y != 0)
                {
                    this.lblDetailString.Location = this.ssDetailLocation;
                    if (lblDetailString.Location.X + lblDetailString.Width + TEXT_PADDING >= Width)
                    {
                        lblDetailString.Width = this.Width - lblDetailString.Location.X - TEXT_PADDING;
                    }
                    this.ssDetailLocation = new Point(0, 0);
                }

                if (this.ssCopyrightInfoLocation.X != 0 && this.ssCopyrightInfoLocation.Y != 0)
                {
                    this.lblCopyrightInfo.Location = this.ssCopyrightInfoLocation;
                    if (lblCopyrightInfo.Location.X + lblCopyrightInfo.Width + TEXT_PADDING >= this.Width)
                    {
                        lblCopyrightInfo.Width = this.Width - lblCopyrightInfo.Location.X - TEXT_PADDING;
                    }
                    this.ssCopyrightInfoLocation = new Point(0, 0);
                }

                // FadeIdle has no case, so while idle the ticks only refresh the labels.
                switch (this.ssFadePhase)
                {
                    case FadePhase.FadeIn:
                        {
                            if (this.Opacity < OPACITY_MAX)
                            {
                                // Clamping makes the last step land exactly on OPACITY_MAX, so the
                                // equality check below can end the fade-in.
                                this.Opacity = ((this.Opacity + this.ssOpacityIncValue) > OPACITY_MAX) ? OPACITY_MAX : (this.Opacity + this.ssOpacityIncValue);
                                if (this.Opacity == OPACITY_MAX)
                                {
                                    this.ssStartTime = System.DateTime.Now;
                                    this.ssFadePhase = FadePhase.FadeIdle;
                                }
                            }
                            break;
                        }

                    case FadePhase.FadeOut:
                        {
                            if (this.IsMinDisplayTimePassed() || this.ImmediateShutDown)
                            {
                                // Reaching zero takes one more tick to close the form. For
                                // example, with step 0.98 from 0.99 the ticks give 0.01, then 0,
                                // then close.
                                if (this.Opacity > OPACITY_MIN)
                                {
                                    this.Opacity = ((this.Opacity - this.ssOpacityIncValue) < OPACITY_MIN) ? OPACITY_MIN : (this.Opacity - this.ssOpacityIncValue);
                                }
                                else
                                {
                                    this.ssFadePhase = FadePhase.FadeIdle;
                                    // Tells the finally block not to restart the timer on a form
                                    // that is closing.
                                    closed = true;
                                    this.Close();
                                }
                            }
                            break;
                        }
                }
            }
            finally
            {
                if (!closed)
                    this.timer.Enabled = true;
            }
        }

        private void OnClick(object sender, System.EventArgs e)
        {
            // A click or double-click, when allowed, skips the rest of the minimum display time
            // and starts a fade-out whatever the current phase.
            if (allowCloseOnClick == true)
            {
                this.ImmediateShutDown = true;
                this.ssFadePhase = FadePhase.FadeOut;
            }
        }

        #region Properties
        public string UIAppName
        {
            get
            {
                return this.ssUIAppName;
            }
            set
            {
                this.ssUIAppName = value;
            }
        }

        public string UIDetailLine
        {
            get
            {
                return this.ssUIDetailLine;
            }
            set
            {
                this.ssUIDetailLine = value;
            }
        }

        public string UICopyrightInfo
        {
            get
            {
                return this.ssUICopyrightInfo;
            }
            set
            {
                this.ssUICopyrightInfo = value;
            }
        }

        public Image UIBackgroundImage
        {
            get
            {
                return this.ssUIBackgroundImage;
            }
            set
            {
                this.ssUIBackgroundImage = value;
            }
        }

        public Image UILogoImage
        {
            get
            {
                return this.ssUILogoImage;
            }
            set
            {
                this.ssUILogoImage = value;
            }
        }

        public bool FadeMode
        {
            get
            {
                // True only when the step equals the fade constant exactly, so a custom
                // OpactityIncrement reads as false.
                return (this.ssOpacityIncValue == OPACITY_INCREMENT_FADE);
            }
            set
            {
                this.OpactityIncrement = (value == true) ? OPACITY_INCREMENT_FADE : OPACITY_INCREMENT_NOFADE;
            }
        }

        public int MinDisplayTime
        {
            get
            {
                return this.ssMinDisplayTime;
            }
            set
            {
                // Values below 1000 ms, including zero and negative values, are raised to 1000.
                this.ssMinDisplayTime = (value >= DEF_MIN_DISPLAY_TIME) ? value : DEF_MIN_DISPLAY_TIME;
            }
        }

        public bool ImmediateShutDown
        {
            get
            {
                return this.ssImmediateShutDown;
            }
            set
            {
                this.ssImmediateShutDown = value;
            }
        }

        /// <summary>
        /// The value is stored as given and used directly as the per-tick step in both fade
        /// directions.
        /// </summary>
        public double OpactityIncrement
        {
            get
            {
                return this.ssOpacityIncValue;
            }
            set
            {
                this.ssOpacityIncValue = value;
            }
        }

        public bool AllowCloseOnClick
        {
            get
            {
                return this.allowCloseOnClick;
            }
            set
            {
                this.allowCloseOnClick = value;
            }
        }

        /// <summary>
        /// The getter returns the label's current location, not the pending one, so a set value
        /// reads back only after the next tick applies it.
        /// </summary>
        public Point ProductNameLocation
        {
            get
            {
                return this.lblProductName.Location;
            }
            set
            {
                this.ssAppNameLocation = value;
            }
        }

        /// <summary>
        /// Like ProductNameLocation, the set value is pending until the next tick.
        /// </summary>
        public Point DetailLocation
        {
            get
            {
                return this.lblDetailString.Location;
            }
            set
            {
                this.ssDetailLocation = value;
            }
        }

        /// <summary>
        /// Like ProductNameLocation, the set value is pending until the next tick.
        /// </summary>
        public Point CopyrightInfoLocation
        {
            get
            {
                return this.lblCopyrightInfo.Location;
            }
            set
            {
                this.ssCopyrightInfoLocation = value;
            }
        }
	#endregion Properties
		#endregion	(Public implementation)
	}
}
