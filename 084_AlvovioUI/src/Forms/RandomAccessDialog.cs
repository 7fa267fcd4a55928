/*
 * Runs a multi-page settings dialog: an owner-drawn list on the left shows group header rows with
 * their pages, the selected page fills the right panel under a painted header, and a bottom bar
 * holds Finish, Cancel and Apply. Pages are collected by AddPage and only placed into the list and
 * panel by LoadPages, which runs from PreLocalizeText. Selection changes from mouse or keys go
 * through ListBoxPagesSelectedIndexChangedHandler, which validates the page being left at most
 * once per input and restores the old row when navigation is refused. Pages call NotifyDataChanged
 * to become dirty; DoApply validates and applies each enabled dirty page, then the virtual Apply,
 * and Finish closes the dialog only when that and the virtual Finish succeed. dlgPages,
 * currentPageIndex and selectedItemIndex are shared by all of these and must stay consistent.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Alvovio.UI;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using EnterpriseTheme = Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Summary description for Added RandomAccessDialog or "Wizard".
	/// </summary>
	public class RandomAccessDialog : PersistedSettingsForm
	{
		#region Variables
		/// <summary>
		/// Looked up once when the instance is created; InitializeDialogSettings copies it onto the
		/// Finish button and FinishButtonText replaces it.
		/// </summary>
		private string finishBtnText = StringTable.GetString("BTN_WIZARD_FINISH");
		/// <summary>
		/// Horizontal offset of page text within a list row, also added to the longest title width
		/// when LoadPages widens HorizontalExtent.
		/// </summary>
		private const int TEXT_LENGTH_OF_INDENT = 20;
        protected Alvovio.UI.Controls.PelvetroButton btnApply;
        protected Alvovio.UI.Controls.PelvetroButton btnCancel;
        protected Alvovio.UI.Controls.PelvetroButton btnFinish;
        private const string IMG_DIRTY_FLAG = "IMG_DIRTY_FLAG";
		private System.Windows.Forms.ImageList imageList = new System.Windows.Forms.ImageList();
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Panel panelPageList;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Panel panelPage;
		/// <summary>
		/// Until LoadPages runs this is the empty array from InitializeDialogSettings, so name
		/// lookups find nothing before then; afterwards each page sits at the position equal to its
		/// PageIndex.
		/// </summary>
		private RandomAccessOrWizardBasePage[] dlgPages;
		/// <summary>
		/// Position in dlgPages of the page currently shown on the right.
		/// </summary>
		private int currentPageIndex;
		private System.Windows.Forms.ListBox listBoxPages;
		/// <summary>
		/// List row of the current page, used to put the selection back when a navigation is
		/// refused.
		/// </summary>
		private int selectedItemIndex;
		private string toolTipText = string.Empty;
		/// <summary>
		/// Keyed by group name to reject duplicates, while pageGroupsAL keeps the order in which
		/// groups first appeared; both are created together by AddGroup.
		/// </summary>
		private System.Collections.Hashtable pageGroups;
		private System.Collections.ArrayList pageGroupsAL;
		/// <summary>
		/// Set to 1 by each mouse down and key down; the selection handler validates the page being
		/// left only while this is above zero and then resets it to 0.
		/// </summary>
		private int pageValidationAttempts;
		/// <summary>
		/// Result of the last exit validation, reused by later selection changes until the next
		/// mouse down or key press resets it to false.
		/// </summary>
		private bool currentPageValid;
		/// <summary>
		/// -1 means not yet measured; the first MeasureItem call fills it and later calls reuse it.
		/// </summary>
		private int textHeight = -1;
		/// <summary>
		/// Last key pressed in the list; it is never cleared, so after any key press the skip-over
		/// logic in the selection handler keeps using that key's direction.
		/// </summary>
		private System.Windows.Forms.KeyEventArgs listBoxKeyEventArgs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Y position of the last mouse down; a value beyond PreferredHeight means the click landed
		/// below the last row.
		/// </summary>
		private int yMousePoint;
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private ToolTip toolTipPages;
		/// <summary>
		/// Only read by ShowPage, where true skips the deferred Activate call.
		/// </summary>
		private bool isRunningUnitTest;
		/// <summary>
		/// Pages in the order they were added; null until the first AddPage.
		/// </summary>
		private System.Collections.ArrayList aPages;
		/// <summary>
		/// Widest page title measured by LoadPages, used for the horizontal extent and for deciding
		/// whether tooltips are needed.
		/// </summary>
		private float longestTextWidth;
		/// <summary>
		/// These brushes are created in InitializeDialogSettings and used by listBoxPages_DrawItem.
		/// </summary>
		private Brush selectedBrush;
		private Brush selectedTextBrush;
		private Brush textBrush;
		private Brush disabledTextBrush;
		private Brush selectedNotFocusedBrush;
		private Brush backgroundBrush;
		/// <summary>
		/// Set by OnApply and cleared again by NotifyDataChanged, so it reports whether Apply was
		/// pressed since the last data change.
		/// </summary>
		private bool applyClicked = false;
		/// <summary>
		/// Set as soon as Finish is pressed, even when applying then fails and the dialog stays
		/// open.
		/// </summary>
		private bool okClicked = false;
		#endregion
		
		#region constructor/destructor
        /// <summary>
        /// Default Constructor.
        /// </summary>
		public RandomAccessDialog()
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
			// The splitter is 2 pixels wide, so the container's back color shows between the two
			// panels as a dividing line.
			this.splitContainer.BackColor = EnterpriseTheme.RandomAccessDialog.HeaderPanelSwooshLineColor;
			// Must follow InitializeComponent because it sets properties on the controls created
			// there.
			this.InitializeDialogSettings();
            // Default controls to exclude from localization
            base.ExcludeControlFromLocalization(this.btnFinish);
            base.ExcludeControlFromLocalization(this.btnCancel);
            base.ExcludeControlFromLocalization(this.btnApply);
		}

        /// <summary>
        /// Initialize the pages of the dialog with a list of pages
        /// </summary>
        /// <param name="pageList">A list of RandomAccessOrWizardBasePage objects with initialized properties.</param>
        public RandomAccessDialog(System.Collections.Generic.List<RandomAccessOrWizardBasePage> pageList)
            : this()
        {
            // Pages are only recorded here; they reach the list and the page panel when LoadPages
            // runs.
            this.InitializeDialogPages(pageList);
        }

        /// <summary>
        /// Initialize the pages of the dialog with a list of pages
        /// </summary>
        /// <param name="pageList">A list of RandomAccessDialogPage objects with initialized properties.</param>
        public RandomAccessDialog(System.Collections.Generic.List<RandomAccessDialogPage> pageList)
            : this()
        {
            // List<T> is not covariant, so the derived page list is copied element by element into
            // a list of the base page type.
            List<RandomAccessOrWizardBasePage> rop = new List<RandomAccessOrWizardBasePage>();
            foreach (RandomAccessOrWizardBasePage fp in pageList)
                rop.Add(fp);
            this.InitializeDialogPages(rop);
        }

        /// <summary>
        /// Free used resources
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container, which owns the tooltip component.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
        }
        #endregion

        #region Designer Methods
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnApply = new Alvovio.UI.Controls.PelvetroButton();
            this.btnCancel = new Alvovio.UI.Controls.PelvetroButton();
            this.btnFinish = new Alvovio.UI.Controls.PelvetroButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelPageList = new System.Windows.Forms.Panel();
            this.listBoxPages = new System.Windows.Forms.ListBox();
            this.panelPage = new System.Windows.Forms.Panel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.toolTipPages = new System.Windows.Forms.ToolTip(this.components);
            this.panelButtons.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelPageList.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.flowLayoutPanelButtons);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 386);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(632, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Controls.Add(this.btnApply);
            this.flowLayoutPanelButtons.Controls.Add(this.btnCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.btnFinish);
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(632, 40);
            this.flowLayoutPanelButtons.TabIndex = 1;
            this.flowLayoutPanelButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnButtonBarPaint);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.AutoSize = true;
            this.btnApply.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnApply.Location = new System.Drawing.Point(555, 8);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "*Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(476, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.AutoSize = true;
            this.btnFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFinish.Location = new System.Drawing.Point(397, 8);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(2, 8, 2, 8);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 24);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "*Finish";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.OnFinish);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.panelPageList);
            this.splitContainer.Panel1MinSize = 150;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panelPage);
            this.splitContainer.Panel2.Controls.Add(this.panelHeader);
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new System.Drawing.Size(632, 386);
            this.splitContainer.SplitterDistance = 211;
            this.splitContainer.SplitterWidth = 2;
            this.splitContainer.TabIndex = 6;
            this.splitContainer.Text = "splitContainer1";
            // 
            // panelPageList
            // 
            this.panelPageList.BackColor = System.Drawing.Color.White;
            this.panelPageList.Controls.Add(this.listBoxPages);
            this.panelPageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageList.Location = new System.Drawing.Point(0, 0);
            this.panelPageList.Name = "panelPageList";
            this.panelPageList.Padding = new System.Windows.Forms.Padding(20);
            this.panelPageList.Size = new System.Drawing.Size(211, 386);
            this.panelPageList.TabIndex = 2;
            // 
            // listBoxPages
            // 
            this.listBoxPages.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxPages.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxPages.HorizontalExtent = 150;
            this.listBoxPages.HorizontalScrollbar = true;
            this.listBoxPages.Location = new System.Drawing.Point(20, 20);
            this.listBoxPages.Name = "listBoxPages";
            this.listBoxPages.Size = new System.Drawing.Size(171, 346);
            this.listBoxPages.TabIndex = 1;
            this.listBoxPages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxPages_DrawItem);
            this.listBoxPages.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxPages_MeasureItem);
            this.listBoxPages.SelectedIndexChanged += new System.EventHandler(this.OnListBoxPagesSelectedIndexChanged);
            this.listBoxPages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxPages_MouseMove);
            this.listBoxPages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListBoxPagesMouseDown);
            this.listBoxPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListBoxPagesKeyDown);
            // 
            // panelPage
            // 
            this.panelPage.BackColor = System.Drawing.Color.White;
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(0, 60);
            this.panelPage.Margin = new System.Windows.Forms.Padding(0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(419, 326);
            this.panelPage.TabIndex = 5;
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
            this.panelHeader.BackgroundImage = Alvovio.UI.Properties.Resources.wizard_top_graphic;
            this.panelHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(419, 60);
            this.panelHeader.TabIndex = 4;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelHeaderPaint);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 164;
            // 
            // RandomAccessDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 426);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panelButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 460);
            this.Name = "RandomAccessDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "RandomAccessDialog";
            this.Resize += new System.EventHandler(this.OnResize);
            this.panelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelPageList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Stores the header text and alignment given to its constructor.
        /// </summary>
        internal class ListViewGroup
        {
            private System.String Header;
            private System.Windows.Forms.HorizontalAlignment HeaderAlignment;
            public ListViewGroup(System.String header, System.Windows.Forms.HorizontalAlignment headerAlignment)
            {
                Header = header;
                HeaderAlignment = headerAlignment;
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Text to be shown in the Finish Button
        /// </summary>
		[DescriptionAttribute("The text to show on the Finish button.")]
        [CategoryAttribute("Dialog")]
        public string FinishButtonText
		{
			// Returns the stored text, which may differ from the button's current text only if
			// something set the button directly.
			get
			{
				return finishBtnText;
			}
			set
			{
				// The field is kept so InitializeDialogSettings and the getter agree with what was
				// set.
				finishBtnText = value;
				this.btnFinish.Text = finishBtnText;

                // The three buttons are handed together to ButtonAligner, the same step
                // LocalizeStaticText runs after it sets the other button texts.
                ButtonAligner ba = new ButtonAligner();
                ba.AddControl(this.btnFinish);
                ba.AddControl(this.btnCancel);
                ba.AddControl(this.btnApply);
                ba.Resize();

				// In the designer the button is repainted at once so the new text shows.
				if (DesignMode)
					this.btnFinish.Refresh();
			}
		}

        /// <summary>
        /// Property to set dialog pages.
        /// </summary>
        public System.Collections.Generic.List<RandomAccessOrWizardBasePage> PageList
        {
            // Each assignment appends pages through AddPage; pages from an earlier assignment are
            // not removed.
            set
            {
                this.InitializeDialogPages(value);
            }
        }

        /// <summary>
        /// Minimum width for the page list panel.
        /// </summary>
        public int PageListPanelMinWidth
        {
            get
            {
                // The designer sets this minimum to 150.
                return this.splitContainer.Panel1MinSize;
            }
            set
            {
                this.splitContainer.Panel1MinSize = value;
            }
        }

        /// <summary>
        /// Minimum width for the Content panel.
        /// </summary>
        public int ContentPanelMinWidth
        {
            get
            {
                // The designer sets this minimum to 100.
                return this.splitContainer.Panel2MinSize;
            }
            set
            {
                this.splitContainer.Panel2MinSize = value;
            }
        }

        /// <summary>
        /// Access to Finish Button.
        /// </summary>
        public Alvovio.UI.Controls.PelvetroButton FinishButton
        {
            // Exposes the button itself, so callers can change any of its properties.
            get { return btnFinish; }
        }

        /// <summary>
        /// Show/Hide the cancel button.
        /// </summary>
        public bool ShowCancelButton
        {
            // Only visibility is toggled; the button stays the form's CancelButton.
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        /// <summary>
        /// Show/Hide the apply button.
        /// </summary>
        public bool ShowApplyButton
        {
            get { return btnApply.Visible; }
            set { btnApply.Visible = value; }
        }

        /// <summary>
        /// List of Wizard pages associated with this dialog.
        /// </summary>
        public System.Collections.ArrayList Pages
        {
            // Null until the first page is added; otherwise the pages in the order they were
            // added, not the grouped order of dlgPages.
            get { return aPages; }
        }

        /// <summary>
        /// True if the apply button was clicked.
        /// </summary>
        public bool ApplyClicked
        {
            // Reports the flag that OnApply sets and NotifyDataChanged clears.
            get { return applyClicked; }
        }

        /// <summary>
        /// True if the OK/Finish button was clicked.
        /// </summary>
        public bool OKClicked
        {
            // Reports the flag that OnFinish sets at the start of every Finish click.
            get { return okClicked; }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Called when the user clicks the Finish button.
        /// 1. Calls Apply if activated page is dirty.
        /// 2. Calls Finish at the end.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnFinish(object sender, System.EventArgs e)
		{
            // Recorded before applying, so it is true even if DoApply or Finish refuses and the
            // dialog stays open.
            okClicked = true;

			// Save changes to the settings. If this fails, don't close
			// the dialog.
            if ( DoApply() &&
				// If we don't need to save changes, see if we can finish.
				// If not, don't close the dialog.
				Finish()
			)
			{
				// Yay we're done, close the dialog.
				this.DialogResult = DialogResult.OK;
				// Close only runs when both DoApply and Finish returned true; otherwise the form
				// stays open on whatever page DoApply switched to.
				this.Close();
			}
		}

        /// <summary>
        /// Calls Cancel on each page.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnCancel(object sender, System.EventArgs e)
		{
            // The Cancel button carries DialogResult.Cancel, which WinForms assigns to the form
            // before this handler runs; resetting it to None keeps the modal dialog open unless
            // the page agrees below.
            this.DialogResult = DialogResult.None;
            if ((dlgPages != null) && (dlgPages.Length > 0))
            {
					// Only the page currently shown is asked; the other pages are not consulted.
					if(dlgPages[currentPageIndex].Cancel())
				{
					// Yay we're done, close the dialog.
						this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
            }
            else
            {
                // Yay we're done, close the dialog.
                this.DialogResult = DialogResult.Cancel;
                // With no loaded pages there is nothing to ask, so the dialog cancels straight
                // away.
                this.Close();
            }
		}

        /// <summary>
        /// Do apply will call the ValidatePage method on all pages that are dirty
        /// before we call apply.  Does not save if any page fails.
        /// <seealso cref="Alvovio.UI.Forms.RandomAccessOrWizardBasePage.ValidatePage">The Page Validate Page method</seealso>
        /// </summary>
        /// <returns>TRUE if apply successful</returns>
        protected virtual bool DoApply() 
        {
			// Verify dirty pages first
			if((dlgPages != null)  && (dlgPages.Length > 0))
			{
				// Pages are handled in dlgPages order and the loop stops at the first failure, so
				// pages after it are neither validated nor applied.
				foreach(RandomAccessOrWizardBasePage page in dlgPages)
				{
					// Disabled pages and pages without changes are skipped, even if they hold
					// invalid data.
					if(page.PageEnabled && page.Dirty)
					{
						// User validation only
						if(!page.ValidatePage())
						{
							// The failing page is brought forward so the user sees what to
							// correct.
							int n = page.PageIndex;
							if(n != currentPageIndex)
                        {
								// currentPageIndex is changed before the selection is set, so the
								// selection handler sees the new page as already current and
								// returns without validating or switching again.
								HidePage(currentPageIndex);
								currentPageIndex = page.PageIndex;
								this.listBoxPages.SelectedIndex = page.ListViewIndex;
								selectedItemIndex = page.ListViewIndex;
								ShowPage(currentPageIndex);
							}
							// Returning false stops OnFinish from calling Finish or closing.
							return false;
						}
                        // Apply Call
                        if (!page.Apply())
                        {
                            // Same switch as for a failed validation, used when the page's own
                            // Apply refuses.
                            int n = page.PageIndex;
                            if (n != currentPageIndex)
                            {
                                HidePage(currentPageIndex);
                                currentPageIndex = page.PageIndex;
                                this.listBoxPages.SelectedIndex = page.ListViewIndex;
                                selectedItemIndex = page.ListViewIndex;
                                ShowPage(currentPageIndex);
                            }
                            return false;
                        }
                        // Cleared only after the page applied, so pages applied before a later
                        // failure stay clean and are not applied again next time.
                        page.Dirty = false;
                        // Removes the asterisk from the page's list row.
                        SetDirtyPageBitmap(page, page.Dirty);
					}
				}
                // The dialog-wide Apply runs only after every enabled dirty page validated and
                // applied; with no pages loaded this whole block is skipped and DoApply returns
                // true.
                if (Apply())
                {
                    // Apply stays disabled until NotifyDataChanged reports a new change.
                    btnApply.Enabled = false;
                }
                else
                {
					// A failing dialog-wide Apply leaves the Apply button enabled, while the pages
					// already applied stay marked clean.
					return false;
				}
			}
			// Reached when no pages are loaded or when every step above succeeded.
			return true;
		}

        /// <summary>
        /// Called when the user clicks on the apply button or presses the equivalent
        /// keyboard shortcut
        /// <seealso cref="Alvovio.UI.Forms.RandomAccessDialog.DoApply">See DoApply method for details</seealso>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApply(object sender, System.EventArgs e)
        {
            // Recorded even when DoApply then fails.
            applyClicked = true;
			// The design-mode repaint only happens after a successful apply.
			if(DoApply() && DesignMode)
				this.btnApply.Refresh();
		}

        /// <summary>
        /// Paints the divider above the button bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnButtonBarPaint(object sender, PaintEventArgs e)
		{
			// Only paint needed portion of the button bar
			if(!e.ClipRectangle.IsEmpty)
			{
				// All brushes and pens below are created per paint and released in the finally
				// block.
				Graphics g = e.Graphics;

				Brush buttonBarBackgroundBrush = new SolidBrush(EnterpriseTheme.ButtonBar.ButtonBarBackgroundColor);
				Brush buttonBarTopLineBrush = new SolidBrush(EnterpriseTheme.ButtonBar.ButtonBarSeparatorTopLineColor);
				Brush buttonBarMiddleLineBrush = new SolidBrush(EnterpriseTheme.ButtonBar.ButtonBarSeparatorMiddleLineColor);
				Brush buttonBarBottomLineBrush = new SolidBrush(EnterpriseTheme.ButtonBar.ButtonBarSeparatorBottomLineColor);

				// Each pen is 1 pixel wide; together they draw a three-line divider along the top
				// of the bar.
				Pen topLinePen = new Pen(buttonBarTopLineBrush, 1);
				Pen middleLinePen = new Pen(buttonBarMiddleLineBrush, 1);
				Pen bottomLinePen = new Pen(buttonBarBottomLineBrush, 1);

				try
				{
					// Only the invalidated area is filled, leaving the rest of the bar as painted
					// before.
					g.FillRectangle(buttonBarBackgroundBrush, e.ClipRectangle);

					// The lines run across the whole form width at y = 0, 1 and 2, regardless of
					// the clip area.
					e.Graphics.DrawLine(topLinePen, 0, 0, this.Width, 0);
					e.Graphics.DrawLine(middleLinePen, 0, 1, this.Width, 1);
					e.Graphics.DrawLine(bottomLinePen, 0, 2, this.Width, 2);
				}
				finally
				{
					// Disposed even if drawing throws.
					topLinePen.Dispose();
					middleLinePen.Dispose();
					bottomLinePen.Dispose();
					buttonBarBackgroundBrush.Dispose();
					buttonBarTopLineBrush.Dispose();
					buttonBarMiddleLineBrush.Dispose();
					buttonBarBottomLineBrush.Dispose();
				}
			}
		}

        /// <summary>
        /// Override the paint method of the content panel so we can paint the text
        /// of the page header over the image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnPanelHeaderPaint(object sender, PaintEventArgs e)
		{
			// The same theme color as the splitter line, so the header's bottom line matches it.
			SolidBrush lineBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.HeaderPanelSwooshLineColor);
			
			try
			{
				Graphics g = e.Graphics;
				// Local copy of the header size so line and text positions use one measurement.
				Rectangle panelRectangle = new Rectangle(0, 0, panelHeader.Width, panelHeader.Height);

				// A 2-pixel pen centered on y = Height, so only about its upper half falls inside
				// the panel.
				Pen linePen = new Pen(lineBrush, 2);

				try
				{
					// Draw bottom line (blur line) in headers
					g.DrawLine(linePen, 0, panelRectangle.Height, panelRectangle.Width, panelRectangle.Height);
				}
				finally
				{
					linePen.Dispose();
				}

				// dlgPages is the empty array before LoadPages, so this check keeps the index
				// below from failing when no pages exist.
				if (dlgPages.Length > 0)
				{
					SolidBrush textBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.HeaderPanelTextColor);
				
					try
					{

						// Title and description come from whichever page currentPageIndex points
						// at, so the header follows page switches once it is repainted.
						string headerTitle = this.dlgPages[this.currentPageIndex].HeaderTitle;

						string headerDesc = this.dlgPages[this.currentPageIndex].HeaderDescription;

						Font titleFont = EnterpriseTheme.RandomAccessDialog.HeaderPanelTitleFont;

						Font descFont = EnterpriseTheme.RandomAccessDialog.HeaderPanelDescFont;

						float xPoint = EnterpriseTheme.RandomAccessDialog.HeaderTextGap;

						// Integer division: a 60-pixel header gives a title y of 7.
						float yPoint = this.panelHeader.Height / 8;

						// For a 60-pixel header the description box starts at y = 25 and is 30
						// high; its width is the panel width less 100 pixels scaled by
						// AccessibleScale, and DrawString wraps inside it.
						RectangleF descRect =
							new RectangleF(
								EnterpriseTheme.RandomAccessDialog.HeaderTextGap,
								this.panelHeader.Height / 12f * 5,
								this.panelHeader.Width - 100 * Alvovio.UI.Themes.Enterprise.AccessibleScale,
								this.panelHeader.Height / 2f);

						g.DrawString(
							headerTitle,
							titleFont,
							textBrush,
							xPoint,
							yPoint);

						g.DrawString(
							headerDesc,
							descFont,
							textBrush,
							descRect);
					
					}
					finally
					{
						// Disposed even if drawing throws.
						textBrush.Dispose();
					}
				}
			}
			finally
			{
				// Released last, after the nested finally blocks, on every path.
				lineBrush.Dispose();
			}
		}

        /// <summary>
        /// Override the paint method of the page list so we can paint the
        /// colored panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnPanelPageListPaint(object sender, PaintEventArgs e)
		{
			// Fills the invalidated area with the header back color, then draws a vertical line on
			// the panel's right edge.
			Graphics g = e.Graphics;

			// draw background
            SolidBrush headerBackgroundBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.HeaderPanelBackColor);
			try
			{
				// ClipBounds limits the fill to the area being repainted.
				g.FillRectangle(headerBackgroundBrush, g.ClipBounds);
			}
			finally
			{
				headerBackgroundBrush.Dispose();
			}

			// draw right line of left panel
            Rectangle panelRectangle = new Rectangle(0, 0, this.panelPageList.Width, this.panelPageList.Height);

            SolidBrush lineBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListPanelRightLineColor);
			// The 4-pixel pen is centered on x = Width, so roughly half of it lands inside the
			// panel.
			Pen linePen = new Pen(lineBrush, 4);

			try
			{
				g.DrawLine(linePen, panelRectangle.Width, 0, panelRectangle.Width, panelRectangle.Height);
			}
			finally
			{
				linePen.Dispose();
				lineBrush.Dispose();
			}
		}

        /// <summary>
        /// Invalidates the header panel and the button bar panel window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnResize(object sender, System.EventArgs e)
		{
			// Invalidate these to force a repaint.
			this.panelHeader.Refresh();
			// Refresh repaints at once, so the header text and button-bar divider are redrawn for
			// the new width.
			this.panelButtons.Refresh();
		}

        /// <summary>
        /// ListBox selected page event handler
        /// </summary>
		private void ListBoxPagesSelectedIndexChangedHandler()
		{
			// Header rows, disabled rows and clicks below the last row clear the selection; that
			// fires this handler again, which returns at the -1 check, and the outer call returns
			// there too.
			if(isHeader(this.listBoxPages.SelectedIndex) || isDisabled(this.listBoxPages.SelectedIndex) || (this.yMousePoint > this.listBoxPages.PreferredHeight))
			{
				this.listBoxPages.SelectedIndex = -1;
			}
			// Set when the chosen row cannot be shown, so the code below can step past it in the
			// key's direction.
			bool isDisabledOrHeader = false; // flag to see if we should move on.
			// When set, the previous row is selected again at the end.
			bool pageValidationFailed = false;
			if(this.listBoxPages.SelectedIndex == -1)
				return;
			// Next item is a page.
			ListViewItem listItem = (ListViewItem)this.listBoxPages.SelectedItem;
			// Page shown before this selection change, read before any state is updated.
			RandomAccessOrWizardBasePage originalPage = dlgPages[this.currentPageIndex];
			RandomAccessOrWizardBasePage newPage = (RandomAccessOrWizardBasePage)listItem.Tag;
			// Hit when code sets the selection to the current page's row, such as the restore at
			// the end or the switches in DoApply and ShowPage(string), so those re-entries do
			// nothing.
			if(newPage == originalPage)
				return;
			//if the new page is null then it's a group found, we check to go to that group's first page
			if(newPage != null)
			{
				// A disabled page is only caught here when its row color does not mark it
				// disabled, since gray rows were already cleared at the top.
				if(newPage.PageEnabled)
				{
                    if (originalPage != null)
                    {
						/*
                         * Perform validation of originalPage if it's a wizard and
                         * You move selection to another page.
                         * 
                         * The currentpagevalid flag returns true or false if
                         * validation passed.
                         *
                         * The pagevalidationattempts flag is so you can get valid == false
                         * Exactly once per selected page.
                         * 
                         */
                        if (pageValidationAttempts > 0)
                        {
                            // Consumed at once, so re-entries caused by changing the selection
                            // below reuse currentPageValid instead of validating again.
                            pageValidationAttempts = 0;
                            // Pages that do not ask for exit validation always let the user leave.
                            if (originalPage.ValidateOnPageExit)
                            {
								currentPageValid =
                                    originalPage.ValidatePage();
                            }
                            else
                                currentPageValid = true;
                        }
                        // When no new mouse or key input arrived since the last validation, the
                        // previous result decides; after a failure it stays false until the next
                        // input resets the attempt.
                        if (currentPageValid)
                        {
                            HidePage(currentPageIndex);
                            // Hide, index update and show happen in this order so the old page is
                            // hidden by its own index before the new one is shown.
                            currentPageIndex = newPage.PageIndex;
                            // Remembered so a later refused navigation can return to this row.
                            selectedItemIndex = this.listBoxPages.SelectedIndex;
                            ShowPage(currentPageIndex);
                        }
                        else
                        {
                            // The user stays on the invalid page; the restore below puts the old
                            // row back.
                            pageValidationFailed = true;
                        }
                    }
				}
				else
				{
					// The row's page is disabled, so the keyboard logic below tries the next row
					// in the key's direction.
					isDisabledOrHeader = true; // move it on
				}
			}
			else
			{
				// No page on this row, so it is treated like a disabled row.
				isDisabledOrHeader = true; // move it on.
			}
			if(isDisabledOrHeader)
			{
				// Without a stored key the change came from the mouse, and there is no direction
				// to continue in.
				if(listBoxKeyEventArgs != null)
				{
					// Basically we are moving along the page list with the keyboad
					if(listBoxKeyEventArgs.KeyCode == Keys.Down)
					{
						int selectedIndex = this.listBoxPages.SelectedIndex;
						// Steps one row down; setting SelectedIndex re-enters this handler, which
						// repeats until it reaches a usable page or the end of the list.
						if(this.listBoxPages.Items.Count > (selectedIndex + 1))
						{
							// The recursive handler call does the work for the new row.
							this.listBoxPages.SelectedIndex = selectedIndex + 1;
						}
						else
						{
							// Past the last row, the previous selection is restored.
							pageValidationFailed = true; // fail and select nothing.
						}
					}
					else if(listBoxKeyEventArgs.KeyCode == Keys.Up)
					{
						int selectedIndex = this.listBoxPages.SelectedIndex;
						// Stops at row 0, the first group header, and restores the previous
						// selection instead.
						if(selectedIndex > 0)
						{
							this.listBoxPages.SelectedIndex = selectedIndex - 1;
						}
						else
						{
							pageValidationFailed = true; // fail and select nothing
						}
					}
				}
				else
				{
					// A mouse selection of an unusable row is simply undone.
					pageValidationFailed = true; // fail and select nothing
				}
			}
			if(pageValidationFailed)
			{
				// Setting the old row re-enters the handler, which returns at the same-page check.
				this.listBoxPages.SelectedIndex = this.selectedItemIndex;
			}
		}

        /// <summary>
        /// ListPageList on selected index changed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnListBoxPagesSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every selection change, whether from the user or from code, goes through this
			// handler.
			this.ListBoxPagesSelectedIndexChangedHandler();
		}

        /// <summary>
        /// Mouse down handler for the Page List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnListBoxPagesMouseDown(object sender, MouseEventArgs e)
		{
            // Check the mouse point and select index
			int itemIndex = this.listBoxPages.IndexFromPoint(new Point(e.X, e.Y));
			// Stored so the selection handler can also reject a click below the last row.
			this.yMousePoint = e.Y;
			// IndexFromPoint can return a row even for a point below the items, hence the extra
			// check against PreferredHeight.
			if(isHeader(itemIndex) 
				|| isDisabled(itemIndex) 
				|| (this.yMousePoint > this.listBoxPages.PreferredHeight))
			{
				this.listBoxPages.SelectedIndex = -1;
			}
			/*
			 * Give us one cycle of page validation per mouse down.
			 * 
			 */
			this.pageValidationAttempts = 1;
			// Forces the selection handler to validate the page being left for this click.
			this.currentPageValid = false;
		}

        /// <summary>
        /// Mouse up handler for the Page List.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnListBoxPagesMouseUp(object sender, MouseEventArgs e)
		{
			// do nothing
		}

        /// <summary>
        /// Allow users to navigate using upkeys.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnListBoxPagesKeyDown(object sender, KeyEventArgs e)
		{
			// Other keys only refresh the validation state and the stored key below.
			if(e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Up)
			{
				// If selIndex is > page count, group has been found
				// Otherwise we are okay.
				int selIndex = this.listBoxPages.SelectedIndex;
				// Moves to the nearest row below that is a page and not gray; with none, the
				// selection stays where it is.
				if(e.KeyCode == Keys.Down)
				{
					// Example: on row 2 with row 3 a header and row 4 a page, the selection goes
					// straight to row 4.
					for(int i=selIndex+1; i<this.listBoxPages.Items.Count; i++)
					{
						if(!this.isHeader(i) && !this.isDisabled(i))
						{
							this.listBoxPages.SelectedIndex = i;
							break;
						}
					}
				}
				// Mirror of the downward scan; row 0 is always a header, so the scan never selects
				// it.
				if(e.KeyCode == Keys.Up)
				{
					for(int i=selIndex-1; i >= 0; i--)
					{
						if(!this.isHeader(i) && !this.isDisabled(i))
						{
							this.listBoxPages.SelectedIndex = i;
							break;
						}
					}
				}
				// Marking the key handled stops the list box's own one-row move, so only the scan
				// above changes the selection.
				e.Handled = true;
			}
			// Move this up above the SelectedIndexChanged
			// handler.
			this.pageValidationAttempts = 1;
			// Combined with the attempt count above, the next selection handler run validates the
			// page being left.
			this.currentPageValid = false;
			// Gives the selection handler the direction to keep moving when it lands on a row it
			// cannot show.
			this.listBoxKeyEventArgs = e;

		}
		#endregion

        #region Initialization
        /// <summary>
        /// Set and update the properties of the dialog.
        /// </summary>
        private void InitializeDialogSettings()
        {
            // Set the default button
            this.AcceptButton = this.btnFinish;

            // Get the control strip icon from current Theme.
            if (Alvovio.UI.Themes.Enterprise.TitleBarIcon != null)
                this.Icon = Alvovio.UI.Themes.Enterprise.TitleBarIcon;

            // An empty array rather than null, so lookups, the Length checks and the header paint
            // work before LoadPages.
            dlgPages = new Alvovio.UI.Forms.RandomAccessOrWizardBasePage[0];

            // Initialize the fonts
            this.btnFinish.Size = EnterpriseTheme.RandomAccessDialog.ButtonSize;
            // All three buttons share one theme size and font so the button bar stays uniform.
            this.btnCancel.Size = EnterpriseTheme.RandomAccessDialog.ButtonSize;
            this.btnApply.Size = EnterpriseTheme.RandomAccessDialog.ButtonSize;

            this.btnFinish.Font = EnterpriseTheme.RandomAccessDialog.ButtonFont;
            this.btnCancel.Font = EnterpriseTheme.RandomAccessDialog.ButtonFont;
            this.btnApply.Font = EnterpriseTheme.RandomAccessDialog.ButtonFont;

            // The same font is used by LoadPages, MeasureItem and DrawItem to size and draw rows.
            this.listBoxPages.Font = EnterpriseTheme.RandomAccessDialog.PageListFont;
            // Applies the text looked up at field initialization.
            this.btnFinish.Text = this.finishBtnText;

            // Set the color scheme
            this.panelHeader.BackColor = EnterpriseTheme.RandomAccessDialog.HeaderPanelBackColor;
            // Theme colors replace the designer defaults for all panels and the list.
            this.panelPage.BackColor = EnterpriseTheme.RandomAccessDialog.BackColor;
            this.panelPageList.BackColor = EnterpriseTheme.RandomAccessDialog.PageListPanelBackColor;
            this.listBoxPages.BackColor = EnterpriseTheme.RandomAccessDialog.PageListViewBackColor;

            // These brushes live for the whole dialog and are reused by every row draw.
            this.selectedBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListBoxHighlightColor);
            this.selectedTextBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListBoxHighlightTextColor);
            this.textBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListBoxTextColor);
            this.disabledTextBrush = new SolidBrush(SystemColors.GrayText);
            this.selectedNotFocusedBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListBoxHighlightNotFocusedColor);
            this.backgroundBrush = new SolidBrush(EnterpriseTheme.RandomAccessDialog.PageListBoxBackgroundColor);
            // Set mimimum size
            btnApply.Enabled = false;
            // Replaces the designer's minimum of 640 by 460 with the theme's value.
            this.MinimumSize = EnterpriseTheme.RandomAccessDialog.MinimumSize;

            // Shows the page-title tooltip even when the dialog is not active, and without delay
            // when the pointer moves between rows.
            this.toolTipPages.ShowAlways = true;
            this.toolTipPages.ReshowDelay = 0;
        }

        /// <summary>
        /// A null list adds nothing; otherwise every page goes through AddPage in list order.
        /// </summary>
        private void InitializeDialogPages(System.Collections.Generic.List<RandomAccessOrWizardBasePage> pageList)
        {
            // Add the pages to the dialog
            if (pageList != null)
            {
                // Each element is cast back to the page type; the list is already typed, so the
                // cast always succeeds.
                System.Collections.IEnumerator enumerator = pageList.GetEnumerator();
			    while(enumerator.MoveNext())
			    {
				    this.AddPage((RandomAccessOrWizardBasePage)enumerator.Current);
			    }
            }
        }
        #endregion
        #region Dialog Page Methods
        /// <summary>
        /// Marks the page dirty once, so repeated changes don't redraw the list again, but always
        /// re-enables Apply and clears the apply flag.
        /// </summary>
        public void NotifyDataChanged(RandomAccessOrWizardBasePage page)
		{
			// Set the state to dirty.
			if(!page.Dirty)
			{
				// Set the page to dirty.
				page.Dirty = true;
				// change checkbox
				SetDirtyPageBitmap(page, page.Dirty);
			}
			// Apply stays enabled until a successful DoApply disables it.
			this.btnApply.Enabled = true;
			this.applyClicked = false;
		}


		/// <summary>
		/// Utility method to set the checkbox related to a page.
		/// 
		/// We can get away with this since checkboxes will be unused in
		/// the RandomAccessOrWizard.
		/// </summary>
		/// <param name="page"></param>
		/// <param name="isDirty"></param>
		private void SetDirtyPageBitmap(RandomAccessOrWizardBasePage page, bool isDirty)
		{
            // The row is found by comparing each item's Tag with the page by reference; header
            // rows are skipped because their Tag is null, and a null page changes nothing.
            if (page != null)
            {
                foreach (ListViewItem item in listBoxPages.Items)
                {
                    if (item.Tag != null)
                    {
                        RandomAccessOrWizardBasePage p = (RandomAccessOrWizardBasePage)item.Tag;
                        if (p == page)
                        {
                            // The row's Checked flag stands for dirty; listBoxPages_DrawItem draws
                            // checked rows with a leading asterisk.
                            item.Checked = isDirty;
                            // Refresh page list
                            listBoxPages.Refresh();
                            break;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// DoApply calls this after every enabled dirty page has validated and applied; returning
		/// false keeps Apply enabled and the dialog open.
		/// </summary>
		public virtual bool Apply()
		{
            return true;
		}

        /// <summary>
        /// OnFinish closes the dialog only when this returns true after a successful DoApply.
        /// </summary>
        public virtual bool Finish()
		{
			return true;
		}


        /// <summary>
        /// Interface to add a page to the dialog 
        /// </summary>
        /// <param name="newPage"></param>
        public void AddPage(RandomAccessOrWizardBasePage newPage)
		{
			// Init the array if necessary
			if (this.aPages == null)
				aPages = new ArrayList();
			// Add the group
			this.AddGroup(newPage.PageGroup);
			// Add the page.
			this.aPages.Add(newPage);
			// Pass parents around.
			newPage.DlgParent = this;
		}

		/// <summary>
		/// Creates both group collections together on first use, so later code can rely on neither
		/// being null once any page has been added.
		/// </summary>
		private void AddGroup(string newGroup)
		{
			// Both collections stay null if no page is ever added, which LoadPages avoids by
			// checking aPages first.
			if (this.pageGroups == null)
			{
				this.pageGroupsAL = new ArrayList();
				this.pageGroups = new Hashtable();
			}
			// Pages without a group add no header row; LoadPages places them after all grouped
			// pages.
			if(newGroup == null)
				return;
			// Only the first occurrence of a group name is kept, so header order follows the first
			// page added for each group.
			if(!this.pageGroups.Contains(newGroup))
			{
				this.pageGroupsAL.Add(newGroup);
				this.pageGroups.Add(newGroup, newGroup);
			}
		}

		/// <summary>
		/// Builds the list rows and the page order from the added pages. Example: pages A in group
		/// g1, B with no group, C in g2, then D in g1 give the rows g1, A, D, g2, C and dlgPages A,
		/// D, C, B with PageIndex 0 to 3; A, D and C get ListViewIndex 1, 2 and 4, while B gets no
		/// row and is not added to the page panel.
		/// </summary>
		private void LoadPages()
		{
            int pageIdx = 0;
            // Counts rows including headers, unlike pageIdx, which counts pages only.
            int listViewPageIdx = 0; // Index of the list view instead of the dialog pages.
            if (this.aPages != null)
            {
                // A Graphics for the list box, used only to measure titles and disposed when the
                // block ends.
                using (System.Drawing.Graphics l_g = listBoxPages.CreateGraphics())
                {
                    // Holds the pages in the order they were added while rows are built; it is
                    // replaced by the grouped order at the end.
                    dlgPages = (RandomAccessOrWizardBasePage[])this.aPages.ToArray(typeof(RandomAccessOrWizardBasePage));
                    ArrayList orderedPages = new ArrayList();
                    foreach (object grp in this.pageGroupsAL)
                    {
                        // Add The group header.
                        string groupString = (string)grp;
                        // The table maps each group name to itself, so the header text is the
                        // group name.
                        string header = (string)this.pageGroups[groupString];
                        ListViewItem groupItem = new ListViewItem(header);
                        // A header row has no Tag, which is how isHeader recognises it.
                        this.listBoxPages.Items.Add(groupItem);
                        // Header rows take a list position but no page index.
                        listViewPageIdx++;
                        // Add the pages.
                        foreach (RandomAccessOrWizardBasePage thisPage in this.dlgPages)
                        {
                            if (thisPage.PageGroup != null)
                            {
                                // Pages are compared with each group by string equality, so every
                                // page of a group lands under its header in the order the pages
                                // were added.
                                if (thisPage.PageGroup == groupString)
                                {
                                    // Hide the page and reset its size
                                    // just so we don't have pages overlapping
                                    // 20060211-2473346 - RandomAccessOrWizard form overlaps.
                                    thisPage.Visible = false;
                                    // Each page fills the content panel; only the one ShowPage
                                    // makes visible is seen.
                                    thisPage.Dock = DockStyle.Fill;
                                    this.panelPage.Controls.Add(thisPage);
                                    // PageIndex is the page's position in the rebuilt dlgPages,
                                    // and ListViewIndex its list row.
                                    thisPage.PageIndex = pageIdx;
                                    thisPage.ListViewIndex = listViewPageIdx;
                                    orderedPages.Add(thisPage);
                                    ListViewItem pageItem = new ListViewItem(thisPage.PageTitle);
                                    // The Tag links the row to its page for selection, drawing and
                                    // dirty marking.
                                    pageItem.Tag = thisPage;
                                    Font l_font = EnterpriseTheme.RandomAccessDialog.PageListFont;
                                    System.Drawing.SizeF l_sizeOfText = l_g.MeasureString(pageItem.Text, l_font);
                                    // Tracks the widest title across all groups so far.
                                    longestTextWidth = System.Math.Max(l_sizeOfText.Width, longestTextWidth);
                                    if (!thisPage.PageEnabled)
                                        pageItem.ForeColor = SystemColors.GrayText;
                                    listBoxPages.Items.Add(pageItem);
                                    // Both counters advance for a page row, while a header
                                    // advances only the row counter.
                                    pageIdx++;
                                    listViewPageIdx++;
                                }
                            }
                        }
						// Avoid allocating too much width since MeasureString is busted;
						if((int)this.longestTextWidth + TEXT_LENGTH_OF_INDENT > this.listBoxPages.HorizontalExtent)
                            this.listBoxPages.HorizontalExtent = (int)this.longestTextWidth + TEXT_LENGTH_OF_INDENT;

                    }	// end of foreach
                    // dlgPages is rebuilt in PageIndex order. Pages without a group go last.
                    foreach (RandomAccessOrWizardBasePage thisPage in this.dlgPages)
                    {
                        // Ungrouped pages are numbered after all grouped ones but have no list row
                        // and are not added to the page panel.
                        if (thisPage.PageGroup == null)
                        {
                            thisPage.PageIndex = pageIdx++;
                            orderedPages.Add(thisPage);
                        }
                    }
                    // From here on dlgPages positions match PageIndex values.
                    dlgPages = (RandomAccessOrWizardBasePage[])orderedPages.ToArray(typeof(RandomAccessOrWizardBasePage));
                    // Any rows mean at least one group with a header at row 0, so row 1 is its
                    // first page, which has PageIndex 0.
                    if (this.listBoxPages.Items.Count != 0)
                    {
                        // currentPageIndex still holds 0 here, so the handler fired by this
                        // selection sees the same page and returns without validating.
                        listBoxPages.SelectedIndex = 1;
                        selectedItemIndex = 1;
                        currentPageIndex = 0;
                        // Shows the first grouped page and schedules its Activate call.
                        ShowPage(0);
                    }
                }
            }
		}

        /// <summary>
        /// Disable a page.
        /// </summary>
        /// <param name="pageName"></param>
        public void DisablePage(string pageName)
        {
            // Only the first page with that Name is changed; the page currently shown stays shown.
            bool pageFound = false;
            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName)
                {
                    page.PageEnabled = false;
                    pageFound = true;
                    break;
                }
            }
            if (!pageFound)
            {
                // An unknown name, including any name before LoadPages has filled dlgPages, throws
                // ArgumentException.
                throw new ArgumentException(StringTable.GetString("ERR_PAGE_NOT_FOUND"));
            }
            // Turns the row gray, which is what isDisabled and the navigation code check.
            UpdatePageList();
        }
        
        /// <summary>
        /// Enable/Show a page.
        /// </summary>
        /// <param name="pageName"></param>
		public void EnablePage(string pageName)
		{
			// Mirror of DisablePage for the first page with that Name.
			bool pageFound = false;
			foreach(RandomAccessOrWizardBasePage page in dlgPages)
			{
                if (page.Name == pageName) // found
				{
					page.PageEnabled = true;
					pageFound = true;
					break;
				}
			}
			if(!pageFound)
			{
				throw new ArgumentException(StringTable.GetString("ERR_PAGE_NOT_FOUND"));
			}
			// Restores the normal row color so the page can be selected again.
			UpdatePageList();
		}

		/// <summary>
		/// Switch to a specific page.
		/// 
		/// If the page is disabled or not found we do not switch
		/// and throw an exception.
		/// </summary>
		/// <param name="pageName"></param>
		public void ShowPage(string pageName)
		{
			// A disabled page or the page already shown is found without switching and without an
			// exception; only an unknown name throws.
			bool pageFound = false;
			foreach(RandomAccessOrWizardBasePage page in dlgPages)
			{
                if (page.Name == pageName) // found
				{
					if(page.PageEnabled && (this.currentPageIndex != page.PageIndex) )
					{
						// The index is changed before the selection, so the selection handler
						// treats the page as current and neither validates nor switches again.
						HidePage(this.currentPageIndex);
						this.currentPageIndex = page.PageIndex;
						this.listBoxPages.SelectedIndex = page.ListViewIndex;
						this.selectedItemIndex = page.ListViewIndex;
						ShowPage(currentPageIndex);
					}
					pageFound = true;
					break;
				}
			}
			if(!pageFound)
			{
				throw new ArgumentException(StringTable.GetString("ERR_PAGE_NOT_FOUND"));
			}
		}

        /// <summary>
        /// Returns page with the name passed as argument. NULL otherwise.
        /// </summary>
        /// <param name="pageName">name of the page to find</param>
        /// <returns>Return RandomAccessOrWizardBasePage object on success. Null otherwise</returns>
        public RandomAccessOrWizardBasePage FindPage(string pageName)
        {
            // Returns the first page whose Name matches, or null when none does or pages are not
            // loaded yet.
            RandomAccessOrWizardBasePage pageToFind = null;
            foreach (RandomAccessOrWizardBasePage page in dlgPages)
            {
                if (page.Name == pageName) // found
                {
                    pageToFind = page;
                    break;
                }
            }
            return pageToFind;
        }

		/// <summary>
		/// Row color is the record isDisabled reads, so it has to be refreshed after any
		/// PageEnabled change.
		/// </summary>
		private void UpdatePageList()
		{
			foreach(ListViewItem item in listBoxPages.Items)
			{
				if(item.Tag != null)
				{
					// Only rows with a Tag are pages; header rows keep their color.
					RandomAccessOrWizardBasePage p = item.Tag as RandomAccessOrWizardBasePage;
					if(p.PageEnabled)
						item.ForeColor = SystemColors.ControlText;
					else
						item.ForeColor = SystemColors.GrayText;
				}
			}
			// Repaints the list so the new colors show at once.
			this.listBoxPages.Refresh();
		}

		/// <summary>
		/// 
		/// Low Level Method to show a page.
		/// Will also do the activate call.
		///
		/// </summary>
		/// <param name="nPageIndex"></param>
		private void ShowPage(int nPageIndex)
		{
			// Rejects indexes at or past the end of dlgPages with an ArgumentException.
			if(nPageIndex+1 > dlgPages.Length)
				throw new ArgumentException(StringTable.GetString("ERR_PAGE_NOT_FOUND")); 
			RandomAccessOrWizardBasePage page = dlgPages[nPageIndex];
			// Each page decides whether the header panel is shown above it.
			bool showHeader = page.ShowHeader;
			this.panelHeader.Visible = showHeader;
			this.panelHeader.Refresh(); // seems to need this.
			// Sets Visible and Enabled to true in one statement.
			page.Visible = page.Enabled = true;
			if(!this.isRunningUnitTest)
			{
				// Activate runs later through the message loop, after the current event has
				// finished.
				this.BeginInvoke(new MethodInvoker(page.Activate));
			}
		}

		/// <summary>
		/// Low Level Method to hide a page.
		/// </summary>
		/// <param name="nPageIndex"></param>
		private void HidePage(int nPageIndex)
		{
			// Same bound check as ShowPage.
			if(nPageIndex+1 > dlgPages.Length)
				throw new ArgumentException(StringTable.GetString("ERR_PAGE_NOT_FOUND")); 
			// A negative index hides nothing.
			if(nPageIndex >= 0)
			{
				RandomAccessOrWizardBasePage page = dlgPages[nPageIndex];
				// The page stays in the panel, just hidden and disabled.
				page.Visible = page.Enabled = false;
			}
		}
        #endregion

        #region Overridden methods
        /// <summary>
        /// Hidden from the property browser; reading and writing still pass straight to the base
        /// form.
        /// </summary>
        [Browsable(false)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

        /// <summary>
        /// Load the dialog pages.
        /// </summary>
		protected override void PreLocalizeText()
		{
			// Load page list after localization
			this.LoadPages();
		}

        /// <summary>
        /// Localize the buttons
        /// </summary>
		protected override void LocalizeStaticText()
		{
            // localization order matters here.
			base.LocalizeStaticText();
			// Each loaded page localizes its own text; before LoadPages the array is empty and
			// nothing happens.
			foreach(RandomAccessOrWizardBasePage page in dlgPages)
			{
				page.LocalizeText();
			}
			
            // These two texts are set here, because the constructor excluded the buttons from base
            // localization.
            this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            this.btnApply.Text = StringTable.GetString("BUTTON_APPLY");

            // Aligns all three buttons once their texts have changed.
            ButtonAligner ba = new ButtonAligner();
            ba.AddControl(this.btnFinish);
            ba.AddControl(this.btnCancel);
            ba.AddControl(this.btnApply);
            ba.Resize();
		}


        /// <summary>
        /// Stores the size and location that RestoreFormSettings reads back.
        /// </summary>
        internal override void SaveFormSettings(UserSettings userSettings)
        {
            userSettings.RandomAccessDialogSize = this.Size;
            userSettings.RandomAccessDialogLocation = this.Location;
        }

        protected override void PreRestoreFormSettings()
        {
            // Layout stays suspended until PostRestoreFormSettings resumes it, so the restored
            // size and theme sizes are applied together.
            base.SuspendLayout();
        }

        internal override void RestoreFormSettings(UserSettings userSettings)
        {
            // A zero size means none was saved, so the current size is scaled instead: 640 by 460
            // with a scale of 1.25 gives 800 by 575.
            if (userSettings.RandomAccessDialogSize != new Size(0, 0))
            {
                this.Size = userSettings.RandomAccessDialogSize;
            }
            else
            {
                // Finally, if we can't restore the form's size, we'll resize to fit to the accessibility settings.
                // NOTE:  This will scale incrementally. It won't scale back if the user turns off AntiScaling.
                float scale = Alvovio.UI.Themes.Enterprise.AccessibleScale;
                this.Size = new Size((int)(this.Width * scale), (int)(this.Height * scale));
            }

            // Uses the form name as the settings key.
            userSettings.SettingsKey = this.Name;
            // A saved location of exactly (0, 0) is treated as unset and not restored.
            if (userSettings.RandomAccessDialogLocation != new Point(0, 0))
            {
                this.Location = userSettings.RandomAccessDialogLocation;
            }
        }

        protected override void PostRestoreFormSettings()
        {
            // Theme sizes replace the designer's 60-pixel header and 40-pixel button bar.
            this.panelHeader.Height = EnterpriseTheme.RandomAccessDialog.HeaderHeight;
            this.panelButtons.Height = EnterpriseTheme.RandomAccessDialog.ButtonBarHeight;

            this.panelPageList.Width = EnterpriseTheme.RandomAccessDialog.PageListPanelWidth;
            this.panelPageList.Padding = new Padding(EnterpriseTheme.RandomAccessDialog.PageListPanelPadding);

            // Pairs with the SuspendLayout in PreRestoreFormSettings; passing false defers the
            // layout pass.
            base.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Draws every row: header rows get a bold title and an underline, page rows get indented
        /// text with a highlight when selected and gray text when the page is disabled.
        /// </summary>
        private void listBoxPages_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An empty list has nothing to draw.
            if (this.listBoxPages.Items == null || this.listBoxPages.Items.Count == 0)
                return;
            Font l_font = EnterpriseTheme.RandomAccessDialog.PageListFont;
            ListViewItem l_item = (ListViewItem)this.listBoxPages.Items[e.Index];
            String l_str = l_item.Text;
            // A checked row belongs to a dirty page and gets a leading asterisk.
            if (l_item.Checked)
                l_str = "*" + l_str;
            // Measured with the asterisk so the selection highlight covers it too.
            System.Drawing.SizeF l_sizeOfText = e.Graphics.MeasureString(l_str, l_font);

            // Header rows are drawn with a bold copy of the list font.
            if (isHeader(e.Index))
            {
                // The fill starts 2 pixels above the row bounds to cover the top edge.
                e.Graphics.FillRectangle(this.backgroundBrush,
                    e.Bounds.Left, e.Bounds.Top - 2, e.Bounds.Width, e.Bounds.Height);

                // A bold copy is created per draw and disposed right after use.
                l_font = new System.Drawing.Font(l_font, l_font.Style | System.Drawing.FontStyle.Bold);
                try
                {
                    // The title is offset 12 to the right and 13 down inside the taller header
                    // row.
                    e.Graphics.DrawString(l_str, l_font, this.textBrush, (e.Bounds.X + 12), (e.Bounds.Y + 13));
                }
                finally
                {
                    l_font.Dispose();
                }

                Pen l_pen = new Pen(this.selectedBrush, 1.0f);
                try
                {
                    // The line sits textHeight + 15 below the row top, inside a header row that is
                    // textHeight + 30 high, and spans the list's full client width.
                    e.Graphics.DrawLine(l_pen,
                        new Point(this.listBoxPages.ClientRectangle.Left, e.Bounds.Y + textHeight + 15),
                        new Point(this.listBoxPages.ClientRectangle.Right, e.Bounds.Y + textHeight + 15));
                }
                finally
                {
                    l_pen.Dispose();
                }
            }
            else
            {
                e.Graphics.FillRectangle(this.backgroundBrush,
                    e.Bounds.Left, e.Bounds.Top - 2, e.Bounds.Width, e.Bounds.Height);

                // Tests the Selected flag among the state bits.
                bool l_selected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);
                if (l_selected)
                {
                    Rectangle l_bounds = e.Bounds;
                    // The highlight covers only the text, starting at the indent, not the whole
                    // row.
                    RectangleF l_textBounds = new RectangleF(new PointF(l_bounds.X + TEXT_LENGTH_OF_INDENT, e.Bounds.Y - 2),
                        new SizeF(l_sizeOfText.Width, l_sizeOfText.Height + 2));

                    // The highlight color depends on whether the list has the keyboard focus.
                    if (this.listBoxPages.Focused)
                    {
                        e.Graphics.FillRectangle(this.selectedBrush, l_textBounds);
                        e.Graphics.DrawString(l_str, l_font, this.selectedTextBrush, (e.Bounds.X + TEXT_LENGTH_OF_INDENT), (e.Bounds.Y - 1));
                    }
                    else
                    {
                        e.Graphics.FillRectangle(this.selectedNotFocusedBrush, l_textBounds);
                        // With system colors the highlight text color is kept when unfocused;
                        // otherwise the normal text color is used.
                        if (EnterpriseTheme.UseSystemColors)
                            e.Graphics.DrawString(l_str, l_font, this.selectedTextBrush, (e.Bounds.X + TEXT_LENGTH_OF_INDENT), (e.Bounds.Y - 1));
                        else
                            e.Graphics.DrawString(l_str, l_font, this.textBrush, (e.Bounds.X + TEXT_LENGTH_OF_INDENT), (e.Bounds.Y - 1));
                    }
                }
                else
                {
                    // Enabled state comes from the page's PageEnabled here, not from the row color
                    // that isDisabled reads.
                    RandomAccessOrWizardBasePage l_page = l_item.Tag as RandomAccessOrWizardBasePage;
                    bool l_pageEnabled = true;
                    if (l_page != null)
                        l_pageEnabled = l_page.PageEnabled;
                    if (l_pageEnabled)
                        e.Graphics.DrawString(l_str, l_font, this.textBrush, (e.Bounds.X + TEXT_LENGTH_OF_INDENT), (e.Bounds.Y - 1));
                    else
                        e.Graphics.DrawString(l_str, l_font, this.disabledTextBrush, (e.Bounds.X + TEXT_LENGTH_OF_INDENT), (e.Bounds.Y - 1));
                }

            }

        }

        /// <summary>
        /// Measure height of each item in the page list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxPages_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Measured once from a fixed sample string and cached; a measured height of 15.6
            // rounds to 16, giving header rows of 46 pixels and page rows of 19.
            if (textHeight == -1)
            {
                Font l_font = EnterpriseTheme.RandomAccessDialog.PageListFont;

                System.Drawing.SizeF l_sizeOfText = e.Graphics.MeasureString("TESTString", l_font);
                textHeight = (int)Math.Round(l_sizeOfText.Height);
            }
            // The extra 30 pixels make room for the offset title and the underline drawn in
            // listBoxPages_DrawItem.
            if (isHeader(e.Index))
            {
                e.ItemHeight = (textHeight + 30);
            }
            else
            {
                e.ItemHeight = textHeight + 3;
            }
        }

        /// <summary>
        /// Treats no selection, an empty list and any row without a Tag as a header, so callers
        /// refuse all three.
        /// </summary>
        private bool isHeader(int index)
        {
            if (index == -1)
                return true;
            if (this.listBoxPages.Items == null || this.listBoxPages.Items.Count == 0)
                return true;

            ListViewItem item = (ListViewItem)this.listBoxPages.Items[index];

            if (item.Tag == null)
                return true;
            return false;
        }

        /// <summary>
        /// Reads the row color set by LoadPages and UpdatePageList, not the page's PageEnabled; -1
        /// counts as disabled.
        /// </summary>
        private bool isDisabled(int index)
        {
            if (index == -1)
                return true;
            ListViewItem item = (ListViewItem)this.listBoxPages.Items[index];
            if (item.ForeColor == SystemColors.GrayText)
                return true;
            return false;
        }

        /// <summary>
        /// Shows a page row's full title as a tooltip only when the list is narrower than the
        /// longest title plus 20 and the pointer is above the last row.
        /// </summary>
        private void listBoxPages_MouseMove(object sender, MouseEventArgs e)
        {
			String newToolTipText = String.Empty;
			// Only modify tooltip if item text is truncated.
			if(this.listBoxPages.Width < this.longestTextWidth + 20 && e.Y < listBoxPages.PreferredHeight)
			{
				int itemIndex = this.listBoxPages.IndexFromPoint(e.Location);
				if(itemIndex != -1)
				{
					// Header rows have no Tag and get no tooltip.
					ListViewItem itemText = (ListViewItem)this.listBoxPages.Items[itemIndex];
					if(itemText.Tag != null)
						newToolTipText = itemText.Text;
				}
			}
			// SetToolTip is only called when the text changes, not on every mouse move.
			if(this.toolTipText != newToolTipText)
			{
				this.toolTipText = newToolTipText;
				this.toolTipPages.SetToolTip(this.listBoxPages, this.toolTipText);
			}
        }
	}
}
