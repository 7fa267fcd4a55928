/*
 * Builds a horizontal navigation bar with three parts: a product icon on the left, a row of tabs
 * in the middle, and two global task links plus a search box on the right. Tabs live in an
 * ArrangedItemsCollection, and its add and remove events copy each change into tabsPanel and hook
 * up the tab's checked events. When a tab is about to become checked, tab_CheckedChanging unchecks
 * the tab that was checked before, and tab_CheckedChanged then raises TabCheckedChanged. The
 * search box shows italic placeholder text until the user enters it; IsSearchBoxEdited tracks this
 * state and is copied into the box's Tag. SetSearchKnowledgeBase supplies the search URL and hover
 * images, and callers assign the context menus that the product icon and task links open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A Navigation Bar control with tabs, global tasks and a search box. 
	/// </summary>
    public partial class HighlanderNavBar : UserControl
	{
		/// <summary>
		/// Holds the tab that is currently checked. Only tab_CheckedChanging assigns a tab here;
		/// the CheckedTab setter writes this field only to clear it when Items is empty.
		/// </summary>
		private HighlanderNavBarTab mCheckedTab;
		/// <summary>
		/// The order of tabs in this collection decides the order of controls in tabsPanel, through
		/// OnTabAdded and OnTabRemoved.
		/// </summary>
		private ArrangedItemsCollection<HighlanderNavBarTab> tabItems;
		private Image productIcon;
		private string m_UrlSearchKnowledgeBase = string.Empty;
        /// <summary>
        /// False while the search box shows placeholder text. The same value is copied into
        /// txtSearchKnowledgeBase.Tag, and the Enter handler casts that Tag back to bool, so
        /// LoadStrings must seed the Tag before the box first gets focus.
        /// </summary>
        private bool IsSearchBoxEdited = false;
        /// <summary>
        /// These four images are swapped in by the MouseEnter and MouseLeave handlers. They stay
        /// null until SetSearchKnowledgeBase, ProductDefaultIcon or ProductMouseOverIcon assigns
        /// them.
        /// </summary>
        private Image m_SearchButtonDefaultImage;
        private Image m_SearchButtonMouseOverImage;
        private Image m_ProductDefaultIcon;
        private Image m_ProductMouseOverIcon;
        private string m_SearchBoxDefaultText = string.Empty;
        /// <summary>
        /// The placeholder colour, applied again whenever the box is left empty.
        /// </summary>
        private Color m_SearchBoxDefaultForeColor = Color.CornflowerBlue;
        private string m_UrlShareIdeas = string.Empty;
		/// <summary>
		/// Callers supply these menus. Each one opens just below the control that was clicked.
		/// </summary>
		private ContextMenuStrip cmsProductIconMenu;
		private ContextMenuStrip cmsGlobalTasks_BackupMenu;
		private ContextMenuStrip cmsGlobalTasks_RecoverMenu;

		/// <summary>
		/// Constructs a new instance of this navigation bar.
		/// </summary>
		public HighlanderNavBar()
		{
			// Each tab added to or removed from the collection is copied into tabsPanel by these
			// four handlers; the "-ing" handlers reject null tabs.
			tabItems = new ArrangedItemsCollection<HighlanderNavBarTab>();
			tabItems.ArrangedItemAdded += new ArrangedItemAddedHandler<HighlanderNavBarTab>(OnTabAdded);
			tabItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<HighlanderNavBarTab>(OnTabRemoved);
			tabItems.ArrangedItemAdding += new ArrangedItemAddingHandler<HighlanderNavBarTab>(OnTabAdding);
			tabItems.ArrangedItemRemoving += new ArrangedItemRemovingHandler<HighlanderNavBarTab>(OnTabRemoving);

			// Running LayoutTabs on Load sets the separators once, for the tabs that were added
			// before the control is shown.
			this.Load += new EventHandler(this.OnLoad);

			InitializeComponent();

			// These settings replace the dock and width the designer set, using the theme's
			// navigation bar width and colour.
			this.Dock = DockStyle.Left;
			this.Width = Themes.Enterprise.PrimaryNavBar.Width;
			this.BackColor = Themes.Enterprise.PrimaryNavBar.BackColor;

			// Resource strings and images are loaded only outside design mode.
			if (!this.DesignMode)
			{
				this.LoadStrings();
				this.LoadImages();
			}

			this.pictureBoxProductIcon.Cursor = Cursors.Hand;
		}

		private void LoadStrings()
		{
            this.m_SearchBoxDefaultText = Resources.StringTable.GetString("SEARCHBOX_DEFAULT_TEXT");
            m_ttSearch.SetToolTip(this.txtSearchKnowledgeBase, this.m_SearchBoxDefaultText);
            this.txtSearchKnowledgeBase.Text = this.m_SearchBoxDefaultText;
            this.txtSearchKnowledgeBase.ForeColor = this.m_SearchBoxDefaultForeColor;
            // Italic text marks the box as showing the placeholder; the Enter handler switches the
            // font back to regular.
            this.txtSearchKnowledgeBase.Font = new Font(this.txtSearchKnowledgeBase.Font.FontFamily, this.txtSearchKnowledgeBase.Font.Size, FontStyle.Italic);
            // Seeds the Tag with false, meaning the box has not been edited yet.
            this.txtSearchKnowledgeBase.Tag = this.IsSearchBoxEdited;
		}

        private void LoadImages()
        {
            this.btnSearch.Image = UI.Properties.Resources.Search_16_blue;
        }

		private void OnLoad(object sender, EventArgs e)
		{
			this.LayoutTabs();
		}

		#region NavBarTab/Tabs

		/// <summary>
		/// Gets the collection of navigation tabs located in this navigation bar.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public ArrangedItemsCollection<HighlanderNavBarTab> Items
		{
			get
			{
				return tabItems;
			}
		}

		/// <summary>
		/// Sets or returns the product icon displayed next to the navigation bar.
		/// </summary>
		public Image ProductIcon
		{
			// The hover handlers also go through this setter, so the getter returns whichever
			// image is shown at the moment, including the hover image.
			get { return productIcon; }
			set
			{
				productIcon = value;
				this.pictureBoxProductIcon.Image = value;
			}
		}
        /// <summary>
        /// Shows the image immediately and keeps it so MouseLeave can put it back.
        /// </summary>
        public Image ProductDefaultIcon
        {
            set
            {
                this.m_ProductDefaultIcon = value;
                ProductIcon = value;
            }
        }
        public Image ProductMouseOverIcon
        {
            set
            {
                this.m_ProductMouseOverIcon = value;
            }
        }
		/// <summary>
		/// Gets the navigation bar tab that is checked.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public HighlanderNavBarTab CheckedTab
		{
			get
			{
				return mCheckedTab;
			}
			set
			{
				// Null is accepted only when there are no tabs, and then it just clears the
				// checked tab. With tabs present, null throws ArgumentNullException, and a tab
				// that is not in Items throws ArgumentException with the tab's text appended to
				// the message. A valid tab only has its Checked flag set; mCheckedTab is updated
				// by the tab's CheckedChanging event, which InsertTab subscribed.
				if (Items.Count == 0 && value == null)
				{
					mCheckedTab = null;
					return;
				}

				if (value == null)
					throw new ArgumentNullException(Resources.StringTable.GetString("NAVBAR_CHECKEDTILE_NULL"));

				if (!Items.Contains(value))
					throw new ArgumentException(
						Resources.StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") + value.ToString());

				value.Checked = true;
			}
		}

		#endregion

		#region Global Tasks

		/// <summary>
		/// Sets the image displayed next to the first global task. The 
		/// first label will be displayed next to the image.
		/// </summary>
		public Image GlobalTaskOneImage
		{
			set
			{
				this.pictureBoxTask1Icon.Image = value;
			}
		}

		/// <summary>
		/// Sets the image displayed next to the second global task. The 
		/// second label will be displayed next to the image.
		/// </summary>
		public Image GlobalTaskTwoImage
		{
			set
			{
				this.pictureBoxTask2Icon.Image = value;
			}
		}

		/// <summary>
		/// Returns the LinkLabel that holds the first global task.
		/// </summary>
		public LinkLabel GlobalTaskOneLinkLabel
		{
			get
			{
				return this.linkLabelTask1;
			}
		}

		/// <summary>
		/// Returns the LinkLabel that holds the second global task.
		/// </summary>
		public LinkLabel GlobalTaskTwoLinkLabel
		{
			get
			{
				return this.linkLabelTask2;
			}
		}
        private void SetGlobalTasksLeftLocation(int iLeftLocation)
        {
            // Each icon goes at the given left edge and each label 20 px to its right, while every
            // control keeps its own Y. For example, 20 puts the icons at X=20 and the labels at
            // X=40, and 180 puts them at 180 and 200.
            Point loc = new Point(iLeftLocation, pictureBoxTask1Icon.Location.Y);
            this.pictureBoxTask1Icon.Location = loc;

            loc.X = iLeftLocation + 20;
            loc.Y = this.linkLabelTask1.Location.Y;
            this.linkLabelTask1.Location = loc;

            loc.X = iLeftLocation;
            loc.Y = this.pictureBoxTask2Icon.Location.Y;
            this.pictureBoxTask2Icon.Location = loc;

            loc.X = iLeftLocation + 20;
            loc.Y = this.linkLabelTask2.Location.Y;
            this.linkLabelTask2.Location = loc;

        }
		#endregion

		#region Search Knowledge Base

        public string UrlSearchKnowledgeBase
        {
            set
            {
                m_UrlSearchKnowledgeBase = value;
            }
        }

		/// <summary>
		/// Gets sets the image displayed next to the Search Knowledge Base
		/// button.
		/// </summary>
		public Image SearchKnowledgeBaseImage
		{
			set
			{
				this.btnSearch.Image = value;
			}
		}

        private Image SearchKnowledgeBaseDefaultImage
        {
            set
            {
                this.m_SearchButtonDefaultImage = value;
            }
        }

        private Image SearchKnowledgeBaseMouseOverImage
        {
            set
            {
                this.m_SearchButtonMouseOverImage = value;
            }
        }
		/// <summary>
		/// Gets the search button.
		/// </summary>
		public Button ButtonSearchKnowledgeBase
		{
			get
			{
				return this.btnSearch;
			}
		}
        /// <summary>
        /// gets the default text where the user can enter the search request
        /// </summary>
        public string SearchBoxDefaultText
        {
            set 
            {
                this.m_SearchBoxDefaultText = value;
                this.txtSearchKnowledgeBase.Text = this.m_SearchBoxDefaultText;
            }
        }

		/// <summary>
		/// Gets the TextBox used to search the knowledge base.
		/// </summary>
		public TextBox SearchTextBox
		{
			get
			{
				return this.txtSearchKnowledgeBase;
			}
		}
        /// <summary>
        /// Centralize SearchKnowledgeBase configuration
        /// </summary>
        /// <param name="sURLForSearch"></param>
        /// <param name="sDefaultText"></param>
        /// <param name="imgDefault"></param>
        /// <param name="imgMouseOver"></param>
        public void SetSearchKnowledgeBase(string sURLForSearch
            , string sDefaultText
            , Image imgDefault
            , Image imgMouseOver
            )
        {            
            this.UrlSearchKnowledgeBase = sURLForSearch;
            // A URL of one character or fewer counts as unset; btnSearch_Click uses the same test.
            // When the URL is unset, the search button and box are hidden and the task links move
            // right to X=180, taking the space the search box used.
            if ( m_UrlSearchKnowledgeBase != null
                && m_UrlSearchKnowledgeBase.Length > 1)
            {
                this.SearchKnowledgeBaseDefaultImage = imgDefault;
                this.SearchKnowledgeBaseMouseOverImage = imgMouseOver;
                this.SearchBoxDefaultText = sDefaultText;
                this.SetGlobalTasksLeftLocation(20);
            }
            else
            {
                this.ButtonSearchKnowledgeBase.Visible = false;
                this.SearchTextBox.Visible = false;
                this.SetGlobalTasksLeftLocation(180);
            }

        }
		#endregion

		#region Events

		private void OnTabAdding(object sender, HighlanderNavBarTab item, int index, ref bool cancelEvent)
		{
			// Throws for a null tab before it is added. The cancelEvent argument is left
			// unchanged.
			if (item == null)
				throw new ArgumentNullException(Resources.StringTable.GetString("NAVBAR_TILE_NULL"));
		}

		private void OnTabAdded(object sender, HighlanderNavBarTab item, int index)
		{
			// The index is the tab's position in the collection, and InsertTab places the control
			// at the same position in tabsPanel.
			this.InsertTab(index, item);
		}

		private void OnTabRemoving(object sender, HighlanderNavBarTab item, int index, ref bool cancelEvent)
		{
			if (item == null)
				throw new ArgumentNullException(Resources.StringTable.GetString("NAVBAR_TILE_NULL"));
		}

		private void OnTabRemoved(object sender, HighlanderNavBarTab item, int index)
		{
			// Called after the tab has already left the collection, so the index now points at the
			// tab that followed it.
			this.RemoveTabAt(index, item);
		}

		/// <summary>
		/// Delegate triggered when the checked tab is changed.
		/// </summary>
		public event TabCheckedChangedHandler TabCheckedChanged;
		
		/// <summary>
		/// Method responsible for executing the TabCheckedChanged Delegate. Call this method
		/// instead of calling the TabCheckedChanged delegate directly.
		/// </summary>
		/// <remarks>
		/// In most cases, you will call this method right before leaving an event
		/// handler.
		/// </remarks>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnTabCheckedChanged(TabEventArgs e)
		{
			// Subscribers are notified first. After that, the newly checked tab gets focus if both
			// it and the bar are visible, and any exception from setting ActiveControl is
			// swallowed.
			if (TabCheckedChanged != null)
				TabCheckedChanged(this, e);

			if (this.Visible && e.Tab.Checked && e.Tab.Visible)
			{
				try
				{
					this.ActiveControl = e.Tab;
				}
				catch (Exception) { }
			}
		}

		private void tab_CheckedChanging(object sender, TabCheckedChangingEventArgs e)
		{
			// Only a tab that is becoming checked is handled. Unchecking the previous tab fires
			// its own CheckedChanging with NewValue false, and this handler ignores that.
			if (e.NewValue)
			{
				HighlanderNavBarTab tmpTile = (HighlanderNavBarTab)sender;

				if (mCheckedTab != tmpTile)
				{
					if (mCheckedTab != null)
						mCheckedTab.Checked = false;

					mCheckedTab = tmpTile;
				}
			}
		}

		private void tab_CheckedChanged(object sender, EventArgs e)
		{
			this.OnTabCheckedChanged(new TabEventArgs((HighlanderNavBarTab)sender));
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Controls.Add always appends, so the new tab is then moved into place. Example: with
		/// [A,B,C] and N inserted at 1, Add gives [A,B,C,N]. The loop moves C to 3, giving
		/// [A,B,N,C], then B to 2, giving [A,N,B,C], and the final SetChildIndex leaves N at 1.
		/// </summary>
		private void InsertTab(int index, HighlanderNavBarTab newTab)
		{
			tabsPanel.Controls.Add(newTab);
			newTab.CheckedChanging += new TabCheckedChangingHandler(tab_CheckedChanging);
			newTab.CheckedChanged += new EventHandler(tab_CheckedChanged);

			if (index != this.tabsPanel.Controls.Count)
			{
				for (int i = this.tabsPanel.Controls.Count - 2; i >= index; i--)
				{
					this.tabsPanel.Controls.SetChildIndex(this.tabsPanel.Controls[i], i + 1);
				}
				this.tabsPanel.Controls.SetChildIndex(newTab, index);
			}
		}

		private void RemoveTabAt(int index, HighlanderNavBarTab item)
		{
			this.tabsPanel.Controls.Remove(item);

			// Moves each later tab up by the removed tab's height, then refreshes the separators.
			for (int i = index; i < this.Items.Count; i++)
			{
				this.Items[i].Top -= item.Height;
			}

			this.LayoutTabs();
		}

		/// <summary>
		/// Every tab except the last shows a right separator; for three tabs, the first two show
		/// one and the third does not. With no tabs, the method returns without doing anything.
		/// </summary>
		private void LayoutTabs()
		{
			if (Items == null || Items.Count <= 0)
				return;

			int endIndex = Items.Count - 1;

			for (int index = 0; index < Items.Count; index++)
			{
				HighlanderNavBarTab navTile = Items[index];

				if (index != endIndex)
				{
					navTile.ShowRightSeparator = true;
				}
				else
				{
					navTile.ShowRightSeparator = false;
				}
			}
		}
		#endregion

		#region Product Icon Menu

		public ContextMenuStrip ProductIconMenu
		{
			get { return cmsProductIconMenu; }
			set { cmsProductIconMenu = value; }
		}

		private void pictureBoxProductIcon_Click(object sender, EventArgs e)
		{
			// Opens the menu at the icon's bottom-left corner, so it drops down below the icon.
			cmsProductIconMenu.Show(this.pictureBoxProductIcon, new Point(0, this.pictureBoxProductIcon.Height));
		}

		#endregion

		#region Global Task 1 - Back Up Menu

		public ContextMenuStrip GlobalTasks_BackupMenu
		{
			get { return cmsGlobalTasks_BackupMenu; }
			set { cmsGlobalTasks_BackupMenu = value; }
		}

		private void pictureBoxTask1Icon_Click(object sender, EventArgs e)
		{
			cmsGlobalTasks_BackupMenu.Show(this.pictureBoxTask1Icon, new Point(0, this.pictureBoxTask1Icon.Height));
		}

		#endregion

		#region Global Task 2 - Recover Menu

		public ContextMenuStrip GlobalTasks_RecoverMenu
		{
			get { return cmsGlobalTasks_RecoverMenu; }
			set { cmsGlobalTasks_RecoverMenu = value; }
		}

		private void pictureBoxTask2Icon_Click(object sender, EventArgs e)
		{
			cmsGlobalTasks_RecoverMenu.Show(this.pictureBoxTask2Icon, new Point(0, this.pictureBoxTask2Icon.Height));
		}

		#endregion

		#region Search Knowledes Base

        private void txtSearchKnowledgeBase_Enter(object sender, EventArgs e)
        {
            // The box is cleared only while it still shows the placeholder, so text the user typed
            // survives leaving and re-entering the box.
            if (!(bool)txtSearchKnowledgeBase.Tag)
            {
                txtSearchKnowledgeBase.Text = string.Empty;
            }
            this.IsSearchBoxEdited = true;
            this.txtSearchKnowledgeBase.Tag = this.IsSearchBoxEdited;
            this.txtSearchKnowledgeBase.ForeColor = Color.FromKnownColor(KnownColor.WindowText);

            this.txtSearchKnowledgeBase.Font = new Font(this.txtSearchKnowledgeBase.Font.FontFamily, this.txtSearchKnowledgeBase.Font.Size, FontStyle.Regular);
        }

        #region Global Tasks Events

        private void linkLabelTask1_Click(object sender, EventArgs e)
        {
            // Only a click in the rightmost 26 px, where the padded dropdown image sits, opens the
            // menu. For a label 62 px wide, X must be at least 36, and the menu opens at (46, 10).
            if ((e as MouseEventArgs).Location.X >= (this.linkLabelTask1.Width - 26))
                cmsGlobalTasks_BackupMenu.Show(this.linkLabelTask1,new Point(this.linkLabelTask1.Width-16,this.linkLabelTask1.Height-3));
        }

        private void linkLabelTask2_Click(object sender, EventArgs e)
        {
            if ((e as MouseEventArgs).Location.X >= (this.linkLabelTask2.Width - 26))
                cmsGlobalTasks_RecoverMenu.Show(this.linkLabelTask2, new Point(this.linkLabelTask2.Width - 16, this.linkLabelTask2.Height - 3));
        }
		#endregion
        private void txtSearchKnowledgeBase_Leave(object sender, EventArgs e)
        {
            
            // The placeholder is restored only when the box was left empty; any other text keeps
            // the edited state.
            if (this.txtSearchKnowledgeBase.Text.Length == 0)
            {
                this.IsSearchBoxEdited = false;
                this.txtSearchKnowledgeBase.Tag = this.IsSearchBoxEdited;
                this.txtSearchKnowledgeBase.Text = this.m_SearchBoxDefaultText;
                this.txtSearchKnowledgeBase.ForeColor = this.m_SearchBoxDefaultForeColor;
                this.txtSearchKnowledgeBase.Font = new Font(this.txtSearchKnowledgeBase.Font.FontFamily, this.txtSearchKnowledgeBase.Font.Size, FontStyle.Italic);
            }
        }

#region Search Events
		private void btnSearch_Click(object sender, EventArgs e)
		{
			try
			{
                // The search text is appended only after the user has edited the box, so the
                // placeholder is never sent. UrlEncode turns "a b" into "a+b". Process.Start opens
                // the URL with the system's default handler, and any failure is swallowed.
                if (m_UrlSearchKnowledgeBase != null 
                    && m_UrlSearchKnowledgeBase.Length > 1)
                {
                    string _UrlSearchKnowledgeBase = m_UrlSearchKnowledgeBase;
                    if (this.IsSearchBoxEdited && this.txtSearchKnowledgeBase.Text != string.Empty)
                    {
                        _UrlSearchKnowledgeBase +="&SearchText=" + System.Web.HttpUtility.UrlEncode(this.txtSearchKnowledgeBase.Text);
                    }
                    System.Diagnostics.Process.Start(_UrlSearchKnowledgeBase);

                }
			}
			catch { }
		}

        private void txtSearchKnowledgeBase_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter runs the same code path as clicking the search button.
            if (e.KeyCode == Keys.Enter)
            {
                this.btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_MouseEnter(object sender, EventArgs e)
        {
            // Shows the hover image, which is null until SetSearchKnowledgeBase provides one.
            this.btnSearch.Image = this.m_SearchButtonMouseOverImage;
        }

        private void btnSearch_MouseLeave(object sender, EventArgs e)
        {
            this.btnSearch.Image = this.m_SearchButtonDefaultImage;
        }
        private void pictureBoxProductIcon_MouseEnter(object sender, EventArgs e)
        {
            // Goes through ProductIcon so the picture box and its getter both reflect the hover
            // image.
            this.ProductIcon = this.m_ProductMouseOverIcon;
        }

        private void pictureBoxProductIcon_MouseLeave(object sender, EventArgs e)
        {
            this.ProductIcon = this.m_ProductDefaultIcon;
        
        }
#endregion
		#endregion
    }
}
