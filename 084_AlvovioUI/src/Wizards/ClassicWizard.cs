/*
 * Hosts an ordered list of page controls in a dialog made of a header band or side graphic, a page
 * area and a bottom button bar. WizardPages stores the pages and gives each one its parent, and
 * PreRestoreFormSettings adds them hidden to the page panel and shows the first. Back and Next
 * first ask the current page through Back() or Next(), then move the index one step, passing over
 * pages whose ShowPage is false. GoToPage, SkipPage and UndoSkipPage change that path at run time,
 * while Finish and closing ask the page through Finish() and Cancel(). Each page shown sets the
 * buttons, header-or-graphic layout and progress text from its own flags.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using StringTable = Alvovio.Resources.StringTable;

namespace Alvovio.UI.Wizards
{
    public partial class ClassicWizard : PersistedSettingsForm
	{
        /// <summary>
        /// Pages in navigation order; the constructor sets an empty array, so loops over it work
        /// before any pages are assigned.
        /// </summary>
        private RandomAccessOrWizardBasePage[] wizPages;
        /// <summary>
        /// Index of the page on screen, or -1 while no page has been chosen; navigation and closing
        /// handlers do nothing page-related while it is -1.
        /// </summary>
        private int currentPageIndex = -1;
        /// <summary>
        /// Set by GoToPage so that the Back or Next step in progress leaves the wizard on the
        /// jumped-to page instead of moving one more page.
        /// </summary>
        private bool stayAtCurrentPage;
        /// <summary>
        /// Painted in the button bar by OnButtonBarPaint; UpdateProgress rewrites it each time a
        /// page is shown.
        /// </summary>
        private string progressText = "";
        private bool bShowProgress = true;
        /// <summary>
        /// Opened by a click on the logo; a null or empty value makes that click do nothing.
        /// </summary>
        private string m_sLogoUrl = "http://www.vendor.example";
        /// <summary>
        /// When true, ShowPage does not queue the page's Activate call.
        /// </summary>
        private bool isRunningUnitTest;

		/// <summary>
		/// Builds the designer controls, applies theme fonts, colors, icon and logo, then moves the
		/// logo and product icon into the side graphic's picture box so they are drawn on top of
		/// that image rather than beside it.
		/// </summary>
		public ClassicWizard()
		{
            // Must run first: every control field is null until InitializeComponent creates it.
            InitializeComponent();

            wizPages = new RandomAccessOrWizardBasePage[0];

            //initialize the UI properties
            btnBack.Font = Alvovio.UI.Themes.Enterprise.Wizards.ButtonFont;
            btnNext.Font = Alvovio.UI.Themes.Enterprise.Wizards.ButtonFont;
            btnFinish.Font = Alvovio.UI.Themes.Enterprise.Wizards.ButtonFont;
            btnCancel.Font = Alvovio.UI.Themes.Enterprise.Wizards.ButtonFont;
            // The form font is the theme's data font at its default point size, passed through the
            // theme's magnification.
            this.Font = Themes.Enterprise.GetMagnifiedFont(Themes.Enterprise.FontFamily, Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
            panelHeader.BackColor = Alvovio.UI.Themes.Enterprise.Wizards.HeaderPanelBackColor;
            panelPage.BackColor = Alvovio.UI.Themes.Enterprise.Wizards.BackColor;
            // The title bar icon is replaced only when the theme supplies one; otherwise the form
            // keeps its default icon.
            if (Themes.Enterprise.TitleBarIcon != null)
            {
                this.Icon = Themes.Enterprise.TitleBarIcon;
            }
            pictureBoxLogo.Image = Themes.Enterprise.GetProductLogo(Themes.Enterprise.LogoSize.Large);

            //this is for the new wizard look
            pictureBoxWizGraphic.Controls.Add(pictureBoxProdIcon);
            pictureBoxWizGraphic.Controls.Add(pictureBoxLogo);
		}

        #region Wizard Properties
        /// <summary>
        /// The getter never returns null: a null field is replaced with an empty array on read.
        /// </summary>
        [Category("Wizard"), Description("The wizard pages to show.")]
		public virtual RandomAccessOrWizardBasePage[] WizardPages
		{
			get
			{
				if (wizPages == null)
				{
					wizPages = new RandomAccessOrWizardBasePage[0];
				}
				return wizPages;
			}
			set
			{
				// Assigning a non-empty array resets the current page to 0 and points every page's
				// WizParent at this form; pages are not added to the page panel here, that happens
				// in PreRestoreFormSettings.
				wizPages = value;
				if (wizPages != null)
				{
					if (wizPages.Length > 0)
					{
						currentPageIndex = 0;
					}
					foreach (RandomAccessOrWizardBasePage rPage in wizPages)
					{
						rPage.WizParent = this;
					}
				}
			}
		}

		[Category("Wizard")]
        [Description("The graphic to show when the wizard page header is not visible.")]
		public Image WizardGraphic
		{
			// Foreground image of the side graphic, drawn over WizardGraphicBackground.
			get { return pictureBoxWizGraphic.Image; }
            set { pictureBoxWizGraphic.Image = value; }
		}

		[Category("Wizard"), Description("The size of the graphic to show when the wizard page header is not visible.")]
		public Size WizardGraphicSize
		{
            // Reports the picture box size, which PostRestoreFormSettings sets from the theme's
            // GraphicSize.
            get { return pictureBoxWizGraphic.Size; }
		}

		[Category("Wizard")]
        [Description("The background graphic to show when the wizard page header is not visible.")]
		public Image WizardGraphicBackground
		{
            get { return pictureBoxWizGraphic.BackgroundImage; }
            set { pictureBoxWizGraphic.BackgroundImage = value; }
		}

		[Category("Wizard")]
        [Description("The picturebox containing the company logo to show on top of the sidebar graphic when the wizard page header is not visible.")]
		public PictureBox WizardLogoGraphic
		{
            get { return pictureBoxLogo; }
            // Only the field is replaced; the control already placed on the side graphic stays,
            // and later visibility changes in ShowPage go to the new object.
            set { pictureBoxLogo = value; }
		}

		[Category("Wizard")]
        [Description("The picturebox containing the product icon to show on top of the sidebar graphic when the wizard page header is not visible.")]
		public PictureBox WizardProductIconGraphic
		{
            get { return pictureBoxProdIcon; }
            set { pictureBoxProdIcon = value; }
		}

		/// <summary>
		/// When false, UpdateProgress leaves the progress text and button bar untouched.
		/// </summary>
		public bool ShowProgress
		{
			get { return bShowProgress; }
			set { bShowProgress = value; }
		}

		/// <summary>
		/// Read by pictureBoxLogo_Click when the logo is clicked.
		/// </summary>
		[Description("The URL to launch when the product logo is clicked.")]
		public string ProductUrl
		{
			get { return m_sLogoUrl; }
			set { m_sLogoUrl = value; }
		}
        #endregion

        #region Wizard Events

        /// <summary>
        /// Moves one page back after the current page agrees through Back(); a page with ShowPage
        /// false is left without asking it.
        /// </summary>
        private void OnBack(object sender, EventArgs e)
        {
            // Nothing happens on the first page, when no page is current, or when the page array
            // is null.
            if (wizPages != null && currentPageIndex > -1 && currentPageIndex != 0)
            {
                bool bSucceed = false;
                if (!wizPages[currentPageIndex].ShowPage)
                {
                    //if the current page is supposed to be skipped automatically, just go
                    bSucceed = true;
                }
                else
                {
                    // Back() can refuse the move by returning false, and the page then stays on
                    // screen.
                    bSucceed = wizPages[currentPageIndex].Back();
                }
                if (bSucceed)
                {
                    // A GoToPage call made inside Back() sets this flag; the flag is cleared here
                    // and no further step is taken.
                    if (stayAtCurrentPage)
                    {
                        stayAtCurrentPage = false;
                    }
                    else
                    {
                        HidePage(currentPageIndex);
                        currentPageIndex--;
                        if (wizPages[currentPageIndex].ShowPage)
                        {
                            ShowPage(currentPageIndex);
                        }
                        else
                        {
                            // Steps again past a skipped page: from page 3 with page 2 skipped,
                            // the index goes to 2, this call sees page 2 hidden, hides it and
                            // shows page 1.
                            OnBack(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of OnBack: asks the current page through Next(), then moves forward, passing over
        /// pages with ShowPage false.
        /// </summary>
        private void OnNext(object sender, EventArgs e)
        {
            // On the last page the condition fails, so Next does nothing there.
            if (wizPages != null && currentPageIndex > -1 && currentPageIndex < wizPages.Length - 1)
            {
                bool bSucceed = false;
                if (!wizPages[currentPageIndex].ShowPage)
                {
                    //if the current page is supposed to be skipped automatically, just go
                    bSucceed = true;
                }
                else
                {
                    bSucceed = wizPages[currentPageIndex].Next();
                }
                if (bSucceed)
                {
                    if (stayAtCurrentPage)
                    {
                        stayAtCurrentPage = false;
                    }
                    else
                    {
                        HidePage(currentPageIndex);
                        currentPageIndex++;
                        if (wizPages[currentPageIndex].ShowPage)
                        {
                            ShowPage(currentPageIndex);
                        }
                        else
                        {
                            // Recurses to pass over a skipped page; the guard above ends the
                            // recursion at the last page.
                            OnNext(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The current page's Finish() decides; only when it returns true is OK set and the form
        /// closed.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (wizPages != null && currentPageIndex > -1 && wizPages[currentPageIndex].Finish())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Close still runs ClassicWizard_FormClosing, where the current page can veto the cancel.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Every close that does not carry OK, whether the Cancel button, Escape, Exit or the title
        /// bar, asks the current page's Cancel(); a false answer keeps the form open.
        /// </summary>
        private void ClassicWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With OK set by OnFinish, Cancel() is not asked, so finishing never asks for cancel
            // confirmation.
            if (this.DialogResult != DialogResult.OK && wizPages != null && currentPageIndex > -1 && !wizPages[currentPageIndex].Cancel())
            {
                // Reset so that a later close attempt does not carry the refused Cancel or Abort
                // result.
                this.DialogResult = DialogResult.None;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Paints the button bar background, a three-line separator at its top and the
        /// right-aligned progress text.
        /// </summary>
        private void OnButtonBarPaint(object sender, PaintEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException();
            }

            if (e.ClipRectangle.IsEmpty == false)
            {
                Graphics graphics = e.Graphics;
                Brush brushButtonBarBackground = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarBackgroundColor);
                Brush brushSepTop = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorTopLineColor);
                Brush brushSepMid = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorMiddleLineColor);
                Brush brushSepBottom = new SolidBrush(Themes.Enterprise.ButtonBar.ButtonBarSeparatorBottomLineColor);
                Pen penSepTop = new Pen(brushSepTop, 1.0f);
                Pen penSepMid = new Pen(brushSepMid, 1.0f);
                Pen penSepBottom = new Pen(brushSepBottom, 1.0f);
                try
                {
                    //Fill in the entire panel background before we do anything; this fixes weird issues with flickers appearing when maximizing/restoring
                    graphics.FillRectangle(brushButtonBarBackground, e.ClipRectangle);

                    // Three 1-pixel rows at y 0, 1 and 2, each in its own theme color, spanning
                    // the form width.
                    e.Graphics.DrawLine(penSepTop, 0, 0, this.Width, 0);
                    e.Graphics.DrawLine(penSepMid, 0, 1, this.Width, 1);
                    e.Graphics.DrawLine(penSepBottom, 0, 2, this.Width, 2);
                }
                finally
                {
                    penSepTop.Dispose();
                    penSepMid.Dispose();
                    penSepBottom.Dispose();
                    brushButtonBarBackground.Dispose();
                    brushSepTop.Dispose();
                    brushSepMid.Dispose();
                    brushSepBottom.Dispose();
                }

                Font fProgressFont = Alvovio.UI.Themes.Enterprise.Wizards.ProgressIndicatorFont;
                Brush brushProgressText = new SolidBrush(Alvovio.UI.Themes.Enterprise.Wizards.ProgressTextColor);
                try
                {
                    // Integer arithmetic before conversion: a 40-pixel bar and 13-pixel font give
                    // (40 - 13) / 2 = 13.
                    float fTextTop = (Alvovio.UI.Themes.Enterprise.Wizards.ButtonBarHeight - Alvovio.UI.Themes.Enterprise.Wizards.ProgressIndicatorFont.Height) / 2;
                    float progressTextWidth = graphics.MeasureString(this.progressText, Alvovio.UI.Themes.Enterprise.Wizards.ProgressIndicatorFont).Width;
                    // Places the text just left of the three button slots: with a 600-pixel bar,
                    // 70-pixel text, 80-pixel buttons and 10-pixel spacing, 600 - 70 - 240 - 30 =
                    // 260, so the text ends at 330, 10 pixels before Back at 340.
                    float fTextLeft = panelButtons.Width - progressTextWidth - 3 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize.Width - 3 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSpacing;
                    graphics.DrawString(progressText, fProgressFont, brushProgressText, fTextLeft, fTextTop);
                }
                finally
                {
                    brushProgressText.Dispose();
                }
            }
        }

		/// <summary>
		/// Draws a 2-pixel line along the bottom of the header, then the current page's title and
		/// description.
		/// </summary>
		private void OnPanelHeaderPaint(object sender, PaintEventArgs e)
		{
            if (e == null)
            {
                throw new ArgumentNullException();
            }

            Graphics graphics = e.Graphics;
            SolidBrush brush = new SolidBrush(Alvovio.UI.Themes.Enterprise.Wizards.HeaderPanelSwooshLineColor);
            Pen pen = new Pen(brush, 2.0f /* pixels thick */);

            try
            {
                Rectangle rectangle = new Rectangle(0, 0, panelHeader.Width, panelHeader.Height);

                graphics.DrawLine(pen, 0, rectangle.Height, rectangle.Width, rectangle.Height);

                // Text is drawn only when pages exist; it reads the page at currentPageIndex.
                if (wizPages.Length > 0)
                {
                    string pageHeaderTitle = this.wizPages[currentPageIndex].HeaderTitle;
                    string pageHeaderDescription = this.wizPages[currentPageIndex].HeaderDescription;
                    Font fTitle = Alvovio.UI.Themes.Enterprise.Wizards.HeaderPanelTitleFont;
                    Font fDescription = Alvovio.UI.Themes.Enterprise.Wizards.HeaderPanelDescFont;
                    SolidBrush brushText = new SolidBrush(Alvovio.UI.Themes.Enterprise.Wizards.HeaderPanelTextColor);
                    try
                    {
                        float fLeftPos = Alvovio.UI.Themes.Enterprise.Wizards.HeaderTextGap;
                        float fTitlePos = panelHeader.Height / 8;
                        // For a 60-pixel header the title sits at 60 / 8 = 7 (integer division)
                        // and the description box starts at 25 with height 30, its width shortened
                        // by 100 pixels times the accessibility scale so wrapped text stays clear
                        // of the right edge.
                        RectangleF layoutRect = new RectangleF(Alvovio.UI.Themes.Enterprise.Wizards.HeaderTextGap, panelHeader.Height / 12f * 5f, panelHeader.Width - 100 * Alvovio.UI.Themes.Enterprise.AccessibleScale, panelHeader.Height / 2f);
                        graphics.DrawString(pageHeaderTitle, fTitle, brushText, fLeftPos, fTitlePos);
                        graphics.DrawString(pageHeaderDescription, fDescription, brushText, layoutRect);
                    }
                    finally
                    {
                        brushText.Dispose();
                    }
                }
            }
            finally
            {
                pen.Dispose();
                brush.Dispose();
            }
		}

		/// <summary>
		/// Both panels draw from current widths (separator lines, text placement), so they are
		/// repainted on every resize.
		/// </summary>
		private void OnResize(object sender, EventArgs e)
		{
            panelHeader.Refresh();
            panelButtons.Refresh();
        }

		/// <summary>Jump to a page that is not skipped</summary>
		/// <param name="sPageName">The name of the page</param>
		public void GoToPage(string sPageName)
		{
			// Only the first page with a matching Name is considered; a skipped match or no match
			// leaves the current page unchanged.
			for (int i=0; i<wizPages.Length; i++)
			{
				RandomAccessOrWizardBasePage p = wizPages[i];
				if (p.Name == sPageName)
				{
					if (!p.ShowPage)
					{
						// Page is skipped, so ignore
						break;
					}

					// HidePage ignores -1, so this is harmless when no page is current yet.
					HidePage(currentPageIndex);
					currentPageIndex = i;
					ShowPage(i);
					// If this runs inside a page's Next() or Back(), the flag stops that handler
					// from stepping past the page just jumped to.
					stayAtCurrentPage = true;
					return;
				}
			}
		}

		/// <summary>
		/// Skip a page in the wizard, based on its name.
		/// </summary>
		/// <param name="sPageName">The name of the page to skip</param>
		public void SkipPage( string sPageName )
		{
			// Marks the first page with a matching Name as skipped; the flag is honoured the next
			// time Back, Next or GoToPage reaches it, and an unknown name does nothing.
			for (int i=0; i<wizPages.Length; i++)
			{
				RandomAccessOrWizardBasePage p = wizPages[i];
				if (p.Name == sPageName)
				{
					p.ShowPage = false;
					return;
				}
			}
		}

		/// <summary>Replace a wizard page with another</summary>
		/// <param name="index">The index of the page to be replaced</param>
		/// <param name="page">The new page</param>
		public void ReplacePage( int index, RandomAccessOrWizardBasePage page )
		{
			// An out-of-range index changes nothing.
			if (index >= 0 && index < wizPages.Length)
			{
				RandomAccessOrWizardBasePage oldPage = wizPages[ index ];
				// Only the array slot, the new page's parent and the panel's child list change, and
				// the new page is added hidden.
				wizPages[ index ] = page;
				// The new page is not shown here even when index is the current page; the next
				// ShowPage for that index makes it visible.
				page.WizParent = this;

				page.Visible = false;
				page.Dock = DockStyle.Fill;

				// Remove the previous page from the page panel
				panelPage.Controls.Remove( oldPage );

				// Add the new page to the page panel
				panelPage.Controls.Add( page );
			}
		}

		/// <summary>
		/// Undo a skipped page in the wizard, based on its name.
		/// </summary>
		/// <param name="sPageName">The name of the page to show again</param>
		public void UndoSkipPage(string sPageName)
		{
			// Clears the skip flag on the first page with a matching Name; an unknown name does
			// nothing.
			for (int i=0; i<wizPages.Length; i++)
			{
				RandomAccessOrWizardBasePage p = wizPages[i];
				if (p.Name == sPageName)
				{
					p.ShowPage = true;
					return;
				}
			}
		}

        /// <summary>
        /// Makes a page current on screen: chooses header or side graphic, applies button flags,
        /// focuses the default button, refreshes header and progress, then shows the page.
        /// </summary>
        private void ShowPage(int nPageIndex)
        {
            RandomAccessOrWizardBasePage p = wizPages[nPageIndex];

            bool showHeader = p.ShowHeader;

            // The header band and the side graphic are exclusive: a page with ShowHeader gets the
            // header, any other gets the graphic with the logo.
            panelWizardGraphic.Visible = !showHeader;
            pictureBoxWizGraphic.Visible = !showHeader;
            pictureBoxLogo.Visible = !showHeader;
            panelHeader.Visible = showHeader;

            // The first page always has Back disabled, whatever the page itself set.
            if (nPageIndex == 0)
            {
                p.EnableButtonBack = false;
            }
            else if (nPageIndex == wizPages.Length)
            {
                p.ShowButtonNext = false;
            }

            // Must run before the focus call below, since it chooses which button becomes
            // AcceptButton.
            ShowPageButtons(p);

            //put the focus on the default button on the page being displayed
            PelvetroButton btnAcceptButton = this.AcceptButton as PelvetroButton;
            // AcceptButton is Next when visible, else Finish, as set by ShowPageButtons.
            btnAcceptButton.Focus();

            panelHeader.Refresh();
            
            // Repaints the button bar with the new 1-based page number.
            UpdateProgress();

            //show and enable the page
            p.Visible = p.Enabled = true;

            //if we're not running Forms unit tests, activate the page
            if (!this.isRunningUnitTest)
            {
                // BeginInvoke queues Activate to run after the current message is handled, so the
                // page is already visible when it activates.
                BeginInvoke(new System.Windows.Forms.MethodInvoker(p.Activate));
            }
        }

        /// <summary>
        /// Lets a page re-apply its button flags after changing them; it needs a valid current page
        /// index.
        /// </summary>
        public void UpdatePageButtons()
        {
            this.ShowPageButtons(this.wizPages[this.currentPageIndex]);
        }

        /// <summary>
        /// Copies one page's button flags onto the shared Back, Next, Cancel and Finish buttons.
        /// </summary>
        private void ShowPageButtons(RandomAccessOrWizardBasePage page)
        {
            btnBack.Enabled = page.EnableButtonBack;

            this.btnCancel.Visible = this.btnCancel.Enabled = page.ShowButtonCancel;
            this.btnNext.Visible = this.btnNext.Enabled = page.ShowButtonNext;
            this.btnFinish.Visible = this.btnFinish.Enabled = page.ShowButtonFinish;

            // Overrides the enabled state just set, so a visible Next can still be disabled until
            // the page allows it.
            btnNext.Enabled = page.EnableButtonNext;

            //Set up the Accept button after the Next and Finish buttons are set up
            if (page.ShowButtonNext)
            {
                // Next is preferred as the Enter key button; when neither Next nor Finish is
                // shown, the previous AcceptButton stays.
                this.AcceptButton = this.btnNext;
            }
            else if (page.ShowButtonFinish)
            {
                this.AcceptButton = this.btnFinish;
            }
        }

        /// <summary>
        /// Hides and disables a page; a negative index is ignored.
        /// </summary>
        private void HidePage(int nPageIndex)
        {
            if (nPageIndex >= 0)
            {
                RandomAccessOrWizardBasePage p = wizPages[nPageIndex];
                p.Visible = p.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the progress text and repaints the bar; while no page is current the old text
        /// is repainted.
        /// </summary>
        private void UpdateProgress()
        {
            if (this.ShowProgress)
            {
                if (currentPageIndex > -1)
                {
                    // Formatted with a 1-based position and the total count, so index 2 of 5 pages
                    // passes 3 and 5, counting skipped pages too.
                    this.progressText = StringTable.Format(
                        "LABEL_WIZ_PAGE_PROGRESS",
                        this.currentPageIndex + 1,
                        this.wizPages.Length);
                }

                panelButtons.Refresh();
            }
        }

        /// <summary>
        /// Closes with Abort; since that is not OK, the current page's Cancel() can still veto the
        /// close.
        /// </summary>
        public void Exit()
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Localizes the form's own text first, then each page in turn.
        /// </summary>
        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();
            foreach (RandomAccessOrWizardBasePage wizPage in wizPages)
            {
                wizPage.LocalizeText();
            }
        }
        #endregion

        #region Save/Restore Settings from Registry

        //---------------------------------------------------------------------------
        internal override void SaveFormSettings(UserSettings userSettings)
        {
            // Stores the window size and position for RestoreFormSettings.
            userSettings.ClassicWizardSize = Size;
            userSettings.ClassicWizardLocation = Location;
        }

        //---------------------------------------------------------------------------
        protected override void PreRestoreFormSettings()
        {
            // Every page is added to the page panel hidden and filling it; only ShowPage makes one
            // visible.
            foreach (RandomAccessOrWizardBasePage wizPage in wizPages)
            {
                wizPage.Visible = false;
                wizPage.Dock = DockStyle.Fill;
                panelPage.Controls.Add(wizPage);
            }
            if (wizPages.Length > 0)
            {
                this.ShowPage(0);
            }

            // Balanced by the ResumeLayout at the end of PostRestoreFormSettings, so layout stays
            // suspended while saved sizes and theme sizes are applied.
            this.SuspendLayout();
        }

        //---------------------------------------------------------------------------
        internal override void RestoreFormSettings(UserSettings userSettings)
        {
            //restore the wizard position
            if (userSettings.ClassicWizardSize != new System.Drawing.Size(0, 0))
            {
                // An all-zero size means no saved size.
                this.Size = userSettings.ClassicWizardSize;
            }
            else
            {
                //set the default size of the form and comtrols adjusting for display
                float fScale = Alvovio.UI.Themes.Enterprise.AccessibleScale;
                // Without a saved size the designer size is scaled: 632 x 499 at scale 1.25 gives
                // 790 x 623, the fractional part dropped by the int cast.
                this.Size = new System.Drawing.Size((int)(this.Width * fScale),(int) (this.Height * fScale));
            }
            if (userSettings.ClassicWizardLocation != new System.Drawing.Point(0, 0))
            {
                // A saved location of exactly (0, 0) is treated as unset, so the form keeps its
                // default position then.
                this.Location = userSettings.ClassicWizardLocation;
            }
        }

        //---------------------------------------------------------------------------
        protected override void PostRestoreFormSettings()
        {
            //set the default size of the form and comtrols adjusting for display
            panelHeader.Height = Alvovio.UI.Themes.Enterprise.Wizards.HeaderHeight;
            // Applies theme sizes, then positions the buttons from the right edge of the bar.
            panelButtons.Height = Alvovio.UI.Themes.Enterprise.Wizards.ButtonBarHeight;
            btnBack.Size = Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize;
            btnNext.Size = Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize;
            btnFinish.Size = Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize;
            btnCancel.Size = Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize;
            pictureBoxWizGraphic.Size = Alvovio.UI.Themes.Enterprise.Wizards.GraphicSize;
            // Centers the buttons vertically and shifts them 2 pixels down: a 40-pixel bar with
            // 23-pixel buttons gives (40 - 23) / 2 + 2 = 10.
            int nButtonTop = ((Alvovio.UI.Themes.Enterprise.Wizards.ButtonBarHeight - Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize.Height) / 2) + 2;
            btnCancel.Location = new Point(panelButtons.Width - Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize.Width - Alvovio.UI.Themes.Enterprise.Wizards.ButtonSpacing, nButtonTop);
            btnNext.Location = new Point(panelButtons.Width - 2 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize.Width - 2 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSpacing, nButtonTop);
            // Back uses only two spacings, so it sits flush left of Next: with a 600-pixel bar,
            // 80-pixel buttons and 10-pixel spacing, Cancel is at 510, Next at 420 and Back at
            // 340, ending at 420.
            btnBack.Location = new Point(panelButtons.Width - 3 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSize.Width - 2 * Alvovio.UI.Themes.Enterprise.Wizards.ButtonSpacing, nButtonTop);
            // Finish shares Next's slot; ShowPageButtons decides which of the two is visible.
            btnFinish.Location = btnNext.Location;

            // Ends the layout suspension started in PreRestoreFormSettings without forcing an
            // immediate layout pass.
            this.ResumeLayout(false);
        }
        #endregion

        //---------------------------------------------------------------------------
        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            // If no product url specified then do noting
            if( string.IsNullOrEmpty( this.m_sLogoUrl ) )
                return;

            try
		    {
                // Any exception from starting the process is swallowed, so a failed launch leaves
                // the wizard as it was with no message.
                System.Diagnostics.Process.Start(this.m_sLogoUrl);
            }
            catch { }
        }
    }
}
